/*
 * Changes only the crack-spacing part of the inherited crack-width chapter for ÖNORM.
 * AddSrMaxEquations always writes the spacing equation, and it also writes the spacing limit
 * equation when SrMaxFormulaValue is zero. Both are built from the overall result and carry the
 * ÖNORM 7.3.4 (3) clause label.
 */
using MelnoVex.Document.Checks;

using System;
using System.Collections.Generic;

namespace MelnoVex.Document
{
    public class CrackWidthChapterEcOnorm : CrackWidthEcChapter
    {
        public CrackWidthChapterEcOnorm(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }
        #region --- SrMax  -----------------------------------------------------------------------------------------------------------------------------------------------
        protected override IHtmlDocumentItem[] AddSrMaxEquations()
        {
            var list = new List<IHtmlDocumentItem>(){ SrMaxEquation() };

            // This is an exact comparison with zero. For example, a value of 0 yields two items,
            // the spacing equation and then the limit equation, while a value of 0.5 yields only
            // the spacing equation.
            if (crackWidthResultVM.SrMaxFormulaValue == 0)
            {
                list.Add(SrMaxLimitEquation());
            }

            return list.ToArray();
        }

        protected override IHtmlDocumentItem SrMaxEquation()
        {
            // code carries the ÖNORM-prefixed label and norm only the part number; both name
            // clause 7.3.4 (3).
            var code = new Tuple<string, string>("ÖNORM 1-1", "7.3.4 (3)");
            var norm = new Tuple<string, string>("1-1", "7.3.4 (3)");

            var srMax = new SrMaxEquationOnormAndDin(crackWidthResultVM, documentSettings, this.Variables, code, norm);
            return RenderEquation(srMax);
        }

        protected IHtmlDocumentItem SrMaxLimitEquation()
        {
            // The limit equation receives only the ÖNORM-prefixed code tuple, without a norm
            // tuple.
            var code = new Tuple<string, string>("ÖNORM 1-1", "7.3.4 (3)");
            var srMaxLim = new SrMaxEquationLimOnormAndDin(crackWidthResultVM, documentSettings, this.Variables, code);

            return RenderEquation(srMaxLim);
        }

        #endregion
    }
}
