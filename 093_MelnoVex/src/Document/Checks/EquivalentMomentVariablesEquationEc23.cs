/*
 * Collects the end moments Mtop and Mbottom of both directions, for the default and the Qp
 * results, into eight displayed values. It joins them into one LaTeX line separated by semicolons
 * and spaces. The constructor adds the values in a fixed order, and GetStringEquation reads them
 * back by index, so the two must change together.
 */
using MelnoVex;
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EquivalentMomentVariablesEquationEc23 : HtmlEquation
    {
        protected bool calculationInMainAxis;

        public EquivalentMomentVariablesEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables) :base(documentSettings, variables)
       {
            // Both casts yield null if a stored direction is not of the EC23 direction type.
            var dir1VM = secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionEC23VM;
            var dir2VM = secondOrderEffectResultECVM.DirZ  as SecondOrderEffectResultDirectionEC23VM;

            // Symbols ending in y take their numbers from DirZ (dir2VM), and symbols ending in z
            // take them from DirY (dir1VM).
            var equationMtop1 = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Mtopy), dir2VM.Mtop));
            this.AddEquation(equationMtop1);
            var equationMbottom1 = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Mbottomy), dir2VM.Mbottom));
            this.AddEquation(equationMbottom1);
            var equationMtop2 = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Mtopz), dir1VM.Mtop));
            this.AddEquation(equationMtop2);
            var equationMbottom2 = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Mbottomz), dir1VM.Mbottom));
            this.AddEquation(equationMbottom2);

            // Indices 4 to 7 hold the Qp values in the same order as indices 0 to 3: y before z,
            // top before bottom.
            var equationMtop1Qp = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Mtopy_qp), dir2VM.MtopQp));
            this.AddEquation(equationMtop1Qp);
            var equationMbottom1Qp = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Mbottomy_qp), dir2VM.MbottomQp));
            this.AddEquation(equationMbottom1Qp);
            var equationMtop2Qp = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Mtopz_qp), dir1VM.MtopQp));
            this.AddEquation(equationMtop2Qp);
            var equationMbottom2Qp = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Mbottomz_qp), dir1VM.MbottomQp));
            this.AddEquation(equationMbottom2Qp);
       }

        /// <summary>
        /// Replaces the default output with a single line. It reads exactly indices 0 to 7 of
        /// equations, so any entry past index 7 is not shown.
        /// </summary>
        public override string GetStringEquation()
        {
            // Every value ends with a semicolon, and spaces go only between values, so the line
            // neither starts nor ends with a space.
            string str = equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[3].GetStringEquation() + Symbols.Semicolon.Tex;

            // The second half appends the Qp values after a separating space, giving eight
            // semicolon-terminated items in total.
            str +=          Symbols.Space.Tex +
                         equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[6].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[7].GetStringEquation() + Symbols.Semicolon.Tex;
            return str;
        }

    }
}
