/*
 * Lists the Eurocode 2 shear inputs as value statements, with the set chosen by the detailed
 * result, then joins them into one line. Seven entries are always added. A cracked section adds NI
 * after the depth, a nonzero ThetaMin adds it after θ, and an uncracked section adds five more
 * values at the end. GetStringEquation loops over whatever was added, so the count runs from 8 to
 * 13.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    ///     intermediate variables of the shear check
    /// </summary>
    public class ShearVariablesEquationEc2 : HtmlEquation
    {
        #region constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="resultVM">results</param>
        /// <param name="documentSettings">setting for the document</param>
        /// <param name="variables">variables used to display intermediate results</param>
        public ShearVariablesEquationEc2(ShearResultVM resultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Order matters to GetStringEquation only through the cut indexes, which count
            // positions rather than variables.
            DocumentExpressValue equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_cp),
                resultVM.ShearCheckVM.ShearDetailedResult.Sigma_cp),
                UnitSystem.NONE);

            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w),
                resultVM.ShearCheckVM.ShearDetailedResult.B_w),
                UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.D),
                resultVM.ShearCheckVM.ShearDetailedResult.D),
                UnitSystem.NONE);
            AddEquation(equation);
            // Ni_min is shown under the NI label, and only for cracked sections. Its insertion
            // moves every later entry one position along.
            if(resultVM.ShearCheckVM.ShearDetailedResult.IsCracked)
            {
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.NI),
                resultVM.ShearCheckVM.ShearDetailedResult.Ni_min),
                UnitSystem.NONE);
                AddEquation(equation);
            }
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw),
                resultVM.ShearCheckVM.ShearDetailedResult.Asw),
                UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fywd),
                resultVM.ShearCheckVM.ShearDetailedResult.Fywd),
                UnitSystem.NONE);
            AddEquation(equation);

            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Z),
                resultVM.ShearCheckVM.ShearDetailedResult.Z),
                UnitSystem.NONE);
            AddEquation(equation);

            // Theta comes from Shear_theta under the THETA label, and a listed ThetaMin follows it
            // directly.
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.THETA),
                resultVM.ShearCheckVM.ShearDetailedResult.Shear_theta),
                UnitSystem.NONE);
            AddEquation(equation);
            // ThetaMin counts as absent whenever Precision.IsZero reports zero, so a zero minimum
            // is never listed.
            if (!Precision.IsZero(resultVM.ShearCheckVM.ShearDetailedResult.ThetaMin))
            {
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta_min),
                    resultVM.ShearCheckVM.ShearDetailedResult.ThetaMin),
                    UnitSystem.NONE);
                AddEquation(equation);
            }
            // This branch is the complement of the cracked one, so exactly one of NI or these five
            // values appears. With these five, the count is 12, or 13 when ThetaMin is listed.
            if (!resultVM.ShearCheckVM.ShearDetailedResult.IsCracked)
            {
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.IM),
                resultVM.ShearCheckVM.ShearDetailedResult.InertiaMoment),
                UnitSystem.NONE);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.AM),
                    resultVM.ShearCheckVM.ShearDetailedResult.AreaMoment),
                    UnitSystem.NONE);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.BWPRINC),
                    resultVM.ShearCheckVM.ShearDetailedResult.BwPrinc),
                    UnitSystem.NONE);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctd),
                    resultVM.ShearCheckVM.ShearDetailedResult.Fctd),
                    UnitSystem.NONE);
                AddEquation(equation);
                // AlphaL is always the final entry for an uncracked section, so no separator
                // follows it.
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.AlFA_L),
                    resultVM.ShearCheckVM.ShearDetailedResult.AlphaL),
                    UnitSystem.NONE);

                AddEquation(equation);
            }
        }
        /// <summary>
        /// Joins the entries with a semicolon and space between neighbours and nothing after the
        /// last. An empty list would give an empty string, but the constructor always adds at least
        /// seven entries.
        /// </summary>
        public override string GetStringEquation()
        {
            string equationString = string.Empty;
            // The default cut positions 3 and 10 apply to the cracked layout. Counts above 10
            // occur only when the five uncracked values were added, and then the positions move to
            // 2 and 6.
            int cutIndex_1 = 3;
            int cutIndex_2 = 10;
            if (equations.Count > 10)
            {
                cutIndex_1 = 2;
                cutIndex_2 = 6;
            }

            for(int i = 0; i < equations.Count;i ++)
            {
                equationString += equations[i].GetStringEquation();
                // The guard skips the separator on the final entry, so three entries give a; b; c.
                if (i < equations.Count - 1)
                {
                    equationString += Symbols.Semicolon.Tex;
                    if (i == cutIndex_1 || i == cutIndex_2)
                    {
                        equationString += Symbols.Space.Tex;
                    }
                    else
                    {
                        equationString += Symbols.Space.Tex;
                    }
                }
            }
            return equationString;
        }
        #endregion

        #region methods

        #endregion
    }
}
