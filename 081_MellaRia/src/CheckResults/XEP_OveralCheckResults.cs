/*
 * Builds one combined result row per section and load combination out of seven separate checks.
 * The row starts with 2 doubles and 1 string of its own. One block per check follows in a fixed
 * order: capacity, shear and torsion, interaction, crack width, reinforcement stress limit, tendon
 * stress limit and detailing provisions. Each check runs only when the combination type calls for
 * it, but the offsets advance for every check, so each block always lands in the same place. The
 * overall UC in slot 0 is the largest UC among the checks that ran.
 */
namespace MellaRia.CheckResults
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using XEP_SectionCheckCommonLibrary.Conventors;

    using SyneLin.OpenModel;
    using SyneLin.OpenModel.Concrete.CheckResult;
    using JalteRex;
    using JalteRex.EmdData.Interface;

    using Common;

    using Infrastructure;

    internal class XEP_OveralCheckResults : XEP_BaseCheckResult
    {
        /// <summary>
        /// Only slot 0 of the overall prefix is named; it holds the governing UC.
        /// </summary>
        private enum ccrType
        {
            UC = 0,
        }

        /// <summary>
        /// Size of the overall prefix that comes before the first check's block, in the double list
        /// and the string list.
        /// </summary>
        private static int numDoubleOverall = 2;
        private static int numStringOverall = 1;

        /// <summary>
        /// Creates one instance of each of the seven checks only to read their slot counts, and
        /// sums them so the row built by the constructor has room for every block. A check added to
        /// the calculation below must be added here too, or its block would run past the end of the
        /// row.
        /// </summary>
        private static CheckResultsCount NumResultsForOther()
        {
            int doubleCount = 0;
            int stringCount = 0;

            XEP_CapacityCheckResults capacRes = new XEP_CapacityCheckResults();
            doubleCount += capacRes.CheckResultCount.numDouble;
            stringCount += capacRes.CheckResultCount.numString;

            XEP_ShearTorsionCheckResults shearResult = new XEP_ShearTorsionCheckResults();
            doubleCount += shearResult.CheckResultCount.numDouble;
            stringCount += shearResult.CheckResultCount.numString;

            XEP_InteractionCheckResults interactCheckResult = new XEP_InteractionCheckResults();
            doubleCount += interactCheckResult.CheckResultCount.numDouble;
            stringCount += interactCheckResult.CheckResultCount.numString;

            XEP_CrackWidthCheckResults crackWidthCheckResult = new XEP_CrackWidthCheckResults();
            doubleCount += crackWidthCheckResult.CheckResultCount.numDouble;
            stringCount += crackWidthCheckResult.CheckResultCount.numString;

            XEP_StressLimitReinfCheckResults stressReinfResLimCheckResult = new XEP_StressLimitReinfCheckResults();
            doubleCount += stressReinfResLimCheckResult.CheckResultCount.numDouble;
            stringCount += stressReinfResLimCheckResult.CheckResultCount.numString;

            XEP_StressLimitTendonCheckResults stressTenRestLimCheckResult = new XEP_StressLimitTendonCheckResults();
            doubleCount += stressTenRestLimCheckResult.CheckResultCount.numDouble;
            stringCount += stressTenRestLimCheckResult.CheckResultCount.numString;

            XEP_DetProvisionsCheckResults detPorvCheckResult = new XEP_DetProvisionsCheckResults();
            doubleCount += detPorvCheckResult.CheckResultCount.numDouble;
            stringCount += detPorvCheckResult.CheckResultCount.numString;

            return new CheckResultsCount(doubleCount, stringCount);
        }

        /// <summary>
        /// NumResultsForOther is called twice here, once for each count, and builds the seven check
        /// objects each time.
        /// </summary>
        public XEP_OveralCheckResults()
            : base(XEP_CheckResultsId.OveralCheck, numDoubleOverall + NumResultsForOther().numDouble, numStringOverall + NumResultsForOther().numString)
        {
            
        }

        /// <summary>
        /// The overall row has no EWN list string, hence -1.
        /// </summary>
        public override int GetStringListEWNIndex()
        {
            return -1;
        }

        /// <summary>
        /// Copies a check's values into the overall row from the given offsets onward and appends
        /// the check's EWN codes. The offsets plus the check's counts must stay inside the row
        /// sized by the constructor.
        /// </summary>
        private void AddCheckResultToOverAll(SectionResult overAll, SectionResult checkResult, int magOffsetDouble, int magOffsetString)
        {
            for (int i = 0; i < checkResult.doubleValues.Count; i++)
            {
                overAll.doubleValues[magOffsetDouble + i] = checkResult.doubleValues[i];
            }
            for (int i = 0; i < checkResult.stringValues.Count; i++)
            {
                overAll.stringValues[magOffsetString + i] = checkResult.stringValues[i];
            }
            overAll.EWNCodes.AddRange(checkResult.EWNCodes);
        }

        /// <summary>
        /// Moves both offsets past one check's block. For the interaction check, with 30 doubles
        /// and 4 strings, the next block starts 30 double slots and 4 string slots further on.
        /// </summary>
        private void IncrementOffsets(XEP_BaseCheckResult checkRes, ref int magOffsetDouble, ref int magOffsetString)
        {
            magOffsetDouble += checkRes.CheckResultCount.numDouble;
            magOffsetString += checkRes.CheckResultCount.numString;
        }

        protected override SectionResult CalculateAndFillValuesForSectionCombi(
            IXEP_EmdSectionData section,
            IXEP_EmdLoadCombiData combi,
            List<ConcreteCheckResults> ideaResults)
        {
            double uc_cap = FB_DEFNOT;
            double uc_scr = FB_DEFNOT;
            double uc_sht = FB_DEFNOT;
            double uc_icr = FB_DEFNOT;
            double uc_dpr = FB_DEFNOT;
            double uc_sr = FB_DEFNOT;
            double uc_str = FB_DEFNOT;

            IXEP_EmdCheckSettingsData checkSettings = XEP_EmdDir.GetData().CheckSettingsFile.GetCheckSettingsData();

            // Blocks of checks that are skipped keep whatever this empty row holds.
            SectionResult res = this.CreateEmpty_FB_DEFNOT_Result();

            // Collects the UC of each check that actually runs; the overall UC is the maximum of
            // this list.
            List<double> alternativeUCresults = new List<double>();

            int magOffsetDouble = XEP_OveralCheckResults.numDoubleOverall;
            int magOffsetString = XEP_OveralCheckResults.numStringOverall;

            // The converter turns the combination type into a string, which is compared by name.
            // LC runs all seven checks. ULS runs capacity, shear and torsion, interaction and
            // detailing. SLS runs crack width and both stress limits, and any other string runs
            // none.
            XEP_CombiTypeConventor convCombi = new XEP_CombiTypeConventor();
            string combiType = (string)convCombi.Convert(combi.CombiType, null, null, null);
            bool compCalc = combiType == "LC" || combiType == "ULS";
            bool serCalc = combiType == "LC" || combiType == "SLS";

            // Each check's own UC is read from its slot 0, which for the interaction check is
            // IcrType.UC. Every check runs through the base class's public
            // CalculateResultForSectionCombi entry point.
            XEP_CapacityCheckResults capacRes = new XEP_CapacityCheckResults();
            if (compCalc)
            {
                SectionResult capacResult = capacRes.CalculateResultForSectionCombi(section, combi, ideaResults);
                uc_cap = capacResult.doubleValues[0];
                alternativeUCresults.Add(uc_cap);
                this.AddCheckResultToOverAll(res, capacResult, magOffsetDouble, magOffsetString);
            }
            // Called outside the if, so the offsets advance even when the check is skipped and
            // every later block keeps its fixed position.
            this.IncrementOffsets(capacRes, ref magOffsetDouble, ref magOffsetString);

            XEP_ShearTorsionCheckResults shearResult = new XEP_ShearTorsionCheckResults();
            if (compCalc)
            {
                SectionResult shearTotRes = shearResult.CalculateResultForSectionCombi(section, combi, ideaResults);
                uc_sht = shearTotRes.doubleValues[0];
                alternativeUCresults.Add(uc_sht);
                this.AddCheckResultToOverAll(res, shearTotRes, magOffsetDouble, magOffsetString);
            }
            this.IncrementOffsets(shearResult, ref magOffsetDouble, ref magOffsetString);

            XEP_InteractionCheckResults interactCheckResult = new XEP_InteractionCheckResults();
            if (compCalc)
            {
                SectionResult interCheckResult = interactCheckResult.CalculateResultForSectionCombi(section, combi, ideaResults);
                uc_icr = interCheckResult.doubleValues[0];
                alternativeUCresults.Add(uc_icr);
                this.AddCheckResultToOverAll(res, interCheckResult, magOffsetDouble, magOffsetString);
            }
            this.IncrementOffsets(interactCheckResult, ref magOffsetDouble, ref magOffsetString);

            // The serviceability checks start here and are gated by serCalc instead of compCalc.
            XEP_CrackWidthCheckResults crackWidthCheckResult = new XEP_CrackWidthCheckResults();
            if (serCalc)
            {
                SectionResult crackCheckResult = crackWidthCheckResult.CalculateResultForSectionCombi(section, combi, ideaResults);
                uc_scr = crackCheckResult.doubleValues[0];
                alternativeUCresults.Add(uc_scr);
                this.AddCheckResultToOverAll(res, crackCheckResult, magOffsetDouble, magOffsetString);
            }
            this.IncrementOffsets(crackWidthCheckResult, ref magOffsetDouble, ref magOffsetString);

            XEP_StressLimitReinfCheckResults stressReinfResLimCheckResult = new XEP_StressLimitReinfCheckResults();
            if (serCalc)
            {
                SectionResult reinfRsLimitCheck = stressReinfResLimCheckResult.CalculateResultForSectionCombi(section, combi, ideaResults);
                uc_sr = reinfRsLimitCheck.doubleValues[0];
                alternativeUCresults.Add(uc_sr);
                this.AddCheckResultToOverAll(res, reinfRsLimitCheck, magOffsetDouble, magOffsetString);
            }
            this.IncrementOffsets(stressReinfResLimCheckResult, ref magOffsetDouble, ref magOffsetString);

            XEP_StressLimitTendonCheckResults stressTendonResLimCheckResult = new XEP_StressLimitTendonCheckResults();
            if (serCalc)
            {
                SectionResult tendStressLimitDetails = stressTendonResLimCheckResult.CalculateResultForSectionCombi(section, combi, ideaResults);
                uc_str = tendStressLimitDetails.doubleValues[0];
                alternativeUCresults.Add(uc_str);
                this.AddCheckResultToOverAll(res, tendStressLimitDetails, magOffsetDouble, magOffsetString);
            }
            this.IncrementOffsets(stressTendonResLimCheckResult, ref magOffsetDouble, ref magOffsetString);

            // Detailing provisions run with the ultimate checks, though their block comes last in
            // the layout.
            XEP_DetProvisionsCheckResults detProvCheckResult = new XEP_DetProvisionsCheckResults();
            if (compCalc)
            {
                SectionResult detProvResult = detProvCheckResult.CalculateResultForSectionCombi(section, combi, ideaResults);
                uc_dpr = detProvResult.doubleValues[0];
                alternativeUCresults.Add(uc_dpr);
                this.AddCheckResultToOverAll(res, detProvResult, magOffsetDouble, magOffsetString);
            }
            this.IncrementOffsets(detProvCheckResult, ref magOffsetDouble, ref magOffsetString);


            // When no check ran, the UC slot keeps its empty value. For a ULS combination with
            // capacity 0.7, shear 0.95, interaction 0.8 and detailing 0.5, the overall UC is 0.95.
            if (alternativeUCresults.Any())
            {
                res.doubleValues[(int)ccrType.UC] = alternativeUCresults.Max();
            }

            // String slot 0 holds the formatted overall UC.
            res.stringValues[0] = this.GetUCResultString(res.doubleValues[(int)ccrType.UC]);

            return res;
        }

        /// <summary>
        /// The error row is the FB_DEFNOT empty row with only the UC slot set to the error value.
        /// </summary>
        public override SectionResult ErrorResultForSectionCombi(List<Guid> ewnIds)
        {
            SectionResult errorRes = CreateEmpty_FB_DEFNOT_Result();

            errorRes.doubleValues[(int)ccrType.UC] = UC_ERROR_VALUE;

            return errorRes;
        }

        /// <summary>
        /// Combinations that are not calculated get the plain empty result instead of the FB_DEFNOT
        /// one, with a UC of 0.
        /// </summary>
        public override SectionResult NoCalcResultForSectionCombi(List<Guid> ewnIds)
        {
            SectionResult res = this.CheckResultCount.CreateEmptyResult();

            res.doubleValues[(int)ccrType.UC] = 0;

            return res;
        }
    }
}
