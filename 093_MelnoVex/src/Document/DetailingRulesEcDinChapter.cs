/*
 * Builds the DIN form of the Eurocode detailing-rules chapter by overriding renderers of
 * DetailingRulesEcChapter. Each override builds a DIN equation object from DetailingRulesResultVM,
 * documentSettings and Variables, then wraps its RenderEquation output in an array of document
 * items. Several overrides first look up a typed result in DetailingRulesResultVM.Results and
 * return the base implementation when that result is absent or holds only zero values. The
 * builders for 7.3.2(2), 9.5.2(4) and the bridge rules assemble ordered lists of paragraphs,
 * pictures and equations, adding each block only when the matching result type is present. Every
 * lookup takes the first matching result, and nothing is cached between calls.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    /// <summary>
    /// Any chapter section not overridden here is rendered unchanged by DetailingRulesEcChapter.
    /// </summary>
    public class DetailingRulesEcDinChapter : DetailingRulesEcChapter
    {
        /// <summary>
        /// Passes every dependency to the base constructor unchanged and adds no state of its own.
        /// </summary>
        public DetailingRulesEcDinChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        /// <summary>
        /// Always uses the DIN form of 9.2.2(5); the equation object reads its data from the whole
        /// result set, not from one result item.
        /// </summary>
        protected override IHtmlDocumentItem[] Ec_9_2_2_5_Equation()
        {
            var checkEquation = new Ec_DIN_9_2_2_5_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_2_2_5_EquationVariables()
        {
            var checkEquation = new Ec_DIN_9_2_2_5_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_2_2_6_Equation()
        {
            // Find returns the first result of this type or null, and the as cast keeps that null.
            var check = DetailingRulesResultVM.Results.Find(c => c is MaxShearStirrupsDistanceEC_DIN_VM) as MaxShearStirrupsDistanceEC_DIN_VM;
            // Falls back to the base rendering when there is no DIN shear result or when both
            // CoeffH and MaxDistValue are within 1E-06 of zero. One zero is not enough: CoeffH = 0
            // with MaxDistValue = 0.3 still takes the DIN equation.
            if (check == null || (Numeric.IsZero(check.CoeffH, 1E-06) && Numeric.IsZero(check.MaxDistValue, 1E-06)) )
                return base.Ec_9_2_2_6_Equation();

            var checkEquation = new Ec_DIN_9_2_2_6_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_2_2_6_EquationVariables()
        {
            var check = DetailingRulesResultVM.Results.Find(c => c is MaxShearStirrupsDistanceEC_DIN_VM) as MaxShearStirrupsDistanceEC_DIN_VM;
            // Same test as Ec_9_2_2_6_Equation, so the equation and its variable list always come
            // from the same rule set.
            if (check == null || (Numeric.IsZero(check.CoeffH, 1E-06) && Numeric.IsZero(check.MaxDistValue, 1E-06)) )
                return base.Ec_9_2_2_6_EquationVariables();

            var checkEquation = new Ec_DIN_9_2_2_6_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_2_3_3_Equation()
        {
            var check = DetailingRulesResultVM.Results.Find(c => c is MaxTorsionStirrupsDistanceEC_DIN_VM) as MaxTorsionStirrupsDistanceEC_DIN_VM;
            // Same fallback test as the shear case, applied to the DIN torsion stirrup result. The
            // DIN torsion equation is rendered only when that result exists and at least one of
            // its two values is non-zero.
            if (check == null || (Numeric.IsZero(check.CoeffH, 1E-06) && Numeric.IsZero(check.MaxDistValue, 1E-06)) )
                return base.Ec_9_2_3_3_Equation();

            var checkEquation = new Ec_DIN_9_2_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_2_3_3_EquationVariables()
        {
            var check = DetailingRulesResultVM.Results.Find(c => c is MaxTorsionStirrupsDistanceEC_DIN_VM) as MaxTorsionStirrupsDistanceEC_DIN_VM;
            // Mirrors the test in Ec_9_2_3_3_Equation so that the variable list matches the
            // equation shown.
            if (check == null || (Numeric.IsZero(check.CoeffH, 1E-06) && Numeric.IsZero(check.MaxDistValue, 1E-06)) )
                return base.Ec_9_2_3_3_EquationVariables();

            var checkEquation = new Ec_DIN_9_2_3_3_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        /// <summary>
        /// Unconditionally renders the DIN form of 9.5.2(1).
        /// </summary>
        protected override IHtmlDocumentItem[] Ec_9_5_2_1_Equation()
        {
            var checkEquation = new Ec_DIN_9_5_2_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_5_2_2_Equation()
        {
            var checkEquation = new Ec_DIN_9_5_2_2_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_5_2_2_EquationVariables()
        {
            var checkEquation = new Ec_DIN_9_5_2_2_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        /// <summary>
        /// Emits the 9.5.2(4) block only when a column longitudinal spacing result exists, and
        /// returns an empty array otherwise. Items appear in the document in the order added:
        /// paragraph, picture, DIN equation.
        /// </summary>
        protected override IHtmlDocumentItem[] AddProvision_9_5_2_4_Dist()
        {
            var list = new List<IHtmlDocumentItem>();

            if (DetailingRulesResultVM.Results.Exists(c => c is MaxColumnLongReinfDistanceECVM))
            {
                list.AddRange(Ec_9_5_2_4_Dist_Paragraph());

                list.AddRange(MaxColumnLongReinfDistanceEcPicture());
                list.AddRange(Ec_DIN_9_5_2_4_Equation());
            }
            return list.ToArray();
        }

        /// <summary>
        /// A new protected member rather than an override; in this file it is called from
        /// AddProvision_9_5_2_4_Dist.
        /// </summary>
        protected  IHtmlDocumentItem[] Ec_DIN_9_5_2_4_Equation()
        {
            var checkEquation = new Ec_DIN_9_5_2_4_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        /// <summary>
        /// Builds up to three blocks in sequence. First comes the crack-width minimum
        /// reinforcement, in DIN form if the DIN result exists and otherwise whatever the base
        /// method produces. Then come the 7.3.2(109) diameter and spacing block and the bridge
        /// 9.1(104) block, each appended whichever branch the first block took.
        /// </summary>
        protected override IHtmlDocumentItem[] AddProvision_7_3_2_2()
        {
            var list = new List<IHtmlDocumentItem>();

            var item106 = DetailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidth_EC_DIN_VM) as MinLongReinfAsForCrackWidth_EC_DIN_VM;

            // With the DIN result present, this branch emits the header and picture, the shared
            // variable list and three DIN equations in that order, and the base provision is
            // skipped entirely.
            if (item106 != null)
            {
                Add_7_3_2_2_HeaderAndPicture(list, item106);

                list.AddRange(Ec_7_3_2_2_EquationVariables());

                list.AddRange(Ec_DIN_7_3_2_2_AsMin_Equation());

                list.AddRange(Ec_DIN_7_3_2_106_AsMin_Equation());

                list.AddRange(Ec_DIN_7_3_2_106_Equation());
            }
            else
            {
                list.AddRange(base.AddProvision_7_3_2_2());
            }

            // The 7.3.2(109) block depends only on the diameter and spacing crack-width result,
            // not on the DIN crack-width result above.
            if (DetailingRulesResultVM.Results.Exists(c => c is MinLongReinfAsForCrackWidthByDistAndDiamVM))
            {
                list.AddRange(Ec_7_3_2_109_Paragraph());

                list.AddRange(Ec_DIN_7_3_2_109_Equation());
            }

            // Any one of the three bridge result types is enough to add the bridge block; the
            // paragraph title then names whichever spacing and diameter results exist.
            if (DetailingRulesResultVM.Results.Exists(c=> c is BridgeMinTotalLongReinfAsECVM || c is BridgeMaxLongReinfSpacingECVM || c is BridgeMinLongReinfDiameterECVM))
            {
                list.AddRange(Ec_9_1_104_Paragraph());

                list.AddRange(Ec_DIN_9_1_104_Equation());
            }

            return list.ToArray();
        }

        /// <summary>
        /// Each of these helpers looks its result up again and returns an empty array when the
        /// result is missing, so AddRange on that output adds nothing instead of failing.
        /// </summary>
        private IHtmlDocumentItem[] Ec_DIN_7_3_2_2_AsMin_Equation()
        {
            var item106 = DetailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidth_EC_DIN_VM) as MinLongReinfAsForCrackWidth_EC_DIN_VM;
            if (item106 != null)
            {
                // Reuses the generic 7.3.2(2) AsMin equation class, fed with the DIN result's
                // AsMinSigmaValue and the Econst and AlfaE variables.
                var checkEquation = new Ec_7_3_2_2_AsMin_Equation(item106, documentSettings, Variables, item106.AsMinSigmaValue, EnumVariable.Econst, EnumVariable.AlfaE);
                return new IHtmlDocumentItem[]
                {
                    RenderEquation(checkEquation)
                };
            }
            return new IHtmlDocumentItem[] { };
        }

        private IHtmlDocumentItem[] Ec_DIN_7_3_2_106_AsMin_Equation()
        {
            var item106 = DetailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidth_EC_DIN_VM) as MinLongReinfAsForCrackWidth_EC_DIN_VM;
            if (item106 != null)
            {
                var checkEquation = new Ec_DIN_7_3_2_106_AsMin_Equation(item106, documentSettings, Variables);
                return new IHtmlDocumentItem[]
                {
                    RenderEquation(checkEquation)
                };
            }
            return new IHtmlDocumentItem[] { };
        }

        private IHtmlDocumentItem[] Ec_DIN_7_3_2_106_Equation()
        {
            var item106 = DetailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidth_EC_DIN_VM) as MinLongReinfAsForCrackWidth_EC_DIN_VM;
            if (item106 != null)
            {
                var checkEquation = new Ec_DIN_7_3_2_106_Equation(item106, documentSettings, Variables);
                return new IHtmlDocumentItem[]
                {
                    RenderEquation(checkEquation)
                };
            }
            return new IHtmlDocumentItem[] { };
        }

        private IHtmlDocumentItem[] Ec_DIN_7_3_2_109_Equation()
        {
            // Reads the diameter and spacing crack-width result, not the DIN result used by the
            // three helpers above.
            var item107 = DetailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidthByDistAndDiamVM) as MinLongReinfAsForCrackWidthByDistAndDiamVM;
            if (item107 != null)
            {
                var checkEquation = new Ec_DIN_7_3_2_109_Equation(item107, documentSettings, Variables);
                return new IHtmlDocumentItem[]
                {
                    RenderEquation(checkEquation)
                };
            }
            return new IHtmlDocumentItem[] { };
        }

        private IHtmlDocumentItem[] Ec_7_3_2_109_Paragraph()
        {
            // požadovaný průměr a vzdálenost podélné výztuže z podmínek omezení trhilin
            var text = (VALTETIAString)new VALTETIAStringTranslate("GUI_MinDiamMaxDistReinforcementCrackWidth");
            var item = DetailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidthByDistAndDiamVM) as MinLongReinfAsForCrackWidthByDistAndDiamVM;
            // Appends " - " and the item name only when both the result and its ItemName are
            // non-null; otherwise the translated title stands alone.
            if (item != null && item.ItemName!=null)
                text = text + " - " + item.ItemName;

            return new IHtmlDocumentItem[]{new HtmlParagraph(text, "paragraph-table-title", false)};

        }

        private IHtmlDocumentItem[] Ec_9_1_104_Paragraph()
        {
            // Podel. vyztuž v plném požad. prúreze podele a u konci
            var text = (VALTETIAString)new VALTETIAStringTranslate("GUI_MinBridgeAsDiamMaxDistReinforcement");
            var itemMaxSpacing = DetailingRulesResultVM.Results.Find(c => c is BridgeMaxLongReinfSpacingECVM) as BridgeMaxLongReinfSpacingECVM;
            // nazvy prislusnych vet
            if (itemMaxSpacing != null && itemMaxSpacing.ItemName!=null)
                text = text + " - " + itemMaxSpacing.ItemName;

            // The diameter name is added only if its Value differs, by ordinal comparison, from
            // the spacing name already appended. Example: spacing A and diameter B give "title -
            // A, - B"; both A give "title - A"; no spacing name and diameter B give "title - B".
            var itemMinDiam = DetailingRulesResultVM.Results.Find(c => c is BridgeMinLongReinfDiameterECVM) as BridgeMinLongReinfDiameterECVM;
            if(itemMinDiam!=null && itemMinDiam.ItemName!=null)
            {
                if (itemMaxSpacing!= null && itemMaxSpacing.ItemName!=null)
                {
                    if (!string.Equals(itemMaxSpacing.ItemName.Value, itemMinDiam.ItemName.Value, System.StringComparison.Ordinal))
                        text = text + ", - " + itemMinDiam.ItemName;
                }
                else
                    text = text + " - " + itemMinDiam.ItemName;
            }

            return new IHtmlDocumentItem[] { new HtmlParagraph(text, "paragraph-table-title", false) };

        }

        /// <summary>
        /// Takes the whole result set rather than a single item, unlike the 7.3.2 helpers above.
        /// </summary>
        private IHtmlDocumentItem[] Ec_DIN_9_1_104_Equation()
        {
            var checkEquation = new Ec_DIN_9_1_104_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        /// <summary>
        /// Unconditionally renders the DIN form of 9.5.3(1).
        /// </summary>
        protected override IHtmlDocumentItem[] Ec_9_5_3_1_Equation()
        {
            var checkEquation = new Ec_DIN_9_5_3_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }
    }
}
