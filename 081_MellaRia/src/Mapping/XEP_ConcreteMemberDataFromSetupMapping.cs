/*
 * Builds the concrete design data for the current check member from the setup, check-settings and
 * construction-stage inputs read through XEP_EmdDir, and adds it to the model held in
 * mapCrtData.m_iom. Run first requires m_checkMember, then reads the corrosion attack, creep data
 * and design working life. It writes a ProjectDataConcreteEc2 and then assembles one
 * ConcreteMemberDataEc2 whose member type, calculation setup and exposure classes come from the
 * helper methods below. The beam and column sub-objects are filled with fixed defaults rather than
 * with values from the input. A time axis gets one point per construction stage, and only then is
 * the member data added to the model.
 */
using System;
using System.Linq;
using SyneLin.OpenModel;
using SyneLin.OpenModel.Concrete;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Geometry2D;
using SyneLin.OpenModel.Geometry3D;
using SyneLin.OpenModel.Loading;
using SyneLin.OpenModel.Message;
using SyneLin.OpenModel.Result;
using PrideZa.RcsController;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using XEP_SectionCheckCommonLibrary.Conventors;

namespace MellaRia.Mapping
{
    /// <summary>
    /// Mapping step bound to the MemberDataFromSetup.emd input name passed to the base constructor;
    /// its Run fills both project-level and member-level concrete data in one pass.
    /// </summary>
    class XEP_ConcreteMemberDataFromSetupMapping : XEP_BaseIomMapping
    {
        public XEP_ConcreteMemberDataFromSetupMapping() : base("MemberDataFromSetup.emd")
        {
        }

