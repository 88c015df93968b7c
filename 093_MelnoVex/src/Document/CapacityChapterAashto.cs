/*
 * Builds the capacity chapter of a calculation report for the AASHTO code as a sequence of HTML
 * items: paragraphs, rendered equations and a tendon stress table. The class inherits the chapter
 * flow from CapacityCodeDocumentBuilder and overrides hooks that supply the main header, the
 * ultimate-check equation, the unbonded tendon table, the warning text and the second-order
 * section. The second-order section reads one shared object, the second-order results taken from
 * the capacity result in the constructor. Every equation helper wraps that object, the document
 * settings and Variables in one equation type and renders it. SecondOrderTable decides which of
 * those helpers run, and in what order, from flags and slenderness values in the results.
 */
using MelnoVex;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using static MelnoVex.ResultSceneCreator;
using HtmlSupport;
using System.Collections.Generic;

namespace MelnoVex.Document
{
    /// <summary>
    /// AASHTO variant of the capacity chapter builder. It passes a CodeTableBuilderAashto to the
    /// base class and keeps the second-order results for the extra report sections.
    /// </summary>
    public class CapacityChapterAashto : CapacityCodeDocumentBuilder
    {
        /// <summary>
        /// Second-order results read from the capacity result; it may be null, and
        /// SecondOrderTable, ExistSecondOrderResults and GetSecondOrderAddForceString all treat
        /// null as "no second-order section".
        /// </summary>
        protected SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM;

        /// <summary>
        /// The chapter is fixed to EChapter.CapacityChapter. baseCheckResultVM must be a
        /// CapacityResultAashtoVm: any other type gives null from the as-cast, and reading
        /// SecondOrderResults then throws NullReferenceException.
        /// </summary>
        public CapacityChapterAashto(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, EChapter.CapacityChapter, new CodeTableBuilderAashto(), variables)
        {
            CapacityResultAashtoVm capacityResultAashtoVm = baseCheckResultVM as CapacityResultAashtoVm;
            secondOrderEffectResultAASHTOVM = capacityResultAashtoVm.SecondOrderResults;
        }

        /// <summary>
        /// Same as the other constructor, but the caller chooses the chapter kind. It has the same
        /// requirement that baseCheckResultVM be a CapacityResultAashtoVm.
        /// </summary>
        public CapacityChapterAashto(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables, EChapter chapter)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, chapter, new CodeTableBuilderAashto(), variables)
        {
            CapacityResultAashtoVm capacityResultAashtoVm = baseCheckResultVM as CapacityResultAashtoVm;
            secondOrderEffectResultAASHTOVM = capacityResultAashtoVm.SecondOrderResults;
        }

