/*
 * Builds the Eurocode crack-width chapter of an HTML report from one crack-width check result.
 * Chapter adds sections in a fixed order: the header and summary, the input overview, the internal
 * forces and the imperfection table. It then adds a picture and an equation block for each single
 * result, then the cracked-case totals, the nonconformities and the anchorage results. Each block
 * is a method handed to the writer. The blocks read the shared field crackWidthResultVM, and the
 * per-result blocks also read crackWidthOneResultEC23, which Chapter sets inside its loop. Whether
 * the section is cracked and whether the cross-section has prestressing decide which equations
 * appear.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

using IxveTix;

using System.Collections.Generic;
using System.Linq;

using static HtmlSupport.DocumentHtmlBuilder;

namespace MelnoVex.Document
{
    public class CrackWidthChapterEc23 : CodeDocumentBuilder
    {
        /// <summary>
        /// The check result cast to its Eurocode crack-width type. The chapter takes its shared
        /// values from it, such as IsCracked, Ut, the materials table and the list of single
        /// results.
        /// </summary>
        protected CrackWidthResultEC23VM crackWidthResultVM;
        /// <summary>
        /// The single result currently being written. Chapter assigns it in its loop, and
        /// CrackWidthVoronaiPicture, AddEquationTables and the per-result equation methods read it,
        /// so they reflect whichever result was assigned last.
        /// </summary>
        private CrackWidthOneResultEC23VM crackWidthOneResultEC23;
        public CrackWidthChapterEc23(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.CrackWidthChapter, new CodeTableBuilderSlsEC23(), variables)
        {
            // The as cast yields null instead of throwing when the result is of another type;
            // CrackWidthVoronaiPicture checks for that null.
            crackWidthResultVM = baseCheckResultVM as CrackWidthResultEC23VM;
        }

        public override void Chapter(HtmlSupport.DocumentHtmlBuilder writer)
        {
            //главный раздел 
            writer.AddSection(bookMarkName.MainResult,
                            new HtmlDocumentItems(MainHeader), //заголовок главного раздела
                            new HtmlDocumentItems(GeneralInformation)); //краткая информация
                                                                        //Исходные данные 
            writer.AddSection(bookMarkName.BasicData, 
                                new HtmlDocumentItems(OverViewCrossSectionTable));// обзорная таблица исходных данных
                                                                                  //Внутренние усилия 
            writer.AddSection(bookMarkName.InternalForces,
                                new HtmlDocumentItems(InternalForcesCrackWidthDocumentTable));
            writer.AddSection(bookMarkName.Equations,
                                new HtmlDocumentItems(GeomImperfectionResultTable));
            // Pairs each single result with its position in the list so that the position can
            // become its calculation type.
            foreach (var (value, index) in crackWidthResultVM.CrackWidthOneResultEC23.Select((value, index) => (value, index)))
            {
                crackWidthOneResultEC23 = value;
                // The list position is cast to eCrackWidthCalculationType, so the results must be
                // ordered like the enum's values: the result at index 0 gets the member whose
                // value is 0, and so on. AddEquationTables switches on this value.
                crackWidthOneResultEC23.CrackWidthCalculationType = (eCrackWidthCalculationType)index;
                // Each single result gets its own picture section, followed by its own equation
                // section.
                writer.AddSection(bookMarkName.IntermediateResults,
                                    new HtmlDocumentItems(CrackWidthVoronaiPicture));                                  
                writer.AddSection(bookMarkName.Equations,
                                    new HtmlDocumentItems(AddEquationTables));

            }
            // The summary equations are written only when the section is cracked.
            if (crackWidthResultVM.IsCracked)
            {
                // A single result on a prestressed section gets only the limit and utilization
                // equations. Every other cracked case first gets the short-term and total
                // crack-width paragraphs and equations. For example, one prestressed result adds
                // two sections here, while two results add six.
                if (crackWidthResultVM.CrackWidthOneResultEC23.Count == 1
                    && ExistPrestressing(reinforcedCrossSectionVM))
                {
                    writer.AddSection(bookMarkName.Equations,
                                    new HtmlDocumentItems(WLimCaluclation));
                    writer.AddSection(bookMarkName.Equations,
                                    new HtmlDocumentItems(CrackUtEquation));
                }
                else
                {
                    writer.AddSection(bookMarkName.Equations,
                                        new HtmlDocumentItems(ShortCrackWidthParagraph));
                    writer.AddSection(bookMarkName.Equations,
                                        new HtmlDocumentItems(ShortCrackWidthEquation));
                    writer.AddSection(bookMarkName.Equations,
                                        new HtmlDocumentItems(TotalCrackWidthParagraph));
                    writer.AddSection(bookMarkName.Equations,
                                        new HtmlDocumentItems(TotalCrackWidthEquation));
                    writer.AddSection(bookMarkName.Equations,
                                        new HtmlDocumentItems(WLimCaluclation));
                    writer.AddSection(bookMarkName.Equations,
                                        new HtmlDocumentItems(CrackUtEquation));
                }
               
                
            }

            // These closing sections are written whether or not the section is cracked.
            writer.AddSection(bookMarkName.Nonconformities,
                                new HtmlDocumentItems(NonconformitiesTable));//таблица разрушений

            writer.AddSection(bookMarkName.IntermediateResults,
                                new HtmlDocumentItems(AnchorageSectionResults));
            writer.AddSection(bookMarkName.IntermediateResults,
                                new HtmlDocumentItems(AllTimePointsInitisStressStrainPictureNoParam));

        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrackWidth_CaptionName"), "paragraph-main-title")
            };
        }

        #region --- CrackWidth  -----------------------------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Returns empty when the constructor's cast failed. Otherwise it adds the IZO-scene
        /// picture first, when the response result asks for that presentation, and then the picture
        /// from the standard scene, both for the current single result.
        /// </summary>
        protected IHtmlDocumentItem[] CrackWidthVoronaiPicture()
        {
            if (crackWidthResultVM == null)
            {
                return new IHtmlDocumentItem[] { };
            }

            var list = new List<IHtmlDocumentItem>();

            if (crackWidthResultVM.ResponseResult != null && crackWidthResultVM.ResponseResult.PresentationIZO)
            {
                list.AddRange(CrackWidthVoronaiPicture(sceneCreatorIZO, reinforcedCrossSectionVM, crackWidthOneResultEC23));
            }
            list.AddRange(CrackWidthVoronaiPicture(sceneCreator, reinforcedCrossSectionVM, crackWidthOneResultEC23));
            return list.ToArray();


        }

        private IHtmlDocumentItem[] CrackWidthVoronaiPicture(ResultSceneCreator creator, ReinforcedCrossSectionVM reinforcedCrossSectionVM, CrackWidthOneResultEC23VM crackWidthOneResultEC23)
        {
            // No picture is drawn unless the current result has a defined increment plane of
            // strain; returning an empty array leaves the section without content.
            if (crackWidthOneResultEC23 == null ||
                crackWidthOneResultEC23.ResponseResult == null ||
                crackWidthOneResultEC23.ResponseResult.IncrementPlaneOfStrain == null ||
                crackWidthOneResultEC23.ResponseResult.IncrementPlaneOfStrain.IsDefined == false)
            {
                return new IHtmlDocumentItem[] { };
            }
            string fileName = GeneratePictureNameForDocument(nameof(CrackWidthVoronaiPicture));

            // The width is fixed at 590 and the height comes from stressStrainIzoHeight. The file
            // is written to the settings' temp directory under the generated name.
            var w = 590;
            var h = stressStrainIzoHeight;

            var setting = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, fileName), w, h, documentSettings.PictureType);

            // The image is drawn into the file described by setting before the HtmlPicture that
            // refers to it is created.
            DrawPicture(creator.CreateCrackWidthImageEC23, setting, reinforcedCrossSectionVM, crackWidthOneResultEC23, false);

            // With prestressing, the caption names the governing combination and extreme of the
            // internal forces, followed by the model description. Otherwise the caption is only
            // the translated model description.
            if (ExistPrestressing(reinforcedCrossSectionVM))
            {
                return new IHtmlDocumentItem[] {
                                    new HtmlPicture(setting,
                                    new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrackWidth_GoverningStressResult") + Symbols.Colon.Html + Symbols.Space.Html +
                                    crackWidthResultVM.InternalForcesCrackWidth.CombiName + Symbols.Slash.Html + crackWidthResultVM.InternalForcesCrackWidth.ExtremeName + Symbols.Minus.Html +
                                    crackWidthOneResultEC23.ModelTypeDescr,
                                    "paragraph-table-title")) };
            }
            return new IHtmlDocumentItem[] {
                        new HtmlPicture(setting, new HtmlParagraph(new VALTETIAStringTranslate(crackWidthOneResultEC23.ModelTypeDescr),"paragraph-table-title")) };
        }

        /// <summary>
        /// Builds the equation block for one result. When cracked, it starts with the material
        /// modulus table that matches the calculation type. The variables and crack-occurrence
        /// equations follow in every case, and when cracked the chain from zeta1 through wk comes
        /// after them.
        /// </summary>
        protected IHtmlDocumentItem[] AddEquationTables()
        {
            var list = new List<IHtmlDocumentItem>();

            if (crackWidthResultVM.IsCracked)
            {
                switch (crackWidthOneResultEC23.CrackWidthCalculationType)
                {
                    // A total short-term result uses the non-linear concrete table on a
                    // prestressed section and the elastic table otherwise. A short-term short
                    // result uses elastic, and a long-term long result uses the concrete model
                    // type. Any other type gets no table.
                    case eCrackWidthCalculationType.ShortTermTot:
                        if (ExistPrestressing(reinforcedCrossSectionVM))
                        {
                            list.AddRange(CrossSectionCharacteristicsModulusDocumentTable(EConcreteModelType.eConcrNonLinear));
                        }
                        else
                        {
                            list.AddRange(CrossSectionCharacteristicsModulusDocumentTable(EConcreteModelType.eConcrElastic));
                        }
                        break;
                    case eCrackWidthCalculationType.ShortTermShort:                            
                        list.AddRange(CrossSectionCharacteristicsModulusDocumentTable(EConcreteModelType.eConcrElastic));                           
                        break;
                    case eCrackWidthCalculationType.LongTermLong:                        
                        list.AddRange(CrossSectionCharacteristicsModulusDocumentTable(EConcreteModelType.eConcrConcrete));
                        break;
                    default:
                        break;
                }
            }
             
            // Written for every result, cracked or not.
            list.AddRange(CrackWidthVariablesEquation());
            list.Add(CrackOccursEquation());

            if (crackWidthResultVM.IsCracked)
            {
                list.Add(Zeta1Equation());             
                list.Add(RopeffEquation());
                list.Add(EpscmMinusEpssmEquation());
                list.Add(AddSrMaxEquations());
                list.Add(K1rEquation());
                list.Add(WkEquation());
                // Only the long-term result whose Ut equals the overall Ut adds the limit and
                // long-term utilization equations, so they are tied to the result that governs the
                // utilization.
                if (crackWidthOneResultEC23.CrackWidthCalculationType == eCrackWidthCalculationType.LongTermLong
                    && Equals(crackWidthOneResultEC23.Ut, crackWidthResultVM.Ut))
                {
                    //K surf
                    //Wlim
                    list.AddRange(WLimCaluclation());
                    list.AddRange(CrackUtLongLtEquation());
                }

            }
            return list.ToArray();
        }

        protected IHtmlDocumentItem[] TotalCrackWidthEquation()
        {
            // Both the total and the short crack-width equations are built from the overall
            // result, not from the current single result.
            var totalCrackWidth = new TotalCrackWidthEquation(crackWidthResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[] { RenderEquation(totalCrackWidth) };
        }

        protected IHtmlDocumentItem[] ShortCrackWidthEquation()
        {
            var totalCrackWidth = new ShortShortCrackWidthEquationEC23(crackWidthResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[] { RenderEquation(totalCrackWidth) };
        }

        /// <summary>
        /// These two paragraphs serve as titles, placed before the total and short equations in
        /// Chapter.
        /// </summary>
        private IHtmlDocumentItem[] TotalCrackWidthParagraph()
        {
            return new IHtmlDocumentItem[]{
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrackWidth_GoverningStressResultStLtTot"), "paragraph-table-title")                   
                };
        }

        private IHtmlDocumentItem[] ShortCrackWidthParagraph()
        {
            return new IHtmlDocumentItem[]{
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrackWidth_GoverningStressResutStSt"), "paragraph-table-title")
                };
        }

        protected IHtmlDocumentItem[] CrackWidthVariablesEquation()
        {
            HtmlEquation crackWidth = new CrackWidthVariablesEquationEC23(crackWidthResultVM, crackWidthOneResultEC23, documentSettings, Variables);

            return new IHtmlDocumentItem[] { RenderEquation(crackWidth) };
        }

        protected IHtmlDocumentItem CrackOccursEquation()
        {
            // Built from the overall result's SigmaCt and Fctm_fl, together with the combination
            // and extreme names recorded for the maximum uncracked stress.
            var crackOccurs = new CrackOccursEquationEC23(crackWidthResultVM.SigmaCt, crackWidthResultVM.Fctm_fl, crackWidthResultVM.UncrackedMaxStressCombiName, crackWidthResultVM.UncrackedMaxStressExtremeName,
                                                            documentSettings, Variables);

            return RenderEquation(crackOccurs);
        }

        /// <summary>
        /// Each of the following methods wraps one equation for the current single result in
        /// RenderEquation; WkEquation also passes whether the section has prestressing.
        /// </summary>
        protected IHtmlDocumentItem Zeta1Equation()
        {
            var zeta1Eq = new Zeta1EquationEC23(crackWidthOneResultEC23, documentSettings, Variables);

            return RenderEquation(zeta1Eq);
        }

        protected IHtmlDocumentItem RopeffEquation()
        {
            var ropeff = new RopeffEquationEC23(crackWidthOneResultEC23, documentSettings, Variables);

            return RenderEquation(ropeff);
        }

        protected IHtmlDocumentItem AddSrMaxEquations()
        {
            var srMaxEquation = new SrMaxEquationEc23(crackWidthOneResultEC23, documentSettings, Variables);
            return RenderEquation(srMaxEquation);
        }

        protected IHtmlDocumentItem EpscmMinusEpssmEquation()
        {
            var epscmMinusEpssm = new EpscmMinusEpssmEquationEC23(crackWidthOneResultEC23, documentSettings, Variables);

            return RenderEquation(epscmMinusEpssm);
        }

        protected IHtmlDocumentItem K1rEquation()
        {
            var k1r = new K1rEquationEC23(crackWidthOneResultEC23, documentSettings, Variables);
            return RenderEquation(k1r);
        }

        protected IHtmlDocumentItem WkEquation()
        {            
            var WkEquation = new WkEquationEC23(crackWidthOneResultEC23, documentSettings, Variables, ExistPrestressing(reinforcedCrossSectionVM));

            return RenderEquation(WkEquation);
        }

        protected IHtmlDocumentItem[] CrackUtEquation()
        {
            var utEquation = new CrackUtEquationEC23(crackWidthResultVM, documentSettings, Variables, ExistPrestressing(reinforcedCrossSectionVM));
            return new IHtmlDocumentItem[] { RenderEquation(utEquation) };
        }

        /// <summary>
        /// Returns the k-surf equation and then the limit equation, both built from the overall
        /// result and both added to the list as they are, without RenderEquation.
        /// </summary>
        protected IHtmlDocumentItem[] WLimCaluclation()
        {
            var list = new List<IHtmlDocumentItem>();
            var ksurfEquation = new CrackWidthKSurfEquationEC23(crackWidthResultVM, documentSettings, Variables, ExistPrestressing(reinforcedCrossSectionVM));
            list.Add(ksurfEquation);
            var wlimEquation = new CrackWidthWLimCalEquationEC23(crackWidthResultVM, documentSettings, Variables, ExistPrestressing(reinforcedCrossSectionVM));
            list.Add(wlimEquation);
            return list.ToArray();
        }

        protected IHtmlDocumentItem[] CrackUtShortEquation()
        {
            var utEquation = new CrackUtShortEquationEC23(crackWidthResultVM, documentSettings, Variables, ExistPrestressing(reinforcedCrossSectionVM));
            return new IHtmlDocumentItem[] { RenderEquation(utEquation) };
        }   

        protected IHtmlDocumentItem[] CrackUtLongLtEquation()
        {
            var wlimEquation = new CrackUtLongLtEquationEC23(crackWidthResultVM, documentSettings, Variables, ExistPrestressing(reinforcedCrossSectionVM));
            return new IHtmlDocumentItem[] { RenderEquation(wlimEquation) };
        } 

        /// <summary>
        /// A null filter keeps every row of the materials table; otherwise only rows of that
        /// concrete model type are kept. Each kept row is shallow-copied, and the copy's model type
        /// is set to eConcrNonLinear before its modulus table is built. For example, filtering for
        /// eConcrElastic selects the elastic rows, but their tables are built with eConcrNonLinear.
        /// </summary>
        protected IHtmlDocumentItem[] CrossSectionCharacteristicsModulusDocumentTable(EConcreteModelType? filterModelType = null)
        {
            var list = new List<IHtmlDocumentItem>();
           foreach (var item in crackWidthResultVM.AllMaterialsTable)
            {
                if (!filterModelType.HasValue || item.ConcreteModelType == filterModelType.Value)
                {
                    var modulusResult = (ModulusResultsTableVM)item.ShallowCopy();
                    modulusResult.ConcreteModelType = EConcreteModelType.eConcrNonLinear;
                    var modulus = new Checks.CrossSectionCharacteristicsModulusTable(DocumentSettings, Variables, modulusResult, null, reinforcedCrossSectionVM);

                    list.AddRange(new IHtmlDocumentItem[] { modulus });
                }
            }
            return list.ToArray();
        }

        private IHtmlDocumentItem[] GeomImperfectionResultTable()
        {
            // Without imperfection results the section gets no content.
            if (crackWidthResultVM.GeomImperfectionResults == null)
            {
                return new IHtmlDocumentItem[] { };
            }

            var secondOrderTable = new SecondOrderTableEC23(pictureHandler, documentSettings, codeTableBuilder, Variables, this, crackWidthResultVM.GeomImperfectionResults);

            List<IHtmlDocumentItem> list = new List<IHtmlDocumentItem>();

            list.AddRange(secondOrderTable.CreateTableSLSCombi(null));
            return list.ToArray();
        }
        private IHtmlDocumentItem[] InternalForcesCrackWidthDocumentTable()
        {
            // Delegates to the shared table of all input internal forces.
            return AllInputInternalForcesDocumentTable();
        }
        #endregion
    }
}