        /// <summary>
        /// Throws before anything is written when no check member is set, because the member data
        /// refers to that member as its Element.
        /// </summary>
        public override void Run(XEP_MappingCurrentData mapCrtData)
        {
            if (mapCrtData.m_checkMember == null)
            {
                throw new Exception("Check member not set!");
            }

            // Each of the five attack values is an int code; a value of 0 counts as no attack for
            // the check flags below, while the converters map every code, zero included, to an
            // exposure class.
            IXEP_CorrosionAttack pCorrosionAttack = XEP_EmdDir.GetData().MemberDataFromSetupFile.GetCorrosionAttack(false, false);

            // RH, TypePhi and Phi from this object go straight into the member data; TypePhi is
            // translated by EMDTypePhiToCreepCoeffInfinityValue, which throws on an unknown code.
            IXEP_CreepSetupData pCreepSetupData = XEP_EmdDir.GetData().MemberDataFromSetupFile.GetCreepSetupData();

            // The working life is read in days and turned into whole years below.
            int pDesignWorkingLife = XEP_EmdDir.GetData().MemberDataFromSetupFile.GetDesignWorkingLife();

            /* ProjectDataConcrete start */
            ProjectDataConcreteEc2 projectDataConcrete = new ProjectDataConcreteEc2
            {
                CodeEN1992_2 = false,
                CodeEN1992_3 = false,
            };
            // Integer division truncates before Math.Abs. For example, 36500 days gives 100 years,
            // 18262 gives 50, 36499 gives 99, and a negative input such as -18250 gives 50.
            projectDataConcrete.DesignWorkingLife = Math.Abs(pDesignWorkingLife / 365);
            // Assigned before the member data is built, so if a converter later throws, this
            // project data is already on the model while the member data is not.
            mapCrtData.m_iom.ProjectDataConcrete = projectDataConcrete;
            /* ProjectDataConcrete end */

            /* ConcreteMemberDataEc2 start */
            ConcreteMemberDataEc2 concreteMemberDataEc2 = new ConcreteMemberDataEc2
            {
                Element = new ReferenceElement(mapCrtData.m_checkMember),
                MemberType = MemberTypeFromEmd(),
                RelativeHumidity = pCreepSetupData.RH,
                CreepCoeffInfinityValue =
                    EMDTypePhiToCreepCoeffInfinityValue(pCreepSetupData.TypePhi),
                CreepCoeffInfinity = pCreepSetupData.Phi,
                MemberImportance = MemberImportance.Normal,
                DeflectionRequirement = DeflectionRequirementEc2.None,
                CalculationSetup = EmdCalculationSetup(mapCrtData),

                BeamData = new BeamDataEc2
                {
                    TypeOfCalculation = TypeOfCalculationDeflection.SimplifiedLongterm,
                    Ln = 1.0,
                    BeamSpanLength = 1.0,
                    TypeOfSupportLeft = TypeOfSupportConditions.FreeEnd,
                    TypeOfSupportRight = TypeOfSupportConditions.FreeEnd,
                    WidthOfSupportLeft = 0.4,
                    WidthOfSupportRight = 0.4,
                    DeflectionSheme = TypeDeflectionSheme.ConstLoad,
                    CheckLimitDeflection = true,
                    IsUserLimitDeflection = false,
                    UserLimitDeflection = double.NaN,
                    CheckLimitDeflRheoEffects = false,
                    UserLimitDeflRheoEffects = double.NaN,
                    IsAbsValueLimitDeflection = false,
                    IsYDirectionData = false,
                    RequiredCamber = 0.0
                },
                ColumnData = new ColumnDataEc2
                {
                    ImperfectionsInput = InputValue.Auto,
                    SecondOrderEffectInput = InputValue.Auto,
                    CalculateY = true,
                    CalculateZ = true,
                    EffectiveLength = InputValue.Auto,
                    L0Y = 3.0,
                    L0Z = 3.0,
                    L = 3.0,
                    FemLenghtFromFlexibleSupport = false,
                    FemL0Y = double.NaN,
                    FemL0Z = double.NaN,
                    SupportTopY = SupportType.Pinned,
                    SupportTopZ = SupportType.Pinned,
                    SupportBottomY = SupportType.Pinned,
                    SupportBottomZ = SupportType.Pinned,
                    ImperfectionDirection = ImperfectionDirection.LOADDefinedByUser,
                    BracedY = false,
                    BracedZ = false,
                    GeometricImperfectionsULS = true,
                    GeometricImperfectionsSLS = false,
                    EffectConsidered = EffectConsideredType.Global,
                    TotalL = 20.0,
                    NumberOfVerticalMembersY = 1,
                    NumberOfVerticalMembersZ = 1,
                    Calculation2ndOrderEffect = true,
                    SecondOrderEffectMethod = SecondOrderEffectMethodEc2.NominalCurvature,
                    ValueTypeOfc0Y = ValueTypec0.User,
                    UserValuec0Y = Math.Pow(Math.PI, 2.0),
                    ValueTypeOfc0Z = ValueTypec0.User,
                    UserValuec0Z = Math.Pow(Math.PI, 2.0),
                    ValueTypeOfcY = ValueTypec.Auto,
                    UserValuecY = Math.Pow(Math.PI, 2.0),
                    ValueTypeOfcZ = ValueTypec.Auto,
                    UserValuecZ = Math.Pow(Math.PI, 2.0)
                },
                ExposureClassesData = new ExposureClassesDataEc2
                {
                    NoCorrosionCheck = pCorrosionAttack.Carbonation == 0 && pCorrosionAttack.Chlorides == 0 && pCorrosionAttack.ChloridesFromSea == 0 && pCorrosionAttack.FreezeThaw == 0 && pCorrosionAttack.Chemical == 0,
                    CarbonationCheck = pCorrosionAttack.Carbonation != 0,
                    ChloridesCheck = pCorrosionAttack.Chlorides != 0,
                    ChloridesFromSeaCheck = pCorrosionAttack.ChloridesFromSea != 0,
                    FreezeAttackCheck = pCorrosionAttack.FreezeThaw != 0,
                    ChemicalAttackCheck = pCorrosionAttack.Chemical != 0,
                    Carbonation = EMDCarbonationToExposure(pCorrosionAttack.Carbonation),
                    Chlorides = EMDChloridesToExposure(pCorrosionAttack.Chlorides),
                    ChloridesFromSea = EMDChloridesFromSeaToExposure(pCorrosionAttack.ChloridesFromSea),
                    FreezeAttack = EMDFreezeThawToExposure(pCorrosionAttack.FreezeThaw),
                    ChemicalAttack = EMDFChemicalToExposure(pCorrosionAttack.Chemical)
                },
                TimeAxis = new TimeAxis()
            };

            // Short alias used by the time-axis loop; both names refer to the same object.
            var ccmd = concreteMemberDataEc2;
            // Stage data comes from a new XEP_ConStagesMapping, and the order of ConStagesLib
            // becomes the order of the time points.
            var stagesMapping = new XEP_ConStagesMapping();
			var conStages = stagesMapping.ConStagesLib;
            // Used to pick which time points get the Stage flag. The comparison below is exact
            // equality on doubles, so only points whose Time matches this value exactly are
            // flagged, and several are flagged if stages share that time.
            double lastStageTimeInDays = stagesMapping.GetTimeOfStageAdd();
            foreach (var conStage in conStages)
			{
				// The point name is the stage name plus " - " and the description when one is
				// present; a stage "S1" with description "Casting" gives "S1 - Casting", and one
				// with no description gives just "S1".
				string timeName = conStage.Name;
				if (!string.IsNullOrEmpty(conStage.Description))
				{
					timeName += " - " + conStage.Description;
				}
			    // Age is always 0 and the under-3-days and 2D-rotation options stay off, while
			    // Prestressing and LastConstructionStage copy the stage's own flags.
			    ccmd.TimeAxis.Times.Add(new TimePoint
			    {
			        Name = timeName,
			        Time = conStage.Time,
			        Stage = (conStage.Time == lastStageTimeInDays),
			        Age = 0,
			        Prestressing = conStage.IsPrestressing,
			        LastConstructionStage = conStage.IsLast,
                    AllowCheckInAgeLess3Days = false,
                    Fix2DRotation = false,				    
			    });
			}
            /* ConcreteMemberDataEc2 end */

            mapCrtData.m_iom.AddObject(ccmd);
        }

