/*
 * Builds the AASHTO stress-limitation chapter of an HTML report. Chapter adds sections in a fixed
 * order, and each section member returns an array of tables, pictures or rendered equations, which
 * is empty when its data is absent. Most equations come in pairs: a parameterless member used as
 * section content wraps a private worker that takes the result lines. The worker returns null
 * unless the table holds a line of the right view-model type and check type, in most cases also
 * with UC below 10. AddEquations runs the same workers on a table supplied by the caller and drops
 * the nulls, while the principal-stress members share one cached flag and one SVG picture drawn
 * from the stress points.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace MelnoVex.Document
{
    /// <summary>
    /// The base chapter receives a new CodeTableBuilderAashto for each chapter instance and
    /// supplies the shared tables, bookmarks and rendering helpers used here, while this class
    /// overrides the code-specific tables and equations.
    /// </summary>
    public class StressLimitationAashtoChapter : StressLimitationBaseChapter
    {
        /// <summary>
        /// Holds the same object as baseCheckResultVM, viewed as the AASHTO result. The `as` cast
        /// leaves it null when another result type is passed, and the members that read it then
        /// throw NullReferenceException, so this chapter needs a StressLimitationResultAASHTOVM.
        /// </summary>
        private readonly StressLimitationResultAASHTOVM stressLimitationResultAASHTOVM;

        public StressLimitationAashtoChapter(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM,
                  new CodeTableBuilderAashto(), variables)
        {
            stressLimitationResultAASHTOVM = baseCheckResultVM as StressLimitationResultAASHTOVM;
        }

        /// <summary>
        /// Stays null until ConcretePrincipalStressTable is first read, then holds whether the
        /// AASHTO principal-stress table had any rows at that moment.
        /// </summary>
        private bool? concretePrincipalStressTable;

        /// <summary>
        /// Computed once and reused by the principal-stress table, picture, variables and equation
        /// members, so they agree on whether to emit anything. Rows added to the table after the
        /// first read are not seen.
        /// </summary>
        private bool ConcretePrincipalStressTable
        {
            get
            {
                if (concretePrincipalStressTable == null)
                {
                    concretePrincipalStressTable = stressLimitationResultAASHTOVM.
                        ConcretePrincipalStressTable.Any();
                }
                return concretePrincipalStressTable.Value;
            }
        }

        /// <summary>
        /// The order of the AddSection calls is the order of the document. IntermediateResults
        /// serves several consecutive sections, and Nonconformities sits between the
        /// principal-stress block and the anchorage and time-point sections. Each argument after
        /// the bookmark is a member passed as a delegate that produces that section's items.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, MainHeader, GeneralInformation);

            // Basic data, input internal forces and cross-section characteristics come from base
            // members, each placed under its own bookmark.
            writer.AddSection(bookMarkName.BasicData, OverViewCrossSectionTable);
            writer.AddSection(bookMarkName.InternalForces, AllInputInternalForcesDocumentTable);
            writer.AddSection(bookMarkName.IntermediateResults, CrossSectionCharacteristicsModulusDocumentTable);

            // Tendon block: the results table by articles and a blank row, then the
            // prior-to-anchoring table with its equation, then the prior-to-transfer table with
            // its equation. Both tendon equations render without any presence test.
            writer.AddSection(bookMarkName.IntermediateResults, ResultsDocumentTableByArticles, AddEmptyRow,
            /*5.9.2.2.1*/TendonPAResultsDocumentTable, TendonPriorAnchorEquationAASHTO, TendonPTResultsDocumentTable,
            /*5.9.2.2.2*/PreTendonPriorTransferEquationAASHTO);/*5.9.2.3.3*/

            // Every member in this block returns an empty array when the cached flag shows no
            // principal-stress rows, so the whole block then contributes nothing.
            writer.AddSection(bookMarkName.IntermediateResults, StressLimitationPrincipalStressPicture,
                ConcretePrincipalStressDocumentTable,
                   StressLimitationPrincipalStressVariablesAASHTO, ConcretePrincipalStressEquationAASHTO);

            writer.AddSection(bookMarkName.Nonconformities, NonconformitiesTable);

            // Anchorage-zone results and the time-point stress-strain picture are base members,
            // each added as a separate section.
            writer.AddSection(bookMarkName.IntermediateResults,
                /*5.9.2.4.1-5.9.2.4.6*/AnchorageSectionResults);
            writer.AddSection(bookMarkName.IntermediateResults,
                /*5.9.2.5.1*/AllTimePointsInitisStressStrainPictureNoParam);
        }

        /// <summary>
        /// Replaces the base results table with the AASHTO internal-results table for the given
        /// lines, returned as the only item.
        /// </summary>
        protected override IHtmlDocumentItem[] ResultsDocumentTable(List<StressLimitationResultsLineVM> resultTable)
        {
            var detailsDom = new Checks.StressLimitationInternalResultsAASHTOTable
                (DocumentSettings, Variables, resultTable);
            return new IHtmlDocumentItem[] { detailsDom };
        }

        protected override IHtmlDocumentItem[] StressLimitationVariablesEquation(List<StressLimitationResultsLineVM> resultTable)
        {
            // Component id for the variables equation: the first AASHTO line, in table order, with
            // one of the five concrete checks (5.9.2.3.1a/b, 5.9.2.3.2a perm/total, 5.9.2.3.2b).
            // UC is not tested here, and with no such line the id is -1 while the equation still
            // renders.
            var idCmp = resultTable.Find(x => x is StressLimitationResultsLineAASHTOVM &&
            ((x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_2a_Perm
            || (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_2a_Total
            || (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_2b
            || (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_1a
            || (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_1b))?.IdCompoment ?? -1;

            HtmlEquation femVariables = new StressLimitationVariablesEquationAASHTO(resultTable, reinforcedCrossSectionVM,
                idCmp, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(femVariables) };
        }

        /// <summary>
        /// Collects the code-specific equations for a table supplied by the caller, appending them
        /// in the order of the calls below. A worker that returns null is skipped. The phi-w worker
        /// has no presence test, so even an empty table reaches RenderEquation for it.
        /// </summary>
        protected override IHtmlDocumentItem[] AddEquations(List<StressLimitationResultsLineVM> resultTable)
        {
            var answer = new List<IHtmlDocumentItem>();

            IHtmlDocumentItem equation;

            equation = ConcreteFcEquationAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = ConcretePermEquationAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = ConcretePressBeforeLossesEquationAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = LambdaWEquationConcretePressAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = LambdaWEquationConcreteTensBeforeLossesAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = FactorPhiWEquationAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = ConcreteTotalEquationAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = ConcreteTensileEquationAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = ConcreteTensileBeforeLossesEquationAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = TendonAfterAnchorEquationAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            equation = PreTendonAfterAllLossesEquationAASHTO(resultTable);
            if (equation != null)
            {
                answer.Add(equation);
            }

            // The array holds between zero and eleven items, one for each worker that produced an
            // equation.
            return answer.ToArray();
        }

        /// <summary>
        /// Table of maximum tendon stress prior to anchoring, with its header taken from a
        /// translation key. The result is cast to StressLimitationResultVM, which gives null if the
        /// result is of another type.
        /// </summary>
        protected IHtmlDocumentItem[] TendonPAResultsDocumentTable()  
        {
            var header = new VALTETIAStringTranslate("GUI_StressLimitation_MaxTendonStressPA");
            var detailsDom = new Checks.StressLimitationResultsAASHTOTendonPriorAnchTable
                (DocumentSettings, Variables, reinforcedCrossSectionVM, baseCheckResultVM as StressLimitationResultVM, header);
            return new IHtmlDocumentItem[] { detailsDom };
        }

        /// <summary>
        /// Prior-to-transfer counterpart of the table above; unlike that table, it is not given the
        /// cross-section.
        /// </summary>
        protected IHtmlDocumentItem[] TendonPTResultsDocumentTable()
        {
            var header = new VALTETIAStringTranslate("GUI_StressLimitation_MaxTendonStressPT");
            var detailsDom = new Checks.StressLimitationResultsAASHTOTendonPriorToTransferTable
                (DocumentSettings, Variables, baseCheckResultVM as StressLimitationResultVM, header);
            return new IHtmlDocumentItem[] { detailsDom };
        }

        /// <summary>
        /// Produces the principal-stress table only when the cached flag is set; otherwise it
        /// returns an empty array so no empty table appears.
        /// </summary>
        protected IHtmlDocumentItem[] ConcretePrincipalStressDocumentTable()
        {
            if (!ConcretePrincipalStressTable)
            {
                return new IHtmlDocumentItem[0];
            }

            var detailsDom = new Checks.StressLimitationResultsAASHTOConcretePrincipalStressTable
                (DocumentSettings, Variables, reinforcedCrossSectionVM, baseCheckResultVM as StressLimitationResultVM);
            return new IHtmlDocumentItem[] { detailsDom };
        }

        /// <summary>
        /// Расчет прочности бетона при сжатии fcm формула номер 3.
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteFcEquationAASHTO()
        {
            // Reads the base class's stressLimitationResultVM table rather than the AASHTO field,
            // as the tendon, lambda-w and phi-w wrappers below also do.
            var equation = ConcreteFcEquationAASHTO(stressLimitationResultVM.ResultTable);
            // A null from the worker becomes an empty array, so the wrapper can serve directly as
            // section content. The same pattern repeats in the wrappers below.
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Расчет прочности бетона при сжатии fcm формула номер 3.
        /// </summary>
        private IHtmlDocumentItem ConcreteFcEquationAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // Lines with UC of 10 or more are dropped first. Then the first remaining AASHTO line
            // with one of the five concrete check types supplies the component. Example: if the
            // only 5.9.2.3.2b line has UC 12 and a 5.9.2.3.1a line has UC 0.8, the equation uses
            // the 5.9.2.3.1a line's component.
            var con = resultTable.Where(x=> Numeric.IsLess(x.UC, 10)).
                FirstOrDefault(x => x is StressLimitationResultsLineAASHTOVM &&
                ((x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_2a_Perm
                || (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_2a_Total
                || (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_2b
                || (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_1a
                || (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_1b));
            if (con != null)
            {
                var equationAASHTO = new Checks.ConcreteFcEquationAASHTO(reinforcedCrossSectionVM, con.IdCompoment,
                    documentSettings, Variables);
                return RenderEquation(equationAASHTO);
            }
            return null;
        }

        /// <summary>
        /// Расчет сдачи бетона на с учетом всех факторов 5.9.2.3.2a - 5.8.3.4.2-2
        /// </summary>
        protected IHtmlDocumentItem[] ConcretePermEquationAASHTO()
        {
            var equation = ConcretePermEquationAASHTO(stressLimitationResultAASHTOVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Расчет сдачи бетона на с учетом всех факторов 5.9.2.3.2a - 5.8.3.4.2-2
        /// </summary>
        private IHtmlDocumentItem ConcretePermEquationAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // This is a presence test only, since the equation is built from the whole table. It
            // renders if at least one StressLimitationConcreteResultsLineAASHTOVM with the
            // permanent 5.9.2.3.2a check and UC below 10 exists.
            if (!resultTable.Exists(x => x is StressLimitationConcreteResultsLineAASHTOVM &&
            (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_2a_Perm &&
            Numeric.IsLess(x.UC, 10)))
            {
                return null;
            }

            var con = new Checks.ConcretePermEquationAASHTO(resultTable,
                documentSettings,
                Variables);
            return RenderEquation(con);
        }

        /// <summary>
        /// Расчет сдачи бетона на с учетом всех факторов 5.9.2.3.2a - 5.9.2.3.2-1
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteTotalEquationAASHTO()
        {
            var equation = ConcreteTotalEquationAASHTO(stressLimitationResultAASHTOVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Расчет сдачи бетона на с учетом всех факторов 5.9.2.3.2a - 5.8.3.4.2-1
        /// </summary>
        private IHtmlDocumentItem ConcreteTotalEquationAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // Same test for the total-load 5.9.2.3.2a check, but it matches the compression line
            // type StressLimitationConcretePressResultsLineAASHTOVM.
            if (!resultTable.Exists(x => x is StressLimitationConcretePressResultsLineAASHTOVM &&
            (x as StressLimitationResultsLineAASHTOVM).CheckType == 
            EStressLimitCheckTypeAAs.e5_9_2_3_2a_Total && Numeric.IsLess(x.UC, 10)))
            {
                return null;
            }

            var con = new Checks.ConcreteTotalEquationAASHTO(resultTable,
                documentSettings, Variables);
            return RenderEquation(con);
        }

        /// <summary>
        /// Проверка прочности бетона на растяжение (пп. 5.9.2.3.2b)
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteTensileEquationAASHTO()
        {
            var equation = ConcreteTensileEquationAASHTO(stressLimitationResultAASHTOVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Проверка прочности бетона на растяжение (пп. 5.9.2.3.2b)
        /// </summary>
        private IHtmlDocumentItem ConcreteTensileEquationAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // Unlike its siblings, this test has no UC limit, so a 5.9.2.3.2b tension line with UC
            // of 10 or more still produces the equation.
            if (!resultTable.Exists(x => x is StressLimitationConcreteTensResultsLineAASHTOVM &&
            (x as StressLimitationResultsLineAASHTOVM).CheckType ==
            EStressLimitCheckTypeAAs.e5_9_2_3_2b))
            {
                return null;
            }

            var con = new Checks.ConcreteTensileEquationAASHTO(resultTable,
                documentSettings, Variables);
            return RenderEquation(con);
        }

        /// <summary>
        /// Проверка прочности бетона на растяжение до потерь (пп. 5.9.2.3.1b)
        /// </summary>
        protected IHtmlDocumentItem[] ConcreteTensileBeforeLossesEquationAASHTO()
        {
            var equation = ConcreteTensileBeforeLossesEquationAASHTO(stressLimitationResultAASHTOVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Проверка прочности бетона на растяжение до потерь (пп. 5.9.2.3.1b)
        /// </summary>
        private IHtmlDocumentItem ConcreteTensileBeforeLossesEquationAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // Requires a before-losses tension line for 5.9.2.3.1b with UC below 10; the equation
            // itself reads the whole table.
            if (!resultTable.Exists(x => x is StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM &&
            (x as StressLimitationResultsLineAASHTOVM).CheckType ==
            EStressLimitCheckTypeAAs.e5_9_2_3_1b && Numeric.IsLess(x.UC, 10)))
            {
                return null;
            }

            var con = new Checks.ConcreteTensileBeforeLossesEquationAASHTO(resultTable,
                documentSettings, Variables);
            return RenderEquation(con);
        }

        /// <summary>
        /// Проверка прочности бетона на сжатие сразу после передачи (пп. 5.9.2.3.1a)
        /// </summary>
        protected IHtmlDocumentItem[] ConcretePressBeforeLossesEquationAASHTO()
        {
            var equation = ConcretePressBeforeLossesEquationAASHTO(stressLimitationResultAASHTOVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Проверка прочности бетона на сжатие сразу после передачи (пп. 5.9.2.3.1a)
        /// </summary>
        private IHtmlDocumentItem ConcretePressBeforeLossesEquationAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // Requires a before-losses compression line for 5.9.2.3.1a with UC below 10.
            if (!resultTable.Exists(x => x is StressLimitationConcreteResultsBeforeLossesLineAASHTOVM &&
                (x as StressLimitationResultsLineAASHTOVM).CheckType ==
                EStressLimitCheckTypeAAs.e5_9_2_3_1a && Numeric.IsLess(x.UC, 10)))
            {
                return null;
            }

            var con = new Checks.ConcretePressBeforeLossesEquationAASHTO(resultTable, documentSettings, Variables);
            return RenderEquation(con);
        }

        /// <summary>
        /// Проверка 5.9.2.2.1
        /// </summary>
        protected IHtmlDocumentItem[] TendonPriorAnchorEquationAASHTO()
        {
            // Built from the whole result view model with no presence test, so this equation
            // appears whenever its section is added.
            var equation = new Checks.TendonPriorAnchorEquationAASHTO(stressLimitationResultVM,
           documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) };
        }

        /// <summary>
        /// Проверка 5.9.2.2.3-2
        /// </summary>
        protected IHtmlDocumentItem[] TendonAfterAnchorEquationAASHTO()
        {
            var equation = TendonAfterAnchorEquationAASHTO(stressLimitationResultVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Проверка 5.9.2.2.3-2
        /// </summary>
        private IHtmlDocumentItem TendonAfterAnchorEquationAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // Matches tendon lines whose check type is e5_9_2_2_2_AfterAnchoring and whose UC is
            // below 10.
            if (!resultTable.Exists(x => x is StressLimitationTendonResultsLineAASHTOVM &&
            (x as StressLimitationResultsLineAASHTOVM).CheckType ==
            EStressLimitCheckTypeAAs.e5_9_2_2_2_AfterAnchoring && Numeric.IsLess(x.UC, 10)))
            {
                return null;
            }

            var con = new Checks.TendonAfterAnchorEquationAASHTO(resultTable,
                documentSettings, Variables);
            return RenderEquation(con);
        }

        /// <summary>
        /// Проверка 5.9.2.2.2-1
        /// </summary>
        protected IHtmlDocumentItem[] PreTendonPriorTransferEquationAASHTO()
        {
            // Like the prior-anchoring equation, this has no presence test and takes the whole
            // result view model.
            var equation =
                new Checks.PreTendonPriorTransferEquationAASHTO(stressLimitationResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation) };
        }

        /// <summary>
        /// Проверка 5.9.2.2.2-2
        /// </summary>
        protected IHtmlDocumentItem[] PreTendonAfterAllLossesEquationAASHTO()
        {
            var equation = PreTendonAfterAllLossesEquationAASHTO(stressLimitationResultVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Проверка 5.9.2.2.2-2
        /// </summary>
        private IHtmlDocumentItem PreTendonAfterAllLossesEquationAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // Matches tendon lines of check type e5_9_2_2_2_PreTendonAtSls with UC below 10.
            if (!resultTable.Exists(x => x is StressLimitationTendonResultsLineAASHTOVM &&
            (x as StressLimitationResultsLineAASHTOVM).CheckType ==
            EStressLimitCheckTypeAAs.e5_9_2_2_2_PreTendonAtSls && Numeric.IsLess(x.UC, 10)))
            {
                return null;
            }

            var con = new Checks.PreTendonAfterAllLossesEquationAASHTO(resultTable,
                documentSettings, Variables);
            return RenderEquation(con);
        }

        /// <summary>
        /// Расчет и сдача коэффициента lambdaW улучшающего свойства бетона
        /// </summary>
        protected IHtmlDocumentItem[] LambdaWEquationConcretePressAASHTO()
        {
            var equation = LambdaWEquationConcretePressAASHTO(stressLimitationResultVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Расчет и сдача коэффициента lambdaW улучшающего свойства бетона
        /// </summary>
        private IHtmlDocumentItem LambdaWEquationConcretePressAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // Only the first total-load compression line is considered, before any UC test. If
            // that line has UC of 10 or more, no equation is produced even when a later line would
            // qualify.
            var con = resultTable.Find(x => x is StressLimitationConcretePressResultsLineAASHTOVM &&
            (x as StressLimitationResultsLineAASHTOVM).CheckType ==
            EStressLimitCheckTypeAAs.e5_9_2_3_2a_Total) as StressLimitationConcretePressResultsLineAASHTOVM;
            // The negated IsMoreOrEqual keeps the same below-10 UC rule as the presence tests, and
            // the line's Lambda value selects the equation form.
            if (con != null && !Numeric.IsMoreOrEqual(con.UC, 10))
            {
                return LambdaWEquationAASHTO(con.Lambda);
            }

            return null;
        }

        /// <summary>
        /// Расчет и сдача коэффициента lambdaW улучшающего свойства бетона
        /// </summary>
        protected IHtmlDocumentItem[] LambdaWEquationConcreteTensBeforeLossesAASHTO()
        {
            var equation = LambdaWEquationConcreteTensBeforeLossesAASHTO(stressLimitationResultVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Расчет и сдача коэффициента lambdaW улучшающего свойства бетона
        /// </summary>
        private IHtmlDocumentItem LambdaWEquationConcreteTensBeforeLossesAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // Same rule, applied to the first before-losses tension line with the 5.9.2.3.1b
            // check.
            var con = resultTable.Find(x => x is StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM &&
            (x as StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM).CheckType ==
            EStressLimitCheckTypeAAs.e5_9_2_3_1b) as StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM;
            if (con != null && !Numeric.IsMoreOrEqual(con.UC, 10))
            {
                return LambdaWEquationAASHTO(con.Lambda);
            }

            return null;
        }


        /// <summary>
        /// Chooses one of five equation forms by lambdaW: zero, up to 15, above 15 up to 25, above
        /// 25 up to 35, and above 35. Each upper bound is inclusive. Example: 15 gives the Less15
        /// form, 20 the More15Less25 form, 35 the More25Less35 form and 40 the More35 form.
        /// </summary>
        private IHtmlDocumentItem LambdaWEquationAASHTO(double lambdaW)
        {
            HtmlEquation lambdaWDom = null;

            // Zero is tested first, so a non-zero negative value falls to the up-to-15 form.
            if (Numeric.IsZero(lambdaW))
                lambdaWDom = new LambdaWZeroEquationAASHTO(lambdaW, documentSettings, variables);
            else if (Numeric.IsLessOrEqual(lambdaW, 15))
                lambdaWDom = new LambdaWLess15EquationAASHTO(lambdaW, documentSettings, variables);
            else if (Numeric.IsLessOrEqual(lambdaW, 25))
                lambdaWDom = new LambdaWMore15Less25EquationAASHTO(lambdaW, documentSettings, variables);
            else if (Numeric.IsLessOrEqual(lambdaW, 35))
                lambdaWDom = new LambdaWMore25Less35EquationAASHTO(lambdaW, documentSettings, variables);
            else
                lambdaWDom = new LambdaWMore35EquationAASHTO(lambdaW, documentSettings, variables);
            return RenderEquation(lambdaWDom);
        }

        /// <summary>
        /// Расчет и сдача коэффициента фи w 5.9.4.4.2 формула 3
        /// </summary>
        protected IHtmlDocumentItem[] FactorPhiWEquationAASHTO()
        {
            var equation = FactorPhiWEquationAASHTO(stressLimitationResultVM.ResultTable);
            return equation == null ? new IHtmlDocumentItem[0] : new IHtmlDocumentItem[] { equation };
        }

        /// <summary>
        /// Расчет и сдача коэффициента фи w 5.9.4.4.2 формула 3
        /// </summary>
        private IHtmlDocumentItem FactorPhiWEquationAASHTO(List<StressLimitationResultsLineVM> resultTable)
        {
            // No presence test: the equation is rendered from the cross-section and whatever lines
            // are passed, including an empty table.
            var phiW = new Checks.FactorPhiWEquationAASHTO(reinforcedCrossSectionVM, 
                resultTable, 
                documentSettings, 
                variables);
            return RenderEquation(phiW);
        }

        /// <summary>
        /// Прочность бетона на сдвиг и главные растягивающие напряжения
        /// </summary>
        protected IHtmlDocumentItem[] StressLimitationPrincipalStressPicture()
        {
            // Check if prestress after all losses exists or principal stress results exists.
            if (!ConcretePrincipalStressTable)
            {
                return new IHtmlDocumentItem[0];
            }

            // Second guard: the principal-stress table must have rows and the principal-stress
            // result must hold stress points, because with no points there is nothing to plot.
            if (!stressLimitationResultAASHTOVM.ConcretePrincipalStressTable.Any() ||
                stressLimitationResultAASHTOVM.PrincipalStressResult.StressPoints.Count == 0)
            {
                return new IHtmlDocumentItem[0];
            }

            // The picture name is generated for the document, and the full path below places the
            // file under the temp directory.
            string filePath = GeneratePictureNameForDocument("StressLimitationPrincipalStressPicture");

            int width = 590;
            int height = 150;

            // Point marked on the drawing. It stays null, with maxPrincipalToDraw at negative
            // infinity, if no stress point has normal stress of zero or below.
            Point2D poiCoordZeroConcPrincipal = null;
            double maxPrincipalToDraw = double.NegativeInfinity;
            // Maps component id to a map from stress-point id to maximum principal stress, filled
            // only from points of type PrincipalStress.
            Dictionary<int, Dictionary<int, double>> cmpcrdnCmpPoiIdPrincipal =
                new Dictionary<int, Dictionary<int, double>>();

            foreach (var stressPoint in stressLimitationResultAASHTOVM.PrincipalStressResult.StressPoints)
            {
                if (stressPoint.Type == StressPointType.PrincipalStress)
                {
                    if (!cmpcrdnCmpPoiIdPrincipal.
                        ContainsKey(stressPoint.ComponentId))
                    {
                        cmpcrdnCmpPoiIdPrincipal.
                            Add(stressPoint.ComponentId,
                            new Dictionary<int, double>());
                    }
                    // Uses indexer assignment, so a repeated point id within one component keeps
                    // the last value rather than throwing as Add would.
                    cmpcrdnCmpPoiIdPrincipal
                        [stressPoint.ComponentId][stressPoint.Id] =
                       stressPoint.MaxPrincipalStress;
                }

                // This runs apart from the type test above, so any point with non-positive normal
                // stress competes, and a strictly larger principal stress wins, which keeps the
                // earlier point on a tie. Example: points with (normal, principal) of (-2, 1.5),
                // (3, 4.0) and (0, 2.1) select the third, since the second has positive normal
                // stress.
                if (Numeric.IsLessOrEqual(stressPoint.NormalStress, 0) &&
                    Numeric.IsMore(stressPoint.MaxPrincipalStress, maxPrincipalToDraw))
                {
                    poiCoordZeroConcPrincipal = stressPoint.Point;
                    maxPrincipalToDraw = stressPoint.MaxPrincipalStress;
                }
            }

            // Caption data comes from the first principal-stress row, which the guards above
            // ensure exists.
            var concPrincStressTable = stressLimitationResultAASHTOVM.ConcretePrincipalStressTable.FirstOrDefault();
            // render is the extreme name, with '-' and the model-type description appended when
            // that description is non-empty; e.g. 'E1' and 'M2' give 'E1-M2'.
            string render = concPrincStressTable?.ExtremeName;
            if (!string.IsNullOrEmpty(concPrincStressTable?.ModelTypeDescr))
            {
                render += "-" + concPrincStressTable.ModelTypeDescr;
            }

            // The setting combines the temp path, the fixed width and height above and the picture
            // type from the document settings; the HtmlPicture below receives the same setting.
            SvgCreatorSetting setting = new SvgCreatorSetting(
                Path.Combine(documentSettings.IO.TempDirectory.FullName, filePath),
                width: width,
                height: height,
                documentSettings.PictureType);

            // DrawPicture receives the scene creator's cross-section stress method together with
            // the component map, the marked point and its value, and the tension concrete points
            // of the principal-stress result.
            DrawPicture(sceneCreator.CreateCrossSectionStressImage,
                   setting,
                   reinforcedCrossSectionVM,
                   cmpcrdnCmpPoiIdPrincipal,
                   poiCoordZeroConcPrincipal,
                   maxPrincipalToDraw,
                   "V1",
                   stressLimitationResultAASHTOVM.PrincipalStressResult.TensionConcretePoints);

            // The caption is the translated title, a colon and a space, the combination name, a
            // space and the render text.
            return new IHtmlDocumentItem[] {
                new HtmlPicture(setting,
                   new HtmlParagraph((VALTETIAStringTranslate)"GUI_PrincipalTensileStressResults" +
                   Symbols.Colon.Html + Symbols.Space.Html +
                   concPrincStressTable?.CombiName + Symbols.Space.Html + render,
                       "paragraph-table-title"))
            };
        }

        /// <summary>
        /// Renders the variables for the principal-stress equation, gated by the same cached flag
        /// as the table and picture.
        /// </summary>
        private IHtmlDocumentItem[] StressLimitationPrincipalStressVariablesAASHTO()
        {
            // Check if prestress after all losses exists or principal stress results exists.
            if (!ConcretePrincipalStressTable)
            {
                return new IHtmlDocumentItem[0];
            }

            // Takes the component id from the first line with UC below 10 and the 5.9.2.3.3
            // principal-stress check. It searches the general result table, not the
            // principal-stress table, and gives -1 when there is none.
            var idCmp = stressLimitationResultVM.ResultTable.Where(x =>
            Numeric.IsLess(x.UC, 10)).
            FirstOrDefault(x => x is StressLimitationResultsLineAASHTOVM &&
            (x as StressLimitationResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_3_PrincipalStress)?.IdCompoment ?? -1;

            HtmlEquation princitalStressEquation = new
                StressLimitationPrincipalStressVariablesAASHTO(stressLimitationResultAASHTOVM,
                reinforcedCrossSectionVM, idCmp,
            documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(princitalStressEquation) };
        }

        protected IHtmlDocumentItem[] ConcretePrincipalStressEquationAASHTO()
        {
            // Check if prestress after all losses exists or principal stress results exists.
            if (!ConcretePrincipalStressTable)
            {
                return new IHtmlDocumentItem[0];
            }

            // Besides the flag, this needs a StressLimitationConcretePrincipalStressLineAASHTOVM
            // with the 5.9.2.3.3 check in the principal-stress table. UC is not tested, and the
            // equation reads the whole AASHTO result.
            if (!stressLimitationResultAASHTOVM.ConcretePrincipalStressTable.Exists(x =>
            x is StressLimitationConcretePrincipalStressLineAASHTOVM &&
            (x as StressLimitationResultsLineAASHTOVM).CheckType ==
            EStressLimitCheckTypeAAs.e5_9_2_3_3_PrincipalStress))
            {
                return new IHtmlDocumentItem[0];
            }

            HtmlEquation princitalStressEquation = new ConcretePrincipalStressEquationAASHTO(
                stressLimitationResultAASHTOVM,
                documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(princitalStressEquation) };
        }
    }
}
