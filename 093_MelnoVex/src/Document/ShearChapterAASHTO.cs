/*
 * Builds the shear chapter of an HTML calculation report from an AASHTO shear result. The
 * constructor casts the check result to ShearResultAASHTOVM and keeps it in a field that nearly
 * every method reads. Chapter then adds sections to the writer in a fixed order. Each section
 * lists item methods, passed as method groups, that return an array of HTML items; an empty array
 * means that item is left out. The shear sections depend on the shear model having items. The
 * joint items each check IsJointOverviewResults. Pictures are drawn into the temp directory
 * through the scene creator and then wrapped with a translated caption.
 */
using MelnoVex.Results;
using MelnoVex.Document.Checks;
using IxveTix;
using HtmlSupport;
using System;
using System.Collections.Generic;
using System.Linq;


namespace MelnoVex.Document
{
    /// <summary>
    /// Chapter builder for AASHTO shear and joint checks. It adds the equation, table and picture
    /// items to the layout and anchorage sections taken from CodeDocumentBuilder.
    /// </summary>
    public class ShearChapterAashto : CodeDocumentBuilder
    {
        /// <summary>
        /// Null when the check result passed in is not a ShearResultAASHTOVM. The item methods
        /// dereference it without a null check, so this builder needs that result type.
        /// </summary>
        protected ShearResultAASHTOVM shearResultVM = null;

        /// <summary>
        /// Passes the shear chapter kind and a new AASHTO table builder to the base, so shared
        /// tables such as the cross-section overview use AASHTO formatting.
        /// </summary>
        public ShearChapterAashto(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM,
                  ResultSceneCreator.EChapter.ShearChapter, new CodeTableBuilderAashto(), variables)
        {
            // The as-cast yields null instead of throwing when the result has another type.
            shearResultVM = baseCheckResultVM as ShearResultAASHTOVM;
        }

