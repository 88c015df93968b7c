/*
 * Builds the serviceability crack-width result for one section and load combination from
 * calculated concrete-check results. Crack-width entries are split into decompression and
 * crack-width cases, and the governing entry of each fills forces, limits and a utilisation (UC_w,
 * UC_dec). The overall UC is the larger of the two, and the normal force and moments come from
 * whichever side governs. State-of-cross-section results add cracking forces and peak concrete
 * stress, and the concrete material list adds fctm. Values go into slots of
 * SectionResult.doubleValues and stringValues, indexed by the two private enums.
 */
using MellaRia.Common;
using MellaRia.Infrastructure;
using MellaRia.Mapping;
using SyneLin.OpenModel.Concrete.CheckResult;
using System;
using System.Collections.Generic;
using System.Linq;
using JalteRex.EmdData.Interface;

namespace MellaRia.CheckResults
{
	internal class XEP_CrackWidthCheckResults : XEP_BaseCheckResult
	{
		/// <summary>
		/// Indexes into SectionResult.stringValues. ListEWN, value 7, is the slot reported by
		/// GetStringListEWNIndex.
		/// </summary>
		private enum CWcrStrType
		{
			UC = 0,
			UC_w,
			UC_dec,
			Combi_w,
			Combi_dec,
			Type_w,
			Type_dec,
			ListEWN
		};

		/// <summary>
		/// Indexes into SectionResult.doubleValues. The explicit N = 6 and Sigma_ct = 13 leave
		/// slots 5 and 12 unwritten by this class, and the last member, M_dec_z, is 26.
		/// </summary>
		private enum CWcrType
		{
			// Overall
			UC = 0,
			UC_w,
			UC_dec,
			W,
			W_max,
			N = 6,
			My,
			Mz,
			N_w,
			M_w_y,
			M_w_z,
			Sigma_ct = 13,
			F_ct_eff,
			Sigma_s,
			Delta_sigma_p,
			Sr_max,
			Eps_sm_cm,

			// Decompression
			Z_dec,
			Z_dec_max,
			N_cr,
			M_cr_y,
			M_cr_z,
			N_dec,
			M_dec_y,
			M_dec_z,
		}

		/// <summary>
		/// The highest indexes of CWcrType (26) and CWcrStrType (7) fit within the 27 and 8 passed
		/// to the base.
		/// </summary>
		public XEP_CrackWidthCheckResults()
			: base(XEP_CheckResultsId.CrackWidth_SLS, 27, 8)
		{ }

		public override int GetStringListEWNIndex() => (int)CWcrStrType.ListEWN;

