/*
 * Lists the input values of the joint check from the shear result as nine expressed values, all
 * with UnitSystem.NONE, and joins them into one TeX line separated by semicolons and spaces. The
 * order of the AddEquation calls fixes the positions 0 to 8 that GetStringEquation reads, so
 * adding or moving a value means updating both.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{

    public class JointVariablesEc2 : HtmlEquation
    {
        public JointVariablesEc2(Results.ShearResultVM resultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Position 0 labels the result's C property with the CSc symbol.
            var equation = new DocumentExpressValue(new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.CSc),
                    value: resultVM.JointCheckVM.JointDetailedResult.C), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation);

            // Mi is position 1, and the Mi symbol matches its property.
            var equation1 = new DocumentExpressValue(new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.Mi),
                    value: resultVM.JointCheckVM.JointDetailedResult.Mi), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation1);

            // Position 2 shows the result's Fctd under the FckCST symbol.
            var equation2 = new DocumentExpressValue(new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.FckCST),
                    value: resultVM.JointCheckVM.JointDetailedResult.Fctd), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation2);

            // Position 3 shows Sigman under ssigmaN.
            var equation3 = new DocumentExpressValue(new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.ssigmaN),
                    value: resultVM.JointCheckVM.JointDetailedResult.Sigman), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation3);

            // Position 4 shows Rho under rRo. It is the only value here built with an extra
            // positional argument, 2, on DocumentDoubleValue.
            var equation4 = new DocumentExpressValue(new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.rRo),
                    value: resultVM.JointCheckVM.JointDetailedResult.Rho, 2), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation4);

            // Position 5 shows Fywd under FywdsFRDtz.
            var equation5 = new DocumentExpressValue(new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.FywdsFRDtz),
                    value: resultVM.JointCheckVM.JointDetailedResult.Fywd), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation5);

            // Position 6 shows the result's Alpha under the ssygma symbol.
            var equation6 = new DocumentExpressValue(new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.ssygma),
                    value: resultVM.JointCheckVM.JointDetailedResult.Alpha), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation6);

            // Position 7 shows Nu under sViNu.
            var equation7 = new DocumentExpressValue(new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.sViNu),
                    value: resultVM.JointCheckVM.JointDetailedResult.Nu), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation7);

            // Position 8, the last entry, shows Fcd under FckccostdGamma.
            var equation8 = new DocumentExpressValue(new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.FckccostdGamma),
                    value: resultVM.JointCheckVM.JointDetailedResult.Fcd), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation8);
        }

        /// <summary>
        /// Joins positions 0 to 8 with Symbols.Semicolon.Tex and Symbols.Space.Tex between them and
        /// nothing after the last. It assumes exactly nine stored equations: fewer make an index
        /// access throw, and any extra are omitted.
        /// </summary>
        public override string GetStringEquation()
        {
            return this.equations[index: 0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 6].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 7].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 8].GetStringEquation();
        }
    }
}