        /// <summary>
        /// The bookmarks IntermediateResults and Equations are each used for more than one section.
        /// The shear, joint and anchorage parts therefore appear as separate sections under the
        /// same bookmark kind, in the order they are added here.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            //Introduction
            writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems[]
            {
                new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation)
            });
            writer.AddSection(bookMarkName.BasicData, new DocumentHtmlBuilder.HtmlDocumentItems[]
            {
                new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable)
            });

            //Internal forces
            writer.AddSection(bookMarkName.InternalForces, new DocumentHtmlBuilder.HtmlDocumentItems[]
            {
                new DocumentHtmlBuilder.HtmlDocumentItems(AllInputInternalForcesDocumentTable)
            });

            //Shear
            if (shearResultVM.ShearCheckVM.ShearModel != null && shearResultVM.ShearCheckVM.ShearModel.Items.Any())
            {
                // Added only when the shear model exists and has at least one item. The null test
                // comes first so that Items is never read on a null model.
                writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems[]
                {
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearCheckResultsOverviewTable),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearResistingPicture),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearBvNote)
                });
                // The joint equation section below is always added, but every joint item returns
                // an empty array when IsJointOverviewResults is false.
                writer.AddSection(bookMarkName.Equations, Equations());
            }

            //Joint
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems[]
            {
                new DocumentHtmlBuilder.HtmlDocumentItems(JointCheckResultsOverviewTable),
                new DocumentHtmlBuilder.HtmlDocumentItems(JointResistingPicture)
            });
            // Joint items in derivation order: heading, variables, then the beta, Vui, Vni and Vri
            // equations, and finally utilization.
            writer.AddSection(bookMarkName.Equations, new DocumentHtmlBuilder.HtmlDocumentItems[]
            {
                new DocumentHtmlBuilder.HtmlDocumentItems(DetailedJointPartParagraph),
                new DocumentHtmlBuilder.HtmlDocumentItems(JointVariables),
                new DocumentHtmlBuilder.HtmlDocumentItems(BetaEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VuiEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VniEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VriEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(JointUtEquation)
            });

            //Nonconformities
            writer.AddSection(bookMarkName.Nonconformities, new DocumentHtmlBuilder.HtmlDocumentItems[]
            {
                new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable)
            });

            //AnchorageSectionResults
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems[]
            {
                new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults)
            });
        }

        /// <summary>
        /// Equation items in derivation order: theta and beta feed Vc, the duct factor and Vs feed
        /// Vn, Vn gives Vr, and Vr gives the utilization.
        /// </summary>
        private DocumentHtmlBuilder.HtmlDocumentItems[] Equations()
        {
            return new DocumentHtmlBuilder.HtmlDocumentItems[]
            {
                new DocumentHtmlBuilder.HtmlDocumentItems(DetailedPartParagraph),
                new DocumentHtmlBuilder.HtmlDocumentItems(ShearVariablesEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(ShearThetaEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(ShearBetaEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(ShearVcEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(ShearLambdaDuctEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(ShearVsEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(ShearVnEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(ShearVrEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(ShearUtEquation)
            };
        }

        /// <summary>
        /// The title is the translated caption, then a colon and a space, then the combination
        /// name, a space and the extreme name. For combination C1 and extreme E2 this gives
        /// "caption: C1 E2".
        /// </summary>
        protected IHtmlDocumentItem[] ShearCheckResultsOverviewTable()
        {
            // Casts the base result again instead of using the field. The cast yields the same
            // object that shearResultVM holds.
            var combiName = (baseCheckResultVM as ShearResultAASHTOVM).ShearCheckVM.InternalForces.CombiName;
            var extremeName = (baseCheckResultVM as ShearResultAASHTOVM).ShearCheckVM.InternalForces.ExtremeName;
            var overviewTitle = new VALTETIAStringTranslate("GUI_ShearCheckResultsOverview");
            var characteristicPart = Symbols.Colon.Html + Symbols.Space.Html + combiName + Symbols.Space.Html + extremeName;
            var title = new VALTETIAStringItConsistsOf(new List<VALTETIAString> { overviewTitle, characteristicPart });
            var table = new ShearCheckResultsOverviewAASHTO(DocumentSettings, Variables, shearResultVM, title);
            return new IHtmlDocumentItem[] { table };
        }

        /// <summary>
        /// Returns the picture if any item is Horizontal, Vertical or General, since all three
        /// branches make the same call. It returns an empty array when there is no model or when no
        /// item has one of these types.
        /// </summary>
        private IHtmlDocumentItem[] ShearResistingPicture()
        {
            if (shearResultVM.ShearCheckVM.ShearModel != null)
            {
                if (shearResultVM.ShearCheckVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.Horizontal))
                {
                    return CreateShearResultPicture();
                }

                if (shearResultVM.ShearCheckVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.Vertical))
                {
                    return CreateShearResultPicture();
                }

                if (shearResultVM.ShearCheckVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.General))
                {
                    return CreateShearResultPicture();
                }
            }
            return new IHtmlDocumentItem[0];
        }

        protected IHtmlDocumentItem[] CreateShearResultPicture()
        {
            var picName = GeneratePictureNameForDocument();
            // Counts how many of the three area types are present, from 0 to 3, to decide how
            // large the picture is.
            int picturesToDisplay = (shearResultVM.ShearCheckVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.Horizontal) ? 1 : 0) +
                                    (shearResultVM.ShearCheckVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.Vertical) ? 1 : 0) +
                                    (shearResultVM.ShearCheckVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.General) ? 1 : 0);

            int widthPixel = 400;
            int heightPixel = 300;

            // GetPictureSize may change the 400×300 defaults through its ref parameters before the
            // multi-picture adjustment below.
            GetPictureSize(ref widthPixel, ref heightPixel);
            // With one type the size from GetPictureSize is used. With two types only the width
            // becomes 650. With three types the height is doubled too, so 300 becomes 600 if
            // GetPictureSize left it at 300.
            if (picturesToDisplay > 1)
            {
                widthPixel = 650;
                if (picturesToDisplay == 3)
                    heightPixel *= 2;
            }

            // The image file goes into the temp directory under a generated name. The HtmlPicture
            // built below is given the same settings.
            var settings = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, picName), widthPixel, heightPixel, documentSettings.PictureType);
            // The explicit Func type selects the shear result renderer's signature. It passes the
            // model, the detailed result's Vu and a false flag along with the cross-section.
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, ShearModelVM, double, bool, string>(sceneCreator.CreateShearResultImageAASHTO), settings, reinforcedCrossSectionVM,
               shearResultVM.ShearCheckVM.ShearModel, shearResultVM.ShearCheckVM.ShearDetailedResult.Vu, false);
            return new IHtmlDocumentItem[] { new HtmlPicture(settings, new HtmlParagraph(new VALTETIAStringTranslate("GUI_ShearResisingPicture"), "paragraph-table-title")) };
        }

        /// <summary>
        /// Heading text: "detailed shear part", a space, then "resisting part", a hyphen and the
        /// extreme's id, for example "…-3".
        /// </summary>
        protected IHtmlDocumentItem[] DetailedPartParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_DetailedShearPart") + " " +
                                  new VALTETIAStringTranslate("GUI_ResistingPart") + "-" + shearResultVM.ShearCheckVM.ShearDetailedResult.IdExtreme.ToString(),
                    "paragraph-table-title")
            };
        }

        /// <summary>
        /// Like the other equation methods, this builds an AASHTO equation object from the shear
        /// result, the document settings and Variables. It returns the rendered equation as a
        /// single-item array.
        /// </summary>
        protected IHtmlDocumentItem[] ShearVariablesEquation()
        {
            var cs = new ShearVariablesEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] ShearThetaEquation()
        {
            var cs = new ShearThetaEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] ShearBetaEquation()
        {
            var cs = new ShearBetaEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] ShearVcEquation()
        {
            var cs = new ShearVcEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] ShearVsEquation()
        {
            var cs = new ShearVsEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        /// <summary>
        /// The duct factor equation is left out when LambdaDuct equals 1 by IsEquals, because a
        /// factor of 1 does not change Vc.
        /// </summary>
        protected IHtmlDocumentItem[] ShearLambdaDuctEquation()
        {
            if (shearResultVM.ShearCheckVM.ShearDetailedResult.LambdaDuct.IsEquals(1d))
                return new IHtmlDocumentItem[0];
            var cs = new ShearLambdaDuctEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] ShearVnEquation()
        {
            var cs = new ShearVnEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] ShearVrEquation()
        {
            var cs = new ShearVrEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] ShearUtEquation()
        {
            var cs = new ShearUtEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        /// <summary>
        /// Left out when there are no joint overview results. The title is built in the same way as
        /// the shear overview title, but from the joint check's internal forces.
        /// </summary>
        protected IHtmlDocumentItem[] JointCheckResultsOverviewTable()
        {
            if (!shearResultVM.IsJointOverviewResults)
                return new IHtmlDocumentItem[0];

            var combiName = (baseCheckResultVM as ShearResultAASHTOVM).JointCheckVM.InternalForces.CombiName;
            var extremeName = (baseCheckResultVM as ShearResultAASHTOVM).JointCheckVM.InternalForces.ExtremeName;
            var overviewTitle = new VALTETIAStringTranslate("GUI_JointCheckResultsOverview");
            var characteristicPart = Symbols.Colon.Html + Symbols.Space.Html + combiName + Symbols.Space.Html + extremeName;
            var title = new VALTETIAStringItConsistsOf(new List<VALTETIAString> { overviewTitle, characteristicPart });
            var table = new JointCheckResultsOverviewAASHTO(DocumentSettings, Variables, (baseCheckResultVM as ShearResultAASHTOVM), title);
            return new IHtmlDocumentItem[] { table };
        }

        /// <summary>
        /// Besides the joint flag, this needs the shear check's overview results to be non-null and
        /// non-empty. A joint result with no shear overview entries therefore gets no picture.
        /// </summary>
        private IHtmlDocumentItem[] JointResistingPicture()
        {
            if (!shearResultVM.IsJointOverviewResults ||
                    shearResultVM.ShearCheckVM.ShearOverViewResults == null ||
                    !shearResultVM.ShearCheckVM.ShearOverViewResults.Any())
                return new IHtmlDocumentItem[0];

            //Joint
            var titleName = "GUI_JointPicture";
            var picName = GeneratePictureNameForDocument();

            int widthPixel = 400;
            int heightPixel = 300;

            GetPictureSize(ref widthPixel, ref heightPixel);
            // Uses the default or GetPictureSize dimensions. Unlike the shear picture, there is no
            // widening for several area types.
            var settings = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, picName), widthPixel, heightPixel, documentSettings.PictureType);
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, JointCheckResultAASHTOVM, string>(sceneCreator.CreateJointResultImageAASHTO), settings, reinforcedCrossSectionVM, shearResultVM.JointCheckVM);
            return new IHtmlDocumentItem[] { new HtmlPicture(settings, new HtmlParagraph(new VALTETIAStringTranslate(titleName), "paragraph-table-title")) };
        }

        /// <summary>
        /// The heading uses the joint's own name when there is one. Otherwise it falls back to the
        /// translated "joint part", a hyphen and the extreme's id. The parentheses keep this
        /// fallback as one operand of the ?? operator.
        /// </summary>
        protected IHtmlDocumentItem[] DetailedJointPartParagraph()
        {
            if (!shearResultVM.IsJointOverviewResults)
                return new IHtmlDocumentItem[0];

            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_DetailedShearPart") + " " +
                                  (shearResultVM.JointCheckVM.JointDetailedResult.JointName ?? new VALTETIAStringTranslate("GUI_JointPart") + "-" + shearResultVM.JointCheckVM.JointDetailedResult.IdExtreme.ToString()),
                    "paragraph-table-title")
            };
        }

        /// <summary>
        /// The joint variables block, like the Vui, Vni, Vri and utilization equations, is emitted
        /// only when IsJointOverviewResults is true.
        /// </summary>
        protected IHtmlDocumentItem[] JointVariables()
        {
            if (!shearResultVM.IsJointOverviewResults)
                return new IHtmlDocumentItem[0];

            var cs = new JointVariablesAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        /// <summary>
        /// Also left out when both LowerN and UpperN are zero by Precision.IsZero. If either one is
        /// non-zero, the beta equation is shown.
        /// </summary>
        protected IHtmlDocumentItem[] BetaEquation()
        {
            if (!shearResultVM.IsJointOverviewResults ||
                (Precision.IsZero(shearResultVM.JointCheckVM.JointDetailedResult.LowerN) &&
                 Precision.IsZero(shearResultVM.JointCheckVM.JointDetailedResult.UpperN)))
                return new IHtmlDocumentItem[0];

            var cs = new JointBetaEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] VuiEquation()
        {
            if (!shearResultVM.IsJointOverviewResults)
                return new IHtmlDocumentItem[0];

            var cs = new JointVuiEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] VniEquation()
        {
            if (!shearResultVM.IsJointOverviewResults)
                return new IHtmlDocumentItem[0];

            var cs = new JointVniEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] VriEquation()
        {
            if (!shearResultVM.IsJointOverviewResults)
                return new IHtmlDocumentItem[0];

            var cs = new JointVriEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        protected IHtmlDocumentItem[] JointUtEquation()
        {
            if (!shearResultVM.IsJointOverviewResults)
                return new IHtmlDocumentItem[0];

            var cs = new JointUtEquationAASHTO(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(cs) };
        }

        /// <summary>
        /// Overrides the base header with the translated shear chapter caption in the main-title
        /// style.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_Shear_CaptionName"), "paragraph-main-title") };
        }

        /// <summary>
        /// No model means no note, because there are no items to inspect.
        /// </summary>
        private IHtmlDocumentItem[] ShearBvNote()
        {
            if (shearResultVM.ShearCheckVM.ShearModel == null)
                return new IHtmlDocumentItem[0];

            if (shearResultVM.ShearCheckVM.ShearModel.Items.Any(c => c.BwWeakening || c.BwLines.Count > 1 ||
                c.BwLines.Count == 1 && !Numeric.AreEquals(c.BwLines[0].Point1.GetDistanceToPoint(c.BwLines[0].Point2), c.Bw, 0.01)))
            {
                return new IHtmlDocumentItem[]
                {
                    new HtmlParagraph(new VALTETIAStringTranslate("GUI_ShearBvNote"),
                        "paragraph-commentary")
                };
            }
            // No item meets the conditions, so the section gets no commentary paragraph.
            return new IHtmlDocumentItem[0];
        }
    }
}