		protected override SectionResult CalculateAndFillValuesForSectionCombi(IXEP_EmdSectionData section, IXEP_EmdLoadCombiData combi,
			List<ConcreteCheckResults> ideaResults)
		{
			SectionResult res = CheckResultCount.CreateEmptyResult();

			List<ConcreteCheckResultBase> crackWidthCalculationBaseLst = GetCheckResultByResultType(ideaResults, CheckResultType.SLSCrackWidth);
			List<ConcreteCheckResultBase> StresCondCalculationBaseLst = GetCheckResultByResultType(ideaResults, CheckResultType.CheckStateOfCrossSection);

			if (crackWidthCalculationBaseLst.Any())
			{
				// Every SLSCrackWidth entry must be a ConcreteSLSCheckResultCrackWidthEc2, or this
				// cast throws InvalidCastException.
				var crackWidthCalculationLst = crackWidthCalculationBaseLst.ConvertAll(r => (ConcreteSLSCheckResultCrackWidthEc2)r);

				// Both filters are deferred queries, so each Any and Aggregate below re-runs them
				// over the converted list.
				var decompressionCalculationLst = crackWidthCalculationLst.Where(resBase => resBase.TypeCheck == TypeSLSCrackWidthCheck.Decompretion);
				var crackWidthCalculationOnlyLst = crackWidthCalculationLst.Where(resBase => resBase.TypeCheck == TypeSLSCrackWidthCheck.CrackWidth);

				if (decompressionCalculationLst.Any())
				{
					// Picks the decompression case with the largest DistLim-to-Dist ratio from
					// SafeUCRatio. On ties the earlier entry is kept, because a later one replaces
					// it only when strictly greater.
					ConcreteSLSCheckResultCrackWidthEc2 decMin = decompressionCalculationLst.Where(cr => cr.TypeCheck == TypeSLSCrackWidthCheck.Decompretion).Aggregate((ConcreteSLSCheckResultCrackWidthEc2 maxVal, ConcreteSLSCheckResultCrackWidthEc2 c) => maxVal == null || (c.DistLim.SafeUCRatio(c.Dist) > maxVal.DistLim.SafeUCRatio(maxVal.Dist)) ? c : maxVal);

					if (decMin != null)
					{
						res.doubleValues[(int)CWcrType.N_dec] = decMin.N;
						res.doubleValues[(int)CWcrType.M_dec_y] = decMin.My;
						res.doubleValues[(int)CWcrType.M_dec_z] = decMin.Mz;
						res.EWNCodes.AddRange(XEP_EWNProvider.Instance.GetEWNCodes(decMin.NonConformities));
					}
				}

				// Crack Width Results
				if (crackWidthCalculationOnlyLst.Any())
				{
					// Takes the largest EpssmMinusEpscm over all crack-width cases, even if it is
					// not the case that governs UC_w.
					var epsUC = crackWidthCalculationOnlyLst.Aggregate((ConcreteSLSCheckResultCrackWidthEc2 maxVal, ConcreteSLSCheckResultCrackWidthEc2 c) => maxVal == null || (c.EpssmMinusEpscm > maxVal.EpssmMinusEpscm) ? c : maxVal);
					res.doubleValues[(int)CWcrType.Eps_sm_cm] = epsUC.EpssmMinusEpscm;

					#region Filling for reports

					// Reinforcement points from every crack-width case are pooled, so Sigma_s is
					// the highest bar stress across all of them.
					IEnumerable<CheckResultPointReinforcement> reinfResults = crackWidthCalculationOnlyLst.Where(c => c.Reinforcements.Any()).
						SelectMany(c => ((ConcreteSLSCheckResultCrackWidth)c).Reinforcements);
					if (reinfResults.Any())
					{
						var calcMax = reinfResults.Aggregate((CheckResultPointReinforcement maxVal, CheckResultPointReinforcement c) => maxVal == null || (c.Stress > maxVal.Stress) ? c : maxVal);
						res.doubleValues[(int)CWcrType.Sigma_s] = calcMax.Stress;
					}

					IEnumerable<CheckResultPointTendon> prestressingResults = crackWidthCalculationOnlyLst.Where(c => c.Tendons.Any()).
						SelectMany(c => ((ConcreteSLSCheckResultCrackWidth)c).Tendons);
					if (prestressingResults.Any())
					{
						var calcMax = prestressingResults.Aggregate((CheckResultPointTendon maxVal, CheckResultPointTendon c) => maxVal == null || (c.Stress > maxVal.Stress) ? c : maxVal);
						res.doubleValues[(int)CWcrType.Delta_sigma_p] = calcMax.Stress;
					}

					var crackWidthMaxW = crackWidthCalculationOnlyLst.Where(cr => cr.TypeCheck == TypeSLSCrackWidthCheck.CrackWidth);
					if (crackWidthMaxW.Any())
					{
						// Uses the same W-to-Wlim criterion as CalculateAndSet_UC_w, so it picks
						// the same entry, and Combi_w is then written again there with an
						// identical value.
						ConcreteSLSCheckResultCrackWidthEc2 calcMaxW = crackWidthMaxW.Aggregate((ConcreteSLSCheckResultCrackWidthEc2 maxVal, ConcreteSLSCheckResultCrackWidthEc2 c) => maxVal == null || (c.W.SafeUCRatio(c.Wlim) > maxVal.W.SafeUCRatio(maxVal.Wlim)) ? c : maxVal);

						if (calcMaxW != null)
						{
							res.doubleValues[(int)CWcrType.N_w] = calcMaxW.N;
							res.doubleValues[(int)CWcrType.M_w_y] = calcMaxW.My;
							res.doubleValues[(int)CWcrType.M_w_z] = calcMaxW.Mz;
							res.stringValues[(int)CWcrStrType.Combi_w] = GetCombiDecFromCombiType(calcMaxW.CombiType);
							res.EWNCodes.AddRange(XEP_EWNProvider.Instance.GetEWNCodes(calcMaxW.NonConformities));
						}
					}
					#endregion
				}

				// Each helper returns a newly constructed result when its list is empty. The
				// forces for a missing side therefore come from that blank object.
				var globalCrackWidth = CalculateAndSet_UC_w(res, crackWidthCalculationOnlyLst, combi);
				var globalDecompression = CalculateAndSet_UC_dec(res, decompressionCalculationLst, combi);
				// The comparison is strict, so a tie, including both being 0, takes the
				// crack-width forces.
				bool decWorse = res.doubleValues[(int)CWcrType.UC_dec] > res.doubleValues[(int)CWcrType.UC_w];
				res.doubleValues[(int)CWcrType.N] = decWorse ? globalDecompression.N : globalCrackWidth.N;
				res.doubleValues[(int)CWcrType.My] = decWorse ? globalDecompression.My : globalCrackWidth.My;
				res.doubleValues[(int)CWcrType.Mz] = decWorse ? globalDecompression.Mz : globalCrackWidth.Mz;
			}

			if (StresCondCalculationBaseLst.Any())
			{
				var decompressionCalculationLst = StresCondCalculationBaseLst.ConvertAll(r => (ConcreteCheckStateOfCrossSectionEC2)r);
				// Only the first state-of-cross-section result with combination type FrequentInf
				// is used; any others are ignored.
				var decPresent = decompressionCalculationLst.FirstOrDefault(cr => cr.CombiType == CombinationType.FrequentInf);
				if (decPresent != null)
				{
					res.doubleValues[(int)CWcrType.N_cr] = decPresent.Fr.N;
					res.doubleValues[(int)CWcrType.M_cr_y] = decPresent.Fr.My;
					res.doubleValues[(int)CWcrType.M_cr_z] = decPresent.Fr.Mz;

					// Aggregate without a seed throws on an empty sequence, so decPresent.Concrete
					// must hold at least one point here.
					double sigma_ct = decPresent.Concrete.Aggregate((CheckResultPointConcrete maxVal, CheckResultPointConcrete c) => maxVal == null || (c.Stress > maxVal.Stress) ? c : maxVal).Stress;
					res.doubleValues[(int)CWcrType.Sigma_ct] = sigma_ct;
				}
			}

			// fctm comes from the first concrete material in the list from XEP_EmdDir.GetData(),
			// regardless of which section is being checked.
			List<IXEP_EmdConcreteMaterialData> concreteMaterials = XEP_EmdDir.GetData().MaterialEmdFile.GetConcreteMaterialsList();
			if (concreteMaterials.Any())
			{
				res.doubleValues[(int)CWcrType.F_ct_eff] = concreteMaterials.FirstOrDefault().fctm;
			}

			// For example, UC_dec 0.5 and UC_w 0.667 give UC 0.667.
			res.doubleValues[(int)CWcrType.UC] = Math.Max(res.doubleValues[(int)CWcrType.UC_dec], res.doubleValues[(int)CWcrType.UC_w]);

			res.stringValues[(int)CWcrStrType.UC] = GetUCResultString(res.doubleValues[(int)CWcrType.UC]);
			res.stringValues[(int)CWcrStrType.UC_w] = GetUCResultString(res.doubleValues[(int)CWcrType.UC_w]);
			res.stringValues[(int)CWcrStrType.UC_dec] = GetUCResultString(res.doubleValues[(int)CWcrType.UC_dec]);

			return res;
		}

