/*
 * Fills layout data from an EMD directory using the recognize key built during recognition.
 * FillActualLayoutData fills only the given active layout, while FillAllLayoutsData takes no
 * layout argument and covers all layouts.
 */
namespace ZalraVanProperties.Model.Abstract.Layouts
{
    using Tortetra.Win32.IO;

    using JalteRex.EmdDirectory.Interface;
    
    using ZalraVanProperties.Model.Abstract.Recognizer;
    using Layouts;
    using LayoutRepository;
    using LayoutData.LongitudinalReinf;
    using LayoutData.ShearReinf;


    public interface IXEP_LayoutDataSetter
    {
        void FillActualLayoutData(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activelayout, IXEP_RecognizeKey recKeyEmd);

        void FillAllLayoutsData(IXEP_EmdDirectory emdDir, IXEP_RecognizeKey recKeyEmd);


    }
}
