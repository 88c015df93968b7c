/*
 * Builds the ordered list of HTML document items that presents one member's second-order effect
 * check: title paragraphs plus rendered equations for limit slenderness, imperfections,
 * first-order or equivalent moments, biaxial bending, nominal curvature, design moments and the
 * transformation back from the main axes. CreateTable serves the main result and
 * CreateTableSLSCombi serves a single serviceability combination. Both append to one growing list
 * and return it as an array, so the order of the calls is the order in which items appear in the
 * document. Imperfection and first-order moment equations come from a SecondOrderChapterEC23
 * created on each call with the same collaborators. Every other item is built here around the
 * result object held in a field and passed through the builder's render delegate. Which blocks
 * appear is decided by flags on that result and by whether particular nonconformity ids are
 * present in its list.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Nonconformities;
using MelnoVex.Results;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document
{
 
    /// <summary>
    /// Keeps no state beyond the constructor arguments, so one instance can produce its tables
    /// repeatedly. Most helpers read the result from the field; a few take it as a parameter with
    /// the same name, which shadows the field inside them.
    /// </summary>
    public class SecondOrderTableEC23
    {
        #region Private Members
        /// <summary>
        /// Not used directly here; it is only handed on to each SecondOrderChapterEC23 the public
        /// methods create.
        /// </summary>
        private readonly PictureHandler pictureHandler;
        /// <summary>
        /// Passed to every equation object and to the chapter, so all rendered equations share the
        /// same formatting settings.
        /// </summary>
        private readonly DocumentSettings documentSettings;
        /// <summary>
        /// Like the picture handler, only forwarded to SecondOrderChapterEC23 and never read by
        /// this class itself.
        /// </summary>
        private readonly CodeTableBuilder codeTableBuilder;
        /// <summary>
        /// Passed unchanged to every equation constructor alongside the settings.
        /// </summary>
        private readonly Variables variables;
        /// <summary>
        /// Supplies the RenderEquation delegate that turns each HtmlEquation into a document item,
        /// and is also given to the chapter object.
        /// </summary>
        private readonly CodeDocumentBuilder builder;
        /// <summary>
        /// The result being documented. It may be null: CreateTable checks for that and returns an
        /// empty array, but CreateTableSLSCombi does not.
        /// </summary>
        private readonly SecondOrderEffectResultEC23VM secondOrderEffectResultVM;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Only stores references. Nothing is validated or computed, so a null result is accepted
        /// here and only handled by the guard in CreateTable.
        /// </summary>
        public SecondOrderTableEC23(PictureHandler pictureHandler, DocumentSettings documentSettings, CodeTableBuilder codeTableBuilder,
            Variables variables, CodeDocumentBuilder chapter, SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            this.pictureHandler = pictureHandler;
            this.documentSettings = documentSettings;
            this.codeTableBuilder = codeTableBuilder;
            this.variables = variables;
            // The parameter called chapter is the document builder. It is stored as builder and
            // later used for rendering and for constructing the chapter helper.
            this.builder = chapter;

            this.secondOrderEffectResultVM = secondOrderEffectResultVM;
        }

        #endregion Constructor

        #region Public methods
        /// <summary>
        /// Produces the full second-order section for the design result. It returns an empty array
        /// when there is nothing to show, only the slenderness block for the slenderness-only
        /// output type, and otherwise a fixed sequence of blocks whose optional parts depend on the
        /// result's flags.
        /// </summary>
        public IHtmlDocumentItem[] CreateTable()
        {
            // A missing result yields an empty array rather than an exception, so callers can
            // append the output without checking it.
            if (secondOrderEffectResultVM == null)
            {
                return new IHtmlDocumentItem[] { };
            }

            // Output type eNone also produces no items, not even a title paragraph.
            if (secondOrderEffectResultVM.OutputType == ESecondOrderEffectOutput.eNone)
            {
                return new IHtmlDocumentItem[] { };
            }

            // The slenderness-only output skips imperfections, moments, curvature and
            // transformation. It renders just the limit slenderness paragraph and its equations.
            if (secondOrderEffectResultVM.OutputType == ESecondOrderEffectOutput.eSlendernessOnly)
            {
                var ret = new List<IHtmlDocumentItem>();
                LimitSlendernessEquations(ret);
                return ret.ToArray();
            }
            else
            {
                var equations = new List<IHtmlDocumentItem>();
                // A new chapter helper is made for each call. It holds no state across calls here;
                // it only appends to the list that is passed in.
                var chapter = new SecondOrderChapterEC23(pictureHandler, documentSettings, codeTableBuilder, variables, builder);

                // The transformation to the main axes comes first, so later moment equations can
                // refer to the transformed values.
                chapter.MomentTransToMainAxisEquations(secondOrderEffectResultVM, equations);
                // The final true argument is the positive-result-for-direction flag; the main
                // table always passes true, while the serviceability method may pass false. The
                // switch-off flag is true when nonconformity N500 is present.
                chapter.ImperfectionsEquations(secondOrderEffectResultVM, equations, IsGeomImpSwitchOff(), true);

                // With the equivalent-moment option set, the equivalent-moment block replaces the
                // chapter's first-order moment equations. Both branches still render the second
                // part of the imperfections first.
                if (secondOrderEffectResultVM.FirstOrderAsEquivMoment)
                {
                    chapter.ImperfectionsEquations2ndPart(secondOrderEffectResultVM, equations, IsGeomImpSwitchOff());
                    // The equivalent-moment block renders its own end-moment equations for each
                    // direction. That is why LimitSlendernessEquations omits them under the same
                    // flag, so they are not shown twice.
                    EquivalentMomentEquations(equations);
                }
                else
                {
                    chapter.ImperfectionsEquations2ndPart(secondOrderEffectResultVM, equations, IsGeomImpSwitchOff());
                    chapter.FirstOrderMomentEquations(secondOrderEffectResultVM, equations);
                }

                // Placed after the moment blocks so the slenderness check follows the moments it
                // uses. It is the same block the slenderness-only output renders alone.
                LimitSlendernessEquations(equations);

                // BiaxialBendingEquations and the formulas it calls read BiaxialCheckVM without
                // their own null checks, so this guard is what keeps them safe to run.
                if (secondOrderEffectResultVM.BiaxialCheckVM != null)
                {
                    BiaxialBendingEquations(equations);
                }

                // The nominal curvature title is always added. The equations that follow it depend
                // on the curvature evaluation and on nonconformities.
                equations.AddRange(NominalCurvatureParagraph());
                EvaluateNominalCurvature(equations);

                // Minimum design eccentricity equations are placed before the design moments when
                // results are not in the main axes. In the main-axis case they come later, after
                // the transformation-back title.
                equations.AddRange(SecondOrderEffectsParagraph());
                if (!secondOrderEffectResultVM.CalculationInMainAxis)
                {
                    equations.AddRange(this.EdMinEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                    equations.AddRange(this.EdMinEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
                }

                // Design moments are rendered for Y and then Z in both axis cases.
                equations.AddRange(MEdEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                equations.AddRange(MEdEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));

                // For main-axis results, a transformation-back title is followed by the EdMin pair
                // and then one back-transformation equation per direction, built with the flag set
                // to true.
                if (secondOrderEffectResultVM.CalculationInMainAxis)
                {
                    equations.AddRange(TransformationBackParagraph());
                    equations.AddRange(this.EdMinEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                    equations.AddRange(this.EdMinEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));

                    equations.AddRange(MtransformationBackEquationEC23(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                    equations.AddRange(MtransformationBackEquationEC23(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
                }

                return equations.ToArray();
            }
        }

        /// <summary>
        /// Produces the second-order section for one serviceability combination. An optional
        /// combination name adds a header and changes how imperfection results are labelled. The
        /// long-term imperfection and moment equations are included because the switch-off flag is
        /// false throughout this method.
        /// </summary>
        public IHtmlDocumentItem[] CreateTableSLSCombi(string combinationName = null)
        {
            // There is no null check here, unlike CreateTable. The main-axis test below
            // dereferences the result, so callers must pass a non-null one.
            var equations = new List<IHtmlDocumentItem>();
            var chapter = new SecondOrderChapterEC23(pictureHandler, documentSettings, codeTableBuilder, variables, builder);

            // For example, null or "" gives no header, while "QP1" gives a header that includes
            // the name "QP1".
            bool withHeader = !string.IsNullOrEmpty(combinationName);

            if (withHeader)
                chapter.AddImperfectionHeaderInclCombiName(combinationName, equations);

            chapter.MomentTransToMainAxisEquations(secondOrderEffectResultVM, equations);
            bool isGeomImpSwitchOff = false;
            // Worked cases: with no name the flag is true; with name "QP1" and results in the main
            // axes it is true; with name "QP1" and results not in the main axes it is false.
            bool positiveResultForDirection = !withHeader || secondOrderEffectResultVM.CalculationInMainAxis;

            // Unlike CreateTable, the N500 nonconformity is not consulted here. Imperfections are
            // treated as switched on for serviceability combinations.
            chapter.ImperfectionsEquations(secondOrderEffectResultVM, equations, isGeomImpSwitchOff, positiveResultForDirection);
            chapter.ImperfectionsEquations2ndPart(secondOrderEffectResultVM, equations, isGeomImpSwitchOff);

            // Main-axis order: first-order moments, long-term imperfections, then the
            // back-transformation title with the EdMin pair, the short-term back transformation
            // and the long-term back transformation.
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                chapter.FirstOrderMomentEquations(secondOrderEffectResultVM, equations);
                ImperfectionsLongTermEffEquations(secondOrderEffectResultVM, equations, isGeomImpSwitchOff);

                equations.AddRange(TransformationBackParagraph());
                equations.AddRange(this.EdMinEquations(secondOrderEffectResultVM));
                equations.AddRange(MtransformationBackEquationsEC23(secondOrderEffectResultVM));
                // M transormation back for long term effects
                if (!isGeomImpSwitchOff)
                {
                    equations.AddRange(MLongTermtransformationBackEquationsEC23(secondOrderEffectResultVM));
                }
            }
            else
            {

                // Non-main-axis order: the EdMin pair, M0Ed including the minimum eccentricity (Z
                // before Y), then the long-term imperfection block. There is no transformation
                // title because nothing is transformed back.
                equations.AddRange(this.EdMinEquations(secondOrderEffectResultVM));
                equations.AddRange(M0EdEquations(secondOrderEffectResultVM));
                ImperfectionsLongTermEffEquations(secondOrderEffectResultVM, equations, isGeomImpSwitchOff);

            }

            return equations.ToArray();
        }

        #endregion Public methods

        #region Private methods
        #region Limit Slenderness
        /// <summary>
        /// Appends the limit slenderness block. The title and shared variables come first, then
        /// omega and n, then all Y-direction items, then all Z-direction items, with the B equation
        /// shown once inside the Y group.
        /// </summary>
        private void LimitSlendernessEquations(List<IHtmlDocumentItem> equations)
        {
            equations.AddRange(LimitSlendernessParagraph());
            equations.AddRange(LimitSlendernessVariablesEquation());
            equations.AddRange(OmegaEquation());
            equations.AddRange(NEquation());
            // End-moment equations are skipped when the equivalent-moment option is on, because
            // EquivalentMomentEquations renders them for both directions itself.
            if (!this.secondOrderEffectResultVM.FirstOrderAsEquivMoment)
            {
                equations.AddRange(M0endEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, true));
                equations.AddRange(M0endEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, false));
            }
            equations.AddRange(RmEquationY());
            equations.AddRange(PhiEffEquationY());
            equations.AddRange(AEquationY());
            // B has no direction argument, so it is rendered once and serves both the Y and Z
            // groups.
            equations.AddRange(BEquation());
            equations.AddRange(CEquationY());
            equations.AddRange(LambdaEquationY());
            equations.AddRange(LambdaLimEquationY());
            // Same condition as for Y, keeping the end moments of both directions consistent with
            // the equivalent-moment option.
            if (!this.secondOrderEffectResultVM.FirstOrderAsEquivMoment)
            {
                equations.AddRange(M0endEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, true));
                equations.AddRange(M0endEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, false));
            }
            equations.AddRange(RmEquationZ());
            equations.AddRange(PhiEffEquationZ());
            equations.AddRange(AEquationZ());
            // There is no B equation here; the one rendered in the Y group applies to Z as well.
            equations.AddRange(CEquationZ());
            equations.AddRange(LambdaEquationZ());
            equations.AddRange(LambdaLimEquationZ());
        }

        /// <summary>
        /// Title paragraph built from a translation key and a CSS class. All title paragraphs in
        /// this class use the same class, "paragraph-table-title".
        /// </summary>
        private IHtmlDocumentItem[] LimitSlendernessParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_LimitSlenderness"), "paragraph-table-title", false),
            };
        }
        /// <summary>
        /// Lists the input values of the slenderness check as a single rendered equation.
        /// </summary>
        private IHtmlDocumentItem[] LimitSlendernessVariablesEquation()
        {
            HtmlEquation lsVars = new LimitSlendernessVariablesEquationEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(lsVars) };
        }
        private IHtmlDocumentItem[] OmegaEquation()
        {
            var omegaEq = new OmegaEquationEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(omegaEq), };
        }
        private IHtmlDocumentItem[] NEquation()
        {
            var nEq = new NEquationEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(nEq), };
        }
        /// <summary>
        /// The boolean picks one of the two end-moment equations. Every caller renders true and
        /// then false for the same direction, so both ends appear as a pair.
        /// </summary>
        private IHtmlDocumentItem[] M0endEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool m01)
        {
            var m0endEq = new M0endEquation(secondOrderEffectResultVM, direction, m01, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(m0endEq) };
        }
        /// <summary>
        /// Quasi-permanent combination variant of the end-moment equation. It is called only from
        /// the equivalent-moment block, also in a true/false pair.
        /// </summary>
        private IHtmlDocumentItem[] M0endQpCombiEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool m01)
        {
            var m0endEq = new M0endQpCombiEquationEc23(secondOrderEffectResultVM, direction, m01, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(m0endEq) };
        }
        /// <summary>
        /// The Y and Z variants of Rm, phi-eff, A, C, lambda and lambda-lim differ only in the
        /// direction argument given to the same equation type.
        /// </summary>
        private IHtmlDocumentItem[] RmEquationY()
        {
            var rmEq = new RmEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(rmEq), };
        }
        private IHtmlDocumentItem[] RmEquationZ()
        {
            var rmEq = new RmEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(rmEq), };
        }
        private IHtmlDocumentItem[] PhiEffEquationY()
        {
            var phiEqY = new PhiEffEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(phiEqY), };
        }
        private IHtmlDocumentItem[] PhiEffEquationZ()
        {
            var phiEqZ = new PhiEffEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(phiEqZ), };
        }
        private IHtmlDocumentItem[] AEquationY()
        {
            var aEq = new AEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(aEq), };
        }
        private IHtmlDocumentItem[] AEquationZ()
        {
            var aEq = new AEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(aEq), };
        }
        /// <summary>
        /// The only slenderness equation without a direction, matching its single use in
        /// LimitSlendernessEquations.
        /// </summary>
        private IHtmlDocumentItem[] BEquation()
        {
            var bEq = new BEquationEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(bEq), };
        }
        private IHtmlDocumentItem[] CEquationY()
        {
            var cEq = new CEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(cEq), };
        }
        private IHtmlDocumentItem[] CEquationZ()
        {
            var cEq = new CEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(cEq), };
        }
        private IHtmlDocumentItem[] LambdaEquationY()
        {
            var lambdaEq = new LambdaEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(lambdaEq), };
        }
        private IHtmlDocumentItem[] LambdaEquationZ()
        {
            var lambdaEq = new LambdaEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(lambdaEq), };
        }
        private IHtmlDocumentItem[] LambdaLimEquationY()
        {
            var lambdaLimEq = new LambdaLimEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(lambdaLimEq), };
        }
        private IHtmlDocumentItem[] LambdaLimEquationZ()
        {
            var lambdaLimEq = new LambdaLimEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(lambdaLimEq), };
        }

        #endregion Limit Slenderness

        #region Nominal Curvature

        /// <summary>
        /// Title for the nominal curvature block, which CreateTable adds before
        /// EvaluateNominalCurvature.
        /// </summary>
        private IHtmlDocumentItem[] NominalCurvatureParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_NominalCurvature"), "paragraph-table-title", false),
            };
        }

        /// <summary>
        /// Chooses one of three renderings. It uses the None path when the curvature evaluation
        /// finds no direction, the short W25 path when nonconformity W25 is present, and otherwise
        /// the full path with the variables, nu, and either per-direction curvature derivations or
        /// the nu-less-than-n statement. Each path ends with the M2 equations for Y and Z.
        /// </summary>
        private void EvaluateNominalCurvature(List<IHtmlDocumentItem> equations)
        {
            // No direction requires nominal curvature. Each direction then shows why (lambda below
            // its limit) followed by its M2.
            if (secondOrderEffectResultVM.EvaluateNominalCurvature() == ENominalCurvatures.None)
            {
                // When nonconformity N499 or W483 is present, the lambda-less-than-limit statement
                // is left out for both directions and only the M2 equations remain.
                var hasExceptionalLambda = secondOrderEffectResultVM.Nonconformities.Any(c => c.Id == ENonconformityId.N499 || c.Id == ENonconformityId.W483);

                if (!hasExceptionalLambda)
                {
                    equations.AddRange(LambdaLessLambdaLimEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                }

                equations.AddRange(M2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));

                if (!hasExceptionalLambda)
                {
                    equations.AddRange(LambdaLessLambdaLimEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
                }

                equations.AddRange(M2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));

                return;
            }

            // With nonconformity W25 present, only the variables and the two M2 equations are
            // shown. The nu, Kr and curvature derivations are skipped.
            if (secondOrderEffectResultVM.Nonconformities.Any(c => c.Id == ENonconformityId.W25))
            {
                equations.AddRange(NominalCurvatureVariablesEquation());

                equations.AddRange(M2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                equations.AddRange(M2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));

                return;
            }

            // The variables and nu equations are shown on both remaining paths: the full curvature
            // path and the nu-less-than-n path.
            equations.AddRange(NominalCurvatureVariablesEquation());
            equations.AddRange(NuEquation());

            // The full curvature derivation is shown only when nonconformity E484 is absent.
            // Otherwise the nu-less-than-n statement stands in for it.
            if (PresentNominaCurvature())
            {
                // The casts are not null-checked before the flags are read below, so both
                // direction results are expected to be SecondOrderEffectResultDirectionEC23VM
                // instances on this path.
                var dirY = secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM;
                var dirZ = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;

                // The epsilon-yd equation is rendered once, when either direction uses the
                // rectangle base curvature, because it is shared by both.
                if (dirY.BaseCurvatureForRectangleCss || dirZ.BaseCurvatureForRectangleCss)
                {
                    equations.AddRange(EpsilonYdEc23Equation());
                }

                // Kr is rendered once, before both directions, since it does not take a direction
                // argument.
                equations.AddRange(KrEquation());

                // Each direction's curvature block is followed directly by its own M2, giving the
                // order Y block, Y M2, Z block, Z M2.
                NominaCurvature(equations, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y);
                equations.AddRange(M2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                NominaCurvature(equations, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z);
                equations.AddRange(M2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
            }
            else
            {
                // This path is taken when E484 is present. The nu-less-than-n statement replaces
                // the curvature derivation, and the M2 equations still follow.
                equations.AddRange(NuLessNEquation());
                equations.AddRange(M2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                equations.AddRange(M2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
            }
        }

        /// <summary>
        /// Lists the nominal curvature input values as a single rendered equation.
        /// </summary>
        private IHtmlDocumentItem[] NominalCurvatureVariablesEquation()
        {
            HtmlEquation normalFiresEq = new NominalCurvatureVariablesEquationEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(normalFiresEq) };
        }

        private IHtmlDocumentItem[] NuEquation()
        {
            var nuEq = new NuEquationEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(nuEq) }; ;
        }

        private IHtmlDocumentItem[] NuLessNEquation()
        {
            var nuEq = new NuLessNEquationEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(nuEq) }; ;
        }

        protected IHtmlDocumentItem[] KrEquation()
        {
            HtmlEquation normalFiresEq = new KrEquationEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(normalFiresEq) };
        }

        /// <summary>
        /// Renders one direction's curvature chain. If the evaluation flags this direction, it
        /// shows beta, K-phi, an optional base curvature and 1/r (unless biaxial bending excludes
        /// e2), then e2 and possibly the e2-less-than-e1 note. Otherwise it shows the
        /// lambda-less-than-limit statement.
        /// </summary>
        private void NominaCurvature(List<IHtmlDocumentItem> equations, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            // Maps the direction to its flag: Y to NominalCurvatureY and any other value to
            // NominalCurvatureZ.
            var enNC = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? ENominalCurvatures.NominalCurvatureY : ENominalCurvatures.NominalCurvatureZ;

            // Tested per direction with HasFlag. If the evaluation returns only NominalCurvatureY,
            // then Y gets the curvature chain and Z gets the lambda statement.
            if (secondOrderEffectResultVM.EvaluateNominalCurvature().HasFlag(enNC))
            {
                // When the biaxial check marks e2 as not used for this direction, the derivation
                // steps are omitted. The e2 equation is still rendered below.
                if (!CheckBiaxialBending(direction))
                {
                    equations.AddRange(BetaEquation(direction));
                    equations.AddRange(KPhiEquation(direction));
                    // Unlike in EvaluateNominalCurvature, the cast result is null-checked here. A
                    // result that is not an EC23 direction simply skips the base curvature
                    // equation.
                    var currentDir = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM : secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
                    if (currentDir != null && currentDir.BaseCurvatureForRectangleCss)
                    {
                        equations.AddRange(BaseCurvatureEquation(direction));
                    }
                    equations.AddRange(One_rEquation(direction));
                }
                // e2 is rendered on both sides of the biaxial test, so the value always appears
                // whenever the direction needs nominal curvature.
                equations.AddRange(this.E2Equation(direction));
                var dirResults = (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ);
                // The extra note is added only when the final e2 is zero while the calculated e2
                // is non-zero. For example, E2 = 0 and E2Calc = 0.012 add it, while E2 = 0 and
                // E2Calc = 0 do not.
                if (Numeric.IsZero(dirResults.E2) && !Numeric.IsZero(dirResults.E2Calc))
                {
                    equations.AddRange(E2LessE1Equation(direction));
                }
            }
            else
            {
                equations.AddRange(this.LambdaLessLambdaLimEquation(direction));
            }
        }

        /// <summary>
        /// Returns the biaxial check's not-used-e2 flag for the given direction: Y uses NotUsedE2Y
        /// and every other direction uses NotUsedE2Z. Without a biaxial check it returns false, so
        /// the full curvature derivation is shown.
        /// </summary>
        private bool CheckBiaxialBending(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            if (secondOrderEffectResultVM.BiaxialCheckVM != null)
            {
                return direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                    ? secondOrderEffectResultVM.BiaxialCheckVM.NotUsedE2Y : secondOrderEffectResultVM.BiaxialCheckVM.NotUsedE2Z;
            }

            return false;
        }

        private IHtmlDocumentItem[] BetaEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var betaEq = new BetaEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(betaEq), };
        }

        private IHtmlDocumentItem[] KPhiEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var kPhiEquation = new KPhiEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(kPhiEquation) };
        }
        private IHtmlDocumentItem[] One_rEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var One_rEq = new One_rEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(One_rEq) };
        }
        private IHtmlDocumentItem[] EpsilonYdEc23Equation()
        {
            var equKPhi = new EpsilonYdEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equKPhi) }; ;
        }
        private IHtmlDocumentItem[] BaseCurvatureEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var baseCurvEquation = new BaseCurvatureEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(baseCurvEquation) };
        }
        /// <summary>
        /// Renders the e2 value for one direction.
        /// </summary>
        private IHtmlDocumentItem[] E2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var checkForEq6_20 = new E2EquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(checkForEq6_20) };
        }

        /// <summary>
        /// M2 for one direction. It is called on every nominal curvature path, including the None
        /// and W25 paths.
        /// </summary>
        private IHtmlDocumentItem[] M2Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var m2Eq = new M2EquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(m2Eq) };
        }

        /// <summary>
        /// Design moment for one direction. CreateTable renders it for Y and Z after the minimum
        /// eccentricity equations or before the transformation back.
        /// </summary>
        private IHtmlDocumentItem[] MEdEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var equation = new MEdEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation), };
        }

        /// <summary>
        /// True when nonconformity E484 is absent from the result's list. An empty list therefore
        /// counts as present.
        /// </summary>
        private bool PresentNominaCurvature() => !secondOrderEffectResultVM.Nonconformities.Any(c => c.Id == ENonconformityId.E484);

        private IHtmlDocumentItem[] LambdaLessLambdaLimEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var lambdaLessEq = new LambdaLessLambdaLimEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(lambdaLessEq) };
        }

        private IHtmlDocumentItem[] E2LessE1Equation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var E2LessE1Eq = new E2LessE1EquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(E2LessE1Eq) };
        }
        /// <summary>
        /// Single-direction form. EdMinEquations below builds the same equation type for Y and Z
        /// together.
        /// </summary>
        private IHtmlDocumentItem[] EdMinEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var EdMinEq = new EdMinEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(EdMinEq) };
        }

        /// <summary>
        /// True when nonconformity N500 is present. CreateTable passes this as the switch-off flag
        /// to the imperfection equations, while the serviceability method fixes it to false.
        /// </summary>
        private bool IsGeomImpSwitchOff()
        {
            return secondOrderEffectResultVM.Nonconformities.Any(c=>c.Id == ENonconformityId.N500);
        }

        #endregion Nominal Curvature

        #region Transformation Back to main axis. 

        /// <summary>
        /// One direction of the back transformation used by CreateTable. It passes true as its
        /// flag, as the serviceability back transformations do.
        /// </summary>
        private IHtmlDocumentItem[] MtransformationBackEquationEC23(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {

            var MtransformationEquat = new MtransformationEquationEC23(secondOrderEffectResultVM, direction, true, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(MtransformationEquat) };
        }
        #endregion Transformation Back to main axis.

        #region Biaxial Bending
        /// <summary>
        /// Appends the biaxial bending block in this order: title, the 7.29 check, the equivalent
        /// heights for non-rectangular sections, the ey and ez equations for each direction, and
        /// finally the 7.30 result. It is only called when BiaxialCheckVM is not null.
        /// </summary>
        private void BiaxialBendingEquations(List<IHtmlDocumentItem> equations)
        {
            equations.AddRange(BiaxialBendingParagraph());
            equations.AddRange(Formula_7_29());

            // Equivalent heights are shown only for non-rectangular sections, and before the
            // eccentricities that are based on them.
            if (!secondOrderEffectResultVM.BiaxialCheckVM.IsRectangle)
            {
                equations.AddRange(Formula_7_30_Heqv(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                equations.AddRange(Formula_7_30_Heqv(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
            }

            equations.AddRange(Formula_7_30_Ey_Ez(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
            equations.AddRange(Formula_7_30_Ey_Ez(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
            // The 7.30 result comes last; its form depends on IsFormulas_7_30_Satisfied.
            equations.AddRange(Formula_7_30());
        }

        /// <summary>
        /// Decides whether the 7.30 condition holds, using the relative eccentricities ey = |M0Ed,y
        /// / (N·H)| and ez = |M0Ed,z / (N·B)|. It holds when their ratio is at most 0.2 or at least
        /// 5. It returns false when there is no biaxial check, when N, H or B is zero, or when both
        /// eccentricities are zero.
        /// </summary>
        private bool IsFormulas_7_30_Satisfied()
        {
            if (secondOrderEffectResultVM.BiaxialCheckVM != null)
            {
                // If either direction already has e2 not used, the condition is reported as
                // satisfied without computing the eccentricities.
                if (secondOrderEffectResultVM.BiaxialCheckVM.NotUsedE2Y || secondOrderEffectResultVM.BiaxialCheckVM.NotUsedE2Z)
                {
                    return true;
                }
                // A zero N, H or B would make the divisions below undefined, so these cases return
                // false before any division is done.
                if (Numeric.IsZero(secondOrderEffectResultVM.OriginalForces.N) ||
                    Numeric.IsZero(secondOrderEffectResultVM.BiaxialCheckVM.H) ||
                    Numeric.IsZero(secondOrderEffectResultVM.BiaxialCheckVM.B))
                {
                    return false;
                }

                var dirY = secondOrderEffectResultVM.DirY;
                var dirZ = secondOrderEffectResultVM.DirZ;
                // Worked example: M0Ed,y = 50, N = 1000, H = 0.5 gives ey = |50 / 500| = 0.1; with
                // M0Ed,z = 10 and B = 0.4, ez = |10 / 400| = 0.025.
                var ey = System.Math.Abs(dirY.M0Ed / (secondOrderEffectResultVM.OriginalForces.N * secondOrderEffectResultVM.BiaxialCheckVM.H));
                var ez = System.Math.Abs(dirZ.M0Ed / (secondOrderEffectResultVM.OriginalForces.N * secondOrderEffectResultVM.BiaxialCheckVM.B));
                // Both eccentricities zero gives no meaningful ratio, so the condition is treated
                // as not satisfied.
                if (Numeric.IsZero(ey) && Numeric.IsZero(ez))
                {
                    return false;
                }
                // If ez is zero, then ez / ey = 0 and the condition passes. Otherwise ey / ez is
                // used; with the example values 0.1 / 0.025 = 4, and an ey of zero gives 0, which
                // passes.
                var ratio = Numeric.IsZero(ez) ? (ez / ey) : (ey / ez);
                // Accepts ratios of at most 0.2 or at least 5. The example ratio of 4 falls
                // between these bounds and is not satisfied, while a ratio of 0.1 or 6 would be
                // satisfied.
                var isSatisfied = Numeric.IsLessOrEqual(ratio, 0.2) || Numeric.IsMoreOrEqual(ratio, 5);
                return isSatisfied;
            }

            return false;
        }
        private IHtmlDocumentItem[] BiaxialBendingParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_CompressionMemberBiaxBending"), "paragraph-table-title", false),
            };
        }

        /// <summary>
        /// If either direction has e2 not used, the 7.29 equation is rendered separately for Y
        /// (true) and Z (false). Otherwise a single not-satisfied form is shown.
        /// </summary>
        private IHtmlDocumentItem[] Formula_7_29()
        {
            if (secondOrderEffectResultVM.BiaxialCheckVM.NotUsedE2Y || secondOrderEffectResultVM.BiaxialCheckVM.NotUsedE2Z)
            {
                var equationY = new Formula_7_29(secondOrderEffectResultVM, true, documentSettings, variables);
                var equationZ = new Formula_7_29(secondOrderEffectResultVM, false, documentSettings, variables);
                return new IHtmlDocumentItem[] { RenderEquation(equationY), RenderEquation(equationZ) }; ;
            }
            else
            {
                var equation = new Formula_7_29_NotSatisfied(secondOrderEffectResultVM, documentSettings, variables);
                return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
            }
        }

        /// <summary>
        /// A satisfied check is rendered as one equation with a null direction argument. Otherwise
        /// one equation is rendered per direction, Y with true and Z with false.
        /// </summary>
        private IHtmlDocumentItem[] Formula_7_30()
        {
            if (IsFormulas_7_30_Satisfied())
            {
                var equation = new Formula_7_30(secondOrderEffectResultVM, null, documentSettings, variables);
                return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
            }
            else
            {
                var equationY = new Formula_7_30(secondOrderEffectResultVM, true, documentSettings, variables);
                var equationZ = new Formula_7_30(secondOrderEffectResultVM, false, documentSettings, variables);
                return new IHtmlDocumentItem[] { RenderEquation(equationY), RenderEquation(equationZ) }; ;
            }
        }
        /// <summary>
        /// Eccentricity equation for one direction. BiaxialBendingEquations calls it for Y and then
        /// Z.
        /// </summary>
        private IHtmlDocumentItem[] Formula_7_30_Ey_Ez(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var equation = new Formula_7_30_Ey_Ez(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
        }
        /// <summary>
        /// Equivalent height for one direction. It is only used for non-rectangular sections.
        /// </summary>
        private IHtmlDocumentItem[] Formula_7_30_Heqv(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var equation = new Formula_7_30_Heqv(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
        }

        #endregion Biaxial Bending

        #region Equivalent required moment

        /// <summary>
        /// Appends the equivalent-moment block for the design combination and then repeats it for
        /// the quasi-permanent combination. Each pass renders per-direction end moments, the Rm
        /// check, Rm and Cm, then M0Ed for both directions and, for main-axis results, its back
        /// transformation.
        /// </summary>
        private void EquivalentMomentEquations(List<IHtmlDocumentItem> equations)
        {
            equations.AddRange(EquivalentMomentParagraph());
            equations.AddRange(EquivalentMomentVariablesEquation());

            // Y is processed before Z, so all Y items of a combination come before any Z items.
            var directions = new List<SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection>
            {
                SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y,
                SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z
            };

            foreach (var direction in directions)
            {
                equations.AddRange(M0endEquation(direction, true));
                equations.AddRange(M0endEquation(direction, false));
                equations.AddRange(EquivMomentRmCheckEquation(direction));
                equations.AddRange(EquivMomentRmEquation(direction));
                equations.AddRange(EquivMomentCmEquation(direction));
            }

            // Both directions' M0Ed results come after the per-direction factors they are computed
            // from.
            equations.AddRange(EquivMomentM0EdEquation());
            // back transformation
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                // The back transformation is only needed when the results are expressed in the
                // main axes.
                equations.AddRange(M0edEqvMomentTransformationEquation());
            }

            // QP combi
            var directionsQP = new List<SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection>
            {
                SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y,
                SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z
            };

            // Second pass, with the same structure and direction order as the first but using the
            // quasi-permanent equation types.
            foreach (var direction in directionsQP)
            {
                equations.AddRange(M0endQpCombiEquation(direction, true));
                equations.AddRange(M0endQpCombiEquation(direction, false));
                equations.AddRange(EquivMomentRmQpCombiCheckEquation(direction));
                equations.AddRange(EquivMomentRmQpCombiEquation(direction));
                equations.AddRange(EquivMomentCmQpCombiEquation(direction));
            }

            // Quasi-permanent M0Ed for Y and Z, followed by its own back transformation under the
            // same main-axis condition.
            equations.AddRange(EquivMomentM0EdQpCombiEquation());
            // back transformation
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                equations.AddRange(M0edQpCombiEqvMomentTransformationEquation());
            }
        }

        private IHtmlDocumentItem[] EquivalentMomentParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_EquivalentMoment"), "paragraph-table-title", false),
            };
        }
        private IHtmlDocumentItem[] EquivMomentRmEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var equation = new EquivMomentRmEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
        }
        private IHtmlDocumentItem[] EquivMomentRmQpCombiEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var equation = new EquivMomentRmQpCombiEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
        }
        private IHtmlDocumentItem[] EquivMomentRmCheckEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var equation = new EquivMomentRmEquationCheckEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
        }
        private IHtmlDocumentItem[] EquivMomentRmQpCombiCheckEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var equation = new EquivMomentRmQpCombiEquationCheckEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
        }
        private IHtmlDocumentItem[] EquivMomentCmEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var equation = new EquivMomentCmEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
        }

        private IHtmlDocumentItem[] EquivMomentCmQpCombiEquation(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var equation = new EquivMomentCmQpCombiEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) }; ;
        }
        /// <summary>
        /// Builds the Y and Z equations in one call and returns them in that order.
        /// </summary>
        private IHtmlDocumentItem[] EquivMomentM0EdEquation()
        {
            var equationY = new EquivMomentM0EdEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            var equationZ = new EquivMomentM0EdEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equationY), RenderEquation(equationZ) }; ;
        }
        private IHtmlDocumentItem[] EquivMomentM0EdQpCombiEquation()
        {
            var equationY = new EquivMomentM0EdQpCombiEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            var equationZ = new EquivMomentM0EdQpCombiEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(equationY), RenderEquation(equationZ) }; ;
        }

        /// <summary>
        /// Lists the equivalent-moment input values as a single equation, placed right after the
        /// block's title.
        /// </summary>
        private IHtmlDocumentItem[] EquivalentMomentVariablesEquation()
        {
            HtmlEquation normalFiresEq = new EquivalentMomentVariablesEquationEc23(secondOrderEffectResultVM, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(normalFiresEq) };
        }

        /// <summary>
        /// Both directions are built with the flag set to false, unlike the other
        /// back-transformation equations in this class, which pass true.
        /// </summary>
        private IHtmlDocumentItem[] M0edEqvMomentTransformationEquation()
        {
            HtmlEquation normalFiresEqY = new M0edEqvMomentTransformationEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, false, documentSettings, variables);
            HtmlEquation normalFiresEqZ = new M0edEqvMomentTransformationEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, false, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(normalFiresEqY), RenderEquation(normalFiresEqZ) };
        }
        /// <summary>
        /// Quasi-permanent counterpart of the method above, also passing false for both directions.
        /// </summary>
        private IHtmlDocumentItem[] M0edQpCombiEqvMomentTransformationEquation()
        {
            HtmlEquation normalFiresEqY = new M0edQpCombiEqvMomentTransformationEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, false, documentSettings, variables);
            HtmlEquation normalFiresEqZ = new M0edQpCombiEqvMomentTransformationEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, false, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(normalFiresEqY), RenderEquation(normalFiresEqZ) };
        }

        #endregion Equivalent required moment

        #region Common

        /// <summary>
        /// Every equation in this class goes through the builder's delegate. Calling Invoke on a
        /// null delegate throws NullReferenceException, so the builder must have RenderEquation set
        /// before any table is created.
        /// </summary>
        private IHtmlDocumentItem RenderEquation(HtmlEquation equation)
        {
            return builder.RenderEquation.Invoke(equation);
        }

        #endregion Common

        #region SecondOrder Effects

        /// <summary>
        /// Title for the design-moment part, which CreateTable adds after the nominal curvature
        /// block.
        /// </summary>
        private IHtmlDocumentItem[] SecondOrderEffectsParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_2ndOrderEffects"), "paragraph-table-title", false),
            };
        }

        /// <summary>
        /// Title shown before the back-transformation equations. It is used only for main-axis
        /// results.
        /// </summary>
        private IHtmlDocumentItem[] TransformationBackParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_TransformationBack"), "paragraph-table-title", false),
            };
        }

        /// <summary>
        /// Renders the minimum eccentricity equations for Y and then Z. The parameter shadows the
        /// field of the same name.
        /// </summary>
        private IHtmlDocumentItem[] EdMinEquations(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            var EdMin = new EdMinEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            var EdYMin = new EdMinEquationEc23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(EdMin), RenderEquation(EdYMin) };
        }

        /// <summary>
        /// The M0Ed items are returned with Z first and Y second, the reverse of most other pairs
        /// in this class.
        /// </summary>
        private IHtmlDocumentItem[] M0EdEquations(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            var M0Ed = new M0EdInclEiminEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            var M0Z = new M0EdInclEiminEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(M0Z), RenderEquation(M0Ed) };
        }

        /// <summary>
        /// Long-term M0Ed including the minimum eccentricity, for results not in the main axes.
        /// Like M0EdEquations, it returns Z before Y.
        /// </summary>
        private IHtmlDocumentItem[] M0EdLongTermInclEiminEquations(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            var M0EdLT = new M0EdLongTermInclEiminEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables); ;
            var M0ZLT = new M0EdLongTermInclEiminEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(M0ZLT), RenderEquation(M0EdLT) };
        }
        /// <summary>
        /// Long-term M0Ed without the minimum eccentricity, for main-axis results. It also returns
        /// Z before Y.
        /// </summary>
        private IHtmlDocumentItem[] M0EdLongTermEquations(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            var M0EdLT = new M0EdLongTermEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, documentSettings, variables);
            var M0ZLT = new M0EdLongTermEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(M0ZLT), RenderEquation(M0EdLT) };
        }

        /// <summary>
        /// Short-term back transformation of M0Ed for Y and then Z, both built with the flag set to
        /// true.
        /// </summary>
        private IHtmlDocumentItem[] MtransformationBackEquationsEC23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            var MtransformationEquatY = new M0edTransformationEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, true, documentSettings, variables);
            var MtransformationEquatZ = new M0edTransformationEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, true, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(MtransformationEquatY), RenderEquation(MtransformationEquatZ) };
        }
        /// <summary>
        /// Long-term back transformation for Y and then Z, added after the short-term one in the
        /// serviceability main-axis path.
        /// </summary>
        private IHtmlDocumentItem[] MLongTermtransformationBackEquationsEC23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM)
        {
            var MtransformationEquatY = new M0edLongTermTransformationEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, true, documentSettings, variables);
            var MtransformationEquatZ = new M0edLongTermTransformationEquationEC23(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, true, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(MtransformationEquatY), RenderEquation(MtransformationEquatZ) };
        }

        /// <summary>
        /// Adds the long-term imperfection block unless imperfections are switched off: e0
        /// long-term for Y and Z, then the long-term M0Ed variant that matches the axis setting.
        /// When the flag is true nothing is appended.
        /// </summary>
        private void ImperfectionsLongTermEffEquations(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, List<IHtmlDocumentItem> equations, bool isGeomImpSwitchOff)
        {
            if (! isGeomImpSwitchOff)
            {
                equations.AddRange(E0LTEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y));
                equations.AddRange(E0LTEquation(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z));
                // Main-axis results use the long-term moment without the minimum eccentricity,
                // since the minimum is applied in the back transformation. Other results use the
                // variant that includes it.
                if (secondOrderEffectResultVM.CalculationInMainAxis)
                {
                    equations.AddRange(M0EdLongTermEquations(secondOrderEffectResultVM));
                }
                else
                {
  
                    equations.AddRange(M0EdLongTermInclEiminEquations(secondOrderEffectResultVM));
                }
            }
        }

        /// <summary>
        /// Long-term initial eccentricity for one direction, rendered for Y and then Z by the
        /// method above.
        /// </summary>
        private IHtmlDocumentItem[] E0LTEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var E0LTEq = new E0LongTermEquationEc23(secondOrderEffectResultVM, direction, documentSettings, variables);
            return new IHtmlDocumentItem[] { RenderEquation(E0LTEq) };
        }

        #endregion SecondOrder Effects
        #endregion Private methods
    }
}
