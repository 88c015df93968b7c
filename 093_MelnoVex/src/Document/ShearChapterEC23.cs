/*
 * Builds the shear chapter of the report for the EC23 code. It passes a section writer a fixed
 * sequence of sections, whose contents come from the methods below as method groups. Every method
 * reads the result through shearResultVM, which is set once in the constructor, and most go into
 * ShearCheckVM.ShearModel or ShearCheckVM.ShearDetailedResult. The intermediate results and the
 * equation list are written only when the shear model has items. Within the equation list, some
 * equations drop out by returning an empty array when the quantity they show is zero or trivial.
 */
using HtmlSupport;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document
{
    public class ShearChapterEC23 : CodeDocumentBuilder
    {
        /// <summary>
        /// Typed view of baseCheckResultVM. It is null when the result passed in is not a
        /// ShearResultEC23VM.
        /// </summary>
        protected readonly ShearResultEC23VM shearResultVM;

        public ShearChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables) : base(pictureHandler,
            documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.ShearChapter,
            new CodeTableBuilderEC23(), variables)
        {
            // The as-cast yields null instead of throwing. A result of another type therefore
            // surfaces later, as a NullReferenceException at the first member access through
            // shearResultVM.
            shearResultVM = baseCheckResultVM as ShearResultEC23VM;
        }

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            // Items are given as method groups, not as calls, so each content method is referenced
            // here rather than run at this point.
            writer.AddSection(bookMarkName.MainResult,
                new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));

            writer.AddSection(bookMarkName.BasicData,
                new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));

            writer.AddSection(bookMarkName.InternalForces,
                new DocumentHtmlBuilder.HtmlDocumentItems(AllInputInternalForcesDocumentTable));

            // Without a model that has at least one item, neither the picture nor the equations
            // are added. Most equation methods read ShearDetailedResult without a check of their
            // own.
            if (shearResultVM.ShearCheckVM.ShearModel != null &&
                shearResultVM.ShearCheckVM.ShearModel.Items.Any())
            {
                writer.AddSection(bookMarkName.IntermediateResults,
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearCheckResultsOverviewTable),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearResistingPicture),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearBwNote));

                // Equations are passed in this listed order, not in the order the methods are
                // declared: TauRdcmin comes before Kvp and TauRdc0. The Vtcd, Vbcd and Kvp methods
                // may contribute nothing.
                writer.AddSection(bookMarkName.Equations,
                    new DocumentHtmlBuilder.HtmlDocumentItems(DetailedShearPartParagraph),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearVariablesEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(VtcdEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(VbcdEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(TauEdEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(TauRdcminEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(KvpEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(TauRdc0Equation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(TauRdcEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(TauRdswEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(TauRdslEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(TauRdmaxEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(TauRdEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(VRdEquation),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearUtEquation)
                    );
            }

            writer.AddSection(bookMarkName.Nonconformities,
                new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
            // This is a second section under the IntermediateResults bookmark. It carries the
            // anchorage results and is written whether or not the shear model has items.
            writer.AddSection(bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults));
        }

        /// <summary>
        /// The title is the two translated captions joined by a space, then a hyphen and the
        /// extreme's id. With IdExtreme 3 it ends in "-3".
        /// </summary>
        protected IHtmlDocumentItem[] DetailedShearPartParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph((VALTETIAString)new VALTETIAStringTranslate("GUI_DetailedShearPart") + " " +
                                  (VALTETIAString)new VALTETIAStringTranslate("GUI_ResistingPart") + "-" +
                                  shearResultVM.ShearCheckVM.ShearDetailedResult.IdExtreme.ToString(), "paragraph-table-title", false)
            };
        }


        protected IHtmlDocumentItem[] ShearCheckResultsOverviewTable()
        {
            // Casts baseCheckResultVM directly instead of using shearResultVM. A mismatched result
            // type therefore throws InvalidCastException here rather than giving null.
            string combiName = ((ShearResultEC23VM)baseCheckResultVM).ShearCheckVM.InternalForces.CombiName;
            VALTETIAString extremeName = ((ShearResultEC23VM)baseCheckResultVM).ShearCheckVM.InternalForces.ExtremeName;

            VALTETIAStringTranslate captionName = new VALTETIAStringTranslate("GUI_ShearCheckResultsOverview");
            // The header becomes the caption, then colon, space, combination name, space and
            // extreme name, with the separators taken from Symbols as HTML. For combination CO1
            // and extreme Max, the caption is followed by colon, space, CO1, space and Max.
            VALTETIAString headerInformation =
                Symbols.Colon.Html + Symbols.Space.Html + combiName + Symbols.Space.Html + extremeName;

            VALTETIAStringItConsistsOf header = new VALTETIAStringItConsistsOf(new List<VALTETIAString>()
            {
                captionName,
                headerInformation
            });
            
            ShearCheckResultsOverviewEC23 shearCheckResultsOverviewTable =
                new ShearCheckResultsOverviewEC23(DocumentSettings, Variables,
                    baseCheckResultVM as ShearResultEC23VM, header);

            return new IHtmlDocumentItem[]
            {
                shearCheckResultsOverviewTable
            };
        }

        protected IHtmlDocumentItem[] ShearResistingPicture()
        {
            // Repeats the guard from Chapter, so this method returns an empty array even when it
            // is called outside that guard.
            if (shearResultVM.ShearCheckVM.ShearModel == null ||
                !shearResultVM.ShearCheckVM.ShearModel.Items.Any())
            {
                return new IHtmlDocumentItem[] { };
            }

            return CreateShearResultPicture();
        }

        protected IHtmlDocumentItem[] ShearBwNote()
        {
            // Only null is checked here. An empty item list makes Any below return false, which
            // leads to the empty array at the end.
            if (shearResultVM.ShearCheckVM.ShearModel == null)
            {
                return new IHtmlDocumentItem[] { };
            }

            // Because && binds tighter than ||, an item triggers the note when it has BwWeakening,
            // has more than one Bw line, or has exactly one line whose length differs from Bw
            // beyond the 0.01 tolerance. For example, one line of length 0.30 with Bw 0.30 adds
            // nothing, while with Bw 0.25 the note appears. An item with no lines and no weakening
            // never triggers it.
            if (shearResultVM.ShearCheckVM.ShearModel.Items.Any(
                    c => c.BwWeakening ||
                         c.BwLines.Count > 1 || c.BwLines.Count == 1 &&
                         !Numeric.AreEquals(c.BwLines[0].Point1.GetDistanceToPoint(c.BwLines[0].Point2), c.Bw, 0.01)
                ))
            {
                return new IHtmlDocumentItem[]
                {
                    new HtmlParagraph(new VALTETIAStringTranslate("GUI_ShearBwNote"), "paragraph-commentary", false)
                };
            }

            return new IHtmlDocumentItem[] { };
        }

        protected IHtmlDocumentItem[] CreateShearResultPicture()
        {
            // Hands the base overload the shear model, TauEd from the detailed result, the picture
            // caption key and Code.EC23.
            return CreateShearResultPicture(shearResultVM.ShearCheckVM.ShearModel,
                shearResultVM.ShearCheckVM.ShearDetailedResult.TauEd, "GUI_ShearResisingPicture", false, Code.EC23);
        }

        protected IHtmlDocumentItem[] ShearVariablesEquation()
        {
            HtmlEquation equation = new ShearVariablesEquationEC23(shearResultVM, documentSettings, Variables);
            // Each equation object is built from the whole result and rendered into a one-item
            // array, which is the shape every section item here returns.
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] VtcdEquation()
        {
            // A Vtcd within 1e-09 of zero drops this equation. VbcdEquation applies the same test
            // to Vbcd.
            if (Precision.IsZero(shearResultVM.ShearCheckVM.ShearDetailedResult.Vtcd, 1e-09))
            {
                return new IHtmlDocumentItem[0];
            }

            HtmlEquation equation = new VtcdEquationEC23(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] VbcdEquation()
        {
            if (Precision.IsZero(shearResultVM.ShearCheckVM.ShearDetailedResult.Vbcd, 1e-09))
            {
                return new IHtmlDocumentItem[0];
            }

            HtmlEquation equation = new VbcdEquationEC23(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] TauEdEquation()
        {
            HtmlEquation equation = new TauEdEquation(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] KvpEquation()
        {
            var shearItemResultDetailedVM = shearResultVM.ShearCheckVM.ShearDetailedResult;

            // Kvp is left out when Acs or VEd is zero within 1e-09, or when Kvp equals 1 within
            // 1e-06. For example, a Kvp of 1.0000005 counts as 1 and is skipped, while 1.01 is
            // rendered.
            if (Precision.IsZero(shearItemResultDetailedVM.Acs, 1e-09) ||
                Precision.IsZero(shearItemResultDetailedVM.VEd, 1e-09) ||
                Numeric.AreEquals(shearItemResultDetailedVM.Kvp, 1d, 1e-06))
            {
                return new IHtmlDocumentItem[0];
            }

            HtmlEquation equation = new KvpEquationEC23(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] TauRdc0Equation()
        {
            HtmlEquation equation = new TauRdc0Equation(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] TauRdcminEquation()
        {
            HtmlEquation equation = new TauRdcminEquation(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] TauRdcEquation()
        {
            HtmlEquation equation = new TauRdcEquation(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] TauRdswEquation()
        {
            HtmlEquation equation = new TauRdswEquation(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] TauRdslEquation()
        {
            HtmlEquation equation = new TauRdslEquation(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] TauRdmaxEquation()
        {
            HtmlEquation equation = new TauRdmaxEquation(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] TauRdEquation()
        {
            HtmlEquation equation = new TauRdEquation(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] VRdEquation()
        {
            HtmlEquation equation = new VRdEquationEC23(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem[] ShearUtEquation()
        {
            HtmlEquation equation = new ShearUtEquationEC23(shearResultVM, documentSettings, Variables);
            return new[] { RenderEquation(equation) };
        }

        /// <summary>
        /// Replaces the base header so the chapter opens with the shear caption, in the
        /// paragraph-main-title style.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Shear_CaptionName"), "paragraph-main-title", false)
            };
        }
    }
}
