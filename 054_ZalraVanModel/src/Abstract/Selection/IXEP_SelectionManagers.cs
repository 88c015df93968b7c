using PrideLor.Utility;

namespace ZalraVan.Model.Abstract.Selection
{
    /// <summary>
    /// Selected points of the section.
    /// </summary>
    public interface IXEP_PointSelectionManager : IXEP_DictionaryManager<IXEP_SelectionPoint>
    {
    }

    /// <summary>
    /// Selected layers of bars.
    /// </summary>
    public interface IXEP_LayerSelectionManager : IXEP_DictionaryManager<IXEP_LayerSelection>
    {
    }

    /// <summary>
    /// Selected free stirrups.
    /// </summary>
    public interface IXEP_FreeStirrupSelectionManager : IXEP_DictionaryManager<IXEP_FreeStirrupSelection>
    {
    }

    /// <summary>
    /// Selected stirrups of the layout.
    /// </summary>
    public interface IXEP_StirrupLayoutSelectionManager : IXEP_DictionaryManager<IXEP_StirrupLayoutSelection>
    {
    }
}
