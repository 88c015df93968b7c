/*
 * Contract for filling the shape manager and updating shear layouts against it. XEP_ReloadHelper
 * runs it first, before any layout is chosen or loaded.
 */
using ZalraVanProperties.Model.Abstract.LayoutActualizer;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using JalteRex.EmdDirectory.Interface;
using System.Collections.Generic;

namespace ZalraVanProperties.Model.Abstract.AppReload
{
    public interface IXEP_ShapePreparator
    {
        void Run(IXEP_ShapeManager manager, ICollection<IXEP_ShearReinforcementLayoutData> shearLayouts);
    }
}
