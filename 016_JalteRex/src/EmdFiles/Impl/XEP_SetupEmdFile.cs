/*
 * Turns a loaded setup document into one IXEP_EmdSetupData object that holds concrete design
 * settings. GetSetupData reads the root's NationalCode attribute and then takes one of two paths.
 * For "EC_2G" it reads values from children of a ConcreteECEN23 element, each keyed by a GUID
 * string, through three private helpers that fall back to 0, 0.0 or false when anything is
 * missing. For any other code it walks a fixed tree of named elements under Concrete/Solver and
 * reads each value from a "NoNameAttribut" attribute. The document must already be loaded into
 * DocumentRoot through the base class before GetSetupData is called.
 */
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.EmdData.Interface;
using JalteRex.General.Impl;
using JalteRex.EmdData.Impl;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Setup document reader. It keeps no state of its own beyond what XEP_BaseEmdFile holds, so
    /// each GetSetupData call reads the current DocumentRoot again and builds a new data object.
    /// </summary>
    internal class XEP_SetupEmdFile : XEP_BaseEmdFile, IXEP_SetupEmdFile
    {
        /// <summary>
        /// Passes the name "Setup" to the base class, which receives it as its only constructor
        /// argument.
        /// </summary>
        public XEP_SetupEmdFile() : base("Setup") { }

        /// <summary>
        /// Builds the setup data from DocumentRoot. The NationalCode value picks the layout:
        /// "EC_2G" returns early from a GUID-keyed layout, and every other value, including one
        /// that differs only in case, goes through the named-element tree below.
        /// </summary>
        public IXEP_EmdSetupData GetSetupData()
        {
            // Looked up before the code is known because the non-EC_2G path uses this element as
            // the parent of "Solver". The EC_2G branch replaces it with a different element.
            IXEP_EmdElement concreteEmdElem = GetElement(this.DocumentRoot, "Concrete");

            // The attribute and its Value are used without a null check, so the root must carry a
            // NationalCode attribute for either path to be reached.
            string nationalCode = this.DocumentRoot.GetAttribute("NationalCode").Value;
            // Exact, case-sensitive string comparison. Only this value selects the GUID-keyed
            // layout.
            if (nationalCode == "EC_2G")
            {
                // For this code the concrete settings live under ConcreteECEN23, and every GUID
                // lookup in the initializer below is made on this element. If it is absent, the
                // helpers receive null and return their defaults.
                concreteEmdElem = GetElement(this.DocumentRoot, "ConcreteECEN23");
                // Functionality is optional here. A missing element or one with no attributes
                // leaves the prestressing flag at false.
                IXEP_EmdElement functionalityEmdElem = GetElement(this.DocumentRoot, "Functionality");
                bool bPrDEx_Prestressing = false;
                // Both conditions are needed: the null test guards the AttHelp access, and the
                // count test skips an element that exists but has no attributes.
                if (functionalityEmdElem != null && functionalityEmdElem.AttHelp.Count > 0)
                {
                    // A Functionality element that has attributes but lacks PrDEx_Prestressing is
                    // not guarded here. The flag comes straight from that attribute's boolean
                    // value.
                    bPrDEx_Prestressing =  functionalityEmdElem.GetAttribute("PrDEx_Prestressing").GetBoolValue();
                }

                // Each property is read from the child of ConcreteECEN23 whose name is the GUID
                // string, and then from that child's Value element. Any missing step yields 0, 0.0
                // or false, so a sparse document still produces a complete object. The GUID
                // strings act only as lookup keys and must match the element names exactly.
                // BoolFirstOrderEccentricityWithTheEquivalentMoment is fixed to false rather than
                // read. Properties used only by the other path, such as Coeffd, Coeffz and the
                // detailing checks, are not assigned and keep whatever XEP_EmdSetupData gives them
                // by default.
                XEP_EmdSetupData setupDataECEN = new XEP_EmdSetupData()
                {
                    NationalCode = nationalCode,
                    PrDEx_Prestressing = bPrDEx_Prestressing,
                    LimCheck = GetSafeDoubleValueForGUID(concreteEmdElem, "E967B8F2-F46A-1BB0-8F29-7BC198DD4507"),
                    NcalcCheck = GetSafeDoubleValueForGUID(concreteEmdElem, "1B9B0653-4371-79B2-4866-04F580228940"),

                    IntDiagramMethod = GetSafeIntValueForGUID(concreteEmdElem, "F6035059-E024-9E91-5556-65F42EEC42FC"),
                    IntDiagramDivisionOfStrain = GetSafeIntValueForGUID(concreteEmdElem, "BA16A0D7-259B-02D5-84B5-05236134351E"),
                    IntDiagramNumberOfPointsInVerticalCut = GetSafeIntValueForGUID(concreteEmdElem, "7D5AA1C7-D432-3C53-A8F7-841EC66B4661"),
                    SubtractReinforcementArea = GetSafeIntValueForGUID(concreteEmdElem, "A265DFDF-6EFD-4D7D-A859-8C7B8A4E11A6"),
                    BoolFirstOrderEccentricityWithTheEquivalentMoment = false,
                    IncreaseLimitStressByTransReinf = GetSafeBoolValueForGUID(concreteEmdElem, "B50C7707-7837-458E-A226-CC774C122895"),
                    PrecisionOfEquilibriumFindings = GetSafeDoubleValueForGUID(concreteEmdElem, "C9D8BEEC-16A3-4BA9-B2B9-06560457A1F0"),
                    MultiplicationOfLoad = GetSafeDoubleValueForGUID(concreteEmdElem, "03B150C7-F66A-48C0-8509-4FB2768875A6"),
                    CoeffCom = GetSafeDoubleValueForGUID(concreteEmdElem, "D2FDE708-D3F1-4187-9C89-776D31D8C342"),

                    wlim_char = GetSafeDoubleValueForGUID(concreteEmdElem, "EAFFD49E-0FD9-43ED-8D42-6622FAB4CE6A"),
                    wlim_freq = GetSafeDoubleValueForGUID(concreteEmdElem, "62DAC057-85FB-4098-A132-FC155A8BF1CF"),
                    wlim_qp = GetSafeDoubleValueForGUID(concreteEmdElem, "FC52B0F0-6899-4D28-BA29-5C45C07FB2F8"),

                    CamberDefinition = GetSafeIntValueForGUID(concreteEmdElem, "9D005934-2D2E-41D0-BD3C-9D5F928C1EA2"),
                    CamberShape = GetSafeIntValueForGUID(concreteEmdElem, "79FE17BF-27B3-4F45-90E1-6CED7B034A4B"),
                    CamberLimit = GetSafeIntValueForGUID(concreteEmdElem, "533A9B4B-9283-4B58-98A4-FC6D2ADA7BFE"),
                    MinimumCamber = GetSafeDoubleValueForGUID(concreteEmdElem, "5FF11934-BE7D-4566-B704-A6F880AFAD10"),
                    MaximumCamber = GetSafeDoubleValueForGUID(concreteEmdElem, "24927E54-7077-4DAB-B245-1274F7F667D6"),
                    MaximumCamberPercetage = GetSafeDoubleValueForGUID(concreteEmdElem, "90007EE2-0D2B-43BC-B9BB-7A6D955A5768"),
                    RoundingCamberTo = GetSafeDoubleValueForGUID(concreteEmdElem, "78C4C5D2-3CD1-47C5-84CA-29153EAF364D"),
                    CamberValue = GetSafeDoubleValueForGUID(concreteEmdElem, "27FF3CEE-0C11-4E4A-A0D6-6FA682D1C4AF"),
                    CamberValueL = GetSafeDoubleValueForGUID(concreteEmdElem, "69F56C24-8864-4684-89A0-4F020E2AD9A2"),

                    CalculationModel = GetSafeIntValueForGUID(concreteEmdElem, "95D88190-F6CE-4415-9E85-3F04A5F5B409"),

                    PrestressingLimFacBefore = GetSafeDoubleValueForGUID(concreteEmdElem, "AE94DDFC-D2F4-4CA8-AF6C-D189A6175178"),
                    PrestressingLimFacBefore01 = GetSafeDoubleValueForGUID(concreteEmdElem, "EB46AD5A-E44A-48DA-B586-E130A46740F6"),
                    PrestressingLimUseOverstressing = GetSafeBoolValueForGUID(concreteEmdElem, "6DF81DCC-569B-4015-B420-2C6AA712B302"),
                    PrestressingLimFacOverstressing = GetSafeDoubleValueForGUID(concreteEmdElem, "7EC45D82-309C-430B-8782-9D93195A27E8"),
                    PrestressingLimFacAfter = GetSafeDoubleValueForGUID(concreteEmdElem, "D2AB9A12-082D-4463-9682-9E879B8901E4"),
                    PrestressingLimFacAfter01 = GetSafeDoubleValueForGUID(concreteEmdElem, "778B035A-2566-4E87-93A9-DC2AF2C9AE19"),

                    CoeffLpt1 = GetSafeDoubleValueForGUID(concreteEmdElem, "B58BBFED-0142-49A1-9607-CE0A52DAD62C"),
                    CoeffLpt2 = GetSafeDoubleValueForGUID(concreteEmdElem, "0093CB1E-89D6-45AF-BF41-BCFE2D7C3FED")
                };

                // Returning here keeps the EC_2G path from reaching the named-element reads below,
                // which expect a Solver subtree under Concrete.
                return setupDataECEN;
            }

            // Non-EC_2G layout: every value hangs under Concrete/Solver. Unlike the GUID helpers,
            // this path makes no null checks of its own, so each element on each path and its
            // NoNameAttribut attribute must be present in the document.
            IXEP_EmdElement solverEmdElem = XEP_BaseEmdFile.GetElementNull(concreteEmdElem, "Solver");

            // General holds the four solver tolerances and coefficients read next.
            IXEP_EmdElement generalEmdElem = XEP_BaseEmdFile.GetElementNull(solverEmdElem, "General");
            IXEP_EmdElement limCheckEmdElem = XEP_BaseEmdFile.GetElementNull(generalEmdElem, "LimCheck");
            // Each leaf stores its value in one attribute named "NoNameAttribut". The same pattern
            // repeats for every setting in this branch, differing only in the parent path and in
            // whether the value is read as a double, an int or a bool.
            double nLimCheck = limCheckEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement NcalcCheckEmdElem = XEP_BaseEmdFile.GetElementNull(generalEmdElem, "NcalcCheck");
            double nNcalcCheck = NcalcCheckEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement CoeffdCheckEmdElem = XEP_BaseEmdFile.GetElementNull(generalEmdElem, "Coeffd");
            double ndCoeff = CoeffdCheckEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement CoeffzCheckEmdElem = XEP_BaseEmdFile.GetElementNull(generalEmdElem, "Coeffz");
            double nzCoeff = CoeffzCheckEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            // IntDiagram sits beside General under Solver. Its two integer settings go to
            // DivisionOfStrain and NumberOfPointsInVerticalCut, not to the IntDiagram-prefixed
            // properties that the EC_2G branch fills.
            IXEP_EmdElement intDiagramEmdElem = XEP_BaseEmdFile.GetElementNull(solverEmdElem, "IntDiagram");
            IXEP_EmdElement divisionOfStrainEmdElem = XEP_BaseEmdFile.GetElementNull(intDiagramEmdElem, "DivisionOfStrain");
            // Read as an int, so the attribute text must parse as a whole number under
            // GetIntValue.
            int nDivOfStrain = divisionOfStrainEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement numOfPointsEmdElem = XEP_BaseEmdFile.GetElementNull(intDiagramEmdElem, "NumberOfPointsInVerticalCut");
            int nPointsInVerticalCut = numOfPointsEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // detprov
            IXEP_EmdElement detprovEmdElem = XEP_BaseEmdFile.GetElementNull(solverEmdElem, "DetProv");
            // detrpov - beam
            IXEP_EmdElement detprovBeamEmdElem = XEP_BaseEmdFile.GetElementNull(detprovEmdElem, "Beam");
            // detrpov - beam - longitudinal
            IXEP_EmdElement detprovBeamLongitudinalEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamEmdElem, "Longitudinal");

            // DetProv/Beam/Longitudinal holds on/off check flags, each paired where needed with a
            // numeric limit read right after it, as in MinBarDistance.
            IXEP_EmdElement checkMinBarDistanceEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamLongitudinalEmdElem, "CheckMinBarDistance");
            // The Check* flags in the beam, column, plate, wall and deep-beam groups are read with
            // GetIntValue and stored as ints, while the prestressing and stress-limitation flags
            // further down use GetBoolValue.
            int bbCheckMinBarDistance = checkMinBarDistanceEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement minBarDistanceEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamLongitudinalEmdElem, "MinBarDistance");
            double nMinBarDistance = minBarDistanceEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement checkMaxBarTorsionEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamLongitudinalEmdElem, "CheckMaxBarTorsion");
            int bbCheckMaxBarTorsion = checkMaxBarTorsionEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement maxBarTorsionEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamLongitudinalEmdElem, "MaxBarTorsion");
            double nMaxBarTorsion = maxBarTorsionEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement checkMinPercentageEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamLongitudinalEmdElem, "CheckMinPercentage");
            int bbBeamCheckMinPercentage = checkMinPercentageEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement checkMaxPercentageEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamLongitudinalEmdElem, "CheckMaxPercentage");
            int bbBeamCheckMaxPercentage = checkMaxPercentageEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // detprov - beam - stirrups
            IXEP_EmdElement detprovBeamStirrupsEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamEmdElem, "Stirrups");

            // The variable checkMinBarDistanceEmdElem is reused for the three stirrup flags. Only
            // the int read on the following line is kept, so reusing the variable has no effect on
            // the result.
            checkMinBarDistanceEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamStirrupsEmdElem, "CheckMinMandrelDiameter");
            int nCheckMinMandrelDiameter = checkMinBarDistanceEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            checkMinBarDistanceEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamStirrupsEmdElem, "CheckMaxLongSpacingShear");
            int nCheckMaxLongSpacingShear = checkMinBarDistanceEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            checkMinBarDistanceEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamStirrupsEmdElem, "CheckMaxTransvSpacingShear");
            int nbbStirrupsCheckMaxTransvSpacingShear = checkMinBarDistanceEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            checkMinPercentageEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamStirrupsEmdElem, "CheckMinPercentage");
            int bbStirrupsCheckMinPercentage = checkMinPercentageEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            checkMaxPercentageEmdElem = XEP_BaseEmdFile.GetElementNull(detprovBeamStirrupsEmdElem, "CheckMaxPercentage");
            int bbStirrupsCheckMaxPercentage = checkMaxPercentageEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // Column settings: Longitudinal holds percentage, diameter and bar-count checks, and
            // Transverse holds spacing and stirrup-diameter checks.
            IXEP_EmdElement detprovColumnEmdElem = XEP_BaseEmdFile.GetElementNull(detprovEmdElem,"Column");

            IXEP_EmdElement detprovColumnLongitudinalEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnEmdElem, "Longitudinal");

            // The element name CheckMinPercentage repeats under Beam/Longitudinal, Beam/Stirrups
            // and Column/Longitudinal. The parent element passed in decides which one is read, and
            // each result goes to its own prefixed property.
            IXEP_EmdElement detprovColumnLongitudinalMinPercentageEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnLongitudinalEmdElem, "CheckMinPercentage");
            int coColumnMinPercentage = detprovColumnLongitudinalMinPercentageEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovColumnLongitudinalMaxPercentageEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnLongitudinalEmdElem, "CheckMaxPercentage");
            int coColumnMaxPercentage = detprovColumnLongitudinalMaxPercentageEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovColumnLongitudinalMinBarDiameterEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnLongitudinalEmdElem, "CheckMinBarDiameter");
            int coCheckMinBarDiameter = detprovColumnLongitudinalMinBarDiameterEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovColumnLongitudinalMinNumBarsEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnLongitudinalEmdElem, "CheckMinNumBars");
            int coCheckMinNumBars = detprovColumnLongitudinalMinNumBarsEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovColumnLongitudinalMinNumBarsCircularColumnEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnLongitudinalEmdElem, "MinNumBarsInCircularColumn");
            int coMinNumBarsInCircularColumn = detprovColumnLongitudinalMinNumBarsCircularColumnEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // Transverse is read from Column, not from Longitudinal. The transverse values go to
            // CheckMaxLongSpacing, Transverse_CheckMinBarDiameter and MinBarDiameter.
            IXEP_EmdElement detprovColumnTransverseEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnEmdElem, "Transverse");

            IXEP_EmdElement detprovColumnTransverseMaxSpacingEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnTransverseEmdElem, "CheckMaxLongSpacing");
            int coCheckMaxSpacing = detprovColumnTransverseMaxSpacingEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovColumnTransverseMinBarDiameterEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnTransverseEmdElem, "CheckMinBarDiameter");
            int coCheckMinStirrupsBarDiameter = detprovColumnTransverseMinBarDiameterEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // This is the numeric limit paired with the CheckMinBarDiameter flag just above, read
            // as a double.
            IXEP_EmdElement detprovColumnTransverseMinBarDiameterSetupErrEmdElem = XEP_BaseEmdFile.GetElementNull(detprovColumnTransverseEmdElem, "MinBarDiameter");          
            double coMinStirrupsBarDiameter = detprovColumnTransverseMinBarDiameterSetupErrEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            // plate\shell plate
            IXEP_EmdElement detprovPlateShellPlateElem = XEP_BaseEmdFile.GetElementNull(detprovEmdElem, "PlateShellPlate");

            // PlateShellPlate has two subgroups, Longitudinal and Shear, read in that order. Each
            // holds int check flags and, where present, a double limit.
            IXEP_EmdElement detprovPlateShellPlateLongEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateElem, "Longitudinal");

            IXEP_EmdElement detprovPlateShellPlateLongMinRatioPrincipalReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateLongEmdElem, "CheckMinRatioPrincipalReinf");
            int plCheckMinRatioPrincipalReinf = detprovPlateShellPlateLongMinRatioPrincipalReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovPlateShellPlateLongMaxRatioPrincipalReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateLongEmdElem, "CheckMaxRatioPrincipalReinf");
            int plCheckMaxRatioPrincipalReinf = detprovPlateShellPlateLongMaxRatioPrincipalReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovPlateShellPlateLongMinTransverseRatioSecondaryReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateLongEmdElem, "CheckMintransverseRatioSecondaryReinf");
            int plCheckMinTransverseRatioSecondaryReinf = detprovPlateShellPlateLongMinTransverseRatioSecondaryReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // The flag element above is named with a lower-case "transverse" and this value
            // element with "Transverse". Lookups use the exact names given, so the document must
            // match both spellings.
            IXEP_EmdElement detprovPlateShellPlateLongMintransverseRatioSecondaryReinfErrEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateLongEmdElem, "MinTransverseRatioSecondaryReinf");
            double plMinTransverseRatioSecondaryReinf = detprovPlateShellPlateLongMintransverseRatioSecondaryReinfErrEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement detprovPlateShellPlateLongminMaxSpacingPrincipalLongitudinalReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateLongEmdElem, "CheckMaxSpacingPrincipalLongitudinalReinf");
            int plCheckMaxSpacingPrincipalLongitudinalReinf = detprovPlateShellPlateLongminMaxSpacingPrincipalLongitudinalReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovPlateShellPlateLongMinSpacingSecondaryLongitudinalReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateLongEmdElem, "CheckMaxSpacingSecondaryLongitudinalReinf");
            int plCheckMaxSpacingSecondaryLongitudinalReinf = detprovPlateShellPlateLongMinSpacingSecondaryLongitudinalReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // Shear settings for plates: two check flags and the MaxSpacingShearLinks distance
            // that goes with the second one.
            IXEP_EmdElement detprovPlateShellPlateShearEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateElem, "Shear");

            IXEP_EmdElement detprovPlateShellPlateShearMinRatioShearReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateShearEmdElem, "CheckMinRatioShearReinf");
            int plCheckMinRatioShearReinf = detprovPlateShellPlateShearMinRatioShearReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovPlateShellPlateShearMaxSpacingShearLinksEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateShearEmdElem, "CheckMaxSpacingShearLinks");
            int plCheckMaxSpacingShearLinks = detprovPlateShellPlateShearMaxSpacingShearLinksEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // The double limit paired with CheckMaxSpacingShearLinks.
            IXEP_EmdElement detprovPlateShellPlateShearMaxSpacingShearLinksErrEmdElem = XEP_BaseEmdFile.GetElementNull(detprovPlateShellPlateShearEmdElem, "MaxSpacingShearLinks");
            double plMaxSpacingShearLinks = detprovPlateShellPlateShearMaxSpacingShearLinksErrEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            // detProv -> wall/shell wall
            IXEP_EmdElement detprovConcreteWallShellWallElem = XEP_BaseEmdFile.GetElementNull(detprovEmdElem, "WallShellWall");

            // WallShellWall/Longitudinal holds five int check flags and no numeric limits.
            IXEP_EmdElement detprovConcreteWallShellWallLongEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteWallShellWallElem, "Longitudinal");

            IXEP_EmdElement detprovConcreteWallShellWallLongMinRatioVerticalReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteWallShellWallLongEmdElem, "CheckMinRatioVerticalReinf");
            int wlCheckMinRatioVerticalReinf = detprovConcreteWallShellWallLongMinRatioVerticalReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovConcreteWallShellWallLongMaxRatioVerticalReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteWallShellWallLongEmdElem, "CheckMaxRatioVerticalReinf");
            int wlCheckMaxRatioVerticalReinf = detprovConcreteWallShellWallLongMaxRatioVerticalReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovConcreteWallShellWallLongMaxSpacingVerticalReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteWallShellWallLongEmdElem, "CheckMaxSpacingVerticalReinf");
            int wlCheckMaxSpacingVerticalReinf = detprovConcreteWallShellWallLongMaxSpacingVerticalReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovConcreteWallShellWallLongMinRatioHorizontalReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteWallShellWallLongEmdElem, "CheckMinRatioHorizontalReinf");
            int wlCheckMinRatioHorizontalReinf = detprovConcreteWallShellWallLongMinRatioHorizontalReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovConcreteWallShellWallLongMaxSpacingHorizontalReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteWallShellWallLongEmdElem, "CheckMaxSpacingHorizontalReinf");
            int wlCheckMaxSpacingHorizontalReinf = detprovConcreteWallShellWallLongMaxSpacingHorizontalReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // detProv -> deep beam
            IXEP_EmdElement detprovConcreteDeepBeamElem = XEP_BaseEmdFile.GetElementNull(detprovEmdElem, "DeepBeam");

            // DeepBeam/Longitudinal holds two flags and one spacing distance read as a double.
            IXEP_EmdElement detprovConcreteDeepBeamLongEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteDeepBeamElem, "Longitudinal");

            IXEP_EmdElement detprovConcreteDeepBeamLongMinRatioReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteDeepBeamLongEmdElem, "CheckMinRatioReinf");
            int dbCheckMinRatioReinf = detprovConcreteDeepBeamLongMinRatioReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdElement detprovConcreteDeepBeamLongMaxSpcingReinfEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteDeepBeamLongEmdElem, "CheckMaxSpacingReinf");
            int dbCheckMaxSpacingReinf = detprovConcreteDeepBeamLongMaxSpcingReinfEmdElem.GetAttribute("NoNameAttribut").GetIntValue();

            // Only the spacing limit is numeric here. The minimum-ratio check has no value read
            // alongside it.
            IXEP_EmdElement detprovConcreteDeepBeamLongMaxSpacingReinfDistEmdElem = XEP_BaseEmdFile.GetElementNull(detprovConcreteDeepBeamLongEmdElem, "MaxSpacingReinfDist");
            double dbMaxSpacingReinfDist = detprovConcreteDeepBeamLongMaxSpacingReinfDistEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            // stresslimitations
            IXEP_EmdElement stresslimitationsEmdElem = XEP_BaseEmdFile.GetElementNull(solverEmdElem, "StressLimitations");
            // StressLimitations is under Solver, beside General and IntDiagram, and not under
            // DetProv.
            IXEP_EmdElement measjackingforcesEmdElem = XEP_BaseEmdFile.GetElementNull(stresslimitationsEmdElem, "MeasJackingForces");
            // Read as a bool, unlike the int Check* flags above.
            bool bsJackingBool = measjackingforcesEmdElem.GetAttribute("NoNameAttribut").GetBoolValue();

            IXEP_EmdElement indirectLoadEmdElem = XEP_BaseEmdFile.GetElementNull(stresslimitationsEmdElem, "IndirectLoad");
            bool bsIndirectLoad = indirectLoadEmdElem.GetAttribute("NoNameAttribut").GetBoolValue();

            // Prestressing is taken from DetProv, not from Solver. Both the pre-tensioned and
            // post-tensioned groups below hang from this element.
            IXEP_EmdElement componentEmdElem = XEP_BaseEmdFile.GetElementNull(detprovEmdElem, "Prestressing");

            // prestressingt
            IXEP_EmdElement pre_tensionedstrandsEmdElem = XEP_BaseEmdFile.GetElementNull(componentEmdElem, "PreTensionedStrands");

            // Each spacing direction (horizontal, vertical) has a bool check flag, an add-on to
            // the aggregate size and a multiplier on the tendon diameter. The horizontal direction
            // also has a minimum clear spacing.
            IXEP_EmdElement pre_tensioned_checkminclearhorizspacingEmdElem = XEP_BaseEmdFile.GetElementNull(pre_tensionedstrandsEmdElem, "CheckMinClearHorizSpacing");
            bool pre_tensioned_checkminclearhorizspacing = pre_tensioned_checkminclearhorizspacingEmdElem.GetAttribute("NoNameAttribut").GetBoolValue();

            IXEP_EmdElement pre_tensioned_addonaggregatesizehorizEmdElem = XEP_BaseEmdFile.GetElementNull(pre_tensionedstrandsEmdElem, "AddonAggregateSizeHoriz");
            double pre_tensioned_addonaggregatesizehoriz = pre_tensioned_addonaggregatesizehorizEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement pre_tensioned_multiplicationtendondiamhorizEmdElem = XEP_BaseEmdFile.GetElementNull(pre_tensionedstrandsEmdElem, "MultiplicationTendonDiamHoriz");
            double pre_tensioned_multiplicationtendondiamhoriz = pre_tensioned_multiplicationtendondiamhorizEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement pre_tensioned_minclearhorizspacingEmdElem = XEP_BaseEmdFile.GetElementNull(pre_tensionedstrandsEmdElem, "MinClearHorizSpacing");
            double pre_tensioned_minclearhorizspacing = pre_tensioned_minclearhorizspacingEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement pre_tensioned_checkminclearvertspacingEmdElem = XEP_BaseEmdFile.GetElementNull(pre_tensionedstrandsEmdElem, "CheckMinClearVertSpacing");
            bool pre_tensioned_checkminclearvertspacing = pre_tensioned_checkminclearvertspacingEmdElem.GetAttribute("NoNameAttribut").GetBoolValue();

            IXEP_EmdElement pre_tensioned_addonaggregatesizevertEmdElem = XEP_BaseEmdFile.GetElementNull(pre_tensionedstrandsEmdElem, "AddonAggregateSizeVert");
            double pre_tensioned_addonaggregatesizevert = pre_tensioned_addonaggregatesizevertEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement pre_tensioned_multiplicationtendondiamvertEmdElem = XEP_BaseEmdFile.GetElementNull(pre_tensionedstrandsEmdElem, "MultiplicationTendonDiamVert");
            double pre_tensioned_multiplicationtendondiamvert = pre_tensioned_multiplicationtendondiamvertEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            // posttensionedducts
            IXEP_EmdElement post_tensionedDucksEmdElem = XEP_BaseEmdFile.GetElementNull(componentEmdElem, "PostTensionedDucts");

            // Post-tensioned ducts follow the same layout as pre-tensioned strands and use the
            // same element names. The parent element is the only thing that keeps the two groups
            // apart.
            IXEP_EmdElement post_tensioned_checkminclearhorizspacingEmdElem = XEP_BaseEmdFile.GetElementNull(post_tensionedDucksEmdElem, "CheckMinClearHorizSpacing");
            bool post_tensioned_checkminclearhorizspacing = post_tensioned_checkminclearhorizspacingEmdElem.GetAttribute("NoNameAttribut").GetBoolValue();

            IXEP_EmdElement post_tensioned_addonaggregatesizehorizEmdElem = XEP_BaseEmdFile.GetElementNull(post_tensionedDucksEmdElem, "AddonAggregateSizeHoriz");
            double post_tensioned_addonaggregatesizehoriz = post_tensioned_addonaggregatesizehorizEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement post_tensioned_multiplicationtendondiamhorizEmdElem = XEP_BaseEmdFile.GetElementNull(post_tensionedDucksEmdElem, "MultiplicationTendonDiamHoriz");
            double post_tensioned_multiplicationtendondiamhoriz = post_tensioned_multiplicationtendondiamhorizEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement post_tensioned_minclearhorizspacingEmdElem = XEP_BaseEmdFile.GetElementNull(post_tensionedDucksEmdElem, "MinClearHorizSpacing");
            double post_tensioned_minclearhorizspacing = post_tensioned_minclearhorizspacingEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement post_tensioned_checkminclearvertspacingEmdElem = XEP_BaseEmdFile.GetElementNull(post_tensionedDucksEmdElem, "CheckMinClearVertSpacing");
            bool post_tensioned_checkminclearvertspacing = post_tensioned_checkminclearvertspacingEmdElem.GetAttribute("NoNameAttribut").GetBoolValue();

            IXEP_EmdElement post_tensioned_addonaggregatesizevertEmdElem = XEP_BaseEmdFile.GetElementNull(post_tensionedDucksEmdElem, "AddonAggregateSizeVert");
            double post_tensioned_addonaggregatesizevert = post_tensioned_addonaggregatesizevertEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            IXEP_EmdElement post_tensioned_multiplicationtendondiamvertEmdElem = XEP_BaseEmdFile.GetElementNull(post_tensionedDucksEmdElem, "MultiplicationTendonDiamVert");
            double post_tensioned_multiplicationtendondiamvert = post_tensioned_multiplicationtendondiamvertEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            // The post-tensioned group also reads a vertical minimum clear spacing, which gives it
            // eight values against seven for the pre-tensioned group.
            IXEP_EmdElement post_tensioned_minclearvertspacingEmdElem = XEP_BaseEmdFile.GetElementNull(post_tensionedDucksEmdElem, "MinClearVertSpacing");
            double post_tensioned_minclearvertspacing = post_tensioned_minclearvertspacingEmdElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            // Copies the locals into one object with no further computation. IntDiagram*, camber,
            // prestress-limit and GUID-only EC_2G properties are not set on this path.
            XEP_EmdSetupData setupData = new XEP_EmdSetupData()
            {
                NationalCode = nationalCode,

                // general
                LimCheck = nLimCheck,
                NcalcCheck = nNcalcCheck,
                Coeffd = ndCoeff,
                Coeffz = nzCoeff,

                DivisionOfStrain = nDivOfStrain,
                NumberOfPointsInVerticalCut = nPointsInVerticalCut,

                CheckMinBarDistance = bbCheckMinBarDistance,
                MinBarDistance = nMinBarDistance,
                CheckMaxBarTorsion = bbCheckMaxBarTorsion,
                MaxBarTorsion = nMaxBarTorsion,

                Beam_CheckMinPercentage = bbBeamCheckMinPercentage,
                Beam_CheckMaxPercentage = bbBeamCheckMaxPercentage,

                CheckMinMandrelDiameter = nCheckMinMandrelDiameter,
                CheckMaxLongSpacingShear = nCheckMaxLongSpacingShear,
                CheckMaxTransvSpacingShear = nbbStirrupsCheckMaxTransvSpacingShear,

                Stirrups_CheckMinPercentage = bbStirrupsCheckMinPercentage,
                Stirrups_CheckMaxPercentage = bbStirrupsCheckMaxPercentage,

                Column_CheckMinPercentage = coColumnMinPercentage,
                Column_CheckMaxPercentage = coColumnMaxPercentage,
                CheckMinBarDiameter = coCheckMinBarDiameter,
                CheckMinNumBars = coCheckMinNumBars,
                MinNumBarsInCircularColumn = coMinNumBarsInCircularColumn,

                CheckMaxLongSpacing = coCheckMaxSpacing,
                Transverse_CheckMinBarDiameter = coCheckMinStirrupsBarDiameter,
                MinBarDiameter = coMinStirrupsBarDiameter,

                CheckMinRatioPrincipalReinf = plCheckMinRatioPrincipalReinf,
                CheckMaxRatioPrincipalReinf = plCheckMaxRatioPrincipalReinf,
                CheckMintransverseRatioSecondaryReinf = plCheckMinTransverseRatioSecondaryReinf,
                MinTransverseRatioSecondaryReinf = plMinTransverseRatioSecondaryReinf,
                CheckMaxSpacingPrincipalLongitudinalReinf = plCheckMaxSpacingPrincipalLongitudinalReinf,
                CheckMaxSpacingSecondaryLongitudinalReinf = plCheckMaxSpacingSecondaryLongitudinalReinf,

                CheckMinRatioShearReinf = plCheckMinRatioShearReinf,
                CheckMaxSpacingShearLinks = plCheckMaxSpacingShearLinks,
                MaxSpacingShearLinks = plMaxSpacingShearLinks,

                CheckMinRatioVerticalReinf = wlCheckMinRatioVerticalReinf,
                CheckMaxRatioVerticalReinf = wlCheckMaxRatioVerticalReinf,
                CheckMaxSpacingVerticalReinf = wlCheckMaxSpacingVerticalReinf,
                CheckMinRatioHorizontalReinf = wlCheckMinRatioHorizontalReinf,
                CheckMaxSpacingHorizontalReinf = wlCheckMaxSpacingHorizontalReinf,

                // Deep beams
                CheckMinRatioReinf = dbCheckMinRatioReinf,
                CheckMaxSpacingReinf = dbCheckMaxSpacingReinf,
                MaxSpacingReinfDist = dbMaxSpacingReinfDist,

                //stress limitation
                MeasJackingForces = bsJackingBool,
                IndirectLoad = bsIndirectLoad,

                // prestressing
                PreT_CheckMinClearHorizSpacing = pre_tensioned_checkminclearhorizspacing,
                PreT_AddonAggregateSizeHoriz = pre_tensioned_addonaggregatesizehoriz,
                PreT_MultiplicationTendonDiamHoriz = pre_tensioned_multiplicationtendondiamhoriz,
                PreT_MinClearHorizSpacing = pre_tensioned_minclearhorizspacing,

                PreT_CheckMinClearVertSpacing = pre_tensioned_checkminclearvertspacing,
                PreT_AddonAggregateSizeVert = pre_tensioned_addonaggregatesizevert,
                PreT_MultiplicationTendonDiamVert = pre_tensioned_multiplicationtendondiamvert,

                PostT_CheckMinClearHorizSpacing = post_tensioned_checkminclearhorizspacing,
                PostT_AddonAggregateSizeHoriz = post_tensioned_addonaggregatesizehoriz,
                PostT_MultiplicationTendonDiamHoriz = post_tensioned_multiplicationtendondiamhoriz,
                PostT_MinClearHorizSpacing = post_tensioned_minclearhorizspacing,

                PostT_CheckMinClearVertSpacing = post_tensioned_checkminclearvertspacing,
                PostT_AddonAggregateSizeVert = post_tensioned_addonaggregatesizevert,
                PostT_MultiplicationTendonDiamVert = post_tensioned_multiplicationtendondiamvert,
                PostT_MinClearVertSpacing = post_tensioned_minclearvertspacing
            };

            // A fresh object is returned on each call, so changing it does not alter the document
            // or later results.
            return setupData;
        }


        /// <summary>
        /// Reads a double stored as elem/&lt;key&gt;/Value, where the Value element has exactly one
        /// attribute. It returns 0.0 when elem is null, when either child is not found, or when
        /// Value has zero or several attributes. A stored 0.0 therefore cannot be told apart from a
        /// missing setting.
        /// </summary>
        private double GetSafeDoubleValueForGUID(IXEP_EmdElement elem, string key)
        {
            // The EC_2G branch passes the ConcreteElement straight in, so this check covers a
            // document with no ConcreteECEN23 element.
            if (elem == null) return 0.0;

            // The key is a GUID string used as the child element's name. It is matched by name and
            // is not parsed or validated.
            IXEP_EmdElement methodGUIDEmdElem = XEP_BaseEmdFile.GetElement(elem, key);
            if (methodGUIDEmdElem == null) return 0.0;

            // The setting is wrapped in a child named "Value" rather than stored on the keyed
            // element itself.
            IXEP_EmdElement valueEmdElem = XEP_BaseEmdFile.GetElement(methodGUIDEmdElem, "Value");
            if (valueEmdElem == null) return 0.0;

            // Exactly one attribute is required. For example, a Value element with two attributes
            // returns 0.0 even if the first one holds a valid number, because the code cannot tell
            // which attribute is meant.
            if (valueEmdElem.AttHelp.Count != 1) return 0.0;

            // Reads by position, not by name, so the attribute's name does not matter. Parsing is
            // left to GetDoubleValue.
            return valueEmdElem.AttHelp[0].GetDoubleValue();
        }

        /// <summary>
        /// Same lookup path and fallbacks as GetSafeDoubleValueForGUID, but returns 0 and parses
        /// with GetIntValue. It is used for method and option selectors, counts and camber choices
        /// in the EC_2G branch.
        /// </summary>
        private int GetSafeIntValueForGUID(IXEP_EmdElement elem, string key)
        {
            if (elem == null) return 0;

            IXEP_EmdElement methodGUIDEmdElem = XEP_BaseEmdFile.GetElement(elem, key);
            if (methodGUIDEmdElem == null) return 0;

            IXEP_EmdElement valueEmdElem = XEP_BaseEmdFile.GetElement(methodGUIDEmdElem, "Value");
            if (valueEmdElem == null) return 0;

            // A Value element with zero or several attributes gives 0, which is the same result a
            // stored 0 would give.
            if (valueEmdElem.AttHelp.Count != 1) return 0;

            // Only the first and only attribute is read, and its text is parsed as an int by
            // GetIntValue.
            return valueEmdElem.AttHelp[0].GetIntValue();
        }

        /// <summary>
        /// Same lookup path as the other two helpers, but any missing step returns false. In the
        /// EC_2G branch this means an absent option reads as switched off.
        /// </summary>
        private bool GetSafeBoolValueForGUID(IXEP_EmdElement elem, string key)
        {
            if (elem == null) return false;

            IXEP_EmdElement methodGUIDEmdElem = XEP_BaseEmdFile.GetElement(elem, key);
            if (methodGUIDEmdElem == null) return false;

            IXEP_EmdElement valueEmdElem = XEP_BaseEmdFile.GetElement(methodGUIDEmdElem, "Value");
            if (valueEmdElem == null) return false;

            // The exactly-one-attribute rule applies here as well, so an ambiguous Value element
            // reads as false.
            if (valueEmdElem.AttHelp.Count != 1) return false;

            // The single attribute's text is turned into a bool by GetBoolValue. How that text is
            // interpreted depends on that method.
            return valueEmdElem.AttHelp[0].GetBoolValue();
        }
    }
}
