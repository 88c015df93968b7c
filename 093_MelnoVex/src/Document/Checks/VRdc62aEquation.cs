/*
 * Renders the concrete shear resistance VRdca as a metric and an imperial equation, each built
 * around the bracket [CRdc·k·(100·Rhol·Fck)^power + k1·Sigma_cp] times B_w·D, with values from the
 * detailed shear result. The metric form ends with a 0.001 factor. The imperial form instead puts
 * a leading 0.27605 constant before the bracket and scales the k1·Sigma_cp term by 3.6225. It is
 * written through two nested helper types that change the equation string and join the product
 * with explicit \times signs.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class VRdc62aEquation : HtmlEquation
    {
        /// <summary>
        /// Each subexpression is built twice, once per unit system, rather than shared between the
        /// forms, so a change to one form has to be repeated in the other.
        /// </summary>
        public VRdc62aEquation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            #region for Equetion
            var shearSiMKS = new DocumentLaTeXTimes(
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.CRdc), shearResultVM.ShearCheckVM.ShearDetailedResult.CRdc),
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.K), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_K)
                           );

            // This is the parenthesised product 100·Rhol·Fck, raised to a power given by the
            // integer pair 1 and 3.
            var subSiMKS = new DocumentLaTeXPowerIntInt(
                new DocumentLaTeXparen(new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 100, 0),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Rhol), shearResultVM.ShearCheckVM.ShearDetailedResult.Rhol),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), shearResultVM.ShearCheckVM.ShearDetailedResult.Fck)
                )),
                1,
                3);

            // This is the k1·Sigma_cp term, which the bracket below adds to the CRdc·k product.
            var subSiMKS2 = new DocumentLaTeXTimes(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_K_1),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_cp), shearResultVM.ShearCheckVM.ShearDetailedResult.Sigma_cp));


            // These are the trailing factors B_w·D, followed in this metric form by the 0.001
            // constant.
            var subSiMKS3 = new DocumentLaTeXTimes(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.B_w),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.D), shearResultVM.ShearCheckVM.ShearDetailedResult.D),
                new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "0.001", true));

            // The bracket encloses CRdc·k·(…) + k1·Sigma_cp. Multiplying it by subSiMKS3 gives the
            // metric right-hand side.
            var VRdc62aFirstValues_SiMKS = new DocumentLaTeXbrack(new DocumentLaTeXPlus(
                new DocumentLaTeXTimes(shearSiMKS, subSiMKS),
                subSiMKS2));

            DocumentEquationInLine equationEnLine = new DocumentEquationInLine(
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdca), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdca),
                 new DocumentLaTeXTimes(VRdc62aFirstValues_SiMKS, subSiMKS3), IxveTix.UnitSystem.METRIC);

            AddEquation(equationEnLine);
            #endregion

            #region KSI
            var shearKSI = new DocumentLaTeXTimes(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.CRdc), shearResultVM.ShearCheckVM.ShearDetailedResult.CRdc),
               new DocumentDoubleValue(Variables.Variable(EnumVariable.K), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_K)
               );

            var subKSI = new DocumentLaTeXPowerIntInt(
               new DocumentLaTeXparen(new DocumentLaTeXTimes(
                       new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 100, 0),
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.Rhol), shearResultVM.ShearCheckVM.ShearDetailedResult.Rhol),
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), shearResultVM.ShearCheckVM.ShearDetailedResult.Fck))
               ),
               1,
               3);

            // Unlike the metric k1·Sigma_cp term, the imperial one starts with a 3.6225 constant
            // factor.
            var subKSI2 = new DocumentLaTeXTimes(
                new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "3.6225", true),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_K_1),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_cp), shearResultVM.ShearCheckVM.ShearDetailedResult.Sigma_cp));


            // Here the factors are only B_w·D, because the imperial form drops the 0.001 factor
            // and uses the 0.27605 leading constant below instead.
            var subKSI3 = new DocumentLaTeXTimes(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.B_w),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.D), shearResultVM.ShearCheckVM.ShearDetailedResult.D));

            var VRdc62aFirstValues_KSI = new DocumentLaTeXbrack(new DocumentLaTeXPlus(
                new DocumentLaTeXTimes(shearKSI, subKSI),
                subKSI2));

            // This uses both nested types: the equation string comes from
            // DocumentEquationInLineBreakInFirstEqual, and the body is a product whose Value joins
            // its three factors with \times, in order, as 0.27605, the bracket, then subKSI3.
            DocumentEquationInLine equationEnLine2 = new DocumentEquationInLineBreakInFirstEqual(
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdca), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdca),
                 new DocumentLaTeXTimesBreak(new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.27605, 5, true),
                 VRdc62aFirstValues_KSI, 
                 subKSI3), IxveTix.UnitSystem.IMPERIAL);

            AddEquation(equationEnLine2);
            #endregion
            AddReference("1-1", "6.2.2 (1)");
        }
        /// <summary>
        /// This equation overrides GetStringEquation to join the symbol abbreviation, an equals
        /// sign, a space, Value and the unit abbreviation, in that order. The constructor passes
        /// its arguments unchanged to the base.
        /// </summary>
        public class DocumentEquationInLineBreakInFirstEqual : DocumentEquationInLine
        {
            public DocumentEquationInLineBreakInFirstEqual(IDocumentValue result, IDocumentValue body, IxveTix.UnitSystem unitSystem = default(IxveTix.UnitSystem)) :
                base(result, body, unitSystem)
            {
            }

            public override string GetStringEquation()
            {
                return TeXAbbrevitation + Symbols.Equal.Tex + Symbols.Space.Tex + Value + TeXUnitAbbrevitation;
            }
        }

        /// <summary>
        /// This is a product of two, three or four factors whose Value override always writes
        /// explicit \times separators. Its constructors only forward to the matching
        /// DocumentLaTeXTimes overloads.
        /// </summary>
        public class DocumentLaTeXTimesBreak : DocumentLaTeXTimes
        {
            public DocumentLaTeXTimesBreak(IDocumentValue first, IDocumentValue second) : base(first, second)
            {
            }

            public DocumentLaTeXTimesBreak(IDocumentValue first, IDocumentValue second, IDocumentValue third) : base(first, second, third)
            {
            }

            public DocumentLaTeXTimesBreak(IDocumentValue first, IDocumentValue second, IDocumentValue third, IDocumentValue fourth) : base(first, second, third, fourth)
            {
            }

            public override string Value
            {
                get
                {
                    // Checks fourth before third, so the longest run of non-null factors is
                    // written. For three factors a, b, c the result is "a \times b \times c"; for
                    // two it is "a \times b".
                    if (fourth != null)
                        return first.Value + " \\times " + second.Value + " \\times " + third.Value + " \\times " + fourth.Value;
                    else if (third != null)
                        return first.Value + " \\times " + second.Value + " \\times " + third.Value;
                    else
                        return first.Value + " \\times " + second.Value;
                }
            }
        }
    }
}
