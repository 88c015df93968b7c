/*
 * Builds the fatigue check chapter of an HTML report from a fatigue result view model. Chapter
 * adds sections in a fixed order, and each section is filled by item methods that read the shared
 * fatigueResultECVM and reinforcedCrossSectionVM. Most of those methods return an empty array when
 * their result group (concrete, reinforcement, tendon or shear strut) has no intermediate results,
 * so that group drops out of the report. The results tables and the anchorage and stress–strain
 * items are added without such a check. The two concrete subclasses differ only in the code table
 * builder they pass down, and the EC23 one also swaps the fcd equation.
 */
using MelnoVex.Results;
using MelnoVex;
using HtmlSupport;
using System;
using System.Linq;
using File = System.IO.File;
using Path = System.IO.Path;
using MelnoVex.Document.Checks;
using static MelnoVex.ResultSceneCreator;

namespace MelnoVex.Document
{
    /// <summary>
    /// Shared chapter layout for the fatigue check; subclasses pass in the code table builder and
    /// may override FatigueDetailedFcdEquation, the only virtual item method here.
    /// </summary>
    class FatigueBaseChapter : CodeDocumentBuilder
    {

        /// <summary>
        /// Typed view of the result passed to the constructor; every item method dereferences it
        /// without a null check, so the chapter needs a FatigueResultEcVm as its result.
        /// </summary>
        protected readonly FatigueResultEcVm fatigueResultECVM;

        /// <summary>
        /// Forwards everything to the base builder with the chapter fixed to
        /// EChapter.FatigueChapter, then keeps a typed copy of the result for the item methods.
        /// </summary>
        public FatigueBaseChapter(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables, CodeTableBuilder codeTableBuilder) 
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, EChapter.FatigueChapter, codeTableBuilder, variables)
        {
            // An "as" cast leaves the field null when the result is of another type, and any later
            // item method would then throw.
            fatigueResultECVM = baseCheckResultVM as FatigueResultEcVm;
        }