		/// <summary>
		/// Writes W, W_max, Sr_max, Combi_w and UC_w from the crack-width case with the highest
		/// W-to-Wlim ratio, and returns that case so its forces can be reused.
		/// </summary>
		private ConcreteSLSCheckResultCrackWidthEc2 CalculateAndSet_UC_w(SectionResult res,
			IEnumerable<ConcreteSLSCheckResultCrackWidthEc2> crackWidthCalculationLst, IXEP_EmdLoadCombiData combi)
		{
			if (!crackWidthCalculationLst.Any())
			{
				return new ConcreteSLSCheckResultCrackWidthEc2();
			}

			var mainCalc = crackWidthCalculationLst.Aggregate((ConcreteSLSCheckResultCrackWidthEc2 maxVal, ConcreteSLSCheckResultCrackWidthEc2 c) => maxVal == null || (c.W.SafeUCRatio(c.Wlim) > maxVal.W.SafeUCRatio(maxVal.Wlim)) ? c : maxVal);

			res.doubleValues[(int)CWcrType.W] = mainCalc.W.GetNullableValue(0);
			res.doubleValues[(int)CWcrType.W_max] = mainCalc.Wlim.GetNullableValue(0);
			res.doubleValues[(int)CWcrType.Sr_max] = mainCalc.SrMax;
			res.stringValues[(int)CWcrStrType.Combi_w] = GetCombiDecFromCombiType(mainCalc.CombiType);

			// A limit within 1e-6 of zero yields 0 instead of dividing. For example, W 0.2 and
			// W_max 0.3 give UC_w 0.667.
			res.doubleValues[(int)CWcrType.UC_w] = res.doubleValues[(int)CWcrType.W_max].IsEqual(0, 1e-6) ? 0 : res.doubleValues[(int)CWcrType.W] / res.doubleValues[(int)CWcrType.W_max];
			return mainCalc;
		}

