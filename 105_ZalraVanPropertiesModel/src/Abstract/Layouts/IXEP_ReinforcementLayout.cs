/*
 * Represents one reinforcement layout at runtime: its key, and longitudinal and shear data held in
 * two copies, one for the predefined layout and one for the free layout. It also holds free bar
 * and stirrup managers, computed positions, and a flag for which mode is active.
 */
namespace ZalraVanProperties.Model.Abstract.Layouts
{
    using System;
    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.FreeStirrups;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;

    public interface IXEP_ReinforcementLayout
    {
        /// <summary>
        /// These setters receive the current data when switching to a free layout, so the Free
        /// copies can start from what was shown.
        /// </summary>
        void SetLongData4Change2FreeLayout(IXEP_LongitudinalLayoutData actualData);
        void SetShearData4Change2FreeLayout(IXEP_ShearReinforcementLayoutData actualData);

        /// <summary>
        /// Takes the shape manager because positions depend on the cross-section shape; the
        /// computed positions live in ReinfPositions.
        /// </summary>
        void RecalculatePositions(IXEP_ShapeManager shapeManager);

        IXEP_FreeStirrupsPropertiesManager FreeStirrupsManager { get; set; }
        ZalraVanProperties.Model.Abstract.FreeBars.IXEP_FreeBarsPropertiesManager FreeBarsManager { get; set; }

        IXEP_LongitudinalLayoutData LongData4Layout { get; set; }
        IXEP_ShearReinforcementLayoutData ShearData4Layout { get; set; }

        IXEP_LongitudinalLayoutData LongData4Free { get; set; }
        IXEP_ShearReinforcementLayoutData ShearData4Free { get; set; }

        IXEP_LayoutKey Key { get; set; }
        IXEP_LayoutReinfPositions ReinfPositions { get; set; }

        Boolean IsFreeLayoutActive { get; set; }
    }
}