        /// <summary>
        /// Writing is delegated entirely to the inherited CapacityChapter; this class only changes
        /// the overridden pieces.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            CapacityChapter(writer);
        }

        /// <summary>
        /// Renders the AASHTO ultimate-check equation for the given capacity result as a single
        /// document item.
        /// </summary>
        protected override IHtmlDocumentItem[] CapacityEquation(CapacityResultVm capacityResultVM)
        {
            CheckOfUltimateEquationAashto Equation = new CheckOfUltimateEquationAashto(capacityResultVM, documentSettings, this.Variables);
            // The equation's own title is replaced by the name GeneratePictureNameForDocument
            // returns for it, before it is rendered.
            Equation.Title = GeneratePictureNameForDocument(Equation.Title);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        /// <summary>
        /// Chapter heading as a translated caption styled as the main title.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
               new HtmlParagraph(new VALTETIAStringTranslate( "GUI_Capacity_CaptionName"), "paragraph-main-title")
            };
        }

        /// <summary>
        /// Builds the reinforcement-ratio, slenderness, Euler-load and second-order subsections in
        /// report order. Each later block appears only when the checks gating it pass.
        /// </summary>
        protected override IHtmlDocumentItem[] SecondOrderTable()
        {
            // With no second-order results, the section is simply left out as an empty array, so
            // callers can always splice the result in.
            if (secondOrderEffectResultAASHTOVM == null)
            {
                return new IHtmlDocumentItem[0];
            }

            List<IHtmlDocumentItem> equations = new List<IHtmlDocumentItem>();

            // The reinforcement-ratio block is always shown once results exist: a heading, its
            // variables, then the 5.6.4.2.1 equation.
            equations.AddRange(ReinforcementRatioParagraph());
            equations.AddRange(ReinforcementRatioVariablesEquation());
            equations.AddRange(AsMinEquationEquation5_6_4_2_1());

            // The 5.6.4.2.2 equation is inserted between .1 and .3 only when SumApsFpe is nonzero.
            // For a section without prestress (SumApsFpe = 0), only .1 and .3 appear.
            if (!Numeric.IsZero(secondOrderEffectResultAASHTOVM.SumApsFpe))
            {
                equations.AddRange(AsMinEquationEquation5_6_4_2_2());
            }
            equations.AddRange(AsMinEquationEquation5_6_4_2_3());

            // Slenderness is reported only when checks .1 to .3 all pass, and check .4 either
            // passes or is not required. For example, with Provide_Check_5642_4 false, the value
            // of Check_5642_4 is ignored.
            if (secondOrderEffectResultAASHTOVM.Check_5642_1 && secondOrderEffectResultAASHTOVM.Check_5642_2 && secondOrderEffectResultAASHTOVM.Check_5642_3
                && (!secondOrderEffectResultAASHTOVM.Provide_Check_5642_4 || secondOrderEffectResultAASHTOVM.Check_5642_4))
            {
                equations.AddRange(SlendernessParagraph());
                equations.AddRange(SlendernessVariablesEquation());
                // Radius of gyration and slenderness are listed for Y first, then for Z. The later
                // second-order blocks keep the same Y-then-Z order.
                equations.AddRange(RadiusOfGyrationAASHTO_Y());
                equations.AddRange(LambdaEquationAASHTO_Y());

                equations.AddRange(RadiusOfGyrationAASHTO_Z());
                equations.AddRange(LambdaEquationAASHTO_Z());

                // If either direction's slenderness exceeds 100, the report stops after the
                // slenderness equations, with no Euler-load or second-order blocks.
                if (Numeric.IsLessOrEqual(secondOrderEffectResultAASHTOVM.DirY.Slenderness, 100) && Numeric.IsLessOrEqual(secondOrderEffectResultAASHTOVM.DirZ.Slenderness, 100))
                {
                    // A direction needs second-order treatment when its slenderness exceeds its
                    // limit. For example, DirY 40 against a limit of 22 gives true, while DirZ 18
                    // against a limit of 22 gives false.
                    bool secondOrderY = Numeric.IsMore(secondOrderEffectResultAASHTOVM.DirY.Slenderness, secondOrderEffectResultAASHTOVM.DirY.LimitSlenderness);
                    bool secondOrderZ = Numeric.IsMore(secondOrderEffectResultAASHTOVM.DirZ.Slenderness, secondOrderEffectResultAASHTOVM.DirZ.LimitSlenderness);

                    // The Euler-load block must come before the second-order heading. The Pe
                    // values it shows are what the per-direction checks below refer to.
                    SeconOrderYZ(equations, secondOrderY, secondOrderZ);

                    equations.AddRange(SecondOrderEffectParagraph());
                    equations.AddRange(SecondOrderEffectVariablesEquation());

                    // The per-direction moment blocks follow the second-order heading and
                    // variables, Y before Z. They run even when a direction is below its limit,
                    // because the Mc equation is still shown there.
                    CheckPeY(equations, secondOrderY);

                    CheckPeZ(equations, secondOrderZ);
                }
            }

            return equations.ToArray();
        }

        /// <summary>
        /// Appends the Z-direction moment equations. If DirZ.CheckPe is false, only the
        /// unsatisfied-Pe equation is written. Otherwise Cm, deltaB and deltaS are written when
        /// secondOrderZ is true, and the Mc equation is always written. With CheckPe true and
        /// secondOrderZ false, the Z block is just the Mc equation.
        /// </summary>
        private void CheckPeZ(List<IHtmlDocumentItem> equations, bool secondOrderZ)
        {
            if (secondOrderEffectResultAASHTOVM.DirZ.CheckPe)
            {
                if (secondOrderZ)
                {
                    equations.AddRange(CmEquationAASHTO_Z());
                    equations.AddRange(DeltaBEquationAASHTO_Z());
                    equations.AddRange(DeltaSEquationAASHTO_Z());
                }

                equations.AddRange(McEquationAASHTO_Z());
            }
            else
            {
                equations.AddRange(UnSatisfyPeEquationAASHTO_Z());
            }
        }

        /// <summary>
        /// Y-direction counterpart of CheckPeZ, with the same branching on DirY.CheckPe and
        /// secondOrderY.
        /// </summary>
        private void CheckPeY(List<IHtmlDocumentItem> equations, bool secondOrderY)
        {
            if (secondOrderEffectResultAASHTOVM.DirY.CheckPe)
            {
                if (secondOrderY)
                {
                    equations.AddRange(CmEquationAASHTO_Y());
                    equations.AddRange(DeltaBEquationAASHTO_Y());
                    equations.AddRange(DeltaSEquationAASHTO_Y());
                }

                equations.AddRange(McEquationAASHTO_Y());
            }
            else
            {
                equations.AddRange(UnSatisfyPeEquationAASHTO_Y());
            }
        }

        /// <summary>
        /// Writes the Euler buckling block only if at least one direction needs second order. The
        /// heading, variables and Ec equation appear once, followed by BetaD, EI and Pe for each
        /// direction that needs it. In the 40/18 example, only the Y equations follow Ec.
        /// </summary>
        private void SeconOrderYZ(List<IHtmlDocumentItem> equations, bool secondOrderY, bool secondOrderZ)
        {
            if (secondOrderY || secondOrderZ)
            {
                equations.AddRange(EulerBucklingLoadParagraph());
                equations.AddRange(EulerLoadVariablesEquation());
                equations.AddRange(EcEquationAASHTO());

                if (secondOrderY)
                {
                    equations.AddRange(BetaDEquationAASHTO_Y());
                    equations.AddRange(EIEquationAASHTO_Y());
                    equations.AddRange(PeEquationAASHTO_Y());
                }

                if (secondOrderZ)
                {
                    equations.AddRange(BetaDEquationAASHTO_Z());
                    equations.AddRange(EIEquationAASHTO_Z());
                    equations.AddRange(PeEquationAASHTO_Z());
                }
            }
        }

        /// <summary>
        /// Equation helpers from here down all follow one pattern. Each builds one equation object
        /// from the shared second-order results, documentSettings and Variables, renders it, and
        /// returns a one-element array so SecondOrderTable can AddRange it in sequence.
        /// </summary>
        private IHtmlDocumentItem[] AsMinEquationEquation5_6_4_2_1()
        {
            // The helper named for 5.6.4.2.1 instantiates AsMinEquation5_6_4_2_1_4, a class whose
            // name differs from the helper's.
            HtmlEquation Equation = new AsMinEquation5_6_4_2_1_4(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        private IHtmlDocumentItem[] AsMinEquationEquation5_6_4_2_2()
        {
            // Reached only when SumApsFpe is nonzero, as checked in SecondOrderTable.
            HtmlEquation Equation = new AsMinEquation5_6_4_2_2(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        private IHtmlDocumentItem[] AsMinEquationEquation5_6_4_2_3()
        {
            HtmlEquation Equation = new AsMinEquation5_6_4_2_3(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        /// <summary>
        /// Radius of gyration about Y. Together with the Z version at the next helper, this
        /// precedes the matching slenderness equation in the report.
        /// </summary>
        private IHtmlDocumentItem[] RadiusOfGyrationAASHTO_Y()
        {
            HtmlEquation Equation = new RadiusOfGyrationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] RadiusOfGyrationAASHTO_Z()
        {
            HtmlEquation Equation = new RadiusOfGyrationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] LambdaEquationAASHTO_Y()
        {
            HtmlEquation Equation = new LambdaEquationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        private IHtmlDocumentItem[] LambdaEquationAASHTO_Z()
        {
            HtmlEquation Equation = new LambdaEquationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        /// <summary>
        /// BetaD, EI and Pe helpers are called only from SeconOrderYZ, and only for a direction
        /// whose slenderness exceeds its limit.
        /// </summary>
        private IHtmlDocumentItem[] BetaDEquationAASHTO_Y()
        {
            HtmlEquation Equation = new BetaDEquationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        private IHtmlDocumentItem[] BetaDEquationAASHTO_Z()
        {
            HtmlEquation Equation = new BetaDEquationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] EIEquationAASHTO_Y()
        {
            HtmlEquation Equation = new EIEquationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] EIEquationAASHTO_Z()
        {
            HtmlEquation Equation = new EIEquationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        private IHtmlDocumentItem[] PeEquationAASHTO_Y()
        {
            HtmlEquation Equation = new PeEquationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        private IHtmlDocumentItem[] PeEquationAASHTO_Z()
        {
            HtmlEquation Equation = new PeEquationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        /// <summary>
        /// DeltaB and deltaS helpers, together with Cm, run only when that direction both passes
        /// CheckPe and needs second order.
        /// </summary>
        private IHtmlDocumentItem[] DeltaBEquationAASHTO_Y()
        {
            HtmlEquation Equation = new DeltaBEquationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] DeltaBEquationAASHTO_Z()
        {
            HtmlEquation Equation = new DeltaBEquationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] DeltaSEquationAASHTO_Y()
        {
            HtmlEquation Equation = new DeltaSEquationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] DeltaSEquationAASHTO_Z()
        {
            HtmlEquation Equation = new DeltaSEquationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        /// <summary>
        /// Rendered in place of the Cm, deltaB, deltaS and Mc equations when a direction's CheckPe
        /// is false.
        /// </summary>
        private IHtmlDocumentItem[] UnSatisfyPeEquationAASHTO_Y()
        {
            HtmlEquation Equation = new UnSatisfyPeEquationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] UnSatisfyPeEquationAASHTO_Z()
        {
            HtmlEquation Equation = new UnSatisfyPeEquationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] CmEquationAASHTO_Y()
        {
            HtmlEquation Equation = new CmEquationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        private IHtmlDocumentItem[] CmEquationAASHTO_Z()
        {
            HtmlEquation Equation = new CmEquationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        /// <summary>
        /// The Mc equation is written for every direction whose CheckPe is true, whether or not
        /// that direction exceeded its slenderness limit.
        /// </summary>
        private IHtmlDocumentItem[] McEquationAASHTO_Y()
        {
            HtmlEquation Equation = new McEquationAASHTO_Y(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }
        private IHtmlDocumentItem[] McEquationAASHTO_Z()
        {
            HtmlEquation Equation = new McEquationAASHTO_Z(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        /// <summary>
        /// Ec is shared by both directions, so SeconOrderYZ writes it once ahead of the
        /// per-direction EI and Pe equations.
        /// </summary>
        private IHtmlDocumentItem[] EcEquationAASHTO()
        {
            HtmlEquation Equation = new EcEquationAASHTO(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        /// <summary>
        /// Subsection headings use translated keys with the table-title style, and each returns a
        /// one-element array like the equation helpers.
        /// </summary>
        private IHtmlDocumentItem[] ReinforcementRatioParagraph()
        {
            return new IHtmlDocumentItem[]
            {
               new HtmlParagraph(new VALTETIAStringTranslate( "GUI_ReinforcementRatio"), "paragraph-table-title")
            };
        }

        private IHtmlDocumentItem[] SlendernessParagraph()
        {
            return new IHtmlDocumentItem[]
            {
               new HtmlParagraph(new VALTETIAStringTranslate( "GUI_Slenderness"), "paragraph-table-title")
            };
        }

        private IHtmlDocumentItem[] EulerBucklingLoadParagraph()
        {
            return new IHtmlDocumentItem[]
            {
               new HtmlParagraph(new VALTETIAStringTranslate( "GUI_EulerBucklingLoad"), "paragraph-table-title")
            };
        }

        private IHtmlDocumentItem[] SecondOrderEffectParagraph()
        {
            return new IHtmlDocumentItem[]
            {
               new HtmlParagraph(new VALTETIAStringTranslate( "GUI_2ndOrderEffects"), "paragraph-table-title")
            };
        }

        /// <summary>
        /// Variable-legend equations are protected rather than private. Each one lists the symbols
        /// for the subsection whose heading it follows.
        /// </summary>
        protected IHtmlDocumentItem[] ReinforcementRatioVariablesEquation()
        {
            HtmlEquation Equation = new ReinforcementRatioVariablesEquationAASHTO(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        protected IHtmlDocumentItem[] SlendernessVariablesEquation()
        {
            HtmlEquation Equation = new SlendernessVariablesEquationAASHTO(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        protected IHtmlDocumentItem[] EulerLoadVariablesEquation()
        {
            HtmlEquation Equation = new EulerLoadVariablesEquationAASHTO(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        protected IHtmlDocumentItem[] SecondOrderEffectVariablesEquation()
        {
            HtmlEquation Equation = new SecondOrderEffectVariablesEquationAASHTO(secondOrderEffectResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(Equation)
            };
        }

        /// <summary>
        /// The unbonded tendon stress table uses the AASHTO table type, filled from the stress data
        /// of the inherited capacityResultVM under a translated header. The literal true is passed
        /// straight to the table's constructor.
        /// </summary>
        protected override IHtmlDocumentItem[] UnbondedTendonstressDataTable()
        {
            VALTETIAStringTranslate header = new VALTETIAStringTranslate("GUI_UnbondedTendons_StressTable");
            UnbondedTendonsStressDataTableAASHTO table = new UnbondedTendonsStressDataTableAASHTO(documentSettings, Variables, capacityResultVM.UnbondedTendonsStressData, true, header);
            return new IHtmlDocumentItem[]
            {
                table
            };
        }

        /// <summary>
        /// Reports second-order results as present exactly when the results object is non-null, the
        /// same test SecondOrderTable uses to decide whether to emit anything.
        /// </summary>
        protected override bool ExistSecondOrderResults()
        {
            return secondOrderEffectResultAASHTOVM != null;
        }

        /// <summary>
        /// Gives the label for forces that include second-order effects. It returns null when no
        /// second-order results exist, so the label is tied to the same null test.
        /// </summary>
        protected override VALTETIAString GetSecondOrderAddForceString()
        {
            if (secondOrderEffectResultAASHTOVM == null)
                return null;

            return new VALTETIAStringTranslate("GUI_ForcesInc2ndOrder");
        }

        /// <summary>
        /// Returns null in every case, so this builder supplies no extra label for the input
        /// forces.
        /// </summary>
        protected override VALTETIAString GetInputForcesAddString()
        {
            return null;
        }

        /// <summary>
        /// Unbonded tendon capacity warning in normal paragraph style, using an AASHTO-specific
        /// translation key.
        /// </summary>
        protected override IHtmlDocumentItem[] UnbondedTendonWarningParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Unbonded_Tendon_Capacity_Warning_AASHTO"), "paragraph-normal")
            };
        }
    }
}
