namespace MelnoVex.Document.Checks
{
    using System;
    using System.Collections.Generic;
    using MelnoVex.Results;

    #region FatigueLivePermCheckEquation

    /// <summary>
    /// Class represents document equation for LiveOrPerm calculation.
    /// </summary>
    public class FatigueLivePermCheckEquation : HtmlEquation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FatigueLivePermCheckEquation"/> class.
        /// </summary>
        /// <param name="fatigueResultAASHTOVM">Fatigue result model.</param>
        /// <param name="documentSettings">Document settings.</param>
        /// <param name="variables">List of variables.</param>
        public FatigueLivePermCheckEquation(FatigueResultAASHTOVM fatigueResultAASHTOVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Only the component marked as eAll is shown; if it is absent, no equation is added.
            var compomentFatigue = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == FatigueComponentType.eAll);
            if (compomentFatigue == null)
            {
                return;
            }

            IDocumentValue gtvalue = null;
            IDocumentOperator equation = null;
            // The displayed operator is chosen by comparing the absolute limit with the signed
            // stress, so a negative stress always lands in the greater-than branch. IsLess is used
            // instead of <, presumably with a tolerance.
            if (Math.Abs(compomentFatigue.Sigma_lim).IsLess(compomentFatigue.Sigma))
            {
                equation = new DocumentLaTeXLess();
                // Both branches show the same value and differ only in the operator.
                gtvalue = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_bottom_row), compomentFatigue.Sigma);
            }
            else
            {
                equation = new DocumentLaTeXGreater();
                gtvalue = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_bottom_row), compomentFatigue.Sigma);
            }

            // The left side is shown wrapped in absolute-value bars to match the comparison above.
            var checkEq = new DocumentInequationInLine(new DocumentLaTeXAbs(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_top_row), compomentFatigue.Sigma_lim)), equation, gtvalue);
            this.AddEquation(checkEq);
        }
    }

    #endregion FatigueLivePermCheckEquation

    #region FatigueStressLimCheck

    /// <summary>
    /// Class represents document equation for stress limitations calculation.
    /// </summary>
    public class FatigueStressLimCheck : HtmlEquation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FatigueStressLimCheck"/> class.
        /// </summary>
        /// <param name="fatigueResultAASHTOVM">Fatigue result model.</param>
        /// <param name="documentSettings">Document settings.</param>
        /// <param name="variables">List of variables.</param>
        public FatigueStressLimCheck(FatigueResultAASHTOVM fatigueResultAASHTOVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // This uses the same comparison as the live-or-perm check, but for the
            // stress-limitation component and with a different symbol. The limit is shown without
            // absolute-value bars, though the comparison still uses its absolute value.
            var compomentFatigue = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == FatigueComponentType.eStressLimitation);
            if (compomentFatigue == null)
            {
                return;
            }

            IDocumentValue gtvalue = null;
            IDocumentOperator equation = null;
            if (Math.Abs(compomentFatigue.Sigma_lim).IsLess(compomentFatigue.Sigma))
            {
                equation = new DocumentLaTeXLess();
                gtvalue = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_perm_maxQ_inf), compomentFatigue.Sigma);
            }
            else
            {
                equation = new DocumentLaTeXGreater();
                gtvalue = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_perm_maxQ_inf), compomentFatigue.Sigma);
            }

            var checkEq = new DocumentInequationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_lim), compomentFatigue.Sigma_lim), equation, gtvalue);
            this.AddEquation(checkEq);
        }
    }

    #endregion FatigueStressLimCheck

    #region FatigueTendonVariablesAASHTO

    /// <summary>
    /// Class represents variables equation.
    /// </summary>
    public class FatigueTendonVariablesAASHTO : HtmlEquation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FatigueTendonVariablesAASHTO"/> class.
        /// </summary>
        /// <param name="component">Component with result.</param>
        /// <param name="documentSettings">Document settings.</param>
        /// <param name="variables">List of variables.</param>
        public FatigueTendonVariablesAASHTO(FatigueComponentResultsAASHTOVM component, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The radius of curvature is shown under the L symbol.
            var docEqL = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.L), component.RadiusOfCurvature));
            this.AddEquation(docEqL);

            docEqL = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_lim_row), component.Sigma_lim));
            this.AddEquation(docEqL);
        }

        /// <summary>
        /// This assumes exactly two equations were added in the constructor; any other count breaks
        /// the indexing. It joins them with a semicolon and a space.
        /// </summary>
        public override string GetStringEquation()
        {
            return equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[1].GetStringEquation();
        }
    }

    #endregion FatigueTendonVariablesAASHTO

    #region FatigueUConcreteEquationAASHTO

    /// <summary>
    /// Class represents equation for concrete result.
    /// </summary>
    public class FatigueUConcreteEquationAASHTO : HtmlEquation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FatigueUConcreteEquationAASHTO"/> class.
        /// </summary>
        /// <param name="component">Component with result.</param>
        /// <param name="documentSettings">Document settings.</param>
        /// <param name="variables">List of variables.</param>
        public FatigueUConcreteEquationAASHTO(FatigueComponentResultsAASHTOVM component, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The limit is split into 0.4 times (limit / 0.4) so the formula displays the 0.4
            // factor. For example, a limit of 12 shows as 0.4 times 30. The displayed UC is
            // precomputed and not evaluated from these terms.
            var maxCheck = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.UFinal), component.UC), AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_row), component.Sigma)), new DocumentLaTeXTimes(new DocumentConstantValue(this.Variables.Variable(EnumVariable.Factor), 0.4, 1), new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma0), component.Sigma_lim / 0.4)))));
            this.AddEquation(maxCheck);

            this.AddReference("5.5.3.1");
        }
    }

    #endregion FatigueUConcreteEquationAASHTO

    #region FatigueUReinfEquationAASHTO

    /// <summary>
    /// Class represents equation for Reinfocement result.
    /// </summary>
    public class FatigueUReinfEquationAASHTO : HtmlEquation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FatigueUReinfEquationAASHTO"/> class.
        /// </summary>
        /// <param name="component">Component with result.</param>
        /// <param name="documentSettings">Document settings.</param>
        /// <param name="variables">List of variables.</param>
        public FatigueUReinfEquationAASHTO(FatigueComponentResultsAASHTOVM component, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The utilization is the stress range over the limit, shown through
            // AppendPercentageFactor. The stress here is not wrapped in an absolute value, unlike
            // the concrete check.
            var maxCheck = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.UFinal), component.UC), AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_Q), component.Sigma), new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_lim_row), component.Sigma_lim))));
            this.AddEquation(maxCheck);

            this.AddReference("5.5.3.1-1");
        }
    }

    #endregion FatigueUReinfEquationAASHTO

    #region FatigueUTendonEquationAASHTO

    /// <summary>
    /// Class represents equation for tendon result.
    /// </summary>
    public class FatigueUTendonEquationAASHTO : HtmlEquation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FatigueUTendonEquationAASHTO"/> class.
        /// </summary>
        /// <param name="component">Component with result.</param>
        /// <param name="documentSettings">Document settings.</param>
        /// <param name="variables">List of variables.</param>
        public FatigueUTendonEquationAASHTO(FatigueComponentResultsAASHTOVM component, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // This matches the reinforcement form and code reference; only the component passed in
            // differs.
            var maxCheck = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.UFinal), component.UC), AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_Q), component.Sigma), new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_lim_row), component.Sigma_lim))));
            this.AddEquation(maxCheck);

            this.AddReference("5.5.3.1-1");
        }
    }

    #endregion FatigueUTendonEquationAASHTO
}
