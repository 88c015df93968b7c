/*
 * Three HTML blocks list input values for the AASHTO second-order check. The first holds the
 * reinforcement inputs As, Ag, Fy and, with prestressing, Aps and Fpu. The second holds the axial
 * force and the M2b/M2s moments in both directions. The third holds the second moments of area and
 * effective lengths. Each constructor adds entries in display order, and GetStringEquation joins
 * them: two classes use GetStringEquationUsingStringBuilder over the collected equations, while
 * the moment block concatenates a fixed five entries by index.
 */
namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Show equation for reinforecment ratio in AASHTO
    /// </summary>
    public class ReinforcementRatioVariablesEquationAASHTO : HtmlEquation
    {
        /// <summary>
        /// The order of AddEquation calls sets the order in which values appear.
        /// </summary>
        public ReinforcementRatioVariablesEquationAASHTO(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var equationAs = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.As), secondOrderEffectResultAASHTOVM.As));
            AddEquation(equationAs);
            var equationAg = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.A1), secondOrderEffectResultAASHTOVM.Ag));
            AddEquation(equationAg);
            // When Aps is zero, the Aps and Fpu entries are skipped, so the list holds three
            // entries (As, Ag, Fy) instead of five (As, Ag, Aps, Fy, Fpu).
            if (!Numeric.IsZero(secondOrderEffectResultAASHTOVM.Aps))
            {
                var equationAps = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Aps), secondOrderEffectResultAASHTOVM.Aps));
                AddEquation(equationAps);
            }
            // Fy
            var equationfy = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fy), secondOrderEffectResultAASHTOVM.Fy));
            AddEquation(equationfy);
            // Fpu 
            if (!Numeric.IsZero(secondOrderEffectResultAASHTOVM.Aps))
            {
                var equationfpu = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fpu), secondOrderEffectResultAASHTOVM.Fpu));
                AddEquation(equationfpu);
            }
        }

        /// <summary>
        /// Joins however many entries were added, so it works for both the three-entry and the
        /// five-entry list.
        /// </summary>
        public override string GetStringEquation()
        {
            return this.GetStringEquationUsingStringBuilder(this.equations);
        }
    }

    /// <summary>
    /// Show equation for second order effect variable in AASHTO
    /// </summary>
    public class SecondOrderEffectVariablesEquationAASHTO : HtmlEquation
    {
        /// <summary>
        /// N comes from OriginalForces, and the Z-direction moments are listed before the
        /// Y-direction moments.
        /// </summary>
        public SecondOrderEffectVariablesEquationAASHTO(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // N
            var equationN = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.N), secondOrderEffectResultAASHTOVM.OriginalForces.N));
            AddEquation(equationN);
            // M2bz
            var equationM2bz = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.M2bz), secondOrderEffectResultAASHTOVM.DirZ.M2b));
            AddEquation(equationM2bz);
            // M2sz
            var equationM2sz = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.M2sz), secondOrderEffectResultAASHTOVM.DirZ.M2s));
            AddEquation(equationM2sz);
            // M2by
            var equationM2by = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.M2by), secondOrderEffectResultAASHTOVM.DirY.M2b));
            AddEquation(equationM2by);
            // M2sy
            var equationM2sy = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.M2sy), secondOrderEffectResultAASHTOVM.DirY.M2s));
            AddEquation(equationM2sy);
        }
        /// <summary>
        /// Reads indexes 0 to 4, so it relies on exactly the five AddEquation calls in the
        /// constructor. Adding or removing an entry there needs a matching change here. Every
        /// entry, the last included, is followed by a semicolon and a space.
        /// </summary>
        public override string GetStringEquation()
        {
            return this.equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                this.equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                 this.equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                 this.equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                 this.equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
        }
    }

    /// <summary>
    /// Show equation for second order effect axis  in AASHTO
    /// </summary>
    public class SlendernessVariablesEquationAASHTO : HtmlEquation
    {
        /// <summary>
        /// Lists Iz before Iy, then the l0ey and l0ez effective lengths.
        /// </summary>
        public SlendernessVariablesEquationAASHTO(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Iz
            var equationIz = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Iz), secondOrderEffectResultAASHTOVM.DirZ.Ig));
            AddEquation(equationIz);
            // Iy
            var equationIy = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Iy), secondOrderEffectResultAASHTOVM.DirY.Ig));
            AddEquation(equationIy);
            // leyz
            var equationleyz = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.l0ey), secondOrderEffectResultAASHTOVM.DirY.EffectiveLength));
            // The l0ey symbol is paired with the DirY effective length, and l0ez below with DirZ.
            AddEquation(equationleyz);
            // lezz
            var equationlezz = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.l0ez), secondOrderEffectResultAASHTOVM.DirZ.EffectiveLength));
            AddEquation(equationlezz);
        }
        /// <summary>
        /// Joins all four entries added by the constructor.
        /// </summary>
        public override string GetStringEquation()
        {
            return this.GetStringEquationUsingStringBuilder(this.equations);
        }
    }
}
