using PrideLor.Utility;

namespace ZalraVan.Model.Abstract.Reiforcement4Layout
{
    /// <summary>
    /// Stirrups of a layout.
    /// </summary>
    public interface IXEP_Manager4StirrupLayout : IXEP_DictionaryManager<IXEP_Stirrup>
    {
    }
}
