/*
 * Types of load group, Permanent (0) to Variable (12); the Lgt and LgtTortetra members come in
 * permanent, exclusive and transient forms.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum LoadGroupType
    {
        Permanent,
        Accidental,
        PermanentNonStructural,
        Epsilon,
        Footfall,
        LgtStandard,
        LgtPermanent,
        LgtExclusive,
        LgtTransient,
        LgtTortetraPermanent,
        LgtTortetraExclusive,
        LgtTortetraTransient,
        Variable
    }
}
