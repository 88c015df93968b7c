/*
 * Owns the layout repository state: the working directory, the active layout, and caches for
 * longitudinal, shear and free layout data. ReadLayouts takes no input, so it works from state the
 * manager already holds, such as LayoutsWD. PrepareActiveLayout sets up the active layout from a
 * key, and Prepare4LayoutFromSerialization readies a layout that came from a file.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutRepository
{
    using Tortetra.Win32.IO;
    using System.Collections.Generic;

    using ZalraVanProperties.Model.Abstract.Recognizer;
    using ZalraVanProperties.Model.Abstract.Layouts;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;

    using XEP_SectionCheckInterfaces.Infrastructure;
    using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;

    public interface IXEP_ReinforcementLayoutManger
    {
        DirectoryInfo LayoutsWD { get; }
        IXEP_ReinforcementLayout ActiveLayout { get; }
        IXEP_LongitudinalReinforcementLayoutsDataCache LongLayoutData { get; }
        IXEP_ShearReinforcementLayoutsDataCache ShearLayoutData { get; }
        IXEP_FreeLayoutsDataCache FreeLayoutData { get; }
        void ReadLayouts();
        void Prepare4LayoutFromSerialization(IXEP_ReinforcementLayout layout);
        void PrepareActiveLayout(IXEP_LayoutKey key);
        /// <summary>
        /// Each returned combination carries candidate longitudinal and shear layout lists, which
        /// recognition searches through GetFirstMatchingLayoutKey.
        /// </summary>
        List<IXEP_RecognizeKeyCombination> GenerateRecognizeKeyCombinations(XEP_eMemberType memberType, XEP_eCrossSectionType cssType);
    }
}