        /// <summary>
        /// Each AddSection call is written in sequence, so the report follows this call order: main
        /// header and general info, cross-section overview, picture, then per group a header,
        /// results table and equations, then nonconformities, anchorage and stress–strain pictures.
        /// Several sections share the IntermediateResults or Equations bookmark, so one bookmark
        /// can cover more than one block.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult,
                      new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                      new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));

            writer.AddSection(bookMarkName.BasicData,
                new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));

            writer.AddSection(bookMarkName.IntermediateResults,
              new DocumentHtmlBuilder.HtmlDocumentItems(FatigueCrossSectionPicture));

            writer.AddSection(bookMarkName.IntermediateResults,
              new DocumentHtmlBuilder.HtmlDocumentItems(ConcreteSectionHeader),
              new DocumentHtmlBuilder.HtmlDocumentItems(ConcreteFiber),
              new DocumentHtmlBuilder.HtmlDocumentItems(ConcreteIntermediateResultsDocumentTable));

            // The fcd and concrete Ni equations are written as their own section before the
            // accumulated damage header, so for concrete the detailed equations sit between the
            // table and the accumulation.
            writer.AddSection(bookMarkName.Equations,
              new DocumentHtmlBuilder.HtmlDocumentItems(FatigueDetailedFcdEquation),
              new DocumentHtmlBuilder.HtmlDocumentItems(ConcreteFatigueDetailedNiEquation));

            writer.AddSection(bookMarkName.Equations,
              new DocumentHtmlBuilder.HtmlDocumentItems(ConcreteEquationHeader),
              new DocumentHtmlBuilder.HtmlDocumentItems(ConcreteAccumulatedEquation));

            writer.AddSection(bookMarkName.IntermediateResults,
              new DocumentHtmlBuilder.HtmlDocumentItems(ReinforcementSectionHeader),
              new DocumentHtmlBuilder.HtmlDocumentItems(ReinforcementIntermediateResultsDocumentTable));
        

            // Unlike concrete, the reinforcement Ni equation is placed in the same section as, and
            // ahead of, its accumulated header; tendon and shear below use the same pattern.
            writer.AddSection(bookMarkName.Equations,
              new DocumentHtmlBuilder.HtmlDocumentItems(ReinforcementFatigueDetailedNiEquation),
              new DocumentHtmlBuilder.HtmlDocumentItems(ReinforcementEquationHeader),
              new DocumentHtmlBuilder.HtmlDocumentItems(ReinforcementAccumulatedEquation));

            writer.AddSection(bookMarkName.IntermediateResults,
                 new DocumentHtmlBuilder.HtmlDocumentItems(TendonSectionHeader),
                 new DocumentHtmlBuilder.HtmlDocumentItems(TendonIntermediateResultsDocumentTable));


            writer.AddSection(bookMarkName.Equations,
            new DocumentHtmlBuilder.HtmlDocumentItems(TendonFatigueDetailedNiEquation),
            new DocumentHtmlBuilder.HtmlDocumentItems(TendonEquationHeader),
            new DocumentHtmlBuilder.HtmlDocumentItems(TendonAccumulatedEquation));

            writer.AddSection(bookMarkName.IntermediateResults,
            new DocumentHtmlBuilder.HtmlDocumentItems(ShearSectionHeader),
            new DocumentHtmlBuilder.HtmlDocumentItems(ShearStructIntermediateResultsDocumentTable));


            writer.AddSection(bookMarkName.Equations,
            new DocumentHtmlBuilder.HtmlDocumentItems(ShearFatigueDetailedNiEquation),
            new DocumentHtmlBuilder.HtmlDocumentItems(ShearEquationHeader),
            new DocumentHtmlBuilder.HtmlDocumentItems(ShearAccumulatedEquation));

            // Nonconformities come before anchorage and the time-point pictures, so those two
            // items close the chapter.
            writer.AddSection(bookMarkName.Nonconformities,
                new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));

            writer.AddSection(bookMarkName.IntermediateResults,
               new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults));

            writer.AddSection(bookMarkName.IntermediateResults,
                  new DocumentHtmlBuilder.HtmlDocumentItems(AllTimePointsInitisStressStrainPictureNoParam));
        }

        /// <summary>
        /// Replaces the base main header with a single translated fatigue title paragraph.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_FatigueCheckHeader"), "paragraph-main-title", false)
            };
        }

   
        /// <summary>
        /// Only the first concrete result is checked, and the label always ends in ": V1" whatever
        /// the data holds; with no concrete results nothing is written.
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteSectionHeader()
        {
            if (fatigueResultECVM.ConcreteIntermediateResults.FirstOrDefault() != null)
                return new IHtmlDocumentItem[]
                    {
                        new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_Concrete")
                            + ": V1", "paragraph-main-title", false)
                    };

            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// Writes the fiber position of the first concrete result as "[Y;X]", with Y first, using
        /// the point_Y and point_X variables to format each coordinate.
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteFiber()
        {
            var data = fatigueResultECVM.ConcreteIntermediateResults.FirstOrDefault();
            if (data is not null)
            {
                // Y is built before X and is also placed first in the bracket, so swapping these
                // changes the printed order.
                var valueY = new DocumentDoubleValueHtml(Variables.Variable(EnumVariable.point_Y), data.Data.Point.Y);
                var valueX = new DocumentDoubleValueHtml(Variables.Variable(EnumVariable.point_X), data.Data.Point.X);
                var paragraph = new VALTETIAStringTranslate("GUI_Fiber") + " V1: [" + new VALTETIAStringNumber(valueY, EPresentedStrings.Value) +
                    ";" + new VALTETIAStringNumber(valueX, EPresentedStrings.Value) + "]";
                if (paragraph is not null)
                {
                    return new IHtmlDocumentItem[]
                    {
                        new HtmlParagraph(paragraph, "paragraph-main-title", false)
                    };
                }
            }
            return Array.Empty<IHtmlDocumentItem>();
        }


        /// <summary>
        /// Names the reinforcement block after the layer of the first reinforcement result, or
        /// writes the bare title when no layer matches.
        /// </summary>
        protected IHtmlDocumentItem[] ReinforcementSectionHeader()
        {
            var reinfocement = fatigueResultECVM.ReinforcementIntermediateResults.FirstOrDefault();
            if (reinfocement is not null)
            {
                // A layer matches only when both its Id equals the extreme component id and its
                // OwnerId equals the extreme owner id, so equal Ids under a different owner are
                // not confused; Find gives null on no match.
                var layer = reinforcedCrossSectionVM.ReinforcementLayers.Find(x =>
                                                x.Id == reinfocement.Data.IdExtremeComponent
                                                && x.OwnerId == reinfocement.Data.IdOwnerExtreme);
                if (layer is not null)
                    return new IHtmlDocumentItem[]
                        {
                            new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_Reinforcement")
                                + ": " + layer.Name, "paragraph-main-title", false)
                        };
                // Fallback when no layer matched: same title, no name suffix.
                return new IHtmlDocumentItem[]
                        {
                            new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_Reinforcement"), "paragraph-main-title", false)
                        };
            }
            // No reinforcement results means no header at all.
            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// Same pattern as the reinforcement header, but the tendon view model is looked up through
        /// the cross-section view model from the first tendon result.
        /// </summary>
        protected IHtmlDocumentItem[] TendonSectionHeader()
        {
            var tendon = fatigueResultECVM.TendonIntermediateResults.FirstOrDefault();
            if (tendon is not null)
            {
                var tendonVm = reinforcedCrossSectionVM.GetTendonVM4Fatigue(tendon);
                if (tendonVm is not null)
                    return new IHtmlDocumentItem[]
                        {
                            new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_Tendons")
                                + ": " + tendonVm.Name, "paragraph-main-title", false)
                        };
                // Fallback title without a tendon name when the lookup returns null.
                return new IHtmlDocumentItem[]
                        {
                            new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_Tendons"), "paragraph-main-title", false)
                        };
            }
            return Array.Empty<IHtmlDocumentItem>();
        }


        /// <summary>
        /// The shear header shows the strut item Id only when the item exists and its Id is
        /// positive; for example Id 0 or a missing item gives the plain title, while Id 4 gives the
        /// title followed by ": 4".
        /// </summary>
        protected IHtmlDocumentItem[] ShearSectionHeader()
        {
            if (fatigueResultECVM.ShearStructIntermediateResults.Any())
            {
                if (fatigueResultECVM.ShearItemVM is not null && fatigueResultECVM.ShearItemVM.Id > 0)
                    return new IHtmlDocumentItem[]
                        {
                            new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_ShearStrut")
                                + ": " + fatigueResultECVM.ShearItemVM.Id.ToString()
                                , "paragraph-main-title", false)
                        };
                return new IHtmlDocumentItem[]
                        {
                            new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_ShearStrut"), "paragraph-main-title", false)
                        };
            }
            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// The four accumulated damage headers below share one rule: a title paragraph when the
        /// matching result group has any entry, otherwise nothing.
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteEquationHeader()
        {
            if (fatigueResultECVM.ConcreteIntermediateResults.Any())
                return new IHtmlDocumentItem[]
                    {
                        new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_Accumulated_Concrete")
                            , "paragraph-main-title", false)
                    };
            
            return Array.Empty<IHtmlDocumentItem>();
        }


        protected IHtmlDocumentItem[] ReinforcementEquationHeader()
        {
            if (fatigueResultECVM.ReinforcementIntermediateResults.Any())
                return new IHtmlDocumentItem[]
                    {
                        new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_Accumulated_Reinforcement"), "paragraph-main-title", false)
                    };
            
            return Array.Empty<IHtmlDocumentItem>();
        }

        protected IHtmlDocumentItem[] TendonEquationHeader()
        {
            if (fatigueResultECVM.TendonIntermediateResults.Any())
                return new IHtmlDocumentItem[]
                    {
                        new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_Accumulated_Tendons"), "paragraph-main-title", false)
                    };
            
            return Array.Empty<IHtmlDocumentItem>();
        }

        protected IHtmlDocumentItem[] ShearEquationHeader()
        {
            if (fatigueResultECVM.ShearStructIntermediateResults.Any())
                return new IHtmlDocumentItem[]
                    {
                        new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_Accumulated_ShearStruct"), "paragraph-main-title", false)
                    };
            
            return Array.Empty<IHtmlDocumentItem>();
        }


        /// <summary>
        /// The four table methods always return exactly one FatigueResultsTable, even for an empty
        /// group; the EFatiguePresentations value chooses which group the table shows, and all
        /// share the same translated title.
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteIntermediateResultsDocumentTable()
        {
            var titleHeader = new VALTETIAStringTranslate("GUI_Fatigue_DamageDueToSingleFatigueCombinations");
            var item = new FatigueResultsTable(DocumentSettings, Variables, fatigueResultECVM, titleHeader, EFatiguePresentations.Concrete);
            return new IHtmlDocumentItem[] { item };
        }

        protected IHtmlDocumentItem[] ReinforcementIntermediateResultsDocumentTable()
        {
            var titleHeader = new VALTETIAStringTranslate("GUI_Fatigue_DamageDueToSingleFatigueCombinations");
            var item = new FatigueResultsTable(DocumentSettings, Variables, fatigueResultECVM, titleHeader, EFatiguePresentations.Reinforcement);
            return new IHtmlDocumentItem[] { item };
        }


        protected IHtmlDocumentItem[] TendonIntermediateResultsDocumentTable()
        {
            var titleHeader = new VALTETIAStringTranslate("GUI_Fatigue_DamageDueToSingleFatigueCombinations");
            var item = new FatigueResultsTable(DocumentSettings, Variables, fatigueResultECVM, titleHeader, EFatiguePresentations.Tendon);
            return new IHtmlDocumentItem[] { item };
        }

        protected IHtmlDocumentItem[] ShearStructIntermediateResultsDocumentTable()
        {
            var titleHeader = new VALTETIAStringTranslate("GUI_Fatigue_DamageDueToSingleFatigueCombinations");
            var item = new FatigueResultsTable(DocumentSettings, Variables, fatigueResultECVM, titleHeader, EFatiguePresentations.ShearStruct);
            return new IHtmlDocumentItem[] { item };
        }

        /// <summary>
        /// The four Ni equation methods render a FatigueDetailedNiEquation for their group only
        /// when that group has results; the presentation value tells the equation which group to
        /// read from the shared result.
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteFatigueDetailedNiEquation()
        {
            if(fatigueResultECVM.ConcreteIntermediateResults.Any())
            {
                var equation = new FatigueDetailedNiEquation(fatigueResultECVM, DocumentSettings, Variables, EFatiguePresentations.Concrete);
                return new IHtmlDocumentItem[] { RenderEquation(equation) };
            }
            return Array.Empty<IHtmlDocumentItem>();
        }

        protected IHtmlDocumentItem[] ReinforcementFatigueDetailedNiEquation()
        {
            if (fatigueResultECVM.ReinforcementIntermediateResults.Any())
            {
                var equation = new FatigueDetailedNiEquation(fatigueResultECVM, DocumentSettings, Variables, EFatiguePresentations.Reinforcement);
                return new IHtmlDocumentItem[] { RenderEquation(equation) };
            }
            return Array.Empty<IHtmlDocumentItem>();

        }

        protected IHtmlDocumentItem[] TendonFatigueDetailedNiEquation()
        {
            if (fatigueResultECVM.TendonIntermediateResults.Any())
            {
                var equation = new FatigueDetailedNiEquation(fatigueResultECVM, DocumentSettings, Variables, EFatiguePresentations.Tendon);
                return new IHtmlDocumentItem[] { RenderEquation(equation) };
            }
            return Array.Empty<IHtmlDocumentItem>();

        }

        protected IHtmlDocumentItem[] ShearFatigueDetailedNiEquation()
        {

            if (fatigueResultECVM.ShearStructIntermediateResults.Any())
            {
                var equation = new FatigueDetailedNiEquation(fatigueResultECVM, DocumentSettings, Variables, EFatiguePresentations.ShearStruct);
                return new IHtmlDocumentItem[] { RenderEquation(equation) };
            }
            return Array.Empty<IHtmlDocumentItem>();

        }

        /// <summary>
        /// Base fcd equation, shown only when concrete results exist; FatigueEc23Chapter overrides
        /// this to use the EC23 form, and Chapter calls it through the virtual slot.
        /// </summary>
        protected virtual IHtmlDocumentItem[] FatigueDetailedFcdEquation()
        {
            if (fatigueResultECVM.ConcreteIntermediateResults.Any())
            {
                var equation = new FatigueDetailedFcdEquation(fatigueResultECVM, DocumentSettings, Variables);
                return new IHtmlDocumentItem[] { RenderEquation(equation) };
            }
            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// Renders the accumulated damage from the concrete damage sum and the cycle data of every
        /// concrete result, taken in result order.
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteAccumulatedEquation()
        {
            if (fatigueResultECVM.ConcreteIntermediateResults.Any())
            {
                var equation = new FatigueAccumulationEquation(fatigueResultECVM.SumationOfDamages.Concrete,
                fatigueResultECVM.ConcreteIntermediateResults.Select(x => x.DataCycles), DocumentSettings, Variables);
                // A NaN sum leaves the equation without the Ni notation; for example a sum of 0.35
                // yields the equation followed by the Ni explanation, while NaN yields the
                // equation alone.
                if (double.IsNaN(fatigueResultECVM.SumationOfDamages.Concrete))
                    return new IHtmlDocumentItem[] { RenderEquation(equation) };
                return new IHtmlDocumentItem[] { RenderEquation(equation), Notations() };
            }
            return Array.Empty<IHtmlDocumentItem>();
        }


        /// <summary>
        /// Same accumulation scheme as concrete, fed by the reinforcement layer sum and the
        /// reinforcement cycle data.
        /// </summary>
        protected IHtmlDocumentItem[] ReinforcementAccumulatedEquation()
        {
            if (fatigueResultECVM.ReinforcementIntermediateResults.Any())
            {
                var equation = new FatigueAccumulationEquation( fatigueResultECVM.SumationOfDamages.ReinfLayers,
                    fatigueResultECVM.ReinforcementIntermediateResults.Select(x => x.DataCycles), DocumentSettings, Variables);
                // NaN reinforcement sum: equation only, no notation.
                if (double.IsNaN(fatigueResultECVM.SumationOfDamages.ReinfLayers))
                    return new IHtmlDocumentItem[] { RenderEquation(equation) };
                return new IHtmlDocumentItem[] { RenderEquation(equation), Notations() };
            }
            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// Tendon variant: tendon damage sum plus the cycle data of each tendon result.
        /// </summary>
        protected IHtmlDocumentItem[] TendonAccumulatedEquation()
        {
            if (fatigueResultECVM.TendonIntermediateResults.Any())
            {
                var equation = new FatigueAccumulationEquation( fatigueResultECVM.SumationOfDamages.Tendon,
                                    fatigueResultECVM.TendonIntermediateResults.Select(x => x.DataCycles), DocumentSettings, Variables);
                // NaN tendon sum: equation only, no notation.
                if (double.IsNaN(fatigueResultECVM.SumationOfDamages.Tendon))
                    return new IHtmlDocumentItem[] { RenderEquation(equation) };
                return new IHtmlDocumentItem[] { RenderEquation(equation), Notations() };
            }
            return Array.Empty<IHtmlDocumentItem>();
        }


        /// <summary>
        /// Shear variant: the ShearStrut sum paired with the shear strut results' cycle data.
        /// </summary>
        protected IHtmlDocumentItem[] ShearAccumulatedEquation()
        {
            if (fatigueResultECVM.ShearStructIntermediateResults.Any())
            {
                var equation = new FatigueAccumulationEquation(fatigueResultECVM.SumationOfDamages.ShearStrut,
                                fatigueResultECVM.ShearStructIntermediateResults.Select(x => x.DataCycles), DocumentSettings, Variables);
                // NaN shear sum: equation only, no notation.
                if (double.IsNaN(fatigueResultECVM.SumationOfDamages.ShearStrut))
                    return new IHtmlDocumentItem[] { RenderEquation(equation) };
                return new IHtmlDocumentItem[] { RenderEquation(equation), Notations() };
            }
            return Array.Empty<IHtmlDocumentItem>();
        }


        /// <summary>
        /// Draws the fatigue cross-section overview image, or nothing when the result carries any
        /// of the five listed nonconformity ids.
        /// </summary>
        private IHtmlDocumentItem[] FatigueCrossSectionPicture()
        {
            // A single matching nonconformity is enough to drop the picture; the order of the ids
            // does not matter.
            if (fatigueResultECVM.Nonconformities.Where(x => x.Id == Nonconformities.ENonconformityId.E332 
                                                     || x.Id == Nonconformities.ENonconformityId.E339 
                                                     || x.Id == Nonconformities.ENonconformityId.E341 
                                                     || x.Id == Nonconformities.ENonconformityId.E343 
                                                     || x.Id == Nonconformities.ENonconformityId.N346).Any())
                return Array.Empty<IHtmlDocumentItem>();

            // The file name is made by the base helper and placed under the document's temp
            // directory, so the picture is written there before HtmlPicture refers to it.
            var pictureName = GeneratePictureNameForDocument("FatigueCrossSectionPicture");
            // Fixed picture size of 350 by 150 in the units SvgCreatorSetting uses.
            var width = 350;
            var heigth = 150;
            var defaultSVGSettings = new SvgCreatorSetting(Path.Combine(DocumentSettings.IO.TempDirectory.FullName, pictureName),
                                    width, heigth, DocumentSettings.PictureType);
            // The scene creator's fatigue cross-section method is passed as a delegate to
            // DrawPicture, which calls it with these settings, the cross-section and the fatigue
            // result.
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, BaseResultVM, string>(sceneCreator.CreateCrossSectionFatigueEcCheck),
                defaultSVGSettings, reinforcedCrossSectionVM, fatigueResultECVM);
            // The picture item reuses the same settings object so it points at the file just
            // drawn, captioned with the translated overview title.
            return new IHtmlDocumentItem[]
            {
                new HtmlPicture(defaultSVGSettings,
                     new HtmlParagraph(new VALTETIAStringTranslate("GUI_Fatigue_OverView"),
                         "paragraph-table-title", false))
            };
        }

        /// <summary>
        /// Explanation paragraph for the ni variable, added after each accumulated equation whose
        /// damage sum is not NaN.
        /// </summary>
        private IHtmlDocumentItem Notations()
        {
            return new HtmlExplanation(Variables.Variable(EnumVariable.ni), "paragraph-commentary");
        }
    }

   
    /// <summary>
    /// Fatigue chapter that uses CodeTableBuilderEC23 and replaces only the fcd equation; all other
    /// items and their order come from the base class.
    /// </summary>
    class FatigueEc23Chapter : FatigueBaseChapter
    {
        public FatigueEc23Chapter(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables, new CodeTableBuilderEC23())
        {
           
        }

        /// <summary>
        /// Same presence check as the base method, but renders FatigueDetailedFcdEquationEc23.
        /// </summary>
        protected override IHtmlDocumentItem[] FatigueDetailedFcdEquation()
        {
            if (fatigueResultECVM.ConcreteIntermediateResults.Any())
            {
                var equation = new FatigueDetailedFcdEquationEc23(fatigueResultECVM, DocumentSettings, Variables);
                return new IHtmlDocumentItem[] { RenderEquation(equation) };
            }
            return Array.Empty<IHtmlDocumentItem>();
        }
    }

    /// <summary>
    /// Fatigue chapter that keeps every base item unchanged and only supplies CodeTableBuilderEc2
    /// as its code table builder.
    /// </summary>
    class FatigueEcChapter : FatigueBaseChapter
    {
        public FatigueEcChapter(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables, new CodeTableBuilderEc2())
        {

        }
    }
}
