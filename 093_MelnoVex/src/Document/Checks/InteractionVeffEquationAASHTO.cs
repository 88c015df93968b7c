/*
 * Builds the displayed equation for the effective shear Veff from an AASHTO interaction result,
 * choosing one of three formula shapes from two flags on the result. Each branch builds the same
 * expression twice, once tagged for the metric unit system and once for the imperial one, and adds
 * both through AddEquation. Every term pairs a symbol from the Variables set with a value read
 * from the result, so Veff is shown as given rather than recomputed here. In every shape, the
 * metric form differs from the imperial one only by an extra 0.001 constant factor in the torsion
 * term.
 */
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class InteractionVeffEquationAASHTO : HtmlEquation
    {
        /// <summary>
        /// All terms are built and added in the constructor, so each interaction result needs its
        /// own instance.
        /// </summary>
        public InteractionVeffEquationAASHTO(
            InteractionResultAASHTOVM interactionResultVM,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // Opening selects the linear form Veff = Vu ± Tu·dv/(2·A0); otherwise the closing
            // branch uses the square-root form. In the linear form dv is shown with the
            // DvInteraction symbol, not Dv.
            if (interactionResultVM.Opening)
            {
                // PositiveDirection only picks the sign of the torsion term: plus here, minus in
                // the else branch. Example with imperial values Vu = 100, Tu = 50, dv = 0.8 and A0
                // = 0.4: Tu·dv/(2·A0) = 40/0.8 = 50, so the plus form reads 150 and the minus form
                // reads 50.
                if (interactionResultVM.PositiveDirection)
                {
                    // In the metric form the numerator multiplies Tu, dv and the 0.001 k-constant,
                    // and the denominator multiplies the constant 2 by A0.
                    var equationSIOpenning = new DocumentEquationInLine(
                 new DocumentDoubleValue(
                     Variables.Variable(EnumVariable.Veff),
                     interactionResultVM.Veff),
                 new DocumentLaTeXPlus(
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Vu), interactionResultVM.Vu),
                     new DocumentLaTeXfraction(
                         new DocumentLaTeXTimes(
                                 new DocumentDoubleValue(
                                     Variables.Variable(EnumVariable.Tu),
                                     interactionResultVM.Tu),
                                 new DocumentDoubleValue(
                                     Variables.Variable(EnumVariable.DvInteraction),
                                     interactionResultVM.Dv),
                                 new DocumentKConstantValue(Variables.Variable(EnumVariable.k_Constant), "0.001", true)),
                         new DocumentLaTeXTimes(
                                 new DocumentConstantValue(
                                     Variables.Variable(EnumVariable.k_Constant), 2, 0),
                                 new DocumentDoubleValue(
                                     Variables.Variable(EnumVariable.A0),
                                     interactionResultVM.A0)
                                 )
                         )
                     ),
                     IxveTix.UnitSystem.METRIC);
                    // The metric equation is added before its imperial counterpart, and every
                    // branch keeps that order.
                    AddEquation(equationSIOpenning);

                    // The imperial form has the same tree as the metric one, but its numerator has
                    // no 0.001 factor.
                    var USOpenning = new DocumentEquationInLine(
                new DocumentDoubleValue(
                    Variables.Variable(EnumVariable.Veff),
                    interactionResultVM.Veff),
                new DocumentLaTeXPlus(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Vu), interactionResultVM.Vu),
                    new DocumentLaTeXfraction(
                        new DocumentLaTeXTimes(
                            new DocumentDoubleValue(
                                Variables.Variable(EnumVariable.Tu),
                                interactionResultVM.Tu),
                            new DocumentDoubleValue(
                                Variables.Variable(EnumVariable.DvInteraction),
                                interactionResultVM.Dv)),
                        new DocumentLaTeXTimes(
                            new DocumentConstantValue(
                                Variables.Variable(EnumVariable.k_Constant), 2, 0),
                            new DocumentDoubleValue(
                                Variables.Variable(EnumVariable.A0),
                                interactionResultVM.A0)
                            )
                        )
                    ),
                IxveTix.UnitSystem.IMPERIAL);
                    AddEquation(USOpenning);

                }
                else
                {
                    // This matches the positive metric form, except that DocumentLaTeXMinus
                    // replaces DocumentLaTeXPlus, so the torsion term is subtracted from Vu.
                    var equationSIOpenning = new DocumentEquationInLine(
                new DocumentDoubleValue(
                    Variables.Variable(EnumVariable.Veff),
                    interactionResultVM.Veff),
                new DocumentLaTeXMinus(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Vu), interactionResultVM.Vu),
                    new DocumentLaTeXfraction(
                        new DocumentLaTeXTimes(
                                new DocumentDoubleValue(
                                    Variables.Variable(EnumVariable.Tu),
                                    interactionResultVM.Tu),
                                new DocumentDoubleValue(
                                    Variables.Variable(EnumVariable.DvInteraction),
                                    interactionResultVM.Dv),
                                new DocumentKConstantValue(Variables.Variable(EnumVariable.k_Constant), "0.001", true)),
                        new DocumentLaTeXTimes(
                                new DocumentConstantValue(
                                    Variables.Variable(EnumVariable.k_Constant), 2, 0),
                                new DocumentDoubleValue(
                                    Variables.Variable(EnumVariable.A0),
                                    interactionResultVM.A0)
                                )
                        )
                    ),
                IxveTix.UnitSystem.METRIC);
                    AddEquation(equationSIOpenning);
                    // This imperial minus form again leaves out the 0.001 factor.
                    var USOpenning = new DocumentEquationInLine(
                new DocumentDoubleValue(
                    Variables.Variable(EnumVariable.Veff),
                    interactionResultVM.Veff),
                new DocumentLaTeXMinus(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Vu), interactionResultVM.Vu),
                    new DocumentLaTeXfraction(
                        new DocumentLaTeXTimes(
                            new DocumentDoubleValue(
                                Variables.Variable(EnumVariable.Tu),
                                interactionResultVM.Tu),
                            new DocumentDoubleValue(
                                Variables.Variable(EnumVariable.DvInteraction),
                                interactionResultVM.Dv)),
                        new DocumentLaTeXTimes(
                            new DocumentConstantValue(
                                Variables.Variable(EnumVariable.k_Constant), 2, 0),
                            new DocumentDoubleValue(
                                Variables.Variable(EnumVariable.A0),
                                interactionResultVM.A0)
                            )
                        ))
                                ,
                IxveTix.UnitSystem.IMPERIAL);
                    AddEquation(USOpenning);

                }
            }
            else
            {
                // The closing form is Veff = sqrt(Vu² + (0.9·ph·Tu/(2·A0))²). The constant 0.9 and
                // the Ph symbol appear only in this branch, and PositiveDirection is not
                // consulted. Example in imperial terms: Vu = 30 and a torsion fraction of 40 give
                // sqrt(900 + 1600) = 50.
                var equationSIClosing = new DocumentEquationInLine(
              new DocumentDoubleValue(
                    Variables.Variable(EnumVariable.Veff),
                    interactionResultVM.Veff),
              new DocumentLaTeXSqrt(
                  new DocumentLaTeXPlus(
                      new DocumentLaTeXPowerDouble(
                          new DocumentDoubleValue(Variables.Variable(EnumVariable.Vu), interactionResultVM.Vu),
                          new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 2, 0)),
                      new DocumentLaTeXPowerDouble(
                          new DocumentLaTeXparen(
                              new DocumentLaTeXfraction(
                                  new DocumentLaTeXTimes(
                                      new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 0.9, 1),
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Ph), interactionResultVM.Ph),
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Tu), interactionResultVM.Tu),
                                      new DocumentKConstantValue(Variables.Variable(EnumVariable.k_Constant), "0.001", true)),
                                  new DocumentLaTeXTimes(
                                      new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 2, 0),
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.A0), interactionResultVM.A0)))),
                          new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 2, 0)))),
           IxveTix.UnitSystem.METRIC);
                AddEquation(equationSIClosing);
                // The imperial closing form differs from the metric one only by the missing 0.001
                // factor after Tu.
                var USClosing = new DocumentEquationInLine(
             new DocumentDoubleValue(
                    Variables.Variable(EnumVariable.Veff),
                    interactionResultVM.Veff),
             new DocumentLaTeXSqrt(
                 new DocumentLaTeXPlus(
                     new DocumentLaTeXPowerDouble(
                         new DocumentDoubleValue(Variables.Variable(EnumVariable.Vu), interactionResultVM.Vu),
                                 new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 2, 0)),
                           new DocumentLaTeXPowerDouble(
                         new DocumentLaTeXparen(
                             new DocumentLaTeXfraction(
                                 new DocumentLaTeXTimes(
                                     new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 0.9, 1),
                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Ph), interactionResultVM.Ph),
                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Tu), interactionResultVM.Tu)),
                                 new DocumentLaTeXTimes(
                                     new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 2, 0),
                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.A0), interactionResultVM.A0)))),
                         new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 2, 0)))),

          IxveTix.UnitSystem.IMPERIAL);
                // Each branch adds exactly two equations.
                AddEquation(USClosing);
            }
        }
    }
}
