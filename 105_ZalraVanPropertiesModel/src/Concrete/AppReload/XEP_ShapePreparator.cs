/*
 * Prepares cross-section shapes at the start of a reload. It fills the shape manager from the data
 * directory, then updates branch distances in the given shear layouts against those shapes.
 */
using ZalraVanProperties.Model.Abstract.AppReload;
using ZalraVanProperties.Model.Abstract.LayoutActualizer;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using JalteRex.EmdDirectory.Interface;
using System.Collections.Generic;
using PrideLor.Exceptions;

namespace ZalraVanProperties.Model.Concrete.AppReload
{
    public class XEP_ShapePreparator : IXEP_ShapePreparator
    {
        private readonly IXEP_EmdDirectory m_emdDir;
        private readonly IXEP_CrossSectionShapeFiller m_shapeFiller;
        private readonly IXEP_LayoutActualizer4BranchDistance m_branchDistanceActualizer;

        public XEP_ShapePreparator(IXEP_EmdDirectory emdDir, IXEP_CrossSectionShapeFiller shapeFiller,
            IXEP_LayoutActualizer4BranchDistance branchDistanceActualizer)
        {
            m_branchDistanceActualizer = branchDistanceActualizer;
            m_shapeFiller = shapeFiller;
            m_emdDir = emdDir;
        }

        public void Run(IXEP_ShapeManager manager, ICollection<IXEP_ShearReinforcementLayoutData> shearLayouts)
        {
            // A null manager or layout collection throws before the shape manager is touched.
            XEP_Exceptions.CheckNull<System.ArgumentNullException>(manager, shearLayouts);
            m_shapeFiller.Fill(manager, m_emdDir);
            // Runs after Fill, so the update works on the shapes just loaded from the directory.
            m_branchDistanceActualizer.Actualize(manager, shearLayouts);
        }
    }
}
