/*
 * Declares the global design settings as one object of read-write properties and no methods: a
 * national code string and a prestressing switch, then numeric values grouped by region (global,
 * longitudinal, beam, slab, wall, prestressing), followed by ultimate and service limit state
 * settings grouped under numbered clause headings. Most on/off choices are typed int, while the
 * prestressing and several limit-state switches are bool. A number of check flags have a separate
 * double value next to them. Implementations must also supply the members inherited from
 * IXEP_EmdElemConvertor.
 */
namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdSetupData:IXEP_EmdElemConvertor
    {
        string NationalCode { get; set; }
        bool PrDEx_Prestressing { get; set; }
        //Global independent variables
        #region Global independent variables
        double LimCheck { get; set; }
        double NcalcCheck { get; set; }
        double Coeffd { get; set; }
        double Coeffz { get; set; }
        int DivisionOfStrain { get; set; }
        int NumberOfPointsInVerticalCut { get; set; }
        /// <summary>
        /// These two int flags have their own double values at MinBarDistance and MaxBarTorsion
        /// below. The interface declares each as an independent property, so nothing here ties a
        /// flag to its value.
        /// </summary>
        int CheckMinBarDistance { get; set; }
        int CheckMaxBarTorsion { get; set; }
        double MinBarDistance { get; set; }
        double MaxBarTorsion { get; set; }
        #endregion
        //Global longitudinal dependent variables
        #region Global longitudinal dependent variables
        int Beam_CheckMinPercentage { get; set; }
        int Beam_CheckMaxPercentage { get; set; }
        int CheckMinMandrelDiameter { get; set; }
        int CheckMaxLongSpacingShear { get; set; }
        int CheckMaxTransvSpacingShear { get; set; }
        int Stirrups_CheckMinPercentage { get; set; }
        int Stirrups_CheckMaxPercentage { get; set; }
        int Column_CheckMinPercentage { get; set; }
        int Column_CheckMaxPercentage { get; set; }
        int CheckMinBarDiameter { get; set; }
        int CheckMinNumBars { get; set; }
        int MinNumBarsInCircularColumn { get; set; }
        int CheckMaxLongSpacing { get; set; }
        int Transverse_CheckMinBarDiameter { get; set; }
        /// <summary>
        /// MinBarDiameter is the double that sits beside CheckMinBarDiameter.
        /// Transverse_CheckMinBarDiameter has no separate value member in this interface.
        /// </summary>
        double MinBarDiameter { get; set; }
        #endregion
        //Global beam dependent variables
        #region Global beam dependent variables
        int CheckMinRatioPrincipalReinf { get; set; }
        int CheckMaxRatioPrincipalReinf { get; set; }
        int CheckMintransverseRatioSecondaryReinf { get; set; }
        double MinTransverseRatioSecondaryReinf { get; set; }
        int CheckMaxSpacingPrincipalLongitudinalReinf { get; set; }
        int CheckMaxSpacingSecondaryLongitudinalReinf { get; set; }
        int CheckMinRatioShearReinf { get; set; }
        int CheckMaxSpacingShearLinks { get; set; }
        /// <summary>
        /// This double is paired by name with the int CheckMaxSpacingShearLinks above. As with the
        /// other pairs, the two are set independently.
        /// </summary>
        double MaxSpacingShearLinks { get; set; }
        #endregion
        //Global slab dependent variables
        #region Global slab dependent variables
        int CheckMinRatioVerticalReinf { get; set; }
        int CheckMaxRatioVerticalReinf { get; set; }
        int CheckMaxSpacingVerticalReinf { get; set; }
        int CheckMinRatioHorizontalReinf { get; set; }
        int CheckMaxSpacingHorizontalReinf { get; set; }
        #endregion
        //Global wall dependent variables
        #region Global wall dependent variables
        int CheckMinRatioReinf { get; set; }
        int CheckMaxSpacingReinf { get; set; }
        /// <summary>
        /// This is the value that goes with the CheckMaxSpacingReinf flag. Note the extra Dist
        /// suffix when searching for the pair.
        /// </summary>
        double MaxSpacingReinfDist { get; set; }
        #endregion
        //Global prestressing dependent variables
        #region Global prestressing dependent variables
        bool MeasJackingForces { get; set; }
        bool IndirectLoad { get; set; }
        /// <summary>
        /// Unlike the int Check members in the earlier regions, the prestressing spacing switches
        /// are bool. Code that treats every check flag as a number will not fit this group.
        /// </summary>
        bool PreT_CheckMinClearHorizSpacing { get; set; }
        /// <summary>
        /// Pretensioned horizontal spacing is described by three separate doubles: an add-on, a
        /// multiplier and a minimum clear spacing. The post-tensioned group below repeats the same
        /// pattern with its own members.
        /// </summary>
        double PreT_AddonAggregateSizeHoriz { get; set; }
        double PreT_MultiplicationTendonDiamHoriz { get; set; }
        double PreT_MinClearHorizSpacing { get; set; }
        bool PreT_CheckMinClearVertSpacing { get; set; }
        double PreT_AddonAggregateSizeVert { get; set; }
        double PreT_MultiplicationTendonDiamVert { get; set; }

        bool PostT_CheckMinClearHorizSpacing { get; set; }
        double PostT_AddonAggregateSizeHoriz { get; set; }
        double PostT_MultiplicationTendonDiamHoriz { get; set; }
        double PostT_MinClearHorizSpacing { get; set; }
        bool PostT_CheckMinClearVertSpacing { get; set; }
        double PostT_AddonAggregateSizeVert { get; set; }
        double PostT_MultiplicationTendonDiamVert { get; set; }
        double PostT_MinClearVertSpacing { get; set; }
        #endregion
        //Ultimate limit state
        #region Ultimate limit state
        #region 5.5.3 Internal force diagramy
        int IntDiagramMethod { get; set; }
        /// <summary>
        /// These are distinct from DivisionOfStrain and NumberOfPointsInVerticalCut at the top, so
        /// changing one pair leaves the other as it was.
        /// </summary>
        int IntDiagramDivisionOfStrain { get; set; }
        int IntDiagramNumberOfPointsInVerticalCut { get; set; }
        int SubtractReinforcementArea { get; set; }
        bool BoolFirstOrderEccentricityWithTheEquivalentMoment { get; set; }
        bool IncreaseLimitStressByTransReinf { get; set; }
        double PrecisionOfEquilibriumFindings { get; set; }
        double MultiplicationOfLoad { get; set; }
        #endregion
        #region 9.8.4 Coefficient of the structure ksi
        double CoeffCom { get; set; }
        #endregion
        #region 9.10.18 Limit of relative difference of the prestressing force
        double CoeffLpt1 { get; set; }
        double CoeffLpt2 { get; set; }
        #endregion
        #endregion
        //Service limit state
        #region Service limit state
        #region 6.2 Camber
        int CamberDefinition { get; set; }
        int CamberLimit { get; set; }
        int CamberShape { get; set; }
        double MinimumCamber { get; set; }
        double MaximumCamber { get; set; }
        double RoundingCamberTo { get; set; }
        double MaximumCamberPercetage { get; set; }
        double CamberValue { get; set; }
        double CamberValueL { get; set; }
        #endregion
        //6.3 Stress limitations
        #region 6.3 Stress limitations
        int CalculationModel { get; set; }
        double PrestressingLimFacBefore { get; set; }
        double PrestressingLimFacBefore01 { get; set; }
        /// <summary>
        /// The bool enables overstressing, and PrestressingLimFacOverstressing holds its factor.
        /// The Before and After factors each have a separate 01 twin.
        /// </summary>
        bool PrestressingLimUseOverstressing { get; set; }
        double PrestressingLimFacOverstressing { get; set; }
        double PrestressingLimFacAfter { get; set; }
        double PrestressingLimFacAfter01 { get; set; }

        #endregion
        #region 6.5 Limits of crack width
        double wlim_char { get; set; }
        double wlim_freq { get; set; }
        double wlim_qp { get; set; }
        #endregion
        #endregion
    }
}
