/*
 * Builds a table of the kEA, kEIy and kEIz coefficients. There is one column for each stiffness
 * set that the source marks as present, up to five: ST_G, ST_LT, LT_LT, total characteristic and
 * total frequent. Two constructors, one taking a whole result and one taking a single combination,
 * both feed BuildRows. BuildRows records the active column headers and adds the three rows,
 * checking the same five flags in the same order so header and cell counts always match.
 * GetTableHeader then outputs an empty corner cell followed by the recorded headers, so it depends
 * on BuildRows having run during construction.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Displays kEA, kEIy, kEIz coefficients table for EC23 with column headers matching the result type.
    /// </summary>
    public class StiffnessKCoefficientsTableEC23 : HtmlTable
    {
        /// <summary>
        /// Filled only by BuildRows, with one entry per true flag in the fixed order the rows use.
        /// Entry i therefore labels data column i+1, since column 0 holds the row label.
        /// </summary>
        private readonly List<VALTETIAString> _activeColumnHeaders = new List<VALTETIAString>();

        public StiffnessKCoefficientsTableEC23(DocumentSettings documentSettings, Variables variables,
            StiffnessResultEC23VM stiffnessVM, VALTETIAString title, bool useCombiSuffix = false)
            : base(documentSettings, variables, title)
        {
            // useCombiSuffix only changes the labels of the two total-load columns. Which columns
            // appear is decided by the Has flags alone.
            BuildRows(variables, stiffnessVM.HasShortTermStiffnessPermanentLoad, stiffnessVM.ShortTermStiffnessPermanentLoad,
                stiffnessVM.HasShortTermStiffnessLongTermLoad, stiffnessVM.ShortTermStiffnessLongTermLoad,
                stiffnessVM.HasLongTermStiffnessLongTermLoad, stiffnessVM.LongTermStiffnessLongTermLoad,
                stiffnessVM.HasShortTermStiffnessTotalLoad, stiffnessVM.ShortTermStiffnessTotalLoad,
                stiffnessVM.HasShortTermStiffnessFreqTotalLoad, stiffnessVM.ShortTermStiffnessFreqTotalLoad,
                useCombiSuffix);
        }

        private void BuildRows(Variables variables,
            bool hasSTG, StiffnessSetVM setSTG,
            bool hasSTLT, StiffnessSetVM setSTLT,
            bool hasLTLT, StiffnessSetVM setLTLT,
            bool hasSTTOTChar, StiffnessSetVM setSTTOTChar,
            bool hasSTTOTFreq, StiffnessSetVM setSTTOTFreq,
            bool useCombiSuffix = false)
        {
            // A set is only read when its flag is true, so a set whose flag is false is never
            // dereferenced in this method.
            if (hasSTG) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate("ST<sub>G</sub>"));
            if (hasSTLT) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate("ST<sub>LT</sub>"));
            if (hasLTLT) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate("LT<sub>LT</sub>"));
            // Example: with both total flags true and no suffix, two columns are both labelled
            // ST_TOT. With the suffix they become ST_TOT,CH and ST_TOT,F.
            if (hasSTTOTChar) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate(useCombiSuffix ? "ST<sub>TOT,CH</sub>" : "ST<sub>TOT</sub>"));
            if (hasSTTOTFreq) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate(useCombiSuffix ? "ST<sub>TOT,F</sub>" : "ST<sub>TOT</sub>"));

            // Row kEA
            var cellsEA = new List<IDocumentValue> { new DocumentStringValue(new VALTETIAStringDoesNotTranslate("k<sub>EA</sub>")) };
            if (hasSTG) cellsEA.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTG.K_EA));
            if (hasSTLT) cellsEA.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTLT.K_EA));
            if (hasLTLT) cellsEA.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setLTLT.K_EA));
            if (hasSTTOTChar) cellsEA.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTTOTChar.K_EA));
            if (hasSTTOTFreq) cellsEA.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTTOTFreq.K_EA));
            // With every flag false, each of the three rows holds only its label, and the header
            // holds only the empty corner cell.
            AddRow(new Row(new Cells(cellsEA)));

            // Row kEIy
            var cellsEIY = new List<IDocumentValue> { new DocumentStringValue(new VALTETIAStringDoesNotTranslate("k<sub>EIy</sub>")) };
            if (hasSTG) cellsEIY.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTG.K_EIy));
            if (hasSTLT) cellsEIY.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTLT.K_EIy));
            if (hasLTLT) cellsEIY.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setLTLT.K_EIy));
            if (hasSTTOTChar) cellsEIY.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTTOTChar.K_EIy));
            if (hasSTTOTFreq) cellsEIY.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTTOTFreq.K_EIy));
            AddRow(new Row(new Cells(cellsEIY)));

            // Row kEIz
            var cellsEIZ = new List<IDocumentValue> { new DocumentStringValue(new VALTETIAStringDoesNotTranslate("k<sub>EIz</sub>")) };
            if (hasSTG) cellsEIZ.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTG.K_EIz));
            if (hasSTLT) cellsEIZ.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTLT.K_EIz));
            if (hasLTLT) cellsEIZ.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setLTLT.K_EIz));
            if (hasSTTOTChar) cellsEIZ.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTTOTChar.K_EIz));
            if (hasSTTOTFreq) cellsEIZ.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Zeta), setSTTOTFreq.K_EIz));
            AddRow(new Row(new Cells(cellsEIZ)));
        }

        /// <summary>
        /// Constructor for a single combination result (per-combi tables).
        /// Columns depend on which load type(s) fed into this combi.
        /// </summary>
        public StiffnessKCoefficientsTableEC23(DocumentSettings documentSettings, Variables variables,
            StiffnessCombinationTypeVM combiVM, VALTETIAString title)
            : base(documentSettings, variables, title)
        {
            // Passes false for the suffix, so a combination holding both total-load sets shows two
            // columns both headed ST_TOT.
            BuildRows(variables,
                combiVM.HasShortTermStiffnessPermanentLoad, combiVM.ShortTermStiffnessPermanentLoad,
                combiVM.HasShortTermStiffnessLongTermLoad, combiVM.ShortTermStiffnessLongTermLoad,
                combiVM.HasLongTermStiffnessLongTermLoad, combiVM.LongTermStiffnessLongTermLoad,
                combiVM.HasShortTermStiffnessTotalLoad, combiVM.ShortTermStiffnessTotalLoad,
                combiVM.HasShortTermStiffnessFreqTotalLoad, combiVM.ShortTermStiffnessFreqTotalLoad,
                false);
        }

        protected override TableHeader GetTableHeader()
        {
            var lTableHeader = new TableHeader();
            // The empty first cell sits above the column of row labels (kEA, kEIy, kEIz), keeping
            // the headers aligned with the data cells.
            lTableHeader.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate("")));

            foreach (var lHeader in _activeColumnHeaders)
            {
                lTableHeader.Add(new TableCellStringItem(lHeader));
            }

            return lTableHeader;
        }

        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            // Appends to the class string set by the base, so the base call must run first.
            TableCssClass += " table-cross-section-characteristics";
        }
    }
}
