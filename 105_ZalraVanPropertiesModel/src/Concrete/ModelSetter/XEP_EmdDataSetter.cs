/*
 * Fills model data from a reinforcement layout by running the bar, stirrup and cover setters in
 * that order, then saves the directory to the given path.
 */
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using PrideLor.Exceptions;
using JalteRex.EmdDirectory.Interface;

namespace ZalraVanProperties.Model.Concrete.ModelSetter
{
    internal class XEP_EmdDataSetter : IXEP_EmdDataSetter
    {
        private readonly IXEP_EmdDirectory m_emdDir;

        private readonly IXEP_EmdBarSetter m_barSetter;
        private readonly IXEP_EmdStirrupSetter m_stirrupSetter;
        private readonly IXEP_CoverSetter m_coverSetter;
        public XEP_EmdDataSetter(IXEP_EmdDirectory emdDir, IXEP_EmdBarSetter barSetter
            , IXEP_EmdStirrupSetter stirrupSetter, IXEP_CoverSetter coverSetter)
        {
            m_emdDir = emdDir;
            m_barSetter = barSetter;
            m_stirrupSetter = stirrupSetter;
            m_coverSetter = coverSetter;
        }

        #region IXEP_EmdDataSetter Members
        public void FillModelData(IXEP_ReinforcementLayout activelayout, string emdInputSettingBeamPath)
        {
            // Both the layout and the path are checked before any setter runs.
            XEP_Exceptions.CheckNull<System.ArgumentException>(activelayout, emdInputSettingBeamPath);
            m_barSetter.Run(activelayout);
            m_stirrupSetter.Run(activelayout);
            m_coverSetter.Run(activelayout);
            // Saving comes last, after all three setters have run, so it follows everything they
            // set.
            m_emdDir.Save(emdInputSettingBeamPath);
        }
        #endregion
    }
}
