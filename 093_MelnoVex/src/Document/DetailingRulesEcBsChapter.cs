/*
 * Specialises the EC detailing-rules chapter for the BS variant by replacing only the column
 * stirrup spacing provision. When a BS column stirrup result is present, the override assembles
 * its own paragraph, picture and chain of equations. Otherwise it returns whatever the parent
 * chapter produces for that provision. Each private helper renders one BS equation, or the
 * picture, from the shared result, settings and variables.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document
{
    public class DetailingRulesEcBsChapter : DetailingRulesEcChapter
    {
        public DetailingRulesEcBsChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }
        /// <summary>
        /// Items are collected into a list in display order and returned as an array. The report
        /// shows them as paragraph, picture, variables, alpha equations, omega, then the final
        /// equation.
        /// </summary>
        protected override IHtmlDocumentItem[] AddProvision_9_5_3_3()
        {
            var l = new List<IHtmlDocumentItem>();
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxStirrupsDistanceColumnEC_BS_VM))
            {
                // Find returns the first matching result; the Exists check above means the cast
                // yields a non-null value here.
                var resultVM = DetailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnEC_BS_VM) as MaxStirrupsDistanceColumnEC_BS_VM;
                l.AddRange(Ec_9_5_3_3_Paragraph());
                l.AddRange(MaxStirrupsDistanceColumnEcPicture());

                l.AddRange(Ec_BS_9_5_3_3_EquationVariables());
                // The alpha_n equation is added only for rectangular sections, while the alpha_s,
                // omega and final equations are added for every shape.
                if (resultVM.IsRectangle)
                {
                    l.AddRange(Ec_9_5_3_3_AlphaN_Equation());
                }
                l.AddRange(Ec_9_5_3_3_AlphaS_Equation());
                l.AddRange(Ec_9_5_3_3_Omega_Equation());
                l.AddRange(Ec_BS_9_5_3_3_Equation());
            }
            else
            {
                l.AddRange(base.AddProvision_9_5_3_3());
            }
            return l.ToArray();
        }
        private IHtmlDocumentItem[] Ec_9_5_3_3_Omega_Equation()
        {
            var ec_9_5_3_3_Omega_Equation = new Ec_BS_9_5_3_3_Omega_Equation(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec_9_5_3_3_Omega_Equation)
            };
        }
        private IHtmlDocumentItem[] Ec_9_5_3_3_AlphaN_Equation()
        {
            var ec_9_5_3_3_AlphaN_Equation = new Ec_BS_9_5_3_3_Alpha_N_Equation(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec_9_5_3_3_AlphaN_Equation)
            };
        }
        private IHtmlDocumentItem[] Ec_9_5_3_3_AlphaS_Equation()
        {
            var ec_9_5_3_3_AlphaS_Equation = new Ec_BS_9_5_3_3_Alpha_S_Equation(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec_9_5_3_3_AlphaS_Equation)
            };
        }
        private IHtmlDocumentItem[] Ec_BS_9_5_3_3_Equation()
        {
            var ec_BS_9_5_3_3_Equation = new Ec_BS_9_5_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec_BS_9_5_3_3_Equation)
            };
        }
        private IHtmlDocumentItem[] MaxStirrupsDistanceColumnEcPicture()
        {
            var vm = DetailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnEC_BS_VM) as MaxStirrupsDistanceColumnEC_BS_VM;
            // A picture is made only for a found result with a positive component id. Otherwise an
            // empty array comes back, so the AddRange call adds nothing.
            if (vm != null && vm.IdCompoment > 0)
            {
                string picFileForDocument12_9_5_2 = GeneratePictureNameForDocument(nameof(MaxStirrupsDistanceColumnEcPicture));
                // The image is drawn for the component and its owner, marking the extreme and the
                // maximum secondary shear stirrup assembly distances.
                return CreateDetailigRulesExtremeStirrupImage(vm.IdCompoment, vm.OwnerId, picFileForDocument12_9_5_2, null, EnumVariable.dltRebarExtremeShearStirrupAssemblyDistance, EnumVariable.dltRebarMaxSecondaryShearStirrupAssemblyDistance);
            }
            return new IHtmlDocumentItem[0];
        }
        private IHtmlDocumentItem[] Ec_BS_9_5_3_3_EquationVariables()
        {
            var ec_BS_9_5_3_3_EquationVariables = new Ec_BS_9_5_3_3_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec_BS_9_5_3_3_EquationVariables)
            };
        }
    }
}
