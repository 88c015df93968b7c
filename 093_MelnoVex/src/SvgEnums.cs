/*
 * Enumerations for drawing sections and diagrams: style classes, arrow and label choices,
 * presented item kinds, shear area directions and axis orientation. None sets explicit values, so
 * each member's value is its position from zero.
 */
namespace MelnoVex
{
    /// <summary>
    /// ToString of a member gives its camel-case name, e.g. markerLabelEdSubscript; outerOutline is
    /// 0 and the default.
    /// </summary>
    public enum ClassValue
    {
        outerOutline,
        compressedArea,
        tensionedArea,
        reinforcementBar,
        reinforcementSet,
        shearReinforcement,
        reinforcementBarReferenceCircle,
        reinforcementBarReferenceLine,
        reinforcementBarReferenceText,
        tendon,
        duct,
        dimensionLine,
        dimensionText,
        localAxis,
        localAxisLabel,
        globalAxis,
        vertex,
        textVertex,
        textPictureStress,
        textPictureStrain,
        textOutlineStress,
        textOutlineStrain,
        textTendonStrain,
        textTendonStress,
        textReinforcementSetStrain,
        textReinforcementSetStress,
        textReinforcementBarStrain,
        textReinforcementBarStress,
        gridLines,
        gridLinesMinor,
        gridLabels,
        interactionCurve,
        axes,
        axesLabels,
        markerRd1,
        markerRd2,
        markerEd,
        markerLabel,
        markerLabelSubscript,
        markerLabelEd,
        markerLabelEdSubscript
    }

    public enum EArrowTypes
    {
        IncludeArrowLine,
        OnlyArrow
    }

    /// <summary>
    /// None is 0, so an unset field holds None.
    /// </summary>
    public enum ELabelExtremeType
    {
        None,
        All,
        Extremes
    }

    public enum EElementNodeResultType
    {

    }

    public enum ConcreteCoverType
    {

    }

    public enum PresentationType
    {
        eReinforcementLayers,
        eTendons,
        eTendonDucts,
        eConcrete,
        eReinforcementBars,
        eShearReinforcement
    }

    public enum EShearAreaType
    {
        General,
        Horizontal,
        Vertical
    }

    /// <summary>
    /// eRightZright is 0 and so the default orientation.
    /// </summary>
    public enum ECoordinateSystem
    {
        eRightZright,
        eRightZUp
    }
}