        /// <summary>
        /// Maps the stored member-type code: RectBeam and MemberShape become Beam, T becomes TBeam,
        /// and every other code, including values not named in XEP_EConcreteType, falls to Column
        /// without an error. The exposure converters below throw on unknown codes instead.
        /// </summary>
        public static ConcreteMemberType MemberTypeFromEmd()
        {
            int mt = XEP_EmdDir.GetData().MemberDataFromSetupFile.GetMemberType();

            switch (mt)
            {
                case (int)XEP_EConcreteType.RectBeam:
                case (int)XEP_EConcreteType.MemberShape:
                {
                    return ConcreteMemberType.Beam;
                }

                case (int)XEP_EConcreteType.T:
                {
                    return ConcreteMemberType.TBeam;
                }

                default:
                {
                    return ConcreteMemberType.Column;
                }
            }
        }

        /// <summary>
        /// Builds the check switches in two layers. First, each flag follows whether its
        /// check-settings option differs from that option's NOTHING or NONE value. Then, for an
        /// overall check, the load combination type can overwrite the ULS, SLS and detailing flags.
        /// </summary>
        private CalculationSetup EmdCalculationSetup(XEP_MappingCurrentData mapCrtData)
        {
            IXEP_EmdCheckSettingsData checkSettingsData = XEP_EmdDir.GetData().CheckSettingsFile.GetCheckSettingsData();

            // UlsResponse and UlsDiagram share one source, as do UlsShear and UlsTorsion.
            // UlsInteraction is on when either the interaction option or the shear/torsion option
            // is set, and stress limitation is on when either the reinforcement or the prestress
            // option is set. Stiffnesses, deflections, M-N-kappa, section characteristics, fatigue
            // and brittle failure are always off, whatever the settings or combination type.
            var calculationSetup = new CalculationSetup
            {
                UlsResponse = (checkSettingsData.CapacityNM != (int)XEP_ECheckSettingCapacityNM.CapacityNMNOTHING),
                UlsDiagram = (checkSettingsData.CapacityNM != (int)XEP_ECheckSettingCapacityNM.CapacityNMNOTHING),
                UlsShear = (checkSettingsData.ShearAndTorsionVT != (int)XEP_ECheckSettingShearTorsionVT.ShearTorsionNONE),
                UlsTorsion = (checkSettingsData.ShearAndTorsionVT != (int)XEP_ECheckSettingShearTorsionVT.ShearTorsionNONE),
                UlsInteraction = (checkSettingsData.InteractionNMVT != (int)XEP_ECheckSettingInteractionNMVT.InteractionNMVTNOTHING) || (checkSettingsData.ShearAndTorsionVT != (int)XEP_ECheckSettingShearTorsionVT.ShearTorsionNONE),
                SlsCrack = (checkSettingsData.CrackWidth != (int)XEP_ECheckSettingCrackWidth.CrackWidthNOTHING),
                SlsStressLimitation = (checkSettingsData.StressLimitationConReinf != (int)XEP_ECheckSettingStressLimitationConReinf.StressLimitationConReinfNOTHING) || (checkSettingsData.StressLimitationPrestress != (int)XEP_ECheckSettingStressLimitationPrestress.StressLimitationPrestressNOTHING),
                SlsStiffnesses = false,
                SlsDeflections = false,
                Detailing = (checkSettingsData.DetailingProvision != (int)XEP_ECheckSettingDetailingProvision.DetailingProvisionNOTHING),
                MNKappaDiagram = false,
                CrossSectionCharacteristics = false,
                Fatigue = false,
                SlsBrittleFailure = false
            };

            // Only the overall check reaches the override; any other check id returns the flags
            // taken from the settings unchanged.
            if (mapCrtData.m_check == MellaRia.Infrastructure.XEP_CheckResultsId.OveralCheck)
            {
                XEP_CombiTypeConventor combiTypeConventor = new XEP_CombiTypeConventor();
                // The converter turns the combination type into a string, and a result other than
                // LC, ULS or SLS leaves the settings-derived flags as they are.
                string combiType = (string)combiTypeConventor.Convert(mapCrtData.m_loadCombiData.CombiType, null, null, null);
                if (combiType == "LC")
                {                   
                    // LC switches on every ULS and SLS flag handled here, plus detailing.
                    calculationSetup.UlsResponse = true;
                    calculationSetup.UlsDiagram = true;
                    calculationSetup.UlsShear = true;
                    calculationSetup.UlsTorsion = true;
                    calculationSetup.UlsInteraction = true;
                    calculationSetup.SlsCrack = true;
                    calculationSetup.SlsStressLimitation = true;
                    calculationSetup.Detailing = true;
                    
                }
                else if (combiType == "ULS")
                {
                    // ULS keeps the ULS checks and detailing, and turns off crack width and stress
                    // limitation.
                    calculationSetup.UlsResponse = true;
                    calculationSetup.UlsDiagram = true;
                    calculationSetup.UlsShear = true;
                    calculationSetup.UlsTorsion = true;
                    calculationSetup.UlsInteraction = true;
                    calculationSetup.SlsCrack = false;
                    calculationSetup.SlsStressLimitation = false;
                    calculationSetup.Detailing = true;
                }
                else if (combiType == "SLS")
                {
                    // SLS is the reverse: only crack width and stress limitation stay on, and
                    // detailing is switched off too.
                    calculationSetup.UlsResponse = false;
                    calculationSetup.UlsDiagram = false;
                    calculationSetup.UlsShear = false;
                    calculationSetup.UlsTorsion = false;
                    calculationSetup.UlsInteraction = false;
                    calculationSetup.SlsCrack = true;
                    calculationSetup.SlsStressLimitation = true;
                    calculationSetup.Detailing = false;
                }
            }

            return calculationSetup;
        }

