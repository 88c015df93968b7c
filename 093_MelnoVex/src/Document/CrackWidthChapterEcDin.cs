/*
 * Changes only the crack-spacing part of the inherited crack-width chapter for DIN.
 * AddSrMaxEquations always writes the spacing equation, and it also writes the spacing limit
 * equation when SrMaxFormulaValue is zero. Both are built from the overall result and carry the
 * DIN 7.3.4 (3) clause label.
 */
using MelnoVex.Document.Checks;

using System;
using System.Collections.Generic;

namespace MelnoVex.Document
{
    public class CrackWidthChapterEcDin : CrackWidthEcChapter
    {
        public CrackWidthChapterEcDin(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        #region --- SrMax  -----------------------------------------------------------------------------------------------------------------------------------------------
        protected override IHtmlDocumentItem[] AddSrMaxEquations()
        {
            var list = new List<IHtmlDocumentItem>();
            list.Add(SrMaxEquation());

            // This is an exact comparison with zero. A value of 0 adds the limit equation as a
            // second item, and any other value leaves a single item.
            if (crackWidthResultVM.SrMaxFormulaValue == 0)
            {
                list.Add(SrMaxLimitEquation());
            }

            return list.ToArray();
        }

        protected override IHtmlDocumentItem SrMaxEquation()
        {
            // code carries the DIN-prefixed label and norm only the part number; both name clause
            // 7.3.4 (3), and the limit equation receives only code.
            var code = new Tuple<string, string>("DIN 1-1", "7.3.4 (3)");
            var norm = new Tuple<string, string>("1-1", "7.3.4 (3)");

            var srMax = new SrMaxEquationOnormAndDin(crackWidthResultVM, documentSettings, this.Variables, code, norm);
            return RenderEquation(srMax);
        }

        protected IHtmlDocumentItem SrMaxLimitEquation()
        {
            var code = new Tuple<string, string>("DIN 1-1", "7.3.4 (3)");
            var srMaxLim = new SrMaxEquationLimOnormAndDin(crackWidthResultVM, documentSettings, this.Variables, code);

            return RenderEquation(srMaxLim);
        }
        #endregion
    }
}
