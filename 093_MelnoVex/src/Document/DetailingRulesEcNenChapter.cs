using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class DetailingRulesEcNenChapter : DetailingRulesEcChapter
    {
        public DetailingRulesEcNenChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        /// <summary>
        /// Keeps the base output first and appends the diameter block after it; without a bridge
        /// diameter result, the base items are returned unchanged.
        /// </summary>
        protected override IHtmlDocumentItem[] MinReinfAreaEC()
        {
            var list = base.MinReinfAreaEC().ToList();

            if (DetailingRulesResultVM.Results.Exists(c=>c is BridgeMinLongReinfDiameterECVM))
            { 
                var minDiameterItems = new List<IHtmlDocumentItem>();
                minDiameterItems.AddRange(Ec_9_2_1_1_5_Paragraph());
                minDiameterItems.AddRange(Ec_NEN_9_2_1_1_5_Equation());
                list.AddRange(minDiameterItems);
            }

            return list.ToArray();
        }

        private IHtmlDocumentItem[] Ec_9_2_1_1_5_Paragraph()
        {
            // Rozměr větší než jedné třicetiny největší vzdálenosti mezi axiálně uspořádanými pruty nebo jedno procento šířky tlačeného prvku
            var text = (VALTETIAString)new VALTETIAStringTranslate("GUI_MinDiam");
            // Find returns the first bridge diameter result, or null when there is none.
            var item = DetailingRulesResultVM.Results.Find(c => c is BridgeMinLongReinfDiameterECVM) as BridgeMinLongReinfDiameterECVM;
            // Appends " - " and ItemName only when both the result and its name are non-null.
            if (item != null && item.ItemName!=null)
                text = text + " - " + item.ItemName;

            return new IHtmlDocumentItem[]{new HtmlParagraph(text, "paragraph-table-title", false)};

        }

        private IHtmlDocumentItem[] Ec_NEN_9_2_1_1_5_Equation()
        {
            var checkEquation = new Ec_NEN_9_2_1_1_5_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        /// <summary>
        /// Unlike 9.2.3(3) below, this override has no fallback and renders the NEN form whenever
        /// the base chapter asks for it.
        /// </summary>
        protected override IHtmlDocumentItem[] Ec_9_2_2_6_Equation()
        {
            var checkEquation = new Ec_NEN_9_2_2_6_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_2_3_3_Equation()
        {
            var check = DetailingRulesResultVM.Results.Find(c => c is MaxTorsionStirrupsDistanceEC_NEN_VM) as MaxTorsionStirrupsDistanceEC_NEN_VM;
            // Falls back when the NEN torsion result is absent or its MaxDistance is within 1E-6
            // of zero; for example, MaxDistance = 0.0000005 still gives the base equation.
            if (check == null || Numeric.IsZero(check.MaxDistance, 1E-6))
                return base.Ec_9_2_3_3_Equation();
            var checkEquation = new Ec_NEN_9_2_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_2_1_1_1_Equation()
        {
            // The cast to HtmlEquation gives the conditional expression one common type for its
            // two equation classes.
            var checkEquation = Check_9_2_1_1_1_ByNen() ? (HtmlEquation)new Ec_NEN_9_2_1_1_1_Equation(DetailingRulesResultVM, documentSettings, Variables) : new Ec_9_2_1_1_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_2_1_1_1_EquationVariables()
        {
            // Uses the same test as the equation, so the variable list and the equation always
            // come in the same form. The boolean argument is true when
            // reinforcedCrossSectionVM.CompositeCss is set.
            var checkEquation = Check_9_2_1_1_1_ByNen() ? (HtmlEquation)new Ec_NEN_9_2_1_1_1_EquationVariables(DetailingRulesResultVM, reinforcedCrossSectionVM.CompositeCss!=null, documentSettings, Variables) : new Ec_9_2_1_1_1_EquationVariables(DetailingRulesResultVM, reinforcedCrossSectionVM.CompositeCss != null, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        /// <summary>
        /// True when any result is a NEN minimum reinforcement area result; it is evaluated again
        /// on each call, with nothing cached.
        /// </summary>
        private bool Check_9_2_1_1_1_ByNen()
        {
            return DetailingRulesResultVM.Results.Exists(c => c is MinReinfAreaEC_NEN_VM);
        }
    }
}
