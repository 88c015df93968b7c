/*
 * Turns a second-order effect result into an ordered sequence of HTML report items: section
 * titles, imperfection equations, the moment transformation to the main axes, and first-order
 * moments. Each public method appends items to a list owned by the caller, and items appear in the
 * document in the order they are appended. Each private helper builds one or two HtmlEquation
 * objects from the result view model, a direction where needed, the document settings and the
 * variables, then renders them through the shared CodeDocumentBuilder. Flags on the view model
 * (CalculationInMainAxis, FirstOrderAsEquivMoment, Imperfections,
 * BiggerSlendernessGeomImperfection, IsIsolatedMember) and the caller's isGeomImpSwitchOff decide
 * which equations are emitted. ImperfectionsEquations and ImperfectionsEquations2ndPart are
 * separate entry points, and the second adds items only when the calculation is not in the main
 * axes.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document
{ public class SecondOrderChapterEC23
    {
        /// <summary>
        /// The only state the class keeps; rendering, settings and variables all come from this
        /// builder.
        /// </summary>
        private readonly CodeDocumentBuilder builder;
        /// <summary>
        /// Read from the builder on every access rather than cached, so equations built later see
        /// the builder's current Variables.
        /// </summary>
        private Variables Variables => builder.Variables;
        /// <summary>
        /// Like Variables, this is evaluated on each use, so any change to the builder's settings
        /// shows up in equations built afterwards.
        /// </summary>
        private DocumentSettings documentSettings => builder.DocumentSettings;


        /// <summary>
        /// Stores the builder; the settings and variables used by the equation helpers are read
        /// through it, not taken from the other arguments here.
        /// </summary>
        public SecondOrderChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings, CodeTableBuilder codeTableBuilder, Variables variables, CodeDocumentBuilder builder)
        {
            this.builder = builder;

        }
        
        #region methods AddXXEquations

        /// <summary>
        /// Appends a single title paragraph of the form "&lt;translated Imperfections&gt;:
        /// &lt;combiName&gt;", with combiName inserted verbatim and not translated.
        /// </summary>
        public void AddImperfectionHeaderInclCombiName(string combiName, List<IHtmlDocumentItem> equations)
		{
            equations.AddRange(ImperfectionsInclCombiNameParagraph(combiName));
		}

        /// <summary>
        /// Adds nothing unless CalculationInMainAxis is true; otherwise appends six items in fixed
        /// order: the title, the transformation variables, the moment transformation for Y then Z,
        /// and the two main-axis L0 equations.
        /// </summary>
        public void MomentTransToMainAxisEquations(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, List<IHtmlDocumentItem> equations)
        {
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                equations.AddRange(TransformationToMainAxisParagraph()); 
                equations.AddRange(MomentTransformationVariablesEquation(secondOrderEffectResultVM));
                equations.AddRange(MtransformationEquationY(secondOrderEffectResultVM));
                equations.AddRange(MtransformationEquationZ(secondOrderEffectResultVM));
                equations.AddRange(L0MainAxis1Equation(secondOrderEffectResultVM));
                equations.AddRange(L0MainAxis2Equation(secondOrderEffectResultVM));
            }
        }

        /// <summary>
        /// Builds the imperfection section in three stages: an optional title, the general
        /// formulas, and then the eccentricity equations selected by the flags. For example, with
        /// CalculationInMainAxis true, FirstOrderAsEquivMoment false and Imperfections =
        /// MomentResultant, it appends alpha_m1 followed by e_i for Y and then Z. With
        /// CalculationInMainAxis false and the switch off, it appends only the formulas, which stop
        /// after the e0 equations.
        /// </summary>
        public void ImperfectionsEquations(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, List<IHtmlDocumentItem> equations, bool isGeomImpSwitchOff, bool addImperfectionHeader)
        {
            if (addImperfectionHeader)
            {
                equations.AddRange(ImperfectionsParagraph());
            }
                       
            // The general formulas are skipped only when both conditions hold: the calculation is
            // in the main axes and geometric imperfections are switched off. In every other
            // combination they are written.
            if (!(secondOrderEffectResultVM.CalculationInMainAxis && isGeomImpSwitchOff))
            {
                ImperfectionsFormulas(secondOrderEffectResultVM, equations, isGeomImpSwitchOff);
            }

            // The main-axis branch ignores isGeomImpSwitchOff. If Imperfections is neither
            // BiggerSlenderness nor MomentResultant, this branch adds nothing.
            if (secondOrderEffectResultVM.CalculationInMainAxis && !secondOrderEffectResultVM.FirstOrderAsEquivMoment)
            {
                if (secondOrderEffectResultVM.Imperfections == SecondOrderEffectResultDirectionVM.ImperfectionDirectionType.BiggerSlenderness)
                {
                    equations.AddRange(EiresEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                    equations.AddRange(EiresEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
                }
                else if (secondOrderEffectResultVM.Imperfections == SecondOrderEffectResultDirectionVM.ImperfectionDirectionType.MomentResultant)
                {
                    equations.AddRange(AlphaM_1_Equation(secondOrderEffectResultVM));
                    equations.AddRange(EiEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                    equations.AddRange(EiEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
                }
            }
            else if (!isGeomImpSwitchOff)
            {
                // Reached when the calculation is not in the main axes, or when the first-order
                // moment is used as the equivalent moment. In either case the switch must be on.
                // The bigger-slenderness case renders the initial eccentricity for both directions
                // through one helper, and the other case renders e_i for each direction.
                if (secondOrderEffectResultVM.BiggerSlendernessGeomImperfection)
                {
                    equations.AddRange(EiInitEquation(secondOrderEffectResultVM));
                }
                else
                {
                    equations.AddRange(EiEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)); 
                    equations.AddRange(EiEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
                }
            }
        }

        /// <summary>
        /// Acts only outside main-axis calculation. Its two inner conditions are mutually exclusive
        /// on isGeomImpSwitchOff, so at most one of the two groups is appended.
        /// </summary>
        public void ImperfectionsEquations2ndPart(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, List<IHtmlDocumentItem> equations, bool isGeomImpSwitchOff)
        {
            if (!secondOrderEffectResultVM.CalculationInMainAxis)
            {
                // With the switch on and bigger-slenderness geometric imperfection selected, this
                // writes eta for Y and Z, the eta check, and a note. It then writes e_i for the
                // single direction whose eta is larger.
                if (secondOrderEffectResultVM.BiggerSlendernessGeomImperfection && !isGeomImpSwitchOff)
                {
                    equations.AddRange(GeomImperfectionEtaEquation(secondOrderEffectResultVM));
                    equations.AddRange(GeomImperfectionEtaCheckEquation(secondOrderEffectResultVM));
                    // The note is a commentary-styled paragraph made of the translated "GUI_Note"
                    // label, a space, and the translated note text.
                    VALTETIAStringTranslate versionTranslate = new VALTETIAStringTranslate("GUI_DG_EN_7_3_5_Note");
                    equations.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_Note") + " " + versionTranslate, "paragraph-commentary", false));

                    // These are direct casts, so DirY and DirZ must be
                    // SecondOrderEffectResultDirectionEC23VM instances here; any other type throws
                    // InvalidCastException.
                    double etaY = ((SecondOrderEffectResultDirectionEC23VM)secondOrderEffectResultVM.DirY).GeomImperfectionEta;
                    double etaZ = ((SecondOrderEffectResultDirectionEC23VM)secondOrderEffectResultVM.DirZ).GeomImperfectionEta;
                    // Ties go to Y. For example, etaY = 1.2 and etaZ = 1.2 selects Y, while etaY =
                    // 0.8 and etaZ = 1.1 selects Z.
                    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction = Numeric.IsMoreOrEqual(etaY, etaZ) ? SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y : SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z;
                    equations.AddRange(EiEquation(secondOrderEffectResultVM, direction));
                }

                // With geometric imperfection switched off, e_i is written for both directions, Y
                // first.
                if (isGeomImpSwitchOff)
                {
                    equations.AddRange(EiEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                    equations.AddRange(EiEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
                }
            }
        }

        /// <summary>
        /// Appends the first-order moment equations, Z before Y.
        /// </summary>
        public void FirstOrderMomentEquations(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, List<IHtmlDocumentItem> equations)
        {
            equations.AddRange(M0EdEquationZ(secondOrderEffectResultVM));
            equations.AddRange(M0EdEquationY(secondOrderEffectResultVM));
        }
        #endregion

        #region private methods

        /// <summary>
        /// Always writes the imperfection variables and e0 for Y and Z. When the switch is off it
        /// stops there. Otherwise it adds the alpha_h, alpha_m and theta_i equations for each
        /// direction that is not treated as braced, and may add the resultant terms.
        /// </summary>
        private void ImperfectionsFormulas(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, List<IHtmlDocumentItem> equations, bool isGeomImpSwitchOff)
        {
            equations.AddRange(ImperfectionsVariablesEquation(secondOrderEffectResultVM));
            equations.AddRange(E0Equation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
            equations.AddRange(E0Equation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));

            if (isGeomImpSwitchOff)
            {
                return;
            }
            
            // These use "as", so they yield null for other direction types. IsBraced is read only
            // when IsIsolatedMember is true, because && short-circuits.
            var dirY = secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM;
            var dirZ = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
            // A direction counts as braced only for an isolated member whose direction reports
            // IsBraced. A member that is not isolated is treated as unbraced in both directions.
            var braceY = secondOrderEffectResultVM.IsIsolatedMember && dirY.IsBraced;
            var braceZ = secondOrderEffectResultVM.IsIsolatedMember && dirZ.IsBraced;

            // alpha_h is shared, so it is written once if either direction is unbraced. For
            // example, braceY true and braceZ false yields alpha_h, alpha_m Z and theta_i Z.
            if (!braceY || !braceZ)
            {
                equations.AddRange(AlphaHEquation(secondOrderEffectResultVM));
            }
            // The output is grouped by equation type: both alpha_m equations come before both
            // theta_i equations, instead of alternating Y and Z.
            if (!braceY)
            {
                equations.AddRange(AlphaMEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
            }
            if (!braceZ)
            {
                equations.AddRange(AlphaMEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
            }
            if (!braceY)
            {
                equations.AddRange(ThetaiEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
            }
            if (!braceZ)
            {
                equations.AddRange(ThetaiEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
            }
            // Only for the moment-resultant imperfection type when both My and Mz are non-zero
            // according to Numeric.IsZero. It adds alpha and e_i,res, the latter only for
            // direction Y.
            if (secondOrderEffectResultVM.Imperfections == SecondOrderEffectResultDirectionVM.ImperfectionDirectionType.MomentResultant && (!Numeric.IsZero(secondOrderEffectResultVM.Forces.My)) && (!Numeric.IsZero(secondOrderEffectResultVM.Forces.Mz)))
            {
                equations.AddRange(AlphaEquation(secondOrderEffectResultVM));
                equations.AddRange(EiresEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
            }
        }

        #region htmldocumentations

        /// <summary>
        /// Every rendered equation passes through the builder, so all helpers share its formatting.
        /// </summary>
        private IHtmlDocumentItem RenderEquation(HtmlEquation equation)
        {
            return builder.RenderEquation(equation);
        }

        /// <summary>
        /// Returns a one-element array so the result can be passed directly to AddRange, the same
        /// shape as the other helpers.
        /// </summary>
        private IHtmlDocumentItem[] TransformationToMainAxisParagraph()
        {
            return new IHtmlDocumentItem[] {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_TransformationToMainAxis"), "paragraph-table-title", false)
                };
        }
        /// <summary>
        /// Accepts the base SecondOrderEffectResultVM and builds the Ec2 variables equation, not an
        /// Ec23 type.
        /// </summary>
        private IHtmlDocumentItem[] MomentTransformationVariablesEquation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation eq11_36a_b = new MomentTransformationVariablesEquationEc2(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq11_36a_b) };
        }

        private IHtmlDocumentItem[] MtransformationEquationY(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            // The false argument is passed identically for Y and Z.
            HtmlEquation eq11_37_38Y = new MtransformationEquationBase(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, false, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq11_37_38Y) };
        }
        private IHtmlDocumentItem[] MtransformationEquationZ(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation eq11_37_38Z = new MtransformationEquationBase(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, false, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq11_37_38Z) };
        }
        /// <summary>
        /// Both main-axis L0 helpers take no direction argument; each equation class receives only
        /// the view model.
        /// </summary>
        private IHtmlDocumentItem[] L0MainAxis1Equation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation eq11_39Y = new L0MainAxis1Equation(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq11_39Y) };
        }
        private IHtmlDocumentItem[] L0MainAxis2Equation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation eq11_39Y = new L0MainAxis2Equation(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq11_39Y) };
        }
        /// <summary>
        /// Uses the same translated "GUI_Imperfections" key and title style as the combination-name
        /// variant, but without the suffix.
        /// </summary>
        private IHtmlDocumentItem[] ImperfectionsParagraph() {
            return new IHtmlDocumentItem[] {  
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Imperfections"), "paragraph-table-title", false) 
            };
        }
        /// <summary>
        /// The ": " separator and combiName are wrapped as non-translating strings, so only the
        /// leading label goes through translation.
        /// </summary>
        private IHtmlDocumentItem[] ImperfectionsInclCombiNameParagraph(string combiName)
        {
            VALTETIAStringItConsistsOf title = new VALTETIAStringItConsistsOf(new List<VALTETIAString>{new VALTETIAStringTranslate("GUI_Imperfections"),
                                                                                        new VALTETIAStringDoesNotTranslate(": "),
                                                                                        new VALTETIAStringDoesNotTranslate(combiName) });

            return new IHtmlDocumentItem[] {
                new HtmlParagraph(title, "paragraph-table-title", false) 
            };
        }
        /// <summary>
        /// Renders the shared variables block that comes before the per-direction e0 equations.
        /// </summary>
        private IHtmlDocumentItem[] ImperfectionsVariablesEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            HtmlEquation eq7_7a_c = new ImperfectionsVariablesEquationEc23(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_7a_c) };
        }
        private IHtmlDocumentItem[] E0Equation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            HtmlEquation eq7_7 = new E0EquationEc23(secondOrderEffectResultVM, direction, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_7) };
        }
        private IHtmlDocumentItem[] AlphaHEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            HtmlEquation eq7_3 = new AlphaHEquationEc23(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_3) };
        }
        private IHtmlDocumentItem[] AlphaMEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            HtmlEquation eq7_2 = new AlphaMEquationEc23(secondOrderEffectResultVM, direction, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_2) };
        }
        private IHtmlDocumentItem[] ThetaiEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            HtmlEquation eq7_6 = new ThetaiEquationEC23(secondOrderEffectResultVM, direction, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_6) };
        }
        /// <summary>
        /// Takes no direction argument; it is emitted only from the moment-resultant condition in
        /// ImperfectionsFormulas.
        /// </summary>
        private IHtmlDocumentItem[] AlphaEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            HtmlEquation eq7_21_7_22 = new AlphaEquationEc23(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_21_7_22) };
        }
        /// <summary>
        /// Called with both directions from the main-axis bigger-slenderness branch, but only with
        /// Y from ImperfectionsFormulas.
        /// </summary>
        private IHtmlDocumentItem[] EiresEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            HtmlEquation eq7_26 = new EiresEquationEc23(secondOrderEffectResultVM, direction, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_26) };
        }
        /// <summary>
        /// The same helper serves the main-axis, non-main-axis and switched-off paths. Only the
        /// direction argument differs between them.
        /// </summary>
        private IHtmlDocumentItem[] EiEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            HtmlEquation eq7_12 = new EiEquationEc23(secondOrderEffectResultVM, direction, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_12) };
        }
        /// <summary>
        /// Renders Y then Z as two items in one array.
        /// </summary>
        private IHtmlDocumentItem[] EiInitEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            HtmlEquation eq7_10Y = new EiInitEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, Variables);
            HtmlEquation eq7_10Z = new EiInitEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_10Y), RenderEquation(eq7_10Z) };
        }

        /// <summary>
        /// The Z equation is built here and appended before Y by FirstOrderMomentEquations.
        /// </summary>
        private IHtmlDocumentItem[] M0EdEquationZ(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            HtmlEquation eq5_40aZ = new M0EdEquationZ(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq5_40aZ) };
        }
        private IHtmlDocumentItem[] M0EdEquationY(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            HtmlEquation eq5_40aY = new M0EdEquationY(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq5_40aY) };
        }
        /// <summary>
        /// Emitted only in the main-axis moment-resultant branch, ahead of the two e_i equations.
        /// </summary>
        private IHtmlDocumentItem[] AlphaM_1_Equation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            HtmlEquation eq7_17 = new AlphaM_1_EquationEc23(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_17) };
        }

        /// <summary>
        /// Builds one eta equation per direction, Y then Z; their eta values later choose the e_i
        /// direction.
        /// </summary>
        private IHtmlDocumentItem[] GeomImperfectionEtaEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            HtmlEquation eq7_13Y = new GeomImperfectionEtaEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, Variables);
            HtmlEquation eq7_13Z = new GeomImperfectionEtaEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_13Y), RenderEquation(eq7_13Z) };
        }

        /// <summary>
        /// A single check equation that takes no direction and covers the view model as a whole,
        /// rendered once after both eta equations.
        /// </summary>
        private IHtmlDocumentItem[] GeomImperfectionEtaCheckEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            HtmlEquation eq7_13Y = new GeomImperfectionEtaCheckEquationEc23(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(eq7_13Y) };
        }
		#endregion
		#endregion

	}
}
