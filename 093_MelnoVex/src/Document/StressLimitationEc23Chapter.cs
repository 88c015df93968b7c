/*
 * Builds the Eurocode stress-limitation chapter of an HTML report by handing a fixed series of
 * sections to a DocumentHtmlBuilder; the content of each section comes from a method of this class
 * or its base that returns HTML items. The main path selects result lines from
 * stressLimitationResultVM.ResultTable by check type. With prestressing, lines are grouped by
 * combination and model type. Without it, the concrete, reinforcement and creep checks are each
 * shown either as one base line, or as a base line plus short-total, short-long and long sub-lines
 * whose stresses are collected into a final sum equation. Stress-strain pictures appear only when
 * a line's strain planes are defined and not all zero. Each equation object is rendered through
 * RenderEquation and draws on the cross-section, result, settings and Variables held by the base
 * class.
 */
using MelnoVex.Document.Checks;
using System;
using System.Collections.Generic;
using HtmlSupport;
using MelnoVex.Results;
using IxveTix;
using System.Linq;

namespace MelnoVex.Document
{
    /// <summary>
    /// Limitation tensions Eurocode Document
    /// </summary>
    public class StressLimitationEc23Chapter : StressLimitationBaseChapter
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="StressLimitationEc23Chapter" /> class with a picture handler,
        /// the document settings as well as a reinforced concrete section and a calculation result.
        /// </summary>
        /// <param name="pictureHandler">An object [in] responsible for business processing with picture.</param>
        /// <param name="documentSettings">Document settings [in].</param>
        /// <param name="reinforcedCrossSectionVM">The reinforced concrete section being evaluated [in].</param>
        /// <param name="baseCheckResultVM">The calculation result [in].</param>
        /// <param name="variables">The document variables [in].</param>
        public StressLimitationEc23Chapter( PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables)
                                                : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, new CodeTableBuilderSlsEC23(), variables)
        {
           
        }
 

        
        #region Chapter

        /// <summary>
        /// Document generation.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            // PARTIE 1 : Principaux Résultats
            writer.AddSection(bookMarkName.MainResult,
                    new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                    new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation)
                );

            // PARTIE 2: étude SLS
            // Données de base
            writer.AddSection(bookMarkName.BasicData,
                    new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable)
                );

            // sollicitations totales
            writer.AddSection(bookMarkName.InternalForces,
                    new DocumentHtmlBuilder.HtmlDocumentItems(InternalForcesStressLimitDocumentTable)
                );

            // IV Imperfections géométriques
            writer.AddSection(bookMarkName.Equations,
                    new DocumentHtmlBuilder.HtmlDocumentItems(GeomImperfectionResultTable)
                 );

            // Equations Finales
            writer.AddSection(bookMarkName.IntermediateResults,
                  new DocumentHtmlBuilder.HtmlDocumentItems(FibreStateCrack)
              );

            // A second section under the same IntermediateResults bookmark. Several sections share
            // that bookmark, and the order of the AddSection calls sets the order in the document.
            // Here, the per-article results are followed by the maximum stressing block and the
            // after-transfer block. Each of those two yields no items when its tendon check line
            // is absent.
            writer.AddSection(bookMarkName.IntermediateResults,
                    new DocumentHtmlBuilder.HtmlDocumentItems(ResultsDocumentTableByArticles),
                    new DocumentHtmlBuilder.HtmlDocumentItems(AddMaximumStressForce),
                    new DocumentHtmlBuilder.HtmlDocumentItems(AddPrestressForceCheck)
                 );
            // VI Non-conformités
            writer.AddSection(bookMarkName.Nonconformities,
                    new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable)
                 );

            //Anchoring
            writer.AddSection(bookMarkName.IntermediateResults,
                   new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults)
               );

            // Stress-Strain picture
            writer.AddSection(bookMarkName.IntermediateResults,
                   new DocumentHtmlBuilder.HtmlDocumentItems(AllTimePointsInitisStressStrainPictureNoParam)
               );

        }
        #endregion


        #region Document elements
        /// <summary>
        /// Creats the array of html equation items to show checks by articles.
        /// </summary>
        /// <returns>The array of html items.</returns>
        protected override IHtmlDocumentItem[] ResultsDocumentTableByArticles()
        {
            // Items are appended in a fixed order: concrete, then reinforcement, then the creep
            // check, so the report order follows the order of the three branches below.
            var items = new List<IHtmlDocumentItem>();
            // Each flag is true when at least one of the three sub-lines (short-total, short-long,
            // long) exists with an IdCompoment above -1; see IsShortLongCalculated.
            bool hasConcreteShortLong = IsShortLongCalculated(stressLimitationResultVM, EStressLimitCheckTypeEC23.eConcrete_table_9_2_ShortTot, EStressLimitCheckTypeEC23.eConcrete_table_9_2_ShortLong, EStressLimitCheckTypeEC23.eConcrete_table_9_2_Long);
            bool hasReinfShortLong = IsShortLongCalculated(stressLimitationResultVM, EStressLimitCheckTypeEC23.eReinf_table_9_1_ShortTot, EStressLimitCheckTypeEC23.eReinf_table_9_1_ShortLong, EStressLimitCheckTypeEC23.eReinf_table_9_1_Long);
            bool hasnonLinearIterativeShortLong = IsShortLongCalculated(stressLimitationResultVM, EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_ShortTot, EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_ShortLong ,EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_Long);

            // With any prestressing, the whole per-article layout is replaced by the
            // combination/model-type grouping of ResultsDocumentTableByArticlesGeneral, and none
            // of the branches below run.
            if (ExistPrestressing(reinforcedCrossSectionVM))
                return ResultsDocumentTableByArticlesGeneral();

            // Each check type falls back to AddBaseResultOnly when none of its sub-lines was
            // calculated, so a check is shown either in short/long form or as a single line, never
            // both.
            if (hasConcreteShortLong)
                AddShortLongTermResults(stressLimitationResultVM, EStressLimitCheckTypeEC23.eConcrete_table_9_2, EStressLimitCheckTypeEC23.eConcrete_table_9_2_ShortTot, EStressLimitCheckTypeEC23.eConcrete_table_9_2_ShortLong, EStressLimitCheckTypeEC23.eConcrete_table_9_2_Long, items);
            else
                AddBaseResultOnly(stressLimitationResultVM, EStressLimitCheckTypeEC23.eConcrete_table_9_2, items);

            if (hasReinfShortLong)
                AddShortLongTermResults(stressLimitationResultVM, EStressLimitCheckTypeEC23.eReinf_table_9_1, EStressLimitCheckTypeEC23.eReinf_table_9_1_ShortTot, EStressLimitCheckTypeEC23.eReinf_table_9_1_ShortLong, EStressLimitCheckTypeEC23.eReinf_table_9_1_Long, items);
            else
                AddBaseResultOnly(stressLimitationResultVM, EStressLimitCheckTypeEC23.eReinf_table_9_1, items);

            if (hasnonLinearIterativeShortLong)
                AddShortLongTermResults(stressLimitationResultVM, EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep, EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_ShortTot, EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_ShortLong, EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_Long, items);
            else
                AddBaseResultOnly(stressLimitationResultVM, EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep, items);

            // The array may be empty when none of the three base lines is in the result table.
            return items.ToArray();
        }

        /// <summary>
        /// Lays out one check in short/long form: up to three picture blocks (short-total,
        /// short-long, long), then the base line's results table, the modulus equations, the
        /// variables and the check equation, and finally a sum equation fed with the Sigma values
        /// collected from the blocks that were shown.
        /// </summary>
        private void AddShortLongTermResults(StressLimitationResultVM resultVM, EStressLimitCheckTypeEC23 baseType, EStressLimitCheckTypeEC23 shortTotType, EStressLimitCheckTypeEC23 shortLongType, EStressLimitCheckTypeEC23 longType, List<IHtmlDocumentItem> items)
        {
            // FirstOrDefault yields null when a check type has no line. A missing sub-line is
            // rejected by IsValidShortLongResultLine, whereas the base line is passed on to the
            // tables below as is.
            var baseResultLine = resultVM.ResultTable.FirstOrDefault(c => (c as StressLimitationResultsLineEC23VM).CheckType == baseType);
            var shortTotResultLine = resultVM.ResultTable.FirstOrDefault(c => (c as StressLimitationResultsLineEC23VM).CheckType == shortTotType);
            var shortLongResultLine = resultVM.ResultTable.FirstOrDefault(c => (c as StressLimitationResultsLineEC23VM).CheckType == shortLongType);
            var longResultLine = resultVM.ResultTable.FirstOrDefault(c => (c as StressLimitationResultsLineEC23VM).CheckType == longType);

            // Collects the Sigma of each valid sub-line. A field stays at its default when its
            // sub-line is invalid, and the sum equation at the end receives it that way.
            var shortLongTerms = new ShortLongTermValues();
            //shirt total
            if (IsValidShortLongResultLine(shortTotResultLine))
            {
                // The maximum-stress title is emitted only inside the short-total block. If that
                // sub-line is invalid, the short-long and long blocks appear without this title.
                var maxStressHeader = GetMaxStressHeader(baseType);
                items.Add(new HtmlParagraph(maxStressHeader, "paragraph-table-title"));

                // The sub-line headers differ only by their tag: short effect of total load here,
                // short effect of long load and long effect of long load in the next two blocks.
                items.Add(GetStressStrainPictureHeaderShortLong(shortTotResultLine, nameof(Tags.GUI_ShortEffectTotLoad)));
                // The two short-load blocks list only short-term material tables, while the long
                // block below filters on long-term ones.
                items.AddRange(CrossSectionCharacteristicsModulusDocumentTable(filterModelType: EConcreteModelType.eShortTerm));
                StressLimitationStressStrainPicture(items, shortTotResultLine);
                // Example: a short-total Sigma of 8.5 is stored in sigmaStTot and later passed to
                // the sum equation through shortLongTerms.
                shortLongTerms.sigmaStTot = shortTotResultLine.Sigma;
            }

            //short long
            if (IsValidShortLongResultLine(shortLongResultLine))
            {
                items.Add(GetStressStrainPictureHeaderShortLong(shortLongResultLine, nameof(Tags.GUI_ShortEffectLongLoad)));
                items.AddRange(CrossSectionCharacteristicsModulusDocumentTable(filterModelType: EConcreteModelType.eShortTerm));
                StressLimitationStressStrainPicture(items, shortLongResultLine);
                shortLongTerms.sigmaStLt = shortLongResultLine.Sigma;
            }

            //long
            if (IsValidShortLongResultLine(longResultLine))
            {
                items.Add(GetStressStrainPictureHeaderShortLong(longResultLine, nameof(Tags.GUI_LongEffectLongLoad)));
                items.AddRange(CrossSectionCharacteristicsModulusDocumentTable(filterModelType: EConcreteModelType.eLongTerm));
                StressLimitationStressStrainPicture(items, longResultLine);
                shortLongTerms.sigmaLtLt = longResultLine.Sigma;
            }

            //resutls table
            items.AddRange(ResultsDocumentTable(new List<StressLimitationResultsLineVM>() { baseResultLine }));
            // The Ecm equation is tied to the short-total check type and the effective-modulus
            // equation below to the long check type, so each modulus is drawn for the stiffness it
            // belongs to.
            items.AddRange(StressLimEC23EcmEquation(shortTotType));
            items.AddRange(StressLimEC23EcEffEquation(longType));
            items.AddRange(StressLimitationVariablesEquation(new List<StressLimitationResultsLineVM>() { baseResultLine }));
            items.AddRange(AddEquations(new List<StressLimitationResultsLineVM>() { baseResultLine }));
            // The sum equation combines the base line with the stresses collected above; it is
            // added even when none of the sub-lines was valid.
            items.Add(AddEquationsShortLongTerm(baseResultLine as StressLimitationResultsLineEC23VM, shortLongTerms));
        }

        /// <summary>
        /// Only the creep check gets the quasi-permanent combination title; every other check type,
        /// including concrete, reinforcement and tendon checks, gets the characteristic combination
        /// title.
        /// </summary>
        private VALTETIAString GetMaxStressHeader(EStressLimitCheckTypeEC23 baseType)
        {
            if (baseType == EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep)
                return new VALTETIAStringTranslate(nameof(Tags.GUI_MaximumStressQPCombi));
            else
                return new VALTETIAStringTranslate(nameof(Tags.GUI_MaximumStressCharCombi));
        }

        /// <summary>
        /// Composes a picture header from three parts: the translated stiffness tag, the line's
        /// combination name and its extreme name, which is shown untranslated.
        /// GetHtmlParagraphFromNames then turns these parts into the paragraph.
        /// </summary>
        protected HtmlParagraph GetStressStrainPictureHeaderShortLong(StressLimitationResultsLineVM firstLine, String shortLongStiffness)
        {
            var combiName = new VALTETIAStringTranslate(shortLongStiffness);
            var names = new Names(combiName, firstLine.CombiName, new VALTETIAStringDoesNotTranslate(firstLine.ExtremeName));

            return GetHtmlParagraphFromNames(names);
        }

        /// <summary>
        /// Prestressed layout. Lines without ResponseResults are dropped, the rest are grouped by
        /// combination name and then by model type, and each model group gets an optional picture
        /// followed by its results table, variables and equations.
        /// </summary>
        protected virtual IHtmlDocumentItem[] ResultsDocumentTableByArticlesGeneral()
        {
            var items = new List<IHtmlDocumentItem>();
            // GetCombinationName(true) is the grouping key here, while the geometric imperfection
            // table groups with false. The order of the groups follows the first appearance of
            // each key in ResultTable.
            var allLines = stressLimitationResultVM.ResultTable.Where(c => c.ResponseResults != null).GroupBy(x => x.GetCombinationName(true));

            for (int i = 0; i < allLines.Count(); i++)
            {
                var combiGroup = allLines.ElementAt(i);

                // Within one combination, lines are split again by ResponseResults.ModelType, so
                // each model type gets its own table.
                var groupByModel = combiGroup.GroupBy(c => c.ResponseResults.ModelType);
                for (int j = 0; j < groupByModel.Count(); j++)
                {
                    var modelGroup = groupByModel.ElementAt(j);

                    //graph if incrementPlaneOfStrain is not 0 
                    var firstResultLine = modelGroup.FirstOrDefault();
                    // Only the first line of a model group decides whether that group gets a
                    // picture, and only if its incremental plane of strain exists and is defined.
                    if (firstResultLine != null && firstResultLine.ResponseResults.IncrementPlaneOfStrain != null && firstResultLine.ResponseResults.IncrementPlaneOfStrain.IsDefined)
                    {
                        // A picture is drawn when the incremental plane is non-zero, or when any
                        // component's initial plane (Item2) is non-zero. Example: a zero increment
                        // with one non-zero initial plane still draws it.
                        var hasIncrementalPlane = !firstResultLine.ResponseResults.IncrementPlaneOfStrain.IsZero || firstResultLine.ResponseResults.AllComponentsInitialPlaneOfStrain.Exists(c => !c.Item2.IsZero);

                        if (hasIncrementalPlane)
                        {
                            var maxStressHeader = GetMaxStressHeader((firstResultLine as StressLimitationResultsLineEC23VM).CheckType);
                            // Example: an extreme name "Max" with a model description "Long" gives
                            // the header "Max-Long"; an empty description leaves just "Max".
                            var header = string.IsNullOrEmpty(firstResultLine.ModelTypeDescr) ? firstResultLine.ExtremeName : $"{firstResultLine.ExtremeName}-{firstResultLine.ModelTypeDescr}";
                            var names = new Names(maxStressHeader, firstResultLine.CombiName, new VALTETIAStringDoesNotTranslate(header));
                            items.Add(GetHtmlParagraphFromNames(names));
                            // No model filter here, so every material modulus table is listed
                            // above the picture.
                            items.AddRange(CrossSectionCharacteristicsModulusDocumentTable());
                            StressLimitationStressStrainPicture(items, firstResultLine);
                        }
                    }

                    //resutls table
                    items.AddRange(ResultsDocumentTable(modelGroup.ToList()));
                    // The results table, variables and equations are written for every model
                    // group, whether or not it got a picture.
                    items.AddRange(StressLimitationVariablesEquation(modelGroup.ToList()));
                    // After the equations, an empty row is added after every model group except
                    // the last group of the last combination. Example: 2 combinations with 2 model
                    // types each give 4 groups and 3 empty rows.
                    items.AddRange(AddEquations(modelGroup.ToList()));

                    //add empty row between combinations
                    if (i < allLines.Count() - 1 || j < groupByModel.Count()-1)
                        items.AddRange(AddEmptyRow());
                }
            }

           

            return items.ToArray();
        }

        /// <summary>
        /// A sub-line counts as shown only if it exists, has an IdCompoment above -1, and has a
        /// defined incremental plane of strain; it also needs either that plane or some component's
        /// initial plane to be non-zero.
        /// </summary>
        private bool IsValidShortLongResultLine(StressLimitationResultsLineVM resultLine)
        {
            if (resultLine != null && resultLine.IdCompoment > -1 
                && resultLine.ResponseResults.IncrementPlaneOfStrain != null
                && resultLine.ResponseResults.IncrementPlaneOfStrain.IsDefined)
            {
                // When the incremental plane is zero, the initial planes decide; when it is
                // non-zero, the line is valid directly. An all-zero set of planes is rejected, so
                // no empty picture is drawn.
                return resultLine.ResponseResults.IncrementPlaneOfStrain.IsZero 
                    ? resultLine.ResponseResults.AllComponentsInitialPlaneOfStrain.Exists(c => !c.Item2.IsZero) : true;
            }
            return false;
        }

        /// <summary>
        /// Single-line form of a check. If the base line is missing, nothing is added for that
        /// check type.
        /// </summary>
        private void AddBaseResultOnly(StressLimitationResultVM resultVM, EStressLimitCheckTypeEC23 baseType, List<IHtmlDocumentItem> items)
        {
            var baseResultLine = resultVM.ResultTable.FirstOrDefault(c => (c as StressLimitationResultsLineEC23VM).CheckType == baseType);
            if (baseResultLine == null)
                return;

            //graph if incrementPlaneOfStrain is not 0 
            if (baseResultLine.ResponseResults.IncrementPlaneOfStrain != null && baseResultLine.ResponseResults.IncrementPlaneOfStrain.IsDefined)
            {
                // Same test as in the general layout: draw when the incremental plane or any
                // component's initial plane is non-zero.
                var hasIncrementalPlane = !baseResultLine.ResponseResults.IncrementPlaneOfStrain.IsZero || baseResultLine.ResponseResults.AllComponentsInitialPlaneOfStrain.Exists(c => !c.Item2.IsZero);
                if (hasIncrementalPlane)
                {
                    // The title is derived from the line's own CheckType, so a creep base line
                    // gets the quasi-permanent title.
                    var maxStressHeader = GetMaxStressHeader((baseResultLine as StressLimitationResultsLineEC23VM).CheckType);
                    items.Add(new HtmlParagraph(maxStressHeader, "paragraph-table-title"));

                    // Even a single base line is headed as a short effect of total load and listed
                    // with short-term material tables only.
                    items.Add(GetStressStrainPictureHeaderShortLong(baseResultLine, nameof(Tags.GUI_ShortEffectTotLoad)));
                    items.AddRange(CrossSectionCharacteristicsModulusDocumentTable(filterModelType: EConcreteModelType.eShortTerm));
                    // The picture is appended after its header and tables, inside the same items
                    // list.
                    StressLimitationStressStrainPicture(items, baseResultLine);
                }
            }

            //resutls table
            items.AddRange(ResultsDocumentTable(new List<StressLimitationResultsLineVM>() { baseResultLine }));
            // The variables and equations are added whether or not a picture was drawn above.
            items.AddRange(StressLimitationVariablesEquation(new List<StressLimitationResultsLineVM>() { baseResultLine }));
            items.AddRange(AddEquations(new List<StressLimitationResultsLineVM>() { baseResultLine }));
        }

        /// <summary>
        /// The sub-lines are looked up by check type; the method reports whether any of the three
        /// was calculated, which decides between the short/long layout and the single-line layout.
        /// </summary>
        private bool IsShortLongCalculated(StressLimitationResultVM resultVM, EStressLimitCheckTypeEC23 shortTotType, EStressLimitCheckTypeEC23 shortLongType, EStressLimitCheckTypeEC23 longType)
        {
            //resutls table
            var shortTotResultLine = resultVM.ResultTable.FirstOrDefault(c => (c as StressLimitationResultsLineEC23VM).CheckType == shortTotType);
            var shortLongResultLine = resultVM.ResultTable.FirstOrDefault(c => (c as StressLimitationResultsLineEC23VM).CheckType == shortLongType);
            var longResultLine = resultVM.ResultTable.FirstOrDefault(c => (c as StressLimitationResultsLineEC23VM).CheckType == longType);

            // Example: if only the long sub-line exists, with IdCompoment 0, the result is true;
            // absent lines, or lines with IdCompoment -1, count as not calculated.
            return (shortTotResultLine != null && shortTotResultLine.IdCompoment > -1) ||
                   (shortLongResultLine != null && shortLongResultLine.IdCompoment > -1) ||
                   (longResultLine != null && longResultLine.IdCompoment > -1);
        }

        /// <summary>
        /// Maps each EC23 line to the equation of its check type, in input order. Lines of any
        /// other check type, such as the sub-types or the tendon stressing checks, add nothing; two
        /// lines of the same type give the same equation twice.
        /// </summary>
        protected override IHtmlDocumentItem[] AddEquations(List<StressLimitationResultsLineVM> resultTable)
        {
            var eqArray = new List<IHtmlDocumentItem>();
            // Lines of other result classes are skipped here rather than cast.
            var orderedTrigo = resultTable.Where(c => c is StressLimitationResultsLineEC23VM);

            foreach (var trigoPivot in orderedTrigo)
            {
                var stressLimitationResult = trigoPivot as StressLimitationResultsLineEC23VM;

                switch (stressLimitationResult.CheckType)
                {
                    case EStressLimitCheckTypeEC23.eConcrete_table_9_2:
                        // The equation is built from the chapter's whole result model, not from
                        // the line that selected it.
                        eqArray.Add(StressLimEC23ConcreteEquation());
                        break;
                    case EStressLimitCheckTypeEC23.eReinf_table_9_1:
                        eqArray.Add(StressLimEC23ReinfEquation());
                        break;
                    case EStressLimitCheckTypeEC23.eTendon_table_9_1:
                        eqArray.Add(StressLimEC23TendonEquation());
                        break;
                    case EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep:
                        eqArray.Add(StressLimEC23NonLinCreepEquation());
                        break;
                }
            }

            return eqArray.ToArray();
        }

        protected IHtmlDocumentItem AddEquationsShortLongTerm(StressLimitationResultsLineEC23VM resultLine, ShortLongTermValues shortLongTermValues)
        {
            // The sum equation takes the base line together with the collected short/long
            // stresses; RenderEquation turns it into an HTML item.
            var equation = new StressLimitationShortLongSumEquationEC23(resultLine, shortLongTermValues, documentSettings, Variables);

            return RenderEquation(equation);
        }

        /// <summary>
        /// Sequence Vérification de la limitation des contraintes
        /// </summary>
        protected IHtmlDocumentItem StressLimEC23ConcreteEquation()
        {
            // Like the other equation helpers below, this builds the equation object from the
            // shared cross-section, result model, settings and Variables, then renders it.
            var equation = new StressLimEC23ConcreteEquation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);

            return RenderEquation(equation);
        }
        /// <summary>
        /// Sequence Vérification de la limitation des contraintes
        /// </summary>
        protected IHtmlDocumentItem[] StressLimEC23EcmEquation(EStressLimitCheckTypeEC23 checkType)
        {
            // The check type passed in chooses which sub-line the Ecm equation works on;
            // AddShortLongTermResults passes the short-total type.
            var equation = new StressLimEC23EcmEquation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables, checkType);

            return new[] { RenderEquation(equation) } ;
        }

        protected IHtmlDocumentItem[] StressLimEC23EcEffEquation(EStressLimitCheckTypeEC23 checkType)
        {
            // AddShortLongTermResults passes the long check type here.
            var equation = new StressLimEC23EcEffEquation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables, checkType);

            return new[] { RenderEquation(equation) };
        }

        protected IHtmlDocumentItem StressLimEC23ReinfEquation()
        {
            var equation = new StressLimEC23ReinfEquation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);

            return RenderEquation(equation);
        }
        /// <summary>
        /// Sequence Vérification de la limitation des contraintes
        /// </summary>
        protected IHtmlDocumentItem StressLimEC23TendonEquation()
        {
            var equation = new StressLimEC23TendonEquation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);

            return RenderEquation(equation);
        }

        /// <summary>
        /// Sequence Vérification de la limitation des contraintes
        /// </summary>
        protected IHtmlDocumentItem StressLimEC23NonLinCreepEquation()
        {
            var equation = new StressLimEC23NonLinCreepEquation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);

            return RenderEquation(equation);
        }

        /// <summary>
        /// Constructs an array of html equation items for the checks results.
        /// </summary>
        /// <returns>The array of html items.</returns>
        protected override IHtmlDocumentItem[] ResultsDocumentTable(List<StressLimitationResultsLineVM> resultTable)
        {
            // The table receives the chapter's NoncSLSCheckStressLimitationNoTendons value along
            // with the given lines, and the string argument is passed as it stands.
            var items = new StressLimitationInternalResultsEC23Table(DocumentSettings, Variables, "ResultsDocumentTable", resultTable, stressLimitationResultVM.NoncSLSCheckStressLimitationNoTendons);
            return new[] { items };
        }

        /// <summary>
        /// A StressLimitationVariablesEquation code    section
        /// </summary>
        protected override IHtmlDocumentItem[] StressLimitationVariablesEquation(List<StressLimitationResultsLineVM> resultTable)
        {
            // The variables equation covers all the given lines at once, giving one rendered item
            // per call.
            var equation = new StressLimitationVariablesEquationEC23(resultTable, reinforcedCrossSectionVM, documentSettings, Variables);

            return new[] { RenderEquation(equation) };
        }

        /// <summary>
        /// Constructs an array of html equation items of cross section characteristics modulus.
        /// </summary>
        /// <returns>The array of html items.</returns>
        protected IHtmlDocumentItem[] CrossSectionCharacteristicsModulusDocumentTable(EConcreteModelType? filterModelType = null)
        {
            // A null filter keeps every material table; otherwise only entries whose
            // ConcreteModelType equals the filter are kept.
            var tables = new List<IHtmlDocumentItem>();
            
            foreach (var item in stressLimitationResultVM.AllMaterialsTable)
            {
                if (filterModelType != null && item.ConcreteModelType != filterModelType)
                    continue;

                // The model type is set to eInitialReinf on the object returned by ShallowCopy,
                // not on the table entry itself, and only after the filter above has been applied
                // to the entry's own type.
                var item2 = (ModulusResultsTableVM)item.ShallowCopy();
                item2.ConcreteModelType = EConcreteModelType.eInitialReinf;
                // One characteristics table is produced per kept material entry; the fourth
                // argument is passed as null.
                var table = new CrossSectionCharacteristicsModulusTable(this.DocumentSettings, this.Variables, item2, null, reinforcedCrossSectionVM);
                tables.AddRange(new IHtmlDocumentItem[] { table });
            }
            return tables.ToArray();
        }

        /// <summary>
        /// A equation code    section
        /// </summary>
        protected virtual IHtmlDocumentItem[] AddMaximumStressForce()
        {
            // Emits the maximum stressing block only when the result model is the EC23 type and
            // holds a line of the maximum stressing check; otherwise it returns an empty array.
            var items = new List<IHtmlDocumentItem>();
            var resultVM = stressLimitationResultVM as StressLimitationResultEC23VM;
            var resultLine = stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineEC23VM && (x as StressLimitationResultsLineEC23VM).CheckType == EStressLimitCheckTypeEC23.eTendon_table_7_1_maxStressing) as StressLimitationResultsLineEC23VM;

            if (resultVM != null && resultLine != null)
            {
                // Block order: empty row, title with tendon name, stress equation, utilisation
                // equation, then an explanation built from the Variables entry for the maximum
                // tendon stress.
                items.AddRange(AddEmptyRow());
                items.Add(Ec_7_6_2_2_MaxStressingParagraph());
                items.Add(StressLimEC23MaxStressingEquation());
                items.Add(StressLimEC23MaxStressingUcEquation());
                items.Add(new HtmlExplanation(Variables.Variable(EnumVariable.RES_BYTENDON_MaximumTendonStressTable_sigma_p_max), "paragraph-commentary"));
            }

            return items.ToArray();
        }

        /// <summary>
        /// Sequence Vérification de la limitation des contraintes
        /// </summary>
        private IHtmlDocumentItem StressLimEC23MaxStressingEquation()
        {
            var equation = new StressLimEC23MaxStressingEquation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);

            return RenderEquation(equation);
        }

        /// <summary>
        /// Sequence Vérification de la limitation des contraintes
        /// </summary>
        private IHtmlDocumentItem StressLimEC23MaxStressingUcEquation()
        {
            var equation = new StressLimEC23MaxStressingUcEquation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);

            return RenderEquation(equation);
        }

        /// <summary>
        /// Creats the paragraph header of pictures.
        /// </summary>
        protected IHtmlDocumentItem Ec_7_6_2_2_MaxStressingParagraph()
        {
            // The translated title gets " - " and the tendon's name appended when a tendon is
            // found. Example: a tendon named "T1" gives "<title> - T1"; an empty name leaves the
            // title alone.
            VALTETIAString header = new VALTETIAStringTranslate(nameof(Tags.GUI_MaximumStressingStress));
            var resultLine = stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineEC23VM && (x as StressLimitationResultsLineEC23VM).CheckType == EStressLimitCheckTypeEC23.eTendon_table_7_1_maxStressing) as StressLimitationResultsLineEC23VM;

            if (resultLine != null)
            {
                // The tendon is looked up from the result line's IdCompoment and OwnerId.
                var tendonVM = reinforcedCrossSectionVM.GetTendonVM(resultLine.IdCompoment, resultLine.OwnerId);
                if (tendonVM != null && !string.IsNullOrEmpty(tendonVM.Name.Value))
                    header += " - " + tendonVM.Name;
            }
            return new HtmlParagraph(header, "paragraph-table-title");
        }

        /// <summary>
        /// A equation code    section
        /// </summary>
        private IHtmlDocumentItem[] AddPrestressForceCheck()
        {
            // Same pattern as the maximum stressing block, but for the after-transfer check. Here
            // the found line itself is handed to the header and to both equations.
            var items = new List<IHtmlDocumentItem>();
            var resultLine = stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineEC23VM && (x as StressLimitationResultsLineEC23VM).CheckType == EStressLimitCheckTypeEC23.eTendon_table_7_1_maxStressAfterTransfer) as StressLimitationResultsLineEC23VM;

            if (resultLine != null)
            {
                items.AddRange(AddEmptyRow());
                items.Add(Ec_7_6_2_2_MaxStressAfterTransferParagraph(resultLine));
                items.Add(StressLimEC23MaxStressAfterTransferEquation(resultLine));
                items.Add(StressLimEC23MaxStressAfterTransferUcEquation(resultLine));
                items.Add(new HtmlExplanation(Variables.Variable(EnumVariable.RES_BYTENDON_MaximumTendonStressTable_sigma_pm_t_0), "paragraph-commentary"));
            }

            return items.ToArray();
        }

        /// <summary>
        /// Creats the paragraph header of pictures.
        /// </summary>
        protected IHtmlDocumentItem Ec_7_6_2_2_MaxStressAfterTransferParagraph(StressLimitationResultsLineEC23VM resultLine)
        {
            // The header is formed like the stressing title: a translated title, plus " - " and
            // the tendon name when the tendon exists and is named.
            VALTETIAString header = new VALTETIAStringTranslate(nameof(Tags.GUI_MaximumTendonPrestressTransferAnchoring));

            // The caller has already checked resultLine for null, so only the tendon lookup can
            // come back empty.
            var tendonVM = reinforcedCrossSectionVM.GetTendonVM(resultLine.IdCompoment, resultLine.OwnerId);
            if (tendonVM != null && !string.IsNullOrEmpty(tendonVM.Name.Value))
                header += " - " + tendonVM.Name;

            return new HtmlParagraph(header, "paragraph-table-title");
        }

        /// <summary>
        /// Sequence Vérification de la limitation des contraintes
        /// </summary>
        private IHtmlDocumentItem StressLimEC23MaxStressAfterTransferEquation(StressLimitationResultsLineEC23VM resultLine)
        {
            var equation = new StressLimEC23MaxStressAfterTransferEquation(reinforcedCrossSectionVM , resultLine, documentSettings, Variables);

            return RenderEquation(equation);
        }

        /// <summary>
        /// Sequence Vérification de la limitation des contraintes
        /// </summary>
        private IHtmlDocumentItem StressLimEC23MaxStressAfterTransferUcEquation(StressLimitationResultsLineEC23VM resultLine)
        {
            var equation = new StressLimEC23MaxStressAfterTransferUcEquation(reinforcedCrossSectionVM, resultLine, documentSettings, Variables);

            return RenderEquation(equation);
        }

        /// <summary>
        /// Always returns two items, a cracking-state title and the crack equation, with no
        /// condition on the results.
        /// </summary>
        private IHtmlDocumentItem[] FibreStateCrack()
        {
            var items = new List<IHtmlDocumentItem>()
            {
                //Condition for crack
                new HtmlParagraph(new VALTETIAStringTranslate(nameof(Tags.GUI_CrossSectionCrackingState)), "paragraph-table-title"),
                CrackOccursEquation()
            };
            return items.ToArray();
        }
        /// <summary>
        /// Sequence Vérification de la limitation des contraintes
        /// </summary>
        protected IHtmlDocumentItem CrackOccursEquation()
        {
            // The equation compares FibreStateStress with FibreStateStressLim; both string
            // arguments are passed empty.
            var equation = new CrackOccursEquationEC23(stressLimitationResultVM.FibreStateStress, stressLimitationResultVM.FibreStateStressLim, "", "", documentSettings, Variables);

            return RenderEquation(equation);
        }

        /// <summary>
        /// Gathers the geometric imperfection tables; returns an empty array when no EC23 line
        /// carries GeomImperfectionResults.
        /// </summary>
        private IHtmlDocumentItem[] GeomImperfectionResultTable()
        {
            var items = new List<IHtmlDocumentItem>();
            var lines = stressLimitationResultVM.ResultTable.Where(c => c is StressLimitationResultsLineEC23VM && (c as StressLimitationResultsLineEC23VM).GeomImperfectionResults != null);

            if (!lines.Any())
                return new IHtmlDocumentItem[0];

            new SecondOrderChapterEC23(pictureHandler, documentSettings, codeTableBuilder, Variables, this);
            // Lines are grouped by GetCombinationName(false), and the count of groups decides
            // whether combination names are printed.
            var grouped = lines.GroupBy(c => c.GetCombinationName(false));
            var moreThanOneCombination = grouped.Count() > 1;

            for (int i = 0; i < grouped.Count(); i++)
            {
                var group = grouped.ElementAt(i);
                if (group.Any())
                {
                    // The first line's GeomImperfectionResults stand for the whole group.
                    var firstLine = group.First() as StressLimitationResultsLineEC23VM;
                    //References table
                    var table = new SecondOrderTableEC23(pictureHandler, documentSettings, codeTableBuilder, Variables, this, firstLine.GeomImperfectionResults);
                    // Example: with one combination, null is passed and no name is printed; with
                    // two or more, each table is labelled with its combination name.
                    items.AddRange(table.CreateTableSLSCombi(moreThanOneCombination ? firstLine.GetCombinationName(false) : null));
                }
            }

            return items.ToArray();
        }

        private IHtmlDocumentItem[] InternalForcesStressLimitDocumentTable()
        {
            // Input forces come straight from the base AllInputInternalForcesDocumentTable.
            return AllInputInternalForcesDocumentTable();
        }

        protected override Names GetStressStrainPictureHeader(StressLimitationResultsLineVM firstLine)
        {
            // The picture header uses the translated stress result title and the line's
            // combination name.
            var graphType = new VALTETIAStringTranslate(nameof(Tags.GUI_StressLimitation_StressResult));
            var combiName = firstLine.CombiName;

            // The third part is the model type description, or an empty string when none is set.
            var addUnderSectionName = string.IsNullOrEmpty(firstLine.ModelTypeDescr) ? "" : firstLine.ModelTypeDescr;
            return new Names(graphType, combiName, new VALTETIAStringDoesNotTranslate(addUnderSectionName));
        }
        #endregion
    }
}
