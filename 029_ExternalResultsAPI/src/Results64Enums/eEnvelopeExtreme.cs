/*
 * Picks which envelope extreme to use; zero means undefined, not minimum.
 */
namespace Results64Enums {
  public enum eEnvelopeExtreme {
    eEnvelopeExtreme_Undefined = 0,
    eEnvelopeExtreme_Min = 1,
    eEnvelopeExtreme_Max = 2,
    eEnvelopeExtreme_AbsoluteMax = 3
  }
}
