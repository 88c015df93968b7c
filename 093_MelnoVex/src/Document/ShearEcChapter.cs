/*
 * Builds the shear chapter of an HTML calculation report from a ShearResultVM, in two halves: a
 * shear check and a joint check. Chapter registers sections on the writer in a fixed order,
 * passing builder methods that each return an array of report items. Most builders read the result
 * model stored by the constructor. Many return an empty array when their quantity does not apply,
 * so the chapter adapts to cracked or uncracked sections, zero Asw and absent joint results. The
 * shear sections are registered only when the shear model has items, while the joint sections are
 * always registered and empty themselves when there is no joint overview.
 */
using System.Collections.Generic;
using System.Linq;
using static MelnoVex.ResultSceneCreator;
using MelnoVex.Results;
using HtmlSupport;
using MelnoVex.Document.Checks;
using IxveTix;

namespace MelnoVex.Document
{
    /// <summary>
    /// Shear chapter for the EC2 code table: the base class receives EChapter.ShearChapter and a
    /// new CodeTableBuilderEc2, and derived chapters such as the DIN variant reuse these protected
    /// builders while overriding Chapter.
    /// </summary>
    public class ShearEcChapter : CodeDocumentBuilder
    {
        /// <summary>
        /// Typed view of the base class's baseCheckResultVM, read by most builder methods; it is
        /// null when the passed result is not a ShearResultVM.
        /// </summary>
        protected readonly ShearResultVM shearResultVM;

