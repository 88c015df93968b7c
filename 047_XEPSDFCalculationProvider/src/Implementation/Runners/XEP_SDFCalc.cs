/*
 * Fills the input structure of a calculation object from the calculation context, then either
 * draws a report layout in a requested language or runs the calculation. Both entry points call
 * UpdateIO first, so drawing and calculating see inputs for the same member, section and
 * combination.
 */
using CalcExe;
using Equations4;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SDFCalculationProvider.Implementation.Runners
    {
    public class XEP_SDFCalc
        {
        internal void RunDraw(TMasterCLC calc, IXEP_SDFCalculationContext calcCtx, int combiID, 
                              int layoutID, string isoLangCode)
            {
            UpdateIO(calc.IO, calcCtx, combiID);

            // The ISO language code is turned into the header's language index, which is the form
            // Draw expects.
            int langIndx = calc.ParentCalc.Header.GetLanguageIndex(isoLangCode);
            calc.Draw(layoutID, langIndx);
            }

        internal void RunCalculate(TMasterCLC calc, IXEP_SDFCalculationContext calcCtx, int combiID)
            {
            UpdateIO(calc.IO, calcCtx, combiID);
            calc.Calculate();
            }

        internal void UpdateIO(TStructure IO, IXEP_SDFCalculationContext ctx, int combiID)
            {
            // Clearing first drops any values an earlier call left in IO before the standalone
            // flag and the generated inputs are written.
            IO.Clear ();
            IO["IsStandalone"] = true;
            string cpMemberID = ctx.EmdData.MemberID;
            double sectionID = ctx.EmdData.SectionID;
            TDataCache dc = ctx.EmdData.DataCache;

            // SectionID is read as a double and truncated to int here, so for example 12.0 becomes
            // 12.
            SF.GenerateIO(IO, dc, cpMemberID, (int) sectionID, combiID);
            }
        }
    }
