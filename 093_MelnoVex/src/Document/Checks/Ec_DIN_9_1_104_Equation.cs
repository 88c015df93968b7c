/*
 * Combines up to three bridge detailing results into one DIN 9.1 (104) equation: minimum total
 * longitudinal area, maximum bar spacing and minimum bar diameter. Each result that is present
 * adds one ratio to the right side and raises the shown check value to the largest CheckValue
 * seen. The ratios are then wrapped in a max over however many exist and passed through
 * AppendPercentageFactor. The equation is added together with its reference.
 */
namespace MelnoVex.Document.Checks
{
    using System;
    using System.Collections.Generic;
    using MelnoVex.Results;

    public class Ec_DIN_9_1_104_Equation : HtmlEquation
    {
        /// <summary>
        /// Stored so that the equation can be built later in OnInitilize rather than in the
        /// constructor.
        /// </summary>
        private readonly DetailingRulesResultVM _detailingRulesResultVM;

        public Ec_DIN_9_1_104_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            _detailingRulesResultVM = detailingRulesResultVM;
        }

        /// <summary>
        /// All of the building happens here; the constructor only stores the results.
        /// </summary>
        protected override void OnInitilize()
        {
            PresentEquation();
        }

        private void PresentEquation()
        {
            // Starts at 0.0 and only grows through Math.Max, so with no result present, or with
            // only negative check values, the shown value is 0.
            double check = 0.0;
            IDocumentValue tmp = null;
            BridgeMinTotalLongReinfAsECVM BridgeMinTotalVM = _detailingRulesResultVM.Results.Find(c => c is BridgeMinTotalLongReinfAsECVM) as BridgeMinTotalLongReinfAsECVM;
            if (BridgeMinTotalVM != null)
            {
                // For the total area the limit is the numerator (A_sl,min over the provided
                // value). The spacing ratio below puts the provided value first, and the diameter
                // ratio puts the limit first again.
                tmp = new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.A_sl_min), BridgeMinTotalVM.LimitValue),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.PhiMinTotalAs), BridgeMinTotalVM.Value));
                check = BridgeMinTotalVM.CheckValue;
            }

            IDocumentValue tmpS = null;
            BridgeMaxLongReinfSpacingECVM BridgeMaxLongReinfSpacingVM = _detailingRulesResultVM.Results.Find(c => c is BridgeMaxLongReinfSpacingECVM) as BridgeMaxLongReinfSpacingECVM;
            if (BridgeMaxLongReinfSpacingVM != null)
            {
                tmpS = new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.LayerBarsDistance), BridgeMaxLongReinfSpacingVM.Value),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.MaxLongReinfSpacing), BridgeMaxLongReinfSpacingVM.LimitValue));
                check = Math.Max(check, BridgeMaxLongReinfSpacingVM.CheckValue);
            }

            IDocumentValue tmp1 = null;
            BridgeMinLongReinfDiameterECVM BridgeMinLongReinfDiameterVM = _detailingRulesResultVM.Results.Find(c => c is BridgeMinLongReinfDiameterECVM) as BridgeMinLongReinfDiameterECVM;
            if (BridgeMinLongReinfDiameterVM != null)
            {
                tmp1 = new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.ds_max), BridgeMinLongReinfDiameterVM.LimitValue), 
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.D), BridgeMinLongReinfDiameterVM.Value));
                check = Math.Max(check, BridgeMinLongReinfDiameterVM.CheckValue);
            }

            // The order is fixed as area, spacing, diameter. Absent results are skipped, so the
            // indexes below refer only to the ratios that are present.
            List<IDocumentValue> values = new List<IDocumentValue>();
            if (tmp != null)
            {
                values.Add(tmp);
            }

            if (tmpS != null)
            {
                values.Add(tmpS);
            }

            if (tmp1 != null)
            {
                values.Add(tmp1);
            }

            IDocumentValue rightSide = null;
            // Example: with spacing and diameter present and check values 0.9 and 0.6, there are
            // two entries, so the right side is max(spacing ratio, diameter ratio) and check is
            // 0.9. At most three entries can exist, so default covers exactly three.
            switch (values.Count)
            {
                case 0:
                    {
                        // With no result present, null is handed to AppendPercentageFactor as the
                        // right side.
                        rightSide = null;
                        break;
                    }

                case 1:
                    {
                        rightSide = values[0];
                        break;
                    }

                case 2:
                    {
                        rightSide = new DocumentLaTeXMax(values[0], values[1]);
                        break;
                    }

                default:
                    {
                        rightSide = new DocumentLaTeXMax(values[0], values[1], values[2]);
                        break;
                    }
            }

            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.CheckValue), check), 
                AppendPercentageFactor(Variables, rightSide));
            
            AddEquation(equation);
            AddReference("DIN 2", "9.1 (104)");
        }
    }
}
