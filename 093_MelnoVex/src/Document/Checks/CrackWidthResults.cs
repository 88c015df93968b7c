/*
 * Builds the one-row result tables for crack width and for decompression from a precomputed result
 * view model. Each constructor passes the title to the HtmlTable base, reads values straight off
 * the model and adds a single row; no value is recalculated here. Every row starts with a label
 * made of the combination and extreme names joined by a space, followed by N, My and Mz, and ends
 * with the utilisation.
 */
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Results;

    public class CrackWidthResultsTable : HtmlTable
    {

        /// <summary>
        /// After the forces, the crack-width row shows the computed width, its limit and their
        /// utilisation, in that order.
        /// </summary>
        public CrackWidthResultsTable(DocumentSettings documentSettings, Variables variables, CrackWidthResultEc2VM crackWidthResultVM, VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
        {
            // A null combination or extreme name concatenates as an empty string, which leaves
            // only the separating space in the label cell.
            var row = new Row(
                new Cells()
                {
                    new DocumentStringValue( crackWidthResultVM.InternalForcesCrackWidth.CombiName + " " + crackWidthResultVM.InternalForcesCrackWidth.ExtremeName),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N), crackWidthResultVM.InternalForcesCrackWidth.N),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_y), crackWidthResultVM.InternalForcesCrackWidth.My),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_z), crackWidthResultVM.InternalForcesCrackWidth.Mz),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Wk), crackWidthResultVM.Wk),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.WkLim), crackWidthResultVM.WkLim),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ut),crackWidthResultVM.Ut)
                }
                );
            // A single row is added, so the table holds one result line per constructed instance.
            this.AddRow(row);

        }
    }

    public class DecompressionResultsTable : HtmlTable
    {
        /// <summary>
        /// The branches are tested in order and the first true flag decides the columns, so only
        /// one row is added even when several flags are set. Only the middle columns differ between
        /// branches.
        /// </summary>
        public DecompressionResultsTable(DocumentSettings documentSettings, Variables variables, CrackWidthResultEc2VM crackWidthResultVM, VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
        {
            // The stress-check layout adds the distance, a Strs_eps cell that is always 0, and
            // min_eps and max_eps placed under the Wr and MinMax variables.
            if (crackWidthResultVM.Decomp.StressCheckDecomp)
            {
                var row1 = new Row(
                    new Cells()
                    {
                        new DocumentStringValue( crackWidthResultVM.Decomp.InternalForces.CombiName + " " + crackWidthResultVM.Decomp.InternalForces.ExtremeName),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N), crackWidthResultVM.Decomp.InternalForces.N),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_y), crackWidthResultVM.Decomp.InternalForces.My),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_z), crackWidthResultVM.Decomp.InternalForces.Mz),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.MsdxM), crackWidthResultVM.Decomp.Distance),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Strs_eps), 0),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Wr), crackWidthResultVM.Decomp.min_eps),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.MinMax), crackWidthResultVM.Decomp.max_eps),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ut),crackWidthResultVM.Decomp.Ut)
                    }
                    );
                this.AddRow(row1);
            } else if (crackWidthResultVM.Decomp.StressCheckDecomp_7_3_1_105)
            {
                var row1 = new Row(
                    new Cells()
                    {
                        new DocumentStringValue( crackWidthResultVM.Decomp.InternalForces.CombiName + " " + crackWidthResultVM.Decomp.InternalForces.ExtremeName),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N), crackWidthResultVM.Decomp.InternalForces.N),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_y), crackWidthResultVM.Decomp.InternalForces.My),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_z), crackWidthResultVM.Decomp.InternalForces.Mz),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ut),crackWidthResultVM.Decomp.Ut)
                    }
                    );
                this.AddRow(row1);
            }
            else if (crackWidthResultVM.Decomp.DeltaSigmaPCalc)
            {
                var row1 = new Row(
                    new Cells()
                    {
                        new DocumentStringValue( crackWidthResultVM.Decomp.InternalForces.CombiName + " " + crackWidthResultVM.Decomp.InternalForces.ExtremeName),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N), crackWidthResultVM.Decomp.InternalForces.N),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_y), crackWidthResultVM.Decomp.InternalForces.My),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_z), crackWidthResultVM.Decomp.InternalForces.Mz),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.DeltaSigmaP), crackWidthResultVM.Decomp.DeltaSigmaP),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.DeltaSigmaPLim), crackWidthResultVM.Decomp.DeltaSigmaPLim),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ut),crackWidthResultVM.Decomp.Ut)
                    }
                    );
                this.AddRow(row1);
            }
            else if (crackWidthResultVM.Decomp.StandardDecompression || crackWidthResultVM.Decomp.StressCheckDecomp)
            {
                var row1 = new Row(
                    new Cells()
                    {
                        new DocumentStringValue( crackWidthResultVM.Decomp.InternalForces.CombiName + " " + crackWidthResultVM.Decomp.InternalForces.ExtremeName),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N), crackWidthResultVM.Decomp.InternalForces.N),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_y), crackWidthResultVM.Decomp.InternalForces.My),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_z), crackWidthResultVM.Decomp.InternalForces.Mz),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.MsdxM), crackWidthResultVM.Decomp.Distance),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ap), crackWidthResultVM.Decomp.DistanceLimit),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ut),crackWidthResultVM.Decomp.Ut)
                    }
                    );
                this.AddRow(row1);
            }else
            {
                var row1 = new Row(
                    new Cells()
                    {
                        new DocumentStringValue( crackWidthResultVM.Decomp.InternalForces.CombiName + " " + crackWidthResultVM.Decomp.InternalForces.ExtremeName),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N), crackWidthResultVM.Decomp.InternalForces.N),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_y), crackWidthResultVM.Decomp.InternalForces.My),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_z), crackWidthResultVM.Decomp.InternalForces.Mz),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ut),crackWidthResultVM.Decomp.Ut)
                   }
                );
                this.AddRow(row1);
            }
        }
    }

}
