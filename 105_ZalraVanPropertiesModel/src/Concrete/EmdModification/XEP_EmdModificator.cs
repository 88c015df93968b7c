/*
 * Rebuilds the cross-section shapes, then brings one reinforcement layout and the model data in
 * line with them. The shape filler reads the directory into the shared shape manager. The layout
 * recomputes its positions from that manager, and the data setter then takes the updated layout
 * and the given path; nothing is kept between calls.
 */
namespace ZalraVanProperties.Model.Concrete.EmdModification
{
    #region using

    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.EmdModification;
    using ZalraVanProperties.Model.Abstract.ModelSetter;
    using ZalraVanProperties.Model.Abstract.Layouts;
    using PrideLor.Exceptions;
    using JalteRex.EmdDirectory.Interface;
    using System;

    #endregion using

    public class XEP_EmdModificator : IXEP_EmdModificator
    {
        #region Constructor

        private readonly IXEP_EmdDirectory m_emdDir;
        private readonly IXEP_CrossSectionShapeFiller m_shapeFiller;
        private readonly IXEP_ShapeManager m_shapeManager;
        private readonly IXEP_EmdDataSetter m_emdSetter;

        public XEP_EmdModificator(
            IXEP_EmdDirectory emdDir,
            IXEP_CrossSectionShapeFiller shapeFiller,
            IXEP_ShapeManager shapeManager,
            IXEP_EmdDataSetter emdSetter)
        {
            m_emdSetter = emdSetter;
            m_shapeManager = shapeManager;
            m_shapeFiller = shapeFiller;
            m_emdDir = emdDir;
        }

        #endregion Constructor

        public void Run(
            IXEP_ReinforcementLayout layout,
            string emdInputSettingBeamPath)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(layout);
            
            // The order matters: positions are recomputed from the shapes filled here, and the
            // setter gets the layout only after that.
            m_shapeFiller.Fill(m_shapeManager, m_emdDir);
            layout.RecalculatePositions(m_shapeManager);
            m_emdSetter.FillModelData(layout, emdInputSettingBeamPath);
        }
    }
}
