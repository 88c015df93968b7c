/*
 * Holds calculation and detailing settings as plain auto-properties with no constructor. Every
 * value therefore starts at its type default: 0, false, or null for NationalCode. Unlike the other
 * records, this one cannot even be read from an element: all three conversion members throw. An
 * instance is filled only by assigning its properties directly.
 */
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Impl
{
    internal partial class XEP_EmdSetupData : IXEP_EmdSetupData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Because no constructor runs, this starts as null, not the empty string the material
        /// records use.
        /// </summary>
        public string NationalCode { get; set; }
        public bool PrDEx_Prestressing { get; set; }
        public double LimCheck { get; set; }
        public double NcalcCheck { get; set; }
        public double Coeffd { get; set; }
        public double Coeffz { get; set; }
        public int DivisionOfStrain { get; set; }
        public int NumberOfPointsInVerticalCut { get; set; }

        /// <summary>
        /// These check switches are int while the pre- and post-tensioning switches below are bool,
        /// so they must be set with integers.
        /// </summary>
        public int CheckMinBarDistance { get; set; }
        public int CheckMaxBarTorsion { get; set; }
        public double MinBarDistance { get; set; }
        public double MaxBarTorsion { get; set; }

        public int Beam_CheckMinPercentage { get; set; }
        public int Beam_CheckMaxPercentage { get; set; }
        public int CheckMinMandrelDiameter { get; set; }
        public int CheckMaxLongSpacingShear { get; set; }
        public int CheckMaxTransvSpacingShear { get; set; }
        public int Stirrups_CheckMinPercentage { get; set; }
        public int Stirrups_CheckMaxPercentage { get; set; }

        public int Column_CheckMinPercentage { get; set; }
        public int Column_CheckMaxPercentage { get; set; }
        public int CheckMinBarDiameter { get; set; }
        public int CheckMinNumBars { get; set; }
        public int MinNumBarsInCircularColumn { get; set; }
        public int CheckMaxLongSpacing { get; set; }
        public int Transverse_CheckMinBarDiameter { get; set; }
        public double MinBarDiameter { get; set; }

        public int CheckMinRatioPrincipalReinf { get; set; }
        public int CheckMaxRatioPrincipalReinf { get; set; }
        public int CheckMintransverseRatioSecondaryReinf { get; set; }
        public double MinTransverseRatioSecondaryReinf { get; set; }
        public int CheckMaxSpacingPrincipalLongitudinalReinf { get; set; }
        public int CheckMaxSpacingSecondaryLongitudinalReinf { get; set; }
        public int CheckMinRatioShearReinf { get; set; }
        public int CheckMaxSpacingShearLinks { get; set; }
        public double MaxSpacingShearLinks { get; set; }
        public int CheckMinRatioVerticalReinf { get; set; }
        public int CheckMaxRatioVerticalReinf { get; set; }
        public int CheckMaxSpacingVerticalReinf { get; set; }
        public int CheckMinRatioHorizontalReinf { get; set; }
        public int CheckMaxSpacingHorizontalReinf { get; set; }
        public int CheckMinRatioReinf { get; set; }
        public int CheckMaxSpacingReinf { get; set; }
        public double MaxSpacingReinfDist { get; set; }
        public bool MeasJackingForces { get; set; }
        public bool IndirectLoad { get; set; }

        /// <summary>
        /// Each tensioning type has a horizontal and a vertical group. Each group has a bool switch
        /// and two factors, and most groups also have a minimum spacing.
        /// </summary>
        public bool PreT_CheckMinClearHorizSpacing { get; set; }
        public double PreT_AddonAggregateSizeHoriz { get; set; }
        public double PreT_MultiplicationTendonDiamHoriz { get; set; }
        public double PreT_MinClearHorizSpacing { get; set; }
        public bool PreT_CheckMinClearVertSpacing { get; set; }
        public double PreT_AddonAggregateSizeVert { get; set; }
        public double PreT_MultiplicationTendonDiamVert { get; set; }
        public bool PostT_CheckMinClearHorizSpacing { get; set; }
        public double PostT_AddonAggregateSizeHoriz { get; set; }
        public double PostT_MultiplicationTendonDiamHoriz { get; set; }
        public double PostT_MinClearHorizSpacing { get; set; }
        public bool PostT_CheckMinClearVertSpacing { get; set; }
        public double PostT_AddonAggregateSizeVert { get; set; }
        public double PostT_MultiplicationTendonDiamVert { get; set; }
        public double PostT_MinClearVertSpacing { get; set; }

        /// <summary>
        /// These integers are separate from DivisionOfStrain and NumberOfPointsInVerticalCut above,
        /// so each pair must be set on its own.
        /// </summary>
        public int IntDiagramMethod { get; set; }
        public int IntDiagramDivisionOfStrain { get; set; }
        public int IntDiagramNumberOfPointsInVerticalCut { get; set; }
        public int SubtractReinforcementArea { get; set; }
        public bool BoolFirstOrderEccentricityWithTheEquivalentMoment { get; set; }
        public bool IncreaseLimitStressByTransReinf { get; set; }
        public double PrecisionOfEquilibriumFindings { get; set; }
        public double MultiplicationOfLoad { get; set; }

        public double CoeffCom { get; set; }
        public double CoeffLpt1 { get; set; }
        public double CoeffLpt2 { get; set; }

        public double wlim_char { get; set; }
        public double wlim_freq { get; set; }
        public double wlim_qp { get; set; }

        public int CamberDefinition { get; set; }
        public int CamberLimit { get; set; }
        public int CamberShape { get; set; }
        public double MinimumCamber { get; set; }
        public double MaximumCamber { get; set; }

        public double RoundingCamberTo { get; set; }
        public double MaximumCamberPercetage { get; set; }
        public double CamberValue { get; set; }
        public double CamberValueL { get; set; }

        public int CalculationModel { get; set; }

        /// <summary>
        /// These are plain values with no range checks, so a caller can store any double here,
        /// including 0 or a negative number.
        /// </summary>
        public double PrestressingLimFacBefore { get; set; }
        public double PrestressingLimFacBefore01 { get; set; }
        public bool PrestressingLimUseOverstressing { get; set; }
        public double PrestressingLimFacOverstressing { get; set; }
        public double PrestressingLimFacAfter { get; set; }
        public double PrestressingLimFacAfter01 { get; set; }

        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public void CreateFromEmdElement(JalteRex.General.Interface.IXEP_EmdElement elem)
        {
            // All three interface members throw, so generic conversion code that calls them on
            // this type fails every time.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }
}
