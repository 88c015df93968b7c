/*
 * Builds the capacity chapter of an HTML report and fills its second-order section with rendered
 * equations and headings taken from one second-order effect result. The constructors take that
 * result from the capacity check result, and it stays in a field that every equation helper reads.
 * SecondOrderTable puts the items in a fixed order and chooses blocks by the main-axis flag, the
 * imperfection type, the two moments, the nominal-curvature direction flags and one nonconformity
 * id. It first caches the Y and Z direction results, which the per-direction curvature helpers
 * read later, so those helpers depend on SecondOrderTable having run first.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document
{
    public class CapacityChapterEc : CapacityCodeDocumentBuilder
    {
        /// <summary>
        /// Shared by every equation helper. When it is null, SecondOrderTable returns an empty
        /// array, ExistSecondOrderResults reports false and GetSecondOrderAddForceString returns
        /// null, so no second-order content or label appears.
        /// </summary>
        protected Results.SecondOrderEffectResultECVM secondOrderEffectResultVM = null;
        /// <summary>
        /// Both direction fields are assigned only inside SecondOrderTable, from DirY and DirZ.
        /// NominaCurvatureY and NominaCurvatureZ read their E2 and E2Calc values, so those two
        /// methods must run after that assignment.
        /// </summary>
        private Results.SecondOrderEffectResultDirectionECVM yDirectionResult;
        private Results.SecondOrderEffectResultDirectionECVM zDirectionResult;

        /// <summary>
        /// Uses the CapacityChapter chapter value. The check result is read as a CapacityResultEcVm
        /// so that its SecondOrderResults can be stored for the whole document.
        /// </summary>
        public CapacityChapterEc(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.CapacityChapter, new CodeTableBuilderEc2(), variables)
        {
            // The `as` cast gives null when the result is of another type, and the next line then
            // dereferences it. A caller must therefore pass a CapacityResultEcVm.
            Results.CapacityResultEcVm capacityResultEcVm = baseCheckResultVM as Results.CapacityResultEcVm;
            this.secondOrderEffectResultVM = capacityResultEcVm.SecondOrderResults;
        }

        /// <summary>
        /// Same as the first constructor, except that the caller picks the chapter. The chapter
        /// value later goes into the capacity equation title, so two chapters built from the same
        /// result get different picture names.
        /// </summary>
        public CapacityChapterEc(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables, ResultSceneCreator.EChapter chapter)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, chapter, new CodeTableBuilderEc2(), variables)
        {
            Results.CapacityResultEcVm capacityResultEcVm = baseCheckResultVM as Results.CapacityResultEcVm;
            this.secondOrderEffectResultVM = capacityResultEcVm.SecondOrderResults;
        }

        /// <summary>
        /// Hands the whole chapter to the inherited CapacityChapter. The overrides in this class
        /// supply the chapter's header, equations, tables and strings.
        /// </summary>
        public override void Chapter(HtmlSupport.DocumentHtmlBuilder writer)
        {
            this.CapacityChapter(writer);
        }

        /// <summary>
        /// Returns the second-order section as one flat array in document order: an optional
        /// main-axis transformation, imperfections, limit slenderness, nominal curvature,
        /// second-order moments, and an optional transformation back. Each helper returns a small
        /// array, and AddRange adds it in call order, so moving a call moves its output in the
        /// report.
        /// </summary>
        protected override IHtmlDocumentItem[] SecondOrderTable()
        {
            List<IHtmlDocumentItem> equations = new List<IHtmlDocumentItem>();

            // With no second-order result, the method returns an empty array rather than null.
            // Callers can always concatenate the result, and no headings appear for a missing
            // analysis.
            if (this.secondOrderEffectResultVM == null)
            {
                return new IHtmlDocumentItem[] { };
            }

            // Cached here so that the curvature helpers called further down can test E2 for each
            // direction. If DirY or DirZ is not the expected type, the field is null.
            yDirectionResult = this.secondOrderEffectResultVM.DirY as Results.SecondOrderEffectResultDirectionECVM;
            zDirectionResult = this.secondOrderEffectResultVM.DirZ as Results.SecondOrderEffectResultDirectionECVM;

            // Transforms the moments into the main axes before any other work, including the two
            // L0 main-axis equations. The same flag decides the back-transformation at the end, so
            // the two blocks always appear together or not at all.
            if (this.secondOrderEffectResultVM.CalculationInMainAxis)
            {
                equations.AddRange(this.TransformationToMainAxisParagraph());
                equations.AddRange(this.MomentTransformationVariablesEquation(this.secondOrderEffectResultVM));
                equations.AddRange(this.MtransformationEquationY(this.secondOrderEffectResultVM));
                equations.AddRange(this.MtransformationEquationZ(this.secondOrderEffectResultVM));
                equations.AddRange(this.L0MainAxis1Equation(this.secondOrderEffectResultVM));
                equations.AddRange(this.L0MainAxis2Equation(this.secondOrderEffectResultVM));
            }

            // The imperfections block always appears. It shows the shared variables, e0 for each
            // direction, then alpha_h and theta_i.
            equations.AddRange(this.ImperfectionsParagraph());

            equations.AddRange(this.ImperfectionsVariablesEquation());
            equations.AddRange(this.E0EquationY());
            equations.AddRange(this.E0EquationZ());
            equations.AddRange(this.AlphaHEquation());
            equations.AddRange(this.ThetaiEquation());

            // The resultant-moment equations appear only when the imperfection type is
            // MomentResultant and both My and Mz are nonzero. For example, with My = 0 and Mz =
            // 25, Numeric.IsZero(My) is true, so alpha, L0res and eires are skipped and the
            // per-direction ei equations come next.
            if (this.secondOrderEffectResultVM.Imperfections == MelnoVex.Results.SecondOrderEffectResultDirectionVM.ImperfectionDirectionType.MomentResultant)
            {
                if (!Numeric.IsZero(this.secondOrderEffectResultVM.Forces.My) && !Numeric.IsZero(this.secondOrderEffectResultVM.Forces.Mz))
                {
                    equations.AddRange(this.AlphaEquation(this.secondOrderEffectResultVM));
                    equations.AddRange(this.L0ResEquation(this.secondOrderEffectResultVM));
                    equations.AddRange(this.EiresEquation());
                }
            }

            equations.AddRange(this.EiEquationY());
            equations.AddRange(this.EiEquationZ());
            // The initial moments are written Z first and then Y, unlike most direction pairs in
            // this method. Swapping the two calls swaps their order in the output.
            equations.AddRange(this.M0EdEquationZ(this.secondOrderEffectResultVM));
            equations.AddRange(this.M0EdEquationY(this.secondOrderEffectResultVM));

            // Virtual, so a subclass can replace the whole limit-slenderness block while the rest
            // of the order stays the same.
            LimitSlendernessEquations(equations);

            equations.AddRange(this.NominalCurvatureParagraph());

            // Called after the nominal-curvature heading has been added, so its equations appear
            // under that heading. The branches inside decide how detailed the curvature section
            // is.
            EvaluateNominalCurvature(equations);

            // The MEd equations for Y and Z always follow the curvature section, whichever
            // curvature branch was taken.
            equations.AddRange(this.SecondOrderEffectsParagraph());
            equations.AddRange(this.MEdEquationY());
            equations.AddRange(this.MEdEquationZ());

            if (this.secondOrderEffectResultVM.CalculationInMainAxis)
            {
                equations.AddRange(this.TransformationBackParagraph());
                equations.AddRange(this.MtransformationBackEquationY(this.secondOrderEffectResultVM));
                equations.AddRange(this.MtransformationBackEquationZ(this.secondOrderEffectResultVM));
            }

            return equations.ToArray();
        }

        /// <summary>
        /// Picks one of three levels of detail. If EvaluateNominalCurvature returns None, each
        /// direction gets a lambda-below-limit statement and its M2 equation. If any nonconformity
        /// has id W25, only the curvature variables and both M2 equations appear. Otherwise the
        /// full chain is written: variables, nu and Kr once, then the curvature steps and M2 for Y,
        /// then for Z.
        /// </summary>
        private void EvaluateNominalCurvature(List<IHtmlDocumentItem> equations)
        {
            // The flags are evaluated again inside NominaCurvatureY and NominaCurvatureZ rather
            // than passed in. Those methods rely on the method returning the same flags on each
            // call.
            if (this.secondOrderEffectResultVM.EvaluateNominalCurvature() == Results.ENominalCurvatures.None)
            {
                equations.AddRange(this.LambdaLessLambdaLimEquationY());
                equations.AddRange(this.M2EquationY());
                equations.AddRange(this.LambdaLessLambdaLimEquationZ());
                equations.AddRange(this.M2EquationZ());
            }
            else
            {
                // Any returns false on an empty nonconformity list, so the full curvature chain is
                // the default when nothing was reported.
                if (this.secondOrderEffectResultVM.Nonconformities.Any(c => c.Id == Nonconformities.ENonconformityId.W25))
                {
                    equations.AddRange(this.NominalCurvatureVariablesEquation());
                    equations.AddRange(this.M2EquationY());
                    equations.AddRange(this.M2EquationZ());
                }
                else
                {
                    // Nu and Kr appear once here, before either direction, because they do not
                    // take a direction argument.
                    equations.AddRange(this.NominalCurvatureVariablesEquation());
                    equations.AddRange(this.NuEquation());
                    equations.AddRange(this.KrEquation());

                    NominaCurvatureY(equations);
                    equations.AddRange(this.M2EquationY());
                    NominaCurvatureZ(equations);
                    equations.AddRange(this.M2EquationZ());
                }
            }
        }

        /// <summary>
        /// Called only on the full-chain branch, where at least one direction flag is set. With the
        /// DirectionZ flag, Z gets beta, K_phi, 1/r and e2; without it, Z gets only the
        /// lambda-below-limit statement. The caller adds M2 for Z after this in both cases. With
        /// flags = DirectionY only, Y shows the full steps and Z shows the statement and then M2.
        /// </summary>
        private void NominaCurvatureZ(List<IHtmlDocumentItem> equations)
        {
            if (this.secondOrderEffectResultVM.EvaluateNominalCurvature().HasFlag(Results.ENominalCurvatures.DirectionZ))
            {
                equations.AddRange(this.BetaEquationZ());
                equations.AddRange(this.KPhiEquationZ());

                equations.AddRange(this.One_rEquationZ());
                this.E2Equations(equations, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z);
                // The e2-less-than-e1 equation is added only when the used E2 is zero but the
                // calculated E2Calc is not. For example, E2 = 0 and E2Calc = 0.004 adds it, while
                // E2 = 0 and E2Calc = 0 does not. The value comes from the field cached in
                // SecondOrderTable.
                if (Numeric.IsZero(this.zDirectionResult.E2) && !Numeric.IsZero(this.zDirectionResult.E2Calc))
                {
                    equations.AddRange(this.E2LessE1EquationZ());
                }
            }
            else
            {
                equations.AddRange(this.LambdaLessLambdaLimEquationZ());
            }
        }

        /// <summary>
        /// Mirrors NominaCurvatureZ for the Y direction and is tested against the DirectionY flag.
        /// The caller runs it before the Z version, so Y steps always come first.
        /// </summary>
        private void NominaCurvatureY(List<IHtmlDocumentItem> equations)
        {
            if (this.secondOrderEffectResultVM.EvaluateNominalCurvature().HasFlag(Results.ENominalCurvatures.DirectionY))
            {
                equations.AddRange(this.BetaEquationY());
                equations.AddRange(this.KPhiEquationY());

                equations.AddRange(this.One_rEquationY());
                this.E2Equations(equations, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y);
                // Same rule as for Z: shown only when yDirectionResult.E2 is zero and E2Calc is
                // nonzero.
                if (Numeric.IsZero(this.yDirectionResult.E2) && !Numeric.IsZero(this.yDirectionResult.E2Calc))
                {
                    equations.AddRange(this.E2LessE1EquationY());
                }
            }
            else
            {
                equations.AddRange(this.LambdaLessLambdaLimEquationY());
            }
        }

        /// <summary>
        /// Writes the limit-slenderness heading, the shared variables, omega and n, and then the Y
        /// chain rm, phi_eff, A, B, C, lambda and lambda_lim. The Z chain follows without B,
        /// because B is direction-independent and appears only once. Subclasses can override this
        /// method to change the block.
        /// </summary>
        protected virtual void LimitSlendernessEquations(List<IHtmlDocumentItem> equations)
        {
            equations.AddRange(this.LimitSlendernessParagraph());

            equations.AddRange(this.LimitSlendernessVariablesEquation());
            equations.AddRange(this.OmegaEquation());
            equations.AddRange(this.NEquation());
            equations.AddRange(this.RmEquationY());
            equations.AddRange(this.PhiEffEquationY());

            equations.AddRange(this.AEquationY());
            equations.AddRange(this.BEquation());
            equations.AddRange(this.CEquationY());
            equations.AddRange(this.LambdaEquationY());

            equations.AddRange(this.LambdaLimEquationY());
            equations.AddRange(this.RmEquationZ());
            equations.AddRange(this.PhiEffEquationZ());

            equations.AddRange(this.AEquationZ());
            equations.AddRange(this.CEquationZ());
            equations.AddRange(this.LambdaEquationZ());

            equations.AddRange(this.LambdaLimEquationZ());
        }

        /// <summary>
        /// Builds the ultimate-capacity check equation from the given result. Its title becomes a
        /// picture name made from the equation's own title plus the chapter enum name, so each
        /// chapter variant gets its own name.
        /// </summary>
        protected override IHtmlDocumentItem[] CapacityEquation(Results.CapacityResultVm capacityResultVM)
        {
            Checks.CheckOfUltimateEquationEc2 equation = new Checks.CheckOfUltimateEquationEc2(capacityResultVM, this.documentSettings, this.Variables);
            equation.Title = this.GeneratePictureNameForDocument(equation.Title + chapter.ToString());
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Main chapter title, styled as the top-level paragraph.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Capacity_CaptionName"), "paragraph-main-title")
            };
        }

        /// <summary>
        /// Heading placed before the limit-slenderness equations. It uses the table-title style,
        /// like the nominal-curvature heading.
        /// </summary>
        protected IHtmlDocumentItem[] LimitSlendernessParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_LimitSlenderness"), "paragraph-table-title")
            };
        }

        private IHtmlDocumentItem[] NominalCurvatureParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_NominalCurvature"), "paragraph-table-title")
            };
        }

        /// <summary>
        /// Each equation helper below works the same way: it builds one Checks equation from the
        /// shared second-order result, the document settings and Variables, renders it, and returns
        /// it as a one-element array. This lets SecondOrderTable add every piece with AddRange.
        /// </summary>
        protected IHtmlDocumentItem[] MainAxisAlphaEquation()
        {
            Checks.MainAxisAlphaEquation equation = new Checks.MainAxisAlphaEquation(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Declared as HtmlEquation rather than its concrete type. Only the base type is needed to
        /// render it.
        /// </summary>
        private IHtmlDocumentItem[] ImperfectionsVariablesEquation()
        {
            HtmlEquation equation = new Checks.ImperfectionsVariablesEquationEc2(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Virtual, so a subclass can replace the alpha_h equation without changing where it
        /// appears in the imperfections block.
        /// </summary>
        protected virtual IHtmlDocumentItem[] AlphaHEquation()
        {
            Checks.AlphaHEquationEc equation = new Checks.AlphaHEquationEc(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] ThetaiEquation()
        {
            Checks.ThetaiEquation equation = new Checks.ThetaiEquation(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// One equation class serves both directions. The direction argument selects which
        /// direction's data it shows, and the Y and Z wrappers differ only in that argument.
        /// </summary>
        private IHtmlDocumentItem[] E0EquationY()
        {
            Checks.E0EquationEc equation = new Checks.E0EquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        private IHtmlDocumentItem[] E0EquationZ()
        {
            Checks.E0EquationEc equation = new Checks.E0EquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Resultant eccentricity. It is requested only from the MomentResultant branch where both
        /// moments are nonzero.
        /// </summary>
        protected IHtmlDocumentItem[] EiresEquation()
        {
            Checks.EiresEquationEc equation = new Checks.EiresEquationEc(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Per-direction ei. It is written in every case, after any resultant imperfection
        /// equations.
        /// </summary>
        protected IHtmlDocumentItem[] EiEquationY()
        {
            Checks.EiEquationEc equation = new Checks.EiEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] EiEquationZ()
        {
            Checks.EiEquationEc equation = new Checks.EiEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Virtual variables table for the limit-slenderness block, overridable together with
        /// LimitSlendernessEquations.
        /// </summary>
        protected virtual IHtmlDocumentItem[] LimitSlendernessVariablesEquation()
        {
            HtmlEquation equation = new Checks.LimitSlendernessVariablesEquationEc2(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] OmegaEquation()
        {
            Checks.OmegaEquationEc equation = new Checks.OmegaEquationEc(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] NEquation()
        {
            Checks.NEquationEc equation = new Checks.NEquationEc(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] RmEquationY()
        {
            Checks.RmEquationEc equation = new Checks.RmEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] PhiEffEquationY()
        {
            Checks.PhiEffEquationEc equation = new Checks.PhiEffEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] AEquationY()
        {
            Checks.AEquationEc equation = new Checks.AEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Takes no direction, and LimitSlendernessEquations calls it only once, between A and C
        /// for Y.
        /// </summary>
        protected IHtmlDocumentItem[] BEquation()
        {
            Checks.BEquationEc equation = new Checks.BEquationEc(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] CEquationY()
        {
            Checks.CEquationEc equation = new Checks.CEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] LambdaEquationY()
        {
            Checks.LambdaEquationEc equation = new Checks.LambdaEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] LambdaLimEquationY()
        {
            Checks.LambdaLimEquationEc equation = new Checks.LambdaLimEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] RmEquationZ()
        {
            Checks.RmEquationEc equation = new Checks.RmEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] PhiEffEquationZ()
        {
            Checks.PhiEffEquationEc equation = new Checks.PhiEffEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] AEquationZ()
        {
            Checks.AEquationEc equation = new Checks.AEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] CEquationZ()
        {
            Checks.CEquationEc equation = new Checks.CEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] LambdaEquationZ()
        {
            Checks.LambdaEquationEc equation = new Checks.LambdaEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] LambdaLimEquationZ()
        {
            Checks.LambdaLimEquationEc equation = new Checks.LambdaLimEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// The lambda-below-limit statement is used in two places: for both directions when no
        /// curvature flag is set, and for a single direction whose flag is not set.
        /// </summary>
        protected IHtmlDocumentItem[] LambdaLessLambdaLimEquationY()
        {
            Checks.LambdaLessLambdaLimEquationEc equation = new Checks.LambdaLessLambdaLimEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Curvature variables table. It is emitted on both the W25 branch and the full-chain
        /// branch, but not when no curvature flag is set.
        /// </summary>
        private IHtmlDocumentItem[] NominalCurvatureVariablesEquation()
        {
            HtmlEquation equation = new Checks.NominalCurvatureVariablesEquationEc2(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// The M2 equation for Y ends every curvature branch for that direction, so it always
        /// appears once the curvature section is reached.
        /// </summary>
        protected IHtmlDocumentItem[] M2EquationY()
        {
            Checks.M2EquationEc equation = new Checks.M2EquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] LambdaLessLambdaLimEquationZ()
        {
            Checks.LambdaLessLambdaLimEquationEc equation = new Checks.LambdaLessLambdaLimEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] M2EquationZ()
        {
            Checks.M2EquationEc equation = new Checks.M2EquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Direction-independent nu, written once on the full-chain branch before the Y and Z
        /// steps.
        /// </summary>
        protected IHtmlDocumentItem[] NuEquation()
        {
            Checks.NuEquationEc equation = new Checks.NuEquationEc(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Kr, also direction-independent, follows nu directly.
        /// </summary>
        protected IHtmlDocumentItem[] KrEquation()
        {
            Checks.KrEquationEc equation = new Checks.KrEquationEc(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] BetaEquationY()
        {
            Checks.BetaEquationEc equation = new Checks.BetaEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] KPhiEquationY()
        {
            Checks.KPhiEquationEc equation = new Checks.KPhiEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] One_rEquationY()
        {
            Checks.One_rEquationEc equation = new Checks.One_rEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Virtual step that writes e2 for one direction. A subclass can add or replace equations
        /// here. Only Y is tested explicitly, and any other direction value takes the Z branch.
        /// </summary>
        protected virtual void E2Equations(List<IHtmlDocumentItem> equations, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
            {
                equations.AddRange(this.E2EquationY());
            }
            else
            {
                equations.AddRange(this.E2EquationZ());
            }
        }

        private IHtmlDocumentItem[] E2EquationY()
        {
            Checks.E2EquationEc equation = new Checks.E2EquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Added only under the E2 zero and E2Calc nonzero condition checked in NominaCurvatureY.
        /// </summary>
        protected IHtmlDocumentItem[] E2LessE1EquationY()
        {
            Checks.E2LessE1EquationEc equation = new Checks.E2LessE1EquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] BetaEquationZ()
        {
            Checks.BetaEquationEc equation = new Checks.BetaEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] KPhiEquationZ()
        {
            Checks.KPhiEquationEc equation = new Checks.KPhiEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] One_rEquationZ()
        {
            Checks.One_rEquationEc equation = new Checks.One_rEquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        private IHtmlDocumentItem[] E2EquationZ()
        {
            Checks.E2EquationEc equation = new Checks.E2EquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] E2LessE1EquationZ()
        {
            Checks.E2LessE1EquationEc equation = new Checks.E2LessE1EquationEc(this.secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Design moment in Y including second-order effects. It is written after the curvature
        /// section and before any back-transformation.
        /// </summary>
        protected IHtmlDocumentItem[] MEdEquationY()
        {
            Checks.MEdEquationY equation = new Checks.MEdEquationY(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] MEdEquationZ()
        {
            Checks.MEdEquationZ equation = new Checks.MEdEquationZ(this.secondOrderEffectResultVM, this.documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(equation) };
        }

        /// <summary>
        /// Returns a data table rather than a rendered equation. It reads the unbonded-tendon
        /// stress data from the inherited capacity result and uses a translated caption as its
        /// title.
        /// </summary>
        protected override IHtmlDocumentItem[] UnbondedTendonstressDataTable()
        {
            VALTETIAStringTranslate title = new VALTETIAStringTranslate("GUI_UnbondedTendons_StressTable");
            Checks.UnbondedTendonsStressDataTableEC tbl = new Checks.UnbondedTendonsStressDataTableEC(documentSettings, this.Variables, capacityResultVM.UnbondedTendonsStressData, true, title);
            return new IHtmlDocumentItem[] { tbl };
        }

        /// <summary>
        /// Lets the base builder know whether second-order content exists. It is tied to the same
        /// null check that empties SecondOrderTable.
        /// </summary>
        protected override bool ExistSecondOrderResults()
        {
            return this.secondOrderEffectResultVM != null;
        }

        /// <summary>
        /// Returns null, so no extra label is attached to the input forces in this chapter.
        /// </summary>
        protected override VALTETIAString GetInputForcesAddString()
        {
            return null;
        }

        /// <summary>
        /// The label noting that the forces include second-order effects is given only when a
        /// second-order result is present. Otherwise the method returns null, like the input-forces
        /// label.
        /// </summary>
        protected override VALTETIAString GetSecondOrderAddForceString()
        {
            if (this.secondOrderEffectResultVM == null)
            {
                return null;
            }
            return new VALTETIAStringTranslate("GUI_ForcesInc2ndOrder");
        }

        /// <summary>
        /// Warning paragraph about unbonded tendons, in normal paragraph style and built from a
        /// translation key.
        /// </summary>
        protected override IHtmlDocumentItem[] UnbondedTendonWarningParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Unbonded_Tendon_Capacity_Warning"), "paragraph-normal")
            };
        }
    }
}
