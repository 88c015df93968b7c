/*
 * Lists the input values of an AASHTO joint check as eleven expressed values and joins them into
 * one TeX line separated by semicolons and spaces. The constructor adds the values in a fixed
 * order, and GetStringEquation reads them back by position 0 to 10, so the two must change
 * together.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{

    public class JointVariablesAASHTO : HtmlEquation
    {
        public JointVariablesAASHTO(Results.ShearResultAASHTOVM resultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Position 0 is C. The positions that follow are Mi, K1, k2, Afv, Fy, Acv, Fc_28, Pc,
            // Lvi and Bvi, and they are set only by the order of the AddEquation calls, not by the
            // local names.
            var equation0 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.C),
                    value: resultVM.JointCheckVM.JointDetailedResult.C), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation0);
            var equation1 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.Mi),
                    value: resultVM.JointCheckVM.JointDetailedResult.Mi), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation1);

            var equation2 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.K1),
                    value: resultVM.JointCheckVM.JointDetailedResult.K1), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation2);
            // Position 3 pairs the variable k2 with the result's K2 property.
            var equation3 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.k2),
                    value: resultVM.JointCheckVM.JointDetailedResult.K2), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation3);

            // The local names skip numbers (equation6, equation10, equation14), which has no
            // effect because only call order counts. Afv is position 4 and Fy position 5.
            var equation6 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.Afv),
                    value: resultVM.JointCheckVM.JointDetailedResult.Afv), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation6);
            var equation7 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.Fy),
                    value: resultVM.JointCheckVM.JointDetailedResult.Fy), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation7);

            // Acv is position 6.
            var equation10 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.Acv),
                    value: resultVM.JointCheckVM.JointDetailedResult.Acv), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation10);
            // Position 7 labels the result's Fc property with the Fc_28 symbol, so the symbol and
            // the property name differ.
            var equation11 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.Fc_28),
                    value: resultVM.JointCheckVM.JointDetailedResult.Fc), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation11);

            // Pc and Lvi take positions 8 and 9.
            var equation14 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.Pc),
                    value: resultVM.JointCheckVM.JointDetailedResult.Pc), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation14);
            var equation15 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.Lvi),
                    value: resultVM.JointCheckVM.JointDetailedResult.Lvi), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation15);

            // Bvi is the last entry, position 10, which GetStringEquation appends without a
            // trailing separator.
            var equation16 = new DocumentExpressValue(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.Bvi),
                    value: resultVM.JointCheckVM.JointDetailedResult.Bvi), unitSystem: UnitSystem.NONE);
            this.AddEquation(equation: equation16);
        }

        /// <summary>
        /// Concatenates each stored equation's own string, putting Symbols.Semicolon.Tex then
        /// Symbols.Space.Tex between neighbours, in the form "a; b; … k". It depends on exactly
        /// eleven entries: with fewer, an index access throws, and any entry past index 10 is left
        /// out of the string.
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
                this.equations[index: 8].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 9].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[index: 10].GetStringEquation();
        }
    }
}
