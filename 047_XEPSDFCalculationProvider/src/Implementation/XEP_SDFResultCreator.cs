/*
 * Fills an SDF result from a calculation that has finished. Each paragraph of the calculation's
 * metafile is copied into a paragraph object, and the check value and the error report are added.
 * The check value is read from the result variable whose ESA_ID matches the variable name the
 * provider returns for the check ID.
 */
using Equations4;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;
using XEP_SDFCalculationProvider.Infrastructure;
using XEP_SDFCalculationProvider.Implementation.Results;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SDFCalculationProvider.ResTrans;

namespace XEP_SDFCalculationProvider.Implementation
    {
    internal static class XEP_SDFResultCreator
        {
        public static void CreateResult(TMasterCLC calc, IXEP_CheckValueProvider clcCheckValueProvider, int checkID, IXEP_SDFResult result)
            {
            TContext context = calc.Context;

            var parsList = new List<IXEP_SDFParagraph>();
            // result.Pars keeps the order of context.MF.Pars; an empty paragraph collection gives
            // an empty list, not null.
            foreach (TParagraph par in context.MF.Pars)
                {
                var xepPar = new XEP_SDFParagraph();
                xepPar.MF = par.GetMF();
                xepPar.Bounds = par.Bounds;
                parsList.Add(xepPar);
                }

            result.Pars       = parsList;
            result.CheckValue = GetCheckValue(calc, checkID, clcCheckValueProvider);
            result.Error      = GetError(calc);
            }

        private static double GetCheckValue(TMasterCLC calc, int checkID, IXEP_CheckValueProvider clcCheckValuesProvider)
            {
            string acctualCheckValueVariableName = clcCheckValuesProvider.GetCheckValueVariableName(checkID);

            // The variable is looked up in the parent calculation's result variables, but its
            // value is read from this calc through the indexer.
            TVariable tvar = calc.ParentCalc.Results.ResultVariables.FirstOrDefault(v => v.ESA_ID == acctualCheckValueVariableName);
            // The message names the missing variable: NO_TVAR_IN_TCALC, then the name, then
            // EXCLAMATION_MARK.
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Resources.NO_TVAR_IN_TCALC + acctualCheckValueVariableName + Resources.EXCLAMATION_MARK, (object)tvar);

            var resObj = calc[tvar];
            double result = (double)resObj;
            return result;
            }

        private static string GetError(TMasterCLC calc)
            {
            if (calc.Context.Trace.HasErrors)
                {      
                return calc.Context.Trace.CalcExeErrorReport;
                }
            // An empty string, not null, means the trace holds no errors.
            return string.Empty;
            }
        }
    }
