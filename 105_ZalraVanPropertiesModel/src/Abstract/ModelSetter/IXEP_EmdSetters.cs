namespace ZalraVanProperties.Model.Abstract.ModelSetter
{
    /// <summary>
    /// Writes the bars of the active layout into the EMD.
    /// </summary>
    public interface IXEP_EmdBarSetter : IXEP_EmdItemSetter
    {
    }

    /// <summary>
    /// Writes the stirrups of the active layout into the EMD.
    /// </summary>
    public interface IXEP_EmdStirrupSetter : IXEP_EmdItemSetter
    {
    }

    /// <summary>
    /// Writes the cover of the active layout into the EMD.
    /// </summary>
    public interface IXEP_CoverSetter : IXEP_EmdItemSetter
    {
    }
}