		/// <summary>
		/// Writes Z_dec, Z_dec_max, UC_dec and Combi_dec from the decompression case with the
		/// highest DistLim-to-Dist ratio, and returns it.
		/// </summary>
		private ConcreteSLSCheckResultCrackWidthEc2 CalculateAndSet_UC_dec(SectionResult res,
			IEnumerable<ConcreteSLSCheckResultCrackWidthEc2> decompressionCalculationLst, IXEP_EmdLoadCombiData combi)
		{
			if (!decompressionCalculationLst.Any())
			{
				return new ConcreteSLSCheckResultCrackWidthEc2();
			}

			ConcreteSLSCheckResultCrackWidthEc2 main = decompressionCalculationLst.Aggregate((ConcreteSLSCheckResultCrackWidthEc2 maxVal, ConcreteSLSCheckResultCrackWidthEc2 c) => maxVal == null || (c.DistLim.SafeUCRatio(c.Dist) > maxVal.DistLim.SafeUCRatio(maxVal.Dist)) ? c : maxVal);

			res.doubleValues[(int)CWcrType.Z_dec] = main.Dist.GetNullableValue(0);
			res.doubleValues[(int)CWcrType.Z_dec_max] = main.DistLim.GetNullableValue(0);

			// A negative distance gives UC_ERROR_VALUE, and a distance within 1e-6 of zero gives
			// 0. Otherwise the limit is divided by the distance: Z_dec 50 and Z_dec_max 25 give
			// 0.5, so a smaller distance raises the utilisation.
			res.doubleValues[(int)CWcrType.UC_dec] = (res.doubleValues[(int)CWcrType.Z_dec] < 0) ? UC_ERROR_VALUE : (res.doubleValues[(int)CWcrType.Z_dec].IsEqual(0, 1e-6) ? 0 : res.doubleValues[(int)CWcrType.Z_dec_max] / res.doubleValues[(int)CWcrType.Z_dec]);
			res.stringValues[(int)CWcrStrType.Combi_dec] = GetCombiDecFromCombiType(main.CombiType);

			return main;
		}

		/// <summary>
		/// Not applicable 
		/// </summary>
		public override SectionResult ErrorResultForSectionCombi(List<Guid> ewnIds)
		{
			var result = base.ErrorResultForSectionCombi(ewnIds);

			return result;
		}

		/// <summary>
		/// Not applicable 
		/// </summary>
		public override SectionResult NoCalcResultForSectionCombi(List<Guid> ewnIds)
		{
			var result = base.NoCalcResultForSectionCombi(ewnIds);

			return result;
		}

		/// <summary>
		/// Builds a short label from the category prefix and a suffix taken from the enum name.
		/// </summary>
		public string GetCombiDecFromCombiType(CombinationType combiType)
		{
			string combiTypeName = combiType.ToString();
			// The enum name needs at least three characters, or Substring throws. Any ending other
			// than inf or sup becomes nom, so a name ending in Inf gives the suffix inf.
			string lastPart = combiTypeName.Substring(combiTypeName.Length - 3, 3).ToLower();
			if (!string.Equals(lastPart, "inf") && !string.Equals(lastPart, "sup"))
			{
				lastPart = "nom";
			}

			// Categories are tested in the order characteristic, quasi-permanent, frequent, and
			// the first match sets the prefix. A type in none of them yields an empty string.
			if (IsCombiTypeCharacteristic(combiType))
			{
				return "Char-" + lastPart;
			}
			else if (IsCombiTypeQuasiPermanent(combiType))
			{
				return "QP-" + lastPart;
			}
			else if (IsCombiTypeFrequent(combiType))
			{
				return "Freq-" + lastPart;
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
