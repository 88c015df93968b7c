/*
 * Contract for updating the given shear layouts against the current shapes. XEP_ShapePreparator
 * calls it after filling the shapes.
 */
using System.Collections.Generic;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;

namespace ZalraVanProperties.Model.Abstract.LayoutActualizer
{
    public interface IXEP_LayoutActualizer4BranchDistance
    {
        void Actualize(IXEP_ShapeManager shapeManager,
            IEnumerable<IXEP_ShearReinforcementLayoutData> shearLayouts);
    }
}
