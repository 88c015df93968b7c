/*
 * Translates setup data read from emd setup files into the open model's project data and concrete
 * setup, as one mapping step run through Run with the current mapping data. Run pulls three data
 * sets from the shared XEP_EmdDir store, replaces iom.ProjectData, then builds a ConcreteSetupEc2
 * whose SetupValues list is filled by a long run of appends, each keyed by a SetupValueId. Two
 * private helpers each append one table-shaped value, and they choose which list indexes to read
 * by the annex code string. Two converters turn the emd annex code and check method into open
 * model enums. The finished setup is attached to the model only as the last step of Run.
 */
namespace MellaRia.Mapping
{
	using System;
	using GALVENO.Services.Concrete.IntDiagram;
	using SyneLin.OpenModel;
	using SyneLin.OpenModel.Concrete;
	using JalteRex.EmdData;
	using JalteRex.EmdData.Interface;

	/// <summary>
	/// Prepare open model setup from emd setup data.
	/// </summary>
	internal class XEP_SetupMapping : XEP_BaseIomMapping
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="XEP_SetupMapping"/> class.
		/// </summary>
		public XEP_SetupMapping()
			: base("Setup.emd")
		{
		}

		/// <summary>
		/// Run Prepare open model setup from emd setup data..
		/// </summary>
		/// <param name="mapCrtData">Input/Output emd and IOM data.</param>
		public override void Run(XEP_MappingCurrentData mapCrtData)
		{
			// open model referece
			OpenModel iom = mapCrtData.m_iom;

			// get emd data
			IXEP_EmdSetupData emdSetup = XEP_EmdDir.GetData().SetupFile.GetSetupData();
			// The setup NA data feeds the annex conversion for ProjectData, nearly all coefficient
			// values below, and both table helpers, whose branch choice depends on its NACode
			// string. Each of the three data objects is fetched by its own XEP_EmdDir.GetData()
			// call, and this class only reads them, never writes to them.
			IXEP_EmdSetupNAData emdSetupNAData = XEP_EmdDir.GetData().SetupNAFile.GetSetupNAData();
			// This data set supplies the check method, the neutral axis angle Theta, the
			// compression strut angle, the cracking force type and the two 1D deflection limits.
			// Its Method integer goes through EmdMethodToIOM, which throws for any value outside 0
			// to 4. Because iom.ProjectData is assigned before that call, such an exception leaves
			// the model with new project data but its previous ConcreteSetup.
			IXEP_MemberDataFromSetupData emdMemberDataFromSetup = XEP_EmdDir.GetData().MemberDataFromSetupFile.GetMemberDataFromSetupData();

			// fill project data
			iom.ProjectData = new ProjectData()
			{
				Name = "Not Defined",
				Date = default(DateTime),
				CodeDependentData = new ProjectDataEc()
				{
					AnnexCode = this.EmdNACodeToIOM(emdSetupNAData.NACode),
					FatigueCheck = false,

					// NOTE: not exist in 'Setup.emd'
					FatigueAnnexNN = false
				}
			};

			// Annex on the concrete setup is fixed to NationalAnnexCode.Default whatever NACode
			// holds; the mapped annex is stored only in ProjectData.CodeDependentData. Every
			// following Add appends to SetupValues in source order, one entry per SetupValueId.
			// The entry type (Double, 2Double, Int, Bool, BoolDouble, Bool2Double, Bool3Double)
			// matches how many flags and numbers that id carries. Integer switches from the emd
			// data become flags through != 0, so 0 gives false and 1 or -1 give true. A few flags
			// ignore the file and are set to a literal true or false. The k_5_10_2_1_1_k_1 entry
			// takes the first list item, or 0 when the list is empty.
			ConcreteSetupEc2 concreteSetupEc = new ConcreteSetupEc2
			{
				Annex = NationalAnnexCode.Default
			};

			// Check LimCheck (10910)
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.LimitingStrainCheck,
				Value = emdSetup.LimCheck,
			});

			// Check coeff.z (11150)
			concreteSetupEc.SetupValues.Add(new SetupValue2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.LimitingStrainCoefficients,
				Value1 = emdSetup.Coeffd,
				Value2 = emdSetup.Coeffz
			});

			// Method (18160)
			concreteSetupEc.SetupValues.Add(new SetupValueInt
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.InterDiagMethod,
				Value = (int)this.EmdMethodToIOM(emdMemberDataFromSetup.Method)
			});

			// Division of strain (11430)
			concreteSetupEc.SetupValues.Add(new SetupValueInt
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.DivisionOfStrain,
				Value = emdSetup.DivisionOfStrain
			});

			// NumberOfPointsInVerticalCut (11420)
			concreteSetupEc.SetupValues.Add(new SetupValueInt
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NumberOfPointsInVerticalCut,
				Value = emdSetup.NumberOfPointsInVerticalCut,
			});

			// Theta (18150) - Input angle of neutral axis
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.AngleOfNeutralAxis,
				Value = emdMemberDataFromSetup.Theta
			});

			// AngleOfCompressionStrut (11280)
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.AngleOfCompressionStrut,
				Value = emdMemberDataFromSetup.AngleOfCompressionStrut
			});

			// TypeStrengthForCrackingForces (15391)
			concreteSetupEc.SetupValues.Add(new SetupValueBool
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.TypeStrengthForCrackingForces,
				Value = emdMemberDataFromSetup.TypeStrengthForCrackingForces != 0
			});

			// MaxTotalDeflection1D (21220)
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.MaxTotalDeflection1D,
				Value = emdMemberDataFromSetup.MaxTotalDeflection1D
			});

			// MaxAdditionalDeflection1D (21230)
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.MaxAdditionalDeflection1D,
				Value = emdMemberDataFromSetup.MaxAdditionalDeflection1D
			});

			// ReinfCheckRulesToBeConsidered o Min bar distance - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool3Double()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Beam_CheckMinBarDistances,
				Value1 = emdSetup.CheckMinBarDistance != 0,
				Value2 = emdSetup.MinBarDistance,
				Value3 = emdSetupNAData.k_8_2_2_k_1,
				Value4 = emdSetupNAData.k_8_2_2_k_2
			});

			// ReinfCheckRulesToBeConsidered o Max torsion - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Beam_CheckMaxBarTorsions,
				Value1 = emdSetup.CheckMaxBarTorsion != 0,
				Value2 = emdSetup.MaxBarTorsion
			});

			// ReinfCheckRulesToBeConsidered o Min total reinforced percentage - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Beam_CheckMinPercentages,
				Value1 = emdSetup.Beam_CheckMinPercentage != 0,
				Value2 = emdSetupNAData.A_s_min_2,
				Value3 = emdSetupNAData.A_s_min_1
			});

			// ReinfCheckRulesToBeConsidered o Max total reinforced percentage - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Beam_CheckMaxPercentages,
				Value1 = emdSetup.Beam_CheckMaxPercentage != 0,
				Value2 = emdSetupNAData.A_s_max
			});

			// ReinfCheckRulesToBeConsidered o Min clear vertical spacing - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Beam_CheckMinClearVertSpacings,
				Value = false
			});

			// ReinfCheckRulesToBeConsidered o Min mandrel bar diameter - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Beam_CheckMinMandelDiameters,
				Value1 = emdSetup.CheckMinMandrelDiameter != 0,
				Value2 = emdSetupNAData.ϕ_m_min_1,
				Value3 = emdSetupNAData.ϕ_m_min_2
			});

			// ReinfCheckRulesToBeConsidered o Max long spacings due to shear - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Beam_CheckMaxLongSpacingDueToShears,
				Value1 = emdSetup.CheckMaxLongSpacingShear != 0,
				Value2 = emdSetupNAData.s_l_max
			});

			// ReinfCheckRulesToBeConsidered o Max trans spacings due to shear - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Beam_CheckMaxTransvSpacingDueToShears,
				Value1 = emdSetup.CheckMaxTransvSpacingShear != 0,
				Value2 = emdSetupNAData.s_t_max_1,
				Value3 = emdSetupNAData.s_t_max_2,
			});

			// ReinfCheckRulesToBeConsidered o Min total reinforced percentage - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Stirrups_CheckMinPercentages,
				Value1 = emdSetup.Stirrups_CheckMinPercentage != 0,
				Value2 = emdSetupNAData.ρ_w_min
			});

			// ReinfCheckRulesToBeConsidered o Max total reinforced percentage - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Stirrups_CheckMaxPercentages,
				Value = emdSetup.Stirrups_CheckMaxPercentage != 0
			});

			// ReinfCheckRulesToBeConsidered o Part. reinf. in col. to be considered - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Col_CheckMinPercentages,
				Value1 = emdSetup.Column_CheckMinPercentage != 0,
				Value2 = emdSetupNAData.A_s_min_column_1,
				Value3 = emdSetupNAData.A_s_min_column_2,
			});

			// ReinfCheckRulesToBeConsidered o Max reinf. percentage in col. is not to be exceeded - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Col_CheckMaxPercentages,
				Value1 = emdSetup.Column_CheckMaxPercentage != 0,
				Value2 = emdSetupNAData.A_s_max_column
			});

			// ReinfCheckRulesToBeConsidered o Min bar diameter - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Col_CheckMinBarDiameters,
				Value1 = emdSetup.CheckMinBarDiameter != 0,
				Value2 = emdSetupNAData.ϕ_min
			});

			// ReinfCheckRulesToBeConsidered o Min num of bars - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Col_CheckMinNumBars,
				Value1 = emdSetup.CheckMinNumBars != 0,
				Value2 = emdSetup.MinNumBarsInCircularColumn
			});

			// ReinfCheckRulesToBeConsidered o Max long spacings - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Col_CheckMaxLongSpacings,
				Value1 = emdSetup.CheckMaxLongSpacing != 0,
				Value2 = emdSetupNAData.s_cl_max_2,
				Value3 = emdSetupNAData.s_cl_max_1
			});

			// ReinfCheckRulesToBeConsidered o Min transverse bar diameter - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Transverse_CheckMinBarDiameters,
				Value1 = emdSetup.Transverse_CheckMinBarDiameter != 0,
				Value2 = emdSetup.MinBarDiameter
			});

			// ReinfCheckRulesToBeConsidered o Min. ratio of principal reinf - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Slab_CheckMinRatioPrincipalReinf,
				Value = emdSetup.CheckMinRatioPrincipalReinf != 0
			});

			// ReinfCheckRulesToBeConsidered o Max. ratio of principal reinf - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Slab_CheckMaxRatioPrincipalReinf,
				Value = emdSetup.CheckMaxRatioPrincipalReinf != 0
			});

			// ReinfCheckRulesToBeConsidered o Min. ratio of secondary transverse reinf - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Slab_CheckMintransverseRatioSecondaryReinf,
				Value1 = emdSetup.CheckMintransverseRatioSecondaryReinf != 0,
				Value2 = emdSetup.MinTransverseRatioSecondaryReinf
			});

			// ReinfCheckRulesToBeConsidered o Max spacing of principal longitudinal reinf - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Slab_CheckMaxSpacingPrincipalLongitudinalReinfs,
				Value1 = emdSetup.CheckMaxSpacingPrincipalLongitudinalReinf != 0,
				Value2 = emdSetupNAData.s_max_slabs_2,
				Value3 = emdSetupNAData.s_max_slabs_1
			});

			// ReinfCheckRulesToBeConsidered o Max spacing of secondary longitudinal reinf. - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Slab_CheckMaxSpacingSecondaryLongitudinalReinfs,
				Value1 = emdSetup.CheckMaxSpacingSecondaryLongitudinalReinf != 0,
				Value2 = emdSetupNAData.sl_max_s_2,
				Value3 = emdSetupNAData.sl_max_s_1
			});

			// ReinfCheckRulesToBeConsidered o Min ratio of reinf to resist shear - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Disk_CheckMinRatioShearReinf,
				Value1 = emdSetup.CheckMinRatioShearReinf != 0,
				Value2 = emdSetupNAData.ρ_w_smin
			});

			// ReinfCheckRulesToBeConsidered o Max spacings of shear links - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Disk_CheckMaxSpacingShearLinks,
				Value1 = emdSetup.CheckMaxSpacingShearLinks != 0,
				Value2 = emdSetup.MaxSpacingShearLinks
			});

			// ReinfCheckRulesToBeConsidered o Min ratio of vertical reinf - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Disk_CheckMinRatioVerticalReinf,
				Value1 = emdSetup.CheckMinRatioVerticalReinf != 0,
				Value2 = emdSetupNAData.ρ_min_v
			});

			// ReinfCheckRulesToBeConsidered o Max ratio of vertical reinf - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Disk_CheckMaxRatioVerticalReinf,
				Value1 = emdSetup.CheckMaxRatioVerticalReinf != 0,
				Value2 = emdSetupNAData.ρ_max_v
			});

			// ReinfCheckRulesToBeConsidered o Max spacing of vertical reinf - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Disk_CheckMaxSpacingVerticalReinf,
				Value1 = emdSetup.CheckMaxSpacingVerticalReinf != 0,
				Value2 = emdSetupNAData.sl_max_p_2,
				Value3 = emdSetupNAData.sl_max_p_1
			});

			// ReinfCheckRulesToBeConsidered o Min ratio of horizontal reinf - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Disk_CheckMinRatioHorizontalReinf,
				Value1 = emdSetup.CheckMinRatioHorizontalReinf != 0,
				Value2 = emdSetupNAData.ρ_min_h_2,
				Value3 = emdSetupNAData.ρ_min_h_1
			});

			// ReinfCheckRulesToBeConsidered o Max spacing of horizontal reinf - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Disk_CheckMaxSpacingHorizontalReinf,
				Value1 = emdSetup.CheckMaxSpacingHorizontalReinf != 0,
				Value2 = emdSetupNAData.s_wl_max
			});

			// ReinfCheckRulesToBeConsidered o Min ratio of reinf in the disk bound. zone - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Disk_CheckMinRatioReinfs,
				Value1 = emdSetup.CheckMinRatioReinf != 0,
				Value2 = emdSetupNAData.ρ_min_db_1,
				Value3 = emdSetupNAData.ρ_min_db_2
			});

			// ReinfCheckRulesToBeConsidered o Max spacing of reinf in the disk bound. zone - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Disk_CheckMaxSpacingReinfs,
				Value1 = emdSetup.CheckMaxSpacingReinf != 0,
				Value2 = emdSetup.MaxSpacingReinfDist
			});

			// ReinfCheckRulesToBeConsidered o Min clear horiz. spacing - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool3Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Pre_CheckMinClearHorizSpacings,
				Value1 = emdSetup.PreT_CheckMinClearHorizSpacing,
				Value2 = emdSetup.PreT_AddonAggregateSizeHoriz,
				Value3 = emdSetup.PreT_MultiplicationTendonDiamHoriz,
				Value4 = emdSetup.PreT_MinClearHorizSpacing
			});

			// ReinfCheckRulesToBeConsidered o Min clear vert. spacing - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Pre_CheckMinClearVertSpacings,
				Value1 = emdSetup.PreT_CheckMinClearVertSpacing,
				Value2 = emdSetup.PreT_AddonAggregateSizeVert,
				Value3 = emdSetup.PreT_MultiplicationTendonDiamVert
			});

			// ReinfCheckRulesToBeConsidered o Min clear horiz. spacing - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool3Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Post_CheckMinClearHorizSpacings,
				Value1 = emdSetup.PostT_CheckMinClearHorizSpacing,
				Value2 = emdSetup.PostT_AddonAggregateSizeHoriz,
				Value3 = emdSetup.PostT_MultiplicationTendonDiamHoriz,
				Value4 = emdSetup.PostT_MinClearHorizSpacing
			});

			// ReinfCheckRulesToBeConsidered o Min clear vert. spacing - ComplexConcreteSetMaxReinfBarSpacingsSetupValue
			concreteSetupEc.SetupValues.Add(new SetupValueBool3Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Post_CheckMinClearVertSpacings,
				Value1 = emdSetup.PostT_CheckMinClearVertSpacing,
				Value2 = emdSetup.PostT_AddonAggregateSizeVert,
				Value3 = emdSetup.PostT_MultiplicationTendonDiamVert,
				Value4 = emdSetup.PostT_MinClearVertSpacing
			});

			// ReinfCheckRulesToBeConsidered o Min radii of bent-up ribbed bars accord. 666
			concreteSetupEc.SetupValues.Add(new SetupValueBool
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Stirrups_CheckMinRadiiBentUpRibbedBars,
				Value = true
			});

			// NTC only
			// SafetyFactorsEC6 - 11230
			concreteSetupEc.SetupValues.Add(new SetupValue2Double()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.SafetyFactorsEC6,
				Value1 = emdSetupNAData.γ_C_Per_1,
				Value2 = emdSetupNAData.γ_C_Per_2
			});

			// SafetyFactorsEC8 - 11240
			concreteSetupEc.SetupValues.Add(new SetupValue2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.SafetyFactorsEC8,
				Value1 = emdSetupNAData.γ_SR_Per_1,
				Value2 = emdSetupNAData.γ_SR_Per_2
			});

			// SafetyFactorsEC9 - 11250
			concreteSetupEc.SetupValues.Add(new SetupValue2Double
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.SafetyFactorsEC9,
				Value1 = emdSetupNAData.γ_SP_Per_1,
				Value2 = emdSetupNAData.γ_SP_Per_2
			});

			// gamma_P_fav - 11440
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NTC_Gamma_P_fav,
				Value = emdSetupNAData.γ_P_fav
			});

			// gamma_P_unfav - 11450
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NTC_Gamma_P_unfav,
				Value = emdSetupNAData.γ_P_unfav
			});

			// alphacc11330
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Alpha_cc,
				Value = emdSetupNAData.α_cc
			});

			// alphact - 11340
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Alpha_ct,
				Value = emdSetupNAData.α_ct
			});

			// SetupValueID.XE_x_echuk -11010
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.X_E_x_echuk,
				Value = emdSetupNAData.X_ε_uk
			});

			// SetupValueID.k_6_5_2 -11970
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.k,
				Value = emdSetupNAData.k
			});

			// SetupValueID.XE_eps_ud_X_eps_uk -11020
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Xe_EPS_ud_X_EPS_uk,
				Value = emdSetupNAData.ε_ud_X_ε_uk
			});

			// SetupValueID.StressStrainDiagram_theta_0 -11320
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StressStrainDiagram_theta_0,
				Value = emdSetupNAData.θ_0
			});

			// SetupValueID.StressStrainDiagram_k_1 / TemperatureFactorK1 -11220
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StressStrainDiagram_k_1,
				Value = emdSetupNAData.k_1
			});

			// SetupValueID.StressStrainDiagram_k_3 - 11230
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StressStrainDiagram_k_3,
				Value = emdSetupNAData.k_3
			});

			// SetupValueID.StressStrainDiagram_k_5 - 11240
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StressStrainDiagram_k_5,
				Value = emdSetupNAData.k_5
			});

			// SetupValueID.StressStrainDiagram_k_6 - 11250
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StressStrainDiagram_k_6,
				Value = emdSetupNAData.k_6
			});


			// SetupValueID.StressStrainDiagram_k_5_10_2_1_1_k_1 - 10700
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StressStrainDiagram_k_5_10_2_1_1_k_1,
				Value = emdSetupNAData.k_5_10_2_1_1_k_1_lst.Count > 0 ? emdSetupNAData.k_5_10_2_1_1_k_1_lst[0] : 0,
			});

			// SetupValueID.StressStrainDiagram_k_5_10_2_1_1_k_2 - 10710
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StressStrainDiagram_k_5_10_2_1_1_k_2,
				Value = emdSetupNAData.k_5_10_2_1_1_k_2,
			});

			// SetupValueID.StressStrainDiagram_k_5_10_3_2_k_7 - 10720
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StressStrainDiagram_k_5_10_3_2_k_7,
				Value = emdSetupNAData.k_5_10_3_2_k_7,
			});

			// SetupValueID.SLS_StressStrainDiagram_k_5_10_3_2_k_8 - 10730
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StressStrainDiagram_k_5_10_3_2_k_8,
				Value = emdSetupNAData.k_5_10_3_2_k_8,
			});

			// SetupValueID.nonlinh_beton_r_inf_postten - 11040
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NonLinConcrete_r_inf_postTen,
				Value = emdSetupNAData.r_inf_postten,
			});

			// SetupValueID.nonlinh_beton_r_inf_preten - 11070
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NonLinConcrete_r_inf_preTen,
				Value = emdSetupNAData.r_inf_preten,
			});

			// SetupValueID.nonlinh_beton_r_sup_postten - 11050
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NonLinConcrete_r_sup_postTen,
				Value = emdSetupNAData.r_sup_postten,
			});

			// SetupValueID.nonlinh_beton_r_sup_preten - 11080
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NonLinConcrete_r_sup_preTen,
				Value = emdSetupNAData.r_sup_preten,
			});

			// SetupValueID.λModFactor - 21450 / 22150 LambdaModificationFactor
			concreteSetupEc.SetupValues.Add(new SetupValueDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.LambdaMod,
				Value = emdSetupNAData.C_6_2_2_1_k_1,
			});

			// SetupValueID.LMV - 21460 / 22160
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Lmv,
				Value = emdSetupNAData.C_Rd_c,
			});

			// SetupValueID.θMin -11340 StrutAngleMin_CSN
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StrutAngleMin_CSN,
				Value = emdSetupNAData.θ_min,
			});

			// SetupValueID.θMax 11350 StrutAngleMax_CSN
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StrutAngleMax_CSN,
				Value = emdSetupNAData.θ_max,
			});

			// SetupValueID.NTC_N_c_without_fsk_factor
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Lim_N_Ed_y_compared_with_N_c_without_fsk_Factor,
				Value1 = false,
				Value2 = emdSetupNAData.α_cw,
			});

			// SetupValueID.nu1 - no
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.Nu1,
				Value = emdSetupNAData.ν_1,
			});

			// SetupValueID.θfmin_comp
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StrutAngleF_Min_Comp,
				Value = emdSetupNAData.θ_f_min_comp,
			});

			// SetupValueID.θfmin_tens
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StrutAngleF_Min_Tens,
				Value = emdSetupNAData.θ_f_min_tens,
			});

			// SetupValueID.θfmax_comp
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.StrutAngleF_Max_Comp,
				Value = emdSetupNAData.θ_f_max_comp,
			});

			#region EC 1992 1

			//
			// EC 1992 1:
			//

			// NBN_2/NF_1/CYS_1
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NBN_k1,
				Value = emdSetupNAData.k_6_2_4_6
			});

			// 21480 / 22180
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.EC_1992_1_1_k_1,
				Value = emdSetupNAData.EC_1992_1_1_k_1
			});

			// 21490 / 22190
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.EC_1992_1_1_k_2,
				Value = emdSetupNAData.EC_1992_1_1_k_2
			});

			// NBN_3_NL_1
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NBN_k3,
				Value = emdSetupNAData.k_7_2_5_k_3
			});

			// NBN_3_NL_2
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NBN_k4,
				Value = emdSetupNAData.k_7_2_5_k_4
			});

			// NBN_3_NL_3
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NBN_k5,
				Value = emdSetupNAData.k_7_2_5_k_5
			});

			// NBN_6
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NBN_k6,
				Value = emdSetupNAData.k_7_3_4_3_k_3
			});

			// NBN_6_NL_2
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NBN_k7,
				Value = emdSetupNAData.k_7_3_4_3_k_4
			});

			// NEN_9
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NEN_Alpha_cc_pl,
				Value = emdSetupNAData.αccpl
			});

			// NEN_9_2
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NEN_Alpha_ct_pl,
				Value = emdSetupNAData.αctpl
			});

			// NBN_5
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.NBN_k11,
				Value = emdSetupNAData.k_12_6_3_2
			});

			// 21520 / 22220
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.EC_1992_2_AlphaCC,
				Value = emdSetupNAData.EC_1992_2_α_cc
			});

			// 21530 / 22230
			concreteSetupEc.SetupValues.Add(new SetupValueDouble()
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.EC_1992_2_AlphaCT,
				Value = emdSetupNAData.EC_1992_2_α_ct
			});

			// 21540 / 22240
			concreteSetupEc.SetupValues.Add(new SetupValueBoolDouble
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.EC_1992_2_S6_2_Consider_WrapReInforcementBarMinDiam,
				Value1 = false,
				Value2 = emdSetupNAData.EC_1992_2_ϕ_min
			});

			// Mapp SetupValueID.EC_1992_1_1_w_max_BuildingPrestressed_Quasi_X0_XC1_lst 21210
			this.Mapp_NA_7_3_1_Wmax_Ec2_1_1(emdSetupNAData, concreteSetupEc.SetupValues);

			// Mapp SetupValueID.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1 22210
			this.Mapp_NA_7_3_1_Wmax_Ec2_2(emdSetupNAData, concreteSetupEc.SetupValues);
			#endregion

			// This assignment runs after both table helpers have appended, so the two
			// SetupValueTableW entries are the last two items of SetupValues, with the 1992-1-1
			// table before the 1992-2 table. Any ConcreteSetup already on the model is replaced,
			// not merged.
			iom.ConcreteSetup = concreteSetupEc;
		}

		/// <summary>
		/// Mapping SetupValueID.EC_1992_1_1_w_max_BuildingPrestressed_Quasi_X0_XC1_lst 21210
		/// Using Table Value IDs according to Esa Prima Win emd data: setup.*emd.
		/// </summary>
		/// <param name="emdSetupNAData">Emd setupNA data.</param>
		/// <param name="setupValues">Setup values reference to currant setup list.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0071:Simplify interpolation", Justification = "<Pending>")]
		private void Mapp_NA_7_3_1_Wmax_Ec2_1_1(IXEP_EmdSetupNAData emdSetupNAData, System.Collections.Generic.List<SyneLin.OpenModel.Concrete.SetupValue> setupValues)
		{
			// One SetupValueTableW is built per call and appended to the caller's list at the end.
			// The switch fills its TableValues, and each column is one SetupValue whose Id is a
			// TableColumnIndex value rather than a SetupValueId. Every branch reads
			// EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst, but the branches differ in
			// which indexes they read, which columns they add and which flags they set.
			SetupValueTableW sv_NA_7_3_1_Wmax_Ec2_1_1 = new SetupValueTableW
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.EC_1992_1_1_w_max_BuildingPrestressed_Quasi_X0_XC1_lst,
			};

			// The string switch matches exactly and case-sensitively, so "din" or " DIN" take the
			// default branch. A null NACode also reaches default rather than throwing. "NF" is
			// converted by EmdNACodeToIOM but has no label here, so it too is handled by the
			// default branch.
			switch (emdSetupNAData.NACode)
			{
				// These labels share the default body, so STD, NBN, CSN, PN, SIG, STN and any
				// unlisted code all produce the same eight columns. Removing one of these labels
				// changes nothing; giving one its own case would split it off from default.
				case "STD":
				case "NBN":
				case "CSN":
				case "PN":
				case "SIG":
				case "STN":
				default:
					{
						// Every read below uses the same guard: index i is taken only when Count >
						// i, otherwise the value is 0. With an empty list every number is 0 and
						// every -2 test is false, yet the table still gets all eight columns.
						double c1_X0_XC1 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 0
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[0]
							: 0;

						// Index 1 feeds the WmaxU column; a one-entry list yields 0 here.
						double c1_X0_XC2 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 1
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[1]
							: 0;

						// Indexes 2 to 7 are never read in this branch, and index 8 feeds
						// WmaxMinus. A list of 8 entries (indexes 0 to 7) yields 0 here because
						// Count > 8 fails.
						double c1_X0_XC3_XC4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 8
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[8]
							: 0;

						// Index 9 becomes the number in the XMinusU column; that column's flag
						// comes from index 10, read next.
						double c1_X0_XC3_4_U_checked = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 9
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[9]
							: 0;

						// Index 10 is read only to compare it with -2, and it drives two flags,
						// XMinusU and RhoP. Example: list[10] = -2 sets both true, while list[10]
						// = 0 or a list of only 10 entries leaves both false.
						double c1_X0_XC3_4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 10
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[10]
							: 0;

						// Index 16 feeds TMinus; indexes 11 to 15 are skipped.
						double c1_T_GR100_XF4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 16
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[16]
							: 0;

						// Index 17 is used twice: as the number in the Kmax column and as the
						// value tested against -2 for the RhoPRed flag.
						double c1_T_GR100_XF4_U_checked = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 17
						? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[17]
						: 0;
						// Index 18 is read only for the Kmax flag, so a list shorter than 19
						// entries leaves that flag false.
						double c1_T_GA25_XF4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 18
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[18]
							: 0;

						// Wmax takes the index 0 value as read, with no unit conversion or range
						// check applied in this class.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmax,
							Value = c1_X0_XC1
						});

						// WmaxU takes index 1 the same way.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxU,
							Value = c1_X0_XC2
						});

						// WmaxMinus takes index 8 unchanged.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxMinus,
							Value = c1_X0_XC3_XC4
						});

						// The flag compares index 10 against -2 as doubles, exactly: a stored -2.0
						// matches and -1.999 does not. Example: list[9] = 0.2 with list[10] = -2
						// gives (true, 0.2). The ? true : false yields the same result as the
						// comparison alone.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColXMinusU,
							Value1 = c1_X0_XC3_4 == -2 ? true : false,
							Value2 = c1_X0_XC3_4_U_checked
						});

						// TMinus takes index 16 unchanged.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColTMinus,
							Value = c1_T_GR100_XF4
						});

						// The flag is taken from index 18, and the value comes from index 17.
						// Changing either index alters what the Kmax column carries for every
						// annex that ends up in this branch.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColKmax,
							Value1 = c1_T_GA25_XF4 == -2 ? true : false,
							Value2 = c1_T_GR100_XF4_U_checked
						});

						// RhoP takes its flag from index 10, the same source as XMinusU, so in
						// this branch the two flags always agree. Its number is the first entry of
						// EC_1992_1_1_z_dec_lst, or 0 when that list is empty.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoP,
							Value1 = c1_X0_XC3_4 == -2 ? true : false,
							Value2 = emdSetupNAData.EC_1992_1_1_z_dec_lst.Count > 0 ? emdSetupNAData.EC_1992_1_1_z_dec_lst[0] : 0
						});

						// RhoPRed tests index 17 for its flag, the same value placed as the Kmax
						// number, and repeats RhoP's number from z_dec_lst[0]. Example: list[17] =
						// -2 gives a Kmax number of -2 and a RhoPRed flag of true.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoPRed,
							Value1 = c1_T_GR100_XF4_U_checked == -2 ? true : false,
							Value2 = emdSetupNAData.EC_1992_1_1_z_dec_lst.Count > 0 ? emdSetupNAData.EC_1992_1_1_z_dec_lst[0] : 0
						});
					}

					// The break ends the shared default body; control then reaches the single
					// append after the switch.
					break;

				// ONORM reads the same indexes 0, 1, 8, 9, 16 and 17 as the default branch and
				// adds the same eight columns, but it never reads indexes 10 or 18 and assigns
				// Value1 in none of its columns.
				case "ONORM":
					{
						// Same Count guard as the default branch: a missing index yields 0.
						double c2_X0_XC1 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 0
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[0]
							: 0;

						double c2_X0_XC2 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 1
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[1]
							: 0;

						double c2_X0_XC3_XC4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 8
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[8]
							: 0;

						// Index 9 feeds the XMinusU number; with no index-10 read there is no -2
						// test anywhere in this branch.
						double c2_X0_XC3_4_u_checked = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 9
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[9]
							: 0;

						double c2_T_GR100_XF4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 16
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[16]
							: 0;

						// Index 17 becomes the Kmax number only; unlike the default branch it
						// feeds no flag.
						double c2_T_GR100_XF4_U_checked = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 17
						? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[17]
						: 0;

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmax,
							Value = c2_X0_XC1
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxU,
							Value = c2_X0_XC2
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxMinus,
							Value = c2_X0_XC3_XC4
						});

						// XMinusU here carries only Value2, taken from index 9.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColXMinusU,
							Value2 = c2_X0_XC3_4_u_checked
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColTMinus,
							Value = c2_T_GR100_XF4
						});

						// Kmax likewise carries only the index-17 number.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColKmax,
							Value2 = c2_T_GR100_XF4_U_checked
						});

						// RhoP and RhoPRed take z_dec_lst[0], or 0 when it is empty, the same
						// numbers the default branch uses.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoP,
							Value2 = emdSetupNAData.EC_1992_1_1_z_dec_lst.Count > 0 ? emdSetupNAData.EC_1992_1_1_z_dec_lst[0] : 0
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoPRed,
							Value2 = emdSetupNAData.EC_1992_1_1_z_dec_lst.Count > 0 ? emdSetupNAData.EC_1992_1_1_z_dec_lst[0] : 0
						});
					}

					// The break ends the ONORM body before the shared append.
					break;

				// DIN reads the same six indexes as ONORM and assigns no flags. It differs only in
				// taking the RhoP and RhoPRed numbers from the second z_dec_lst entry.
				case "DIN":
					{
						double d_X0_XC1 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 0
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[0]
							: 0;

						double d_X0_XC2 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 1
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[1]
							: 0;

						double d_X0_XC3_XC4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 8
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[8]
							: 0;

						double d_X0_XC3_4_u_checked = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 9
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[9]
							: 0;

						double d_T_GR100_XF4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 16
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[16]
							: 0;

						// Index 17 becomes the Kmax number and nothing else.
						double d_T_GR100_XF4_U_checked = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 17
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[17]
							: 0;

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmax,
							Value = d_X0_XC1
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxU,
							Value = d_X0_XC2
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxMinus,
							Value = d_X0_XC3_XC4
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColXMinusU,
							Value2 = d_X0_XC3_4_u_checked
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColTMinus,
							Value = d_T_GR100_XF4
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColKmax,
							Value2 = d_T_GR100_XF4_U_checked
						});

						// Index 1 of z_dec_lst is guarded with Count > 1, so a one-entry list
						// yields 0 here even though z_dec_lst[0] exists. Example: z_dec_lst =
						// {0.5} gives 0 for DIN but 0.5 in the default and ONORM branches.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoP,
							Value2 = emdSetupNAData.EC_1992_1_1_z_dec_lst.Count > 1 ? emdSetupNAData.EC_1992_1_1_z_dec_lst[1] : 0
						});

						// RhoPRed repeats RhoP's number, so the two columns always match for DIN.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoPRed,
							Value2 = emdSetupNAData.EC_1992_1_1_z_dec_lst.Count > 1 ? emdSetupNAData.EC_1992_1_1_z_dec_lst[1] : 0
						});
					}

					// The break ends the DIN body before the shared append.
					break;

				// NEN adds six columns and stops after Kmax: RhoP and RhoPRed are not added, so
				// for NEN the table has no entries with those Ids. No flags are assigned in this
				// branch either.
				case "NEN":
					{
						double n_X0_XC1 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 0
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[0]
							: 0;

						double n_X0_XC2 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 1
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[1]
							: 0;

						double n_X0_XC3_XC4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 8
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[8]
							: 0;

						double n_X0_XC3_4_u_checked = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 9
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[9]
							: 0;

						double n_T_GR100_XF4 = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 16
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[16]
							: 0;

						// Index 17 is the Kmax number, as in ONORM and DIN.
						double n_T_GR100_XF4_U_checked = emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Count > 17
							? emdSetupNAData.EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst[17]
							: 0;

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmax,
							Value = n_X0_XC1
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxU,
							Value = n_X0_XC2
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxMinus,
							Value = n_X0_XC3_XC4
						});

						// XMinusU carries only the index-9 number.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColXMinusU,
							Value2 = n_X0_XC3_4_u_checked
						});

						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColTMinus,
							Value = n_T_GR100_XF4
						});

						// This is the last column added for NEN.
						sv_NA_7_3_1_Wmax_Ec2_1_1.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColKmax,
							Value2 = n_T_GR100_XF4_U_checked
						});
					}

					// The break ends the NEN body before the shared append.
					break;
			}

			// The append sits after the switch, so each call adds exactly one table entry
			// whichever branch ran, and that entry lands after everything already in the list.
			// List.Add does no duplicate check, so a second call would add a second entry with the
			// same SetupValueId.
			setupValues.Add(sv_NA_7_3_1_Wmax_Ec2_1_1);

		}

		/// <summary>
		/// Mapping SetupValueID.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1 22210.
		/// </summary>
		/// <param name="emdSetupNAData">Emd setupNA data.</param>
		/// <param name="setupValues">Setup values reference to currant setup list.</param>
		private void Mapp_NA_7_3_1_Wmax_Ec2_2(IXEP_EmdSetupNAData emdSetupNAData, System.Collections.Generic.List<SyneLin.OpenModel.Concrete.SetupValue> setupValues)
		{
			// This table follows the same pattern as the 1992-1-1 helper but reads
			// EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst. Its RhoP and RhoPRed numbers
			// come from the scalar EC_1992_2_z_dec rather than from a list, so those two need no
			// Count guard.
			SetupValueTableW sv_NA_7_3_1_Wmax_Ec2_2 = new SetupValueTableW
			{
				Id = (int)ConcreteSetupEc2.SetupValueId.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1,
			};

			// The grouping differs from the 1992-1-1 helper: CSN, STN and DIN share a branch here,
			// while NBN, PN, SIG, STD, NF and any unmatched or null code take default. Matching is
			// exact and case-sensitive.
			switch (emdSetupNAData.NACode)
			{
				// These labels share the default body, so listing them gives them no behaviour of
				// their own.
				case "STD":
				case "SIG":
				case "PN":
				case "NBN":
				default:
					{
						// Same guard pattern: an index is read only when Count > index, otherwise
						// the value is 0.
						double std_one = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 0
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[0]
							: 0;

						double std_two = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 1
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[1]
							: 0;

						// Index 8 feeds WmaxMinus; indexes 2 to 7 are skipped.
						double std_three = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 8
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[8]
							: 0;

						// Index 9 becomes the XMinusU number; no flag is set for that column in
						// this branch.
						double std_four = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 9
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[9]
							: 0;

						// Index 16 feeds TMinus.
						double std_five = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 16
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[16]
							: 0;

						// Index 17 is used only for the Kmax flag test, not as a number.
						double std_six = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 17
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[17]
							: 0;

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmax,
							Value = std_one
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxU,
							Value = std_two
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxMinus,
							Value = std_three
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColXMinusU,
							Value2 = std_four
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColTMinus,
							Value = std_five
						});

						// Kmax in this branch carries only a flag, true when index 17 equals -2
						// exactly, and Value2 is not assigned. Example: a list of 17 entries makes
						// std_six 0, so the flag is false.
						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColKmax,
							Value1 = std_six == -2 ? true : false,
						});

						// RhoP and RhoPRed both take EC_1992_2_z_dec unchanged and set no flag, so
						// the two always hold the same number.
						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoP,
							Value2 = emdSetupNAData.EC_1992_2_z_dec
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoPRed,
							Value2 = emdSetupNAData.EC_1992_2_z_dec
						});
					}

					// The break ends the shared default body before the single append.
					break;

				// CSN, STN and DIN add seven columns: the same indexes 0, 1, 8, 9 and 16 as
				// default, no Kmax column, and index 17 is never read.
				case "CSN":
				case "STN":
				case "DIN":
					{
						double c_dinstn_one = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 0
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[0]
							: 0;

						double c_dinstn_two = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 1
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[1]
							: 0;

						double c_dinstn_three = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 8
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[8]
							: 0;

						double c_dinstn_four = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 9
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[9]
							: 0;

						// Index 16 is the highest index this branch reads, so a list of 17 entries
						// is enough for every value here.
						double c_dinstn_five = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 16
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[16]
							: 0;

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmax,
							Value = c_dinstn_one
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxU,
							Value = c_dinstn_two
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxMinus,
							Value = c_dinstn_three
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColXMinusU,
							Value2 = c_dinstn_four
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColTMinus,
							Value = c_dinstn_five
						});

						// RhoP follows TMinus directly here, because this branch adds no Kmax
						// column.
						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoP,
							Value2 = emdSetupNAData.EC_1992_2_z_dec
						});

						// RhoPRed repeats EC_1992_2_z_dec, matching RhoP.
						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoPRed,
							Value2 = emdSetupNAData.EC_1992_2_z_dec
						});
					}

					// The break ends the CSN/STN/DIN body before the append.
					break;

				// ONORM reads a different set of indexes from every other branch: 0, 2, 8, 10, 16
				// and 20, skipping 1, 9 and 17.
				case "ONORM":
					{
						double o_one = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 0
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[0]
							: 0;

						// WmaxU comes from index 2 and index 1 is unused, so a list of only 2
						// entries yields 0 here.
						double o_two = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 2
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[2]
							: 0;

						double o_three = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 8
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[8]
							: 0;

						// Index 10 becomes the XMinusU number, where other branches use index 9.
						double o_four = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 10
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[10]
							: 0;

						double o_five = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 16
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[16]
							: 0;

						// Index 20 needs a list of at least 21 entries; shorter lists give 0.
						double o_six = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 20
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[20]
							: 0;

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmax,
							Value = o_one
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxU,
							Value = o_two
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxMinus,
							Value = o_three
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColXMinusU,
							Value2 = o_four
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColTMinus,
							Value = o_five
						});

						// Kmax carries the index-20 value as its number and sets no flag, the
						// reverse of the default branch, which sets only the flag.
						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColKmax,
							Value2 = o_six
						});

						// RhoP and RhoPRed take EC_1992_2_z_dec as in the other branches that add
						// them.
						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoP,
							Value2 = emdSetupNAData.EC_1992_2_z_dec
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColRhoPRed,
							Value2 = emdSetupNAData.EC_1992_2_z_dec
						});
					}

					// The break ends the ONORM body before the append.
					break;

				// NEN adds six columns from the same indexes as default (0, 1, 8, 9, 16 and 17)
				// and leaves out RhoP and RhoPRed.
				case "NEN":
					{
						double n_one = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 0
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[0]
							: 0;

						double n_two = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 1
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[1]
							: 0;

						double n_three = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 8
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[8]
							: 0;

						double n_four = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 9
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[9]
							: 0;

						double n_five = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 16
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[16]
							: 0;

						// Index 17 is read only for the Kmax -2 test.
						double n_six = emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Count > 17
							? emdSetupNAData.EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst[17]
							: 0;

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmax,
							Value = n_one
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxU,
							Value = n_two
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColWmaxMinus,
							Value = n_three
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBoolDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColXMinusU,
							Value2 = n_four
						});

						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueDouble
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColTMinus,
							Value = n_five
						});

						// Kmax here is a SetupValueBool whose Value is the -2 test on index 17, so
						// for NEN the Kmax column holds a different entry type from the
						// SetupValueBoolDouble used by the other branches that add it. Example:
						// list[17] = -2 gives Value true.
						sv_NA_7_3_1_Wmax_Ec2_2.TableValues.Add(new SetupValueBool
						{
							Id = (int)SetupValueTableW.TableColumnIndex.TableColKmax,
							Value = n_six == -2 ? true : false
						});
					}

					// The break ends the NEN body before the append.
					break;
			}

			// One table entry is appended per call; in Run it lands directly after the 1992-1-1
			// table and becomes the last item of SetupValues.
			setupValues.Add(sv_NA_7_3_1_Wmax_Ec2_2);
		}

		/// <summary>
		/// Convert the enum from Emd to enum from iom.
		/// </summary>
		/// <param name="code">Enum code as string.</param>
		/// <returns>NationalAnnexCode enum in IOM.</returns>
		private NationalAnnexCode EmdNACodeToIOM(string code)
		{
			// Maps the emd code string to NationalAnnexCode by exact, case-sensitive match over
			// ten listed codes. Unlike the table helpers, "NF" gets its own result here.
			switch (code)
			{
				// "STD" maps to Default, the same value returned for any unmatched code.
				case "STD": return NationalAnnexCode.Default;
				case "CSN": return NationalAnnexCode.CSN;
				case "STN": return NationalAnnexCode.STN;
				case "ONORM": return NationalAnnexCode.ONORM;
				case "DIN": return NationalAnnexCode.DIN;
				case "NEN": return NationalAnnexCode.NEN;
				case "NBN": return NationalAnnexCode.NBN;
				case "NF": return NationalAnnexCode.NF;
				case "SIG": return NationalAnnexCode.SIG;
				case "PN": return NationalAnnexCode.PN;
			}

			// Reached for null or any unlisted string such as "din", so after conversion such
			// input cannot be told apart from "STD".
			return NationalAnnexCode.Default;
		}

		/// <summary>
		/// Convert enum from Emd to CalculationManager.System.Interaction.SectionCheckMethod.
		/// </summary>
		/// <param name="method">Method from Emd.</param>
		/// <returns>Method as enum from open model.</returns>
		private IntDiagCheckMethod EmdMethodToIOM(int method)
		{
			// Casting an int to the private enum does no range check, so any integer reaches the
			// switch; only 0 through 4 match a case.
			switch ((NordevanCheckMethod)method)
			{
				// 0 (eCheckNu) maps to SecondPropertyFirstDegree.
				case NordevanCheckMethod.eCheckNu: return IntDiagCheckMethod.SecondPropertyFirstDegree;
				// 1, 3 and 4 (eCheckMu, eCheckMuy, eCheckMuz) all map to RefinedFE, so the result
				// does not record which of the three was given.
				case NordevanCheckMethod.eCheckMu:
				case NordevanCheckMethod.eCheckMuy:
				case NordevanCheckMethod.eCheckMuz: return IntDiagCheckMethod.RefinedFE;
				// 2 (eCheckNuMu) maps to FirstPropertyFirstDegree.
				case NordevanCheckMethod.eCheckNuMu: return IntDiagCheckMethod.FirstPropertyFirstDegree;
			}

			// Any other value, such as 5 or -1, throws a plain System.Exception. Run does not
			// catch it, so the mapping stops after ProjectData has been replaced but before
			// ConcreteSetup is assigned.
			throw new System.Exception("Invalid Method type!");
		}

		/// <summary>
		/// Emd method enum.
		/// </summary>
		private enum NordevanCheckMethod
		{
			/// <summary>
			/// eCheckNu method.
			/// </summary>
			eCheckNu = 0,

			/// <summary>
			/// eCheckMu method.
			/// </summary>
			eCheckMu = 1,

			/// <summary>
			/// eCheckNuMu method.
			/// </summary>
			eCheckNuMu = 2,

			/// <summary>
			/// eCheckMuy method.
			/// </summary>
			eCheckMuy = 3,

			/// <summary>
			/// eCheckMuz method.
			/// </summary>
			eCheckMuz = 4
		}
	}
}
