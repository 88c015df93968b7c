/*
 * Builds the results table for one fatigue presentation, with one row per item of the matching
 * intermediate result list. Reinforcement rows are built directly from their own items and include
 * the bar quality factor eta. Concrete, shear strut and tendon items are first mapped to a common
 * tuple of cycle data, base data and stresses, so that a single loop can write their rows. Any
 * other presentation leaves the table without rows.
 */
namespace MelnoVex.Document.Checks
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelnoVex.Results;

    /// <summary>
    /// Class represents table with fatigue results.
    /// </summary>
    public class FatigueResultsTable : HtmlTable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FatigueResultsTable"/> class.
        /// </summary>
        /// <param name="fatigueResultECVM">Fatigue result model.</param>
        /// <param name="documentSettings">Document settings.</param>
        /// <param name="variables">List of variables.</param>
        /// <param name="title">Title of the table.</param>
        public FatigueResultsTable(DocumentSettings documentSettings, Variables variables, FatigueResultEcVm fatigueResultECVM, VALTETIAString title, EFatiguePresentations fatiguePresentation)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            // Reinforcement is handled separately because its rows carry an extra eta column,
            // giving nine cells instead of eight.
            if (fatiguePresentation == EFatiguePresentations.Reinforcement)
            {
                foreach (var item in fatigueResultECVM.ReinforcementIntermediateResults)
                {
                    // Cell order sets the column order: name, time interval, cycle count n_i,
                    // maximum and minimum stress, eta, cycles to failure N_i, and the last two
                    // cells from Di. The cycle counts get the "E2" format argument; the stresses
                    // do not.
                    this.AddRow(new Row(
                        new Cells(
                            new DocumentStringValue(new VALTETIAStringDoesNotTranslate(item.Data.Name)),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.DeltaT), item.DataCycles.DeltaT),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ni), item.DataCycles.NumberOfCycles_ni, "E2"),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaMax), item.Sigmas.SigmaMax),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaMin), item.Sigmas.SigmaMin),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Quality_of_bar), item.Eta),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N_of_Cycles), item.DataCycles.NumberOfCycles_Ni, "E2"),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Relative_fatigue), item.DataCycles.Di),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fatigue_usage_factor), item.DataCycles.Di))));
                }
            }
            else
            {
                // Item1 is the cycle data, Item2 the base data that holds the name, and Item3 the
                // stresses. Select is deferred, so the source lists are read only when the loop
                // below runs.
                IEnumerable<Tuple<FatigueDataCycles, BaseData, DataSigmas>> enumerable = null;

                switch (fatiguePresentation)
                {
                    case EFatiguePresentations.Concrete:
                        enumerable = fatigueResultECVM.ConcreteIntermediateResults.Select(t => Tuple.Create(t.DataCycles, t.Data, t.Sigmas));
                        break;

                    case EFatiguePresentations.ShearStruct:
                        enumerable = fatigueResultECVM.ShearStructIntermediateResults.Select(t => Tuple.Create(t.DataCycles, t.Data, t.Sigmas));
                        break;

                    case EFatiguePresentations.Tendon:
                        // The cast makes Tuple.Create infer BaseData for the second item. Tuple
                        // types are not covariant, so without the cast the result could not be
                        // assigned to the declared sequence.
                        enumerable = fatigueResultECVM.TendonIntermediateResults.Select(t => Tuple.Create(t.DataCycles, (BaseData)t.Data, t.Sigmas));
                        break;

                    // This case and the default both return without adding rows.
                    case EFatiguePresentations.Reinforcement:
                        return;

                    default:
                        return;
                }

                // Rows are added in the order of the source list.
                foreach (var item in enumerable)
                {
                    // Same columns as the reinforcement row without eta, so these tables have
                    // eight cells per row.
                    this.AddRow(new Row(
                        new Cells(
                            new DocumentStringValue(new VALTETIAStringDoesNotTranslate(item.Item2.Name)),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.DeltaT), item.Item1.DeltaT),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ni), item.Item1.NumberOfCycles_ni, "E2"),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaMax), item.Item3.SigmaMax),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaMin), item.Item3.SigmaMin),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N_of_Cycles), item.Item1.NumberOfCycles_Ni, "E2"),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Relative_fatigue), item.Item1.Di),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fatigue_usage_factor), item.Item1.Di))));
                }
            }
        }
    }
}
