/*
 * Names the combination kinds, with zero, the default, meaning linear.
 */
namespace Results64Enums {
  public enum eCombination_Type {
    eCombination_Type_Linear = 0,
    eCombination_Type_Envelope = 1,
    eCombination_Type_Code = 2,
    eCombination_Type_LinearWithUnsignedSeismicLoadCase = 3
  }
}