        public ShearEcChapter(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM,
                EChapter.ShearChapter, new CodeTableBuilderEc2(), variables)
        {
            // The as cast yields null instead of throwing for another result type, so callers must
            // pass a ShearResultVM; otherwise the first dereference in Chapter raises a
            // NullReferenceException.
            this.shearResultVM = baseCheckResultVM as ShearResultVM;
        }

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            // Sections are registered in report order: header and general information,
            // cross-section data, internal forces, then shear, joint, nonconformities and
            // anchorage results.
            writer.AddSection(bookMarkName.MainResult,
                new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));
            writer.AddSection(bookMarkName.BasicData,
                new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));
            writer.AddSection(bookMarkName.InternalForces,
                new DocumentHtmlBuilder.HtmlDocumentItems(AllInputInternalForcesDocumentTable));
            // With a null or empty shear model both shear sections are left out entirely, not just
            // emptied.
            if (this.shearResultVM.ShearCheckVM.ShearModel != null && this.shearResultVM.ShearCheckVM.ShearModel.Items.Any())
            {
                writer.AddSection(bookMarkName.IntermediateResults,
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearCheckResultsOverviewTable),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearResistingPicture),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearBwNote));
                // The list holds alternatives: VRdc62aEquation and VRdc62bEquation emit items only
                // for a cracked section and VRdc64Equation only for an uncracked one, so exactly
                // one of these variants appears; VRdsEquation drops out when Asw is zero.
                writer.AddSection(bookMarkName.Equations,
                    new DocumentHtmlBuilder.HtmlDocumentItems(DetailedShearPartParagraph),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearVariablesEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(Ni1Equation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(VRdc62aEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(VRdc62bEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(VRdc64Equation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(VRdsEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(VRdmaxEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(VRdEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearUtEquation));
            }

            // Joint items are registered with no condition here; each joint builder checks
            // IsJointOverviewResults itself and returns an empty array when it is false. The
            // IntermediateResults and Equations bookmarks are reused for this second group.
            writer.AddSection(bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(JointCheckResultsOverviewTable),
                new DocumentHtmlBuilder.HtmlDocumentItems(JointResistingPicture));
            writer.AddSection(bookMarkName.Equations,
                new DocumentHtmlBuilder.HtmlDocumentItems(DetailedJointPartParagraph),
                new DocumentHtmlBuilder.HtmlDocumentItems(JointVariables),
                new DocumentHtmlBuilder.HtmlDocumentItems(BetaEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VEdiEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VRdciEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VRdsiEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VRdiEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(JointUtEquation));
            writer.AddSection(bookMarkName.Nonconformities,
                new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
            writer.AddSection(bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults));
        }

        /// <summary>
        /// Heading of the detailed shear equations: the translated detailed-part text, a space,
        /// then the resisting-part text joined by a hyphen to IdExtreme, so IdExtreme 3 ends the
        /// heading with "-3".
        /// </summary>
        protected IHtmlDocumentItem[] DetailedShearPartParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_DetailedShearPart") + " " + new VALTETIAStringTranslate("GUI_ResistingPart") + "-" + this.shearResultVM.ShearCheckVM.ShearDetailedResult.IdExtreme.ToString(),
                    "paragraph-table-title")
            };
        }

        /// <summary>
        /// The title is the translated caption followed by a colon, a space, the combination name,
        /// another space and the extreme name, all taken from ShearCheckVM.InternalForces.
        /// </summary>
        protected IHtmlDocumentItem[] ShearCheckResultsOverviewTable()
        {
            string combinationName = (baseCheckResultVM as ShearResultVM).ShearCheckVM.InternalForces.CombiName;
            VALTETIAString extremeName = (baseCheckResultVM as ShearResultVM).ShearCheckVM.InternalForces.ExtremeName;

            var title = new VALTETIAStringTranslate("GUI_ShearCheckResultsOverview");
            VALTETIAString value = Symbols.Colon.Html + Symbols.Space.Html + combinationName + Symbols.Space.Html +
                              extremeName;
            // Caption and value are combined into one VALTETIAStringItConsistsOf and handed with
            // the settings and variables to ShearCheckResultsOverview, which is returned as the
            // only item.
            var names = new VALTETIAStringItConsistsOf(new List<VALTETIAString> { title, value });
            var shearCheckResultsOverview = new ShearCheckResultsOverview(documentSettings, Variables, baseCheckResultVM as ShearResultVM,
                names);
            return new IHtmlDocumentItem[]
            {
                shearCheckResultsOverview
            };
        }

        /// <summary>
        /// Repeats Chapter's null-or-empty model test, so no picture is produced even when this
        /// method is called outside that guard.
        /// </summary>
        protected IHtmlDocumentItem[] ShearResistingPicture()
        {
            if (this.shearResultVM.ShearCheckVM.ShearModel == null || !this.shearResultVM.ShearCheckVM.ShearModel.Items.Any())
            {
                return new IHtmlDocumentItem[0];
            }
            return CreateShearResultPicture();
        }

        /// <summary>
        /// Adds a commentary paragraph about bw when the shear model's items do not describe bw as
        /// one matching line.
        /// </summary>
        protected IHtmlDocumentItem[] ShearBwNote()
        {
            if (this.shearResultVM.ShearCheckVM.ShearModel == null)
            {
                return new IHtmlDocumentItem[0];
            }

            // An item triggers the note if it is flagged BwWeakening, has more than one bw line,
            // or has exactly one line whose length (distance between its two points) is not equal
            // to Bw under Numeric.AreEquals with 0.01. For example, one line of length 0.30 with
            // Bw 0.25 triggers it, while an item with no lines and no weakening does not. An empty
            // Items collection gives no note.
            if (this.shearResultVM.ShearCheckVM.ShearModel.Items.Any(c => c.BwWeakening || (c.BwLines.Count > 1) ||
                                                                          ((c.BwLines.Count == 1) &&
                                                                           !Numeric.AreEquals(
                                                                               c.BwLines[0].Point1.GetDistanceToPoint(
                                                                                   c.BwLines[0].Point2), c.Bw, 0.01))))
            {
                return new IHtmlDocumentItem[]
                {
                    new HtmlParagraph(new VALTETIAStringTranslate("GUI_ShearBwNote"),
                        "paragraph-commentary")
                };
            }

            return new IHtmlDocumentItem[0];
        }

        /// <summary>
        /// Passes the shear model, VEd from the detailed result, the caption key, false and
        /// Code.EC2 to the base overload that renders the picture.
        /// </summary>
        protected IHtmlDocumentItem[] CreateShearResultPicture()
        {
            return this.CreateShearResultPicture(this.shearResultVM.ShearCheckVM.ShearModel, this.shearResultVM.ShearCheckVM.ShearDetailedResult.VEd,
                "GUI_ShearResisingPicture", false, Code.EC2);
        }

        /// <summary>
        /// The variables table uses the EC2-specific equation class and, like every equation here,
        /// is turned into an item by the base RenderEquation.
        /// </summary>
        protected IHtmlDocumentItem[] ShearVariablesEquation()
        {
            var result = new ShearVariablesEquationEc2(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }

        protected IHtmlDocumentItem[] Ni1Equation()
        {
            var result = new Ni1Equation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
        
        /// <summary>
        /// Rendered only for a cracked section. VRdc62bEquation uses the same guard and
        /// VRdc64Equation the opposite one, so a report shows either the pair or the single
        /// uncracked equation.
        /// </summary>
        protected IHtmlDocumentItem[] VRdc62aEquation()
        {
            if (!shearResultVM.ShearCheckVM.ShearDetailedResult.IsCracked)
            {
                return new IHtmlDocumentItem[0];
            }
            
            var result = new VRdc62aEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
        
        protected IHtmlDocumentItem[] VRdc62bEquation()
        {
            if (!shearResultVM.ShearCheckVM.ShearDetailedResult.IsCracked)
            {
                return new IHtmlDocumentItem[0];
            }
            
            var result = new VRdc62bEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
                
        /// <summary>
        /// Rendered only when IsCracked is false.
        /// </summary>
        protected IHtmlDocumentItem[] VRdc64Equation()
        {
            if (shearResultVM.ShearCheckVM.ShearDetailedResult.IsCracked)
            {
                return new IHtmlDocumentItem[0];
            }
            
            var result = new VRdc64Equation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
        
        /// <summary>
        /// Omitted when Asw is zero within the 1e-09 tolerance passed to Precision.IsZero; any
        /// other Asw renders it.
        /// </summary>
        protected IHtmlDocumentItem[] VRdsEquation()
        {
            if (Precision.IsZero(shearResultVM.ShearCheckVM.ShearDetailedResult.Asw, 1e-09))
            {
                return new IHtmlDocumentItem[0];
            }
            
            var result = new VRdsEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
        
        /// <summary>
        /// VRdmax, VRd and utilization equations carry no condition and are rendered whenever their
        /// method is called.
        /// </summary>
        protected IHtmlDocumentItem[] VRdmaxEquation()
        {
            var result = new VRdmaxEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }        
        
        protected IHtmlDocumentItem[] VRdEquation()
        {
            var result = new VRdEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }

        protected IHtmlDocumentItem[] ShearUtEquation()
        {
            var result = new ShearUtEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }


        /// <summary>
        /// Returns nothing without a joint overview. Otherwise it builds the title in the same
        /// colon-separated form as the shear overview, but from JointCheckVM.InternalForces, and
        /// returns a JointCheckResultsOverviewEc2 item.
        /// </summary>
        protected IHtmlDocumentItem[] JointCheckResultsOverviewTable()
        {
            if (!shearResultVM.IsJointOverviewResults)
            {
                return new IHtmlDocumentItem[0];
            }

            string combinationName = (baseCheckResultVM as ShearResultVM).JointCheckVM.InternalForces.CombiName;
            VALTETIAString extremeName = (baseCheckResultVM as ShearResultVM).JointCheckVM.InternalForces.ExtremeName;

            var title = new VALTETIAStringTranslate("GUI_JointCheckResultsOverview");
            VALTETIAString value = Symbols.Colon.Html + Symbols.Space.Html + combinationName + Symbols.Space.Html +
                              extremeName;
            var names = new VALTETIAStringItConsistsOf(new List<VALTETIAString> { title, value });
            var checkResultsOverview = new JointCheckResultsOverviewEc2(DocumentSettings, Variables, baseCheckResultVM as ShearResultVM,
                names);
            return new IHtmlDocumentItem[]
            {
                checkResultsOverview
            };
        }
        
        /// <summary>
        /// Requires the joint overview flag and also a non-null, non-empty ShearOverViewResults on
        /// the shear check before the base class draws the picture for JointCheckVM.
        /// </summary>
        protected IHtmlDocumentItem[] JointResistingPicture()
        {
            if (!shearResultVM.IsJointOverviewResults || shearResultVM.ShearCheckVM.ShearOverViewResults == null || !shearResultVM.ShearCheckVM.ShearOverViewResults.Any())
            {
                return new IHtmlDocumentItem[0];
            }
            
            return CreateJointResultPicture(shearResultVM.JointCheckVM);
        }        
        
        protected IHtmlDocumentItem[] DetailedJointPartParagraph()
        {
            if (!shearResultVM.IsJointOverviewResults)
            {
                return new IHtmlDocumentItem[0];
            }

            // A non-null JointName is used as it stands; otherwise the label is the translated
            // joint-part text, a hyphen and IdExtreme, so IdExtreme 2 gives a label ending in
            // "-2".
            VALTETIAString jointName = shearResultVM.JointCheckVM.JointDetailedResult.JointName != null
                ? shearResultVM.JointCheckVM.JointDetailedResult.JointName
                : new VALTETIAStringTranslate("GUI_JointPart") + "-" + this.shearResultVM.JointCheckVM.JointDetailedResult.IdExtreme.ToString();
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_DetailedShearPart") + " " + jointName,
                    "paragraph-table-title")
            };
        }

        /// <summary>
        /// Like every joint equation method below, this one renders nothing unless
        /// IsJointOverviewResults is true.
        /// </summary>
        protected IHtmlDocumentItem[] JointVariables()
        {
            if (!shearResultVM.IsJointOverviewResults)
            {
                return new IHtmlDocumentItem[0];
            }

            var result = new JointVariablesEc2(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
        
        protected IHtmlDocumentItem[] VRdciEquation()
        {
            if (!shearResultVM.IsJointOverviewResults)
            {
                return new IHtmlDocumentItem[0];
            }

            var result = new JointVRdciEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
        
        protected IHtmlDocumentItem[] BetaEquation()
        {
            // Because && binds tighter than ||, beta is skipped when joint results are absent or
            // when both LowerN and UpperN are zero within 1e-09. For example, LowerN 0 with UpperN
            // 5 still renders it.
            if (!shearResultVM.IsJointOverviewResults || Precision.IsZero(this.shearResultVM.JointCheckVM.JointDetailedResult.LowerN, 1e-09) && Precision.IsZero(this.shearResultVM.JointCheckVM.JointDetailedResult.UpperN, 1e-09))
            {
                return new IHtmlDocumentItem[0];
            }

            var result = new JointBetaEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
        
        protected IHtmlDocumentItem[] VEdiEquation()
        {
            if (!shearResultVM.IsJointOverviewResults)
            {
                return new IHtmlDocumentItem[0];
            }

            var result = new JointVEdiEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
        
        protected IHtmlDocumentItem[] VRdsiEquation()
        {
            if (!shearResultVM.IsJointOverviewResults)
            {
                return new IHtmlDocumentItem[0];
            }

            var result = new JointVRdsiEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
     
        protected IHtmlDocumentItem[] VRdiEquation()
        {
            if (!shearResultVM.IsJointOverviewResults)
            {
                return new IHtmlDocumentItem[0];
            }

            var result = new JointVRdiEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }

        protected IHtmlDocumentItem[] JointUtEquation()
        {
            if (!shearResultVM.IsJointOverviewResults)
            {
                return new IHtmlDocumentItem[0];
            }

            var result = new JointUtEquation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }

        /// <summary>
        /// Main title paragraph of the chapter, built from the translated shear caption key.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Shear_CaptionName"), "paragraph-main-title")
            };
        }
    }
}
