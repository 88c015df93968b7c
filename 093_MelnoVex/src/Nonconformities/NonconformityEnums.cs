/*
 * Enumerations of nonconformity identifiers, the model item kinds a nonconformity can refer to,
 * and severity levels.
 */
namespace MelnoVex.Nonconformities
{
    /// <summary>
    /// Members carry no explicit values, so their numbers follow declaration order, not the digits
    /// in their names.
    /// </summary>
    public enum ENonconformityId
    {
        N499,
        W483,
        W25,
        E197,
        N365,
        W413,
        N192,
        E332,
        E339,
        E341,
        E343,
        N346,
        E39,
        N551,
        E484,
        N500,
        E233,
        E255,
        N501
    }

    public enum ENonconformityModelItemType
    {
        Combination,
        ReinforcementSet,
        Concrete,
        Reinforcement,
        Tendon,
        TendonDuct,
        ReinforcementBar,
        ShearModel,
        TorsionModel,
        CrossSectionPart,
        Joint
    }

    public enum ENonconformityType
    {
        Error,
        Warning,
        Info
    }
}
