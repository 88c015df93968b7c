using PrideLor.SharedInterface;

namespace ZalraVan.Model.Abstract.Reiforcement4Layout
{
    /// <summary>
    /// Identifies a bar in its layer by name and ID.
    /// </summary>
    public interface IXEP_BarKey : IXEP_IHaveName, IXEP_IHaveID
    {
    }

    /// <summary>
    /// Identifies a layer of bars by name and ID.
    /// </summary>
    public interface IXEP_BarsInLayerKey : IXEP_IHaveName, IXEP_IHaveID
    {
    }
}