        /// <summary>
        /// NONE maps to X0, and XC1 to XC4 map to the class of the same name. Any other code
        /// throws, which stops Run before the member data is added.
        /// </summary>
        private ExposureClassEc2 EMDCarbonationToExposure(int carbonation)
        {
            switch (carbonation)
            {
                case ((int)XEP_ECarbonationAttack.CarbonationNONE):
                {
                    return ExposureClassEc2.X0;
                }

                case ((int)XEP_ECarbonationAttack.CarbonationXC1):
                {
                    return ExposureClassEc2.XC1;
                }

                case ((int)XEP_ECarbonationAttack.CarbonationXC2):
                {
                    return ExposureClassEc2.XC2;
                }

                case ((int)XEP_ECarbonationAttack.CarbonationXC3):
                {
                    return ExposureClassEc2.XC3;
                }

                case ((int)XEP_ECarbonationAttack.CarbonationXC4):
                {
                    return ExposureClassEc2.XC4;
                }

                default:
                {
                    throw new Exception("Invalid carbonation value in emd file!");
                }
            }
        }

        /// <summary>
        /// NONE maps to X0 and XD1 to XD3 map by name; any other code throws.
        /// </summary>
        private ExposureClassEc2 EMDChloridesToExposure(int chlorides)
        {
            switch (chlorides)
            {
                case ((int)XEP_EChloridesAttack.ChloridesNONE):
                {
                    return ExposureClassEc2.X0;
                }

                case ((int)XEP_EChloridesAttack.ChloridesXD1):
                {
                    return ExposureClassEc2.XD1;
                }

                case ((int)XEP_EChloridesAttack.ChloridesXD2):
                {
                    return ExposureClassEc2.XD2;
                }

                case ((int)XEP_EChloridesAttack.ChloridesXD3):
                {
                    return ExposureClassEc2.XD3;
                }

                default:
                {
                    throw new Exception("Invalid chlorides value in emd file!");
                }
            }
        }

        /// <summary>
        /// The no-attack case is matched with the NONE code of XEP_EChloridesAttack, while XS1 to
        /// XS3 are matched with XEP_EChloridesSea codes; any other value throws.
        /// </summary>
        private ExposureClassEc2 EMDChloridesFromSeaToExposure(int chloridesFromSea)
        {
            switch (chloridesFromSea)
            {
                case ((int)XEP_EChloridesAttack.ChloridesNONE):
                {
                    return ExposureClassEc2.X0;
                }

                case ((int)XEP_EChloridesSea.ChloridesSeaXS1):
                {
                    return ExposureClassEc2.XS1;
                }

                case ((int)XEP_EChloridesSea.ChloridesSeaXS2):
                {
                    return ExposureClassEc2.XS2;
                }

                case ((int)XEP_EChloridesSea.ChloridesSeaXS3):
                {
                    return ExposureClassEc2.XS3;
                }

                default:
                {
                    throw new Exception("Invalid chlorides from sea value in emd file!");
                }
            }
        }

        /// <summary>
        /// NONE maps to X0 and XF1 to XF3 map by name; any other code throws.
        /// </summary>
        private ExposureClassEc2 EMDFreezeThawToExposure(int freezeThaw)
        {
            switch (freezeThaw)
            {
                case ((int)XEP_EFreezeThawAttack.FreezeThawNONE):
                {
                    return ExposureClassEc2.X0;
                }

                case ((int)XEP_EFreezeThawAttack.FreezeThawXF1):
                {
                    return ExposureClassEc2.XF1;
                }

                case ((int)XEP_EFreezeThawAttack.FreezeThawXF2):
                {
                    return ExposureClassEc2.XF2;
                }

                case ((int)XEP_EFreezeThawAttack.FreezeThawXF3):
                {
                    return ExposureClassEc2.XF3;
                }

                default:
                {
                    throw new Exception("Invalid freeze/thaw value in emd file!");
                }
            }
        }

        /// <summary>
        /// NONE maps to X0 and XA1 to XA3 map by name; an unknown code throws.
        /// </summary>
        private ExposureClassEc2 EMDFChemicalToExposure(int chemical)
        {
            switch (chemical)
            {
                case ((int)XEP_EChemicalAttack.ChemicalNONE):
                {
                    return ExposureClassEc2.X0;
                }

                case ((int)XEP_EChemicalAttack.ChemicalXA1):
                {
                    return ExposureClassEc2.XA1;
                }

                case ((int)XEP_EChemicalAttack.ChemicalXA2):
                {
                    return ExposureClassEc2.XA2;
                }

                case ((int)XEP_EChemicalAttack.ChemicalXA3):
                {
                    return ExposureClassEc2.XA3;
                }

                case ((int)XEP_EChemicalAttack.ChemicalXA4):
                {
                    return ExposureClassEc2.XA3;
                }

                default:
                {
                    throw new Exception("Invalid chemical value in emd file!");
                }
            }
        }

        /// <summary>
        /// Converts EMD TypePhi value to the InputValue enum.
        /// </summary>
        /// <returns>An InputValue enum value</returns>
        private InputValue EMDTypePhiToCreepCoeffInfinityValue(int typePhi)
        {
            // Simplified procedure gives Auto, long-term value gives User (paired with the Phi
            // that Run stores in CreepCoeffInfinity), and not relevant passes through as
            // NotRelevant.
            switch (typePhi)
            {
                case ((int)XEP_ETypePhi.TypePhiSimplifiedProcedure):
                {
                    return InputValue.Auto;
                }

                case ((int)XEP_ETypePhi.TypePhiLongtermValue):
                {
                    return InputValue.User;
                }

                case ((int)XEP_ETypePhi.TypePhiNotRelevant):
                {
                    return InputValue.NotRelevant;
                }

                default:
                {
                    throw new Exception("Invalid TypePhi value in emd file!");
                }
            }
        }
    }
}
