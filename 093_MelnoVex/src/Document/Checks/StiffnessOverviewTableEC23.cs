/*
 * Builds a result table comparing the stiffnesses EA, EIy and EIz across stiffness cases. Both
 * constructors feed BuildRows, which fills a shared list of column headers and adds one row per
 * quantity. GetTableHeader later turns that list into the header row. The linear column is always
 * present, and each further column appears only when its Has flag is set, so headers and cells are
 * appended in the same fixed order.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class StiffnessOverviewTableEC23 : HtmlTable
    {
        /// <summary>
        /// Holds the column headers collected by BuildRows and read by GetTableHeader. The header
        /// row reflects the columns only after BuildRows has run.
        /// </summary>
        private readonly List<VALTETIAString> _activeColumnHeaders = new List<VALTETIAString>();

        public StiffnessOverviewTableEC23(
            DocumentSettings documentSettings,
            Variables variables,
            StiffnessResultEC23VM stiffnessVM,
            VALTETIAString title,
            bool useCombiSuffix = false)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            // The five Has flags switch the optional columns on and off. The sets they guard are
            // read only when the flag is true.
            bool hasSTG = stiffnessVM.HasShortTermStiffnessPermanentLoad;
            bool hasSTLT = stiffnessVM.HasShortTermStiffnessLongTermLoad;
            bool hasLTLT = stiffnessVM.HasLongTermStiffnessLongTermLoad;
            bool hasSTTOT = stiffnessVM.HasShortTermStiffnessTotalLoad;
            bool hasSTFreq = stiffnessVM.HasShortTermStiffnessFreqTotalLoad;

            BuildRows(variables,
                stiffnessVM.Linear,
                hasSTG, stiffnessVM.ShortTermStiffnessPermanentLoad,
                hasSTLT, stiffnessVM.ShortTermStiffnessLongTermLoad,
                hasLTLT, stiffnessVM.LongTermStiffnessLongTermLoad,
                hasSTTOT, stiffnessVM.ShortTermStiffnessTotalLoad,
                hasSTFreq, stiffnessVM.ShortTermStiffnessFreqTotalLoad,
                useCombiSuffix);
        }

        /// <summary>
        /// Variant for one combination type. The linear values come in separately, and the
        /// combination suffix is always off, so both total-load columns are headed ST_TOT.
        /// </summary>
        public StiffnessOverviewTableEC23(
            DocumentSettings documentSettings,
            Variables variables,
            StiffnessCombinationTypeVM combiVM,
            StiffnessValuesVM linearStiffness,
            VALTETIAString title)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            BuildRows(variables,
                linearStiffness,
                combiVM.HasShortTermStiffnessPermanentLoad, combiVM.ShortTermStiffnessPermanentLoad,
                combiVM.HasShortTermStiffnessLongTermLoad, combiVM.ShortTermStiffnessLongTermLoad,
                combiVM.HasLongTermStiffnessLongTermLoad, combiVM.LongTermStiffnessLongTermLoad,
                combiVM.HasShortTermStiffnessTotalLoad, combiVM.ShortTermStiffnessTotalLoad,
                combiVM.HasShortTermStiffnessFreqTotalLoad, combiVM.ShortTermStiffnessFreqTotalLoad,
                false);
        }

        /// <summary>
        /// Adds the header entries and the EA, EIy and EIz rows. Each row starts with a label cell
        /// and the linear value, then adds one value per enabled set in the order STG, STLT, LTLT,
        /// STTOT characteristic, STTOT frequent, matching the header order. For example, with only
        /// hasSTLT and hasSTTOTFreq true, each row has four cells under a blank, LIN, ST_LT and
        /// ST_TOT header.
        /// </summary>
        private void BuildRows(
            Variables variables,
            StiffnessValuesVM linStiffness,
            bool hasSTG, StiffnessSetVM setSTG,
            bool hasSTLT, StiffnessSetVM setSTLT,
            bool hasLTLT, StiffnessSetVM setLTLT,
            bool hasSTTOTChar, StiffnessSetVM setSTTOTChar,
            bool hasSTTOTFreq, StiffnessSetVM setSTTOTFreq,
            bool useCombiSuffix = false)
        {
            // The linear column header is translated. The other headers are fixed HTML strings
            // with subscripts.
            _activeColumnHeaders.Add(new VALTETIAStringTranslate("GUI_StiffnessColumn_LIN"));
            if (hasSTG) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate("ST<sub>G</sub>"));
            if (hasSTLT) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate("ST<sub>LT</sub>"));
            if (hasLTLT) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate("LT<sub>LT</sub>"));
            // Without useCombiSuffix both total-load headers read ST_TOT, so two columns can share
            // the same title. With the suffix they are marked CH and F.
            if (hasSTTOTChar) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate(useCombiSuffix ? "ST<sub>TOT,CH</sub>" : "ST<sub>TOT</sub>"));
            if (hasSTTOTFreq) _activeColumnHeaders.Add(new VALTETIAStringDoesNotTranslate(useCombiSuffix ? "ST<sub>TOT,F</sub>" : "ST<sub>TOT</sub>"));

            // EA
            string unit475 = "[" + variables.Variable(EnumVariable.EA)?.HtmlUnitAbbrevitation + "]";
            // Units come from the variables' HTML abbreviations. A missing variable leaves empty
            // brackets, because the null-conditional yields null and string concatenation treats
            // it as empty.
            string unit476 = "[" + variables.Variable(EnumVariable.EIy)?.HtmlUnitAbbrevitation + "]";
            string unit477 = "[" + variables.Variable(EnumVariable.EIz)?.HtmlUnitAbbrevitation + "]";

            // A null linear stiffness is shown as 0. The optional sets are read through their
            // Effective values.
            var eaRow = new List<IDocumentValue>
            {
                new DocumentStringValue(new VALTETIAStringDoesNotTranslate("EA " + unit475)),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EA), linStiffness?.EA ?? 0)
            };
            if (hasSTG) eaRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EA), setSTG.Effective.EA));
            if (hasSTLT) eaRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EA), setSTLT.Effective.EA));
            if (hasLTLT) eaRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EA), setLTLT.Effective.EA));
            if (hasSTTOTChar) eaRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EA), setSTTOTChar.Effective.EA));
            if (hasSTTOTFreq) eaRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EA), setSTTOTFreq.Effective.EA));
            // Each row's cells must line up with the header, which has one blank label column plus
            // one column per entry in _activeColumnHeaders.
            AddRow(new Row(new Cells(eaRow)));

            // EIy
            var eiyRow = new List<IDocumentValue>
            {
                new DocumentStringValue(new VALTETIAStringDoesNotTranslate("EI<sub>y</sub> " + unit476)),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIy), linStiffness?.EIy ?? 0)
            };
            if (hasSTG) eiyRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIy), setSTG.Effective.EIy));
            if (hasSTLT) eiyRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIy), setSTLT.Effective.EIy));
            if (hasLTLT) eiyRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIy), setLTLT.Effective.EIy));
            if (hasSTTOTChar) eiyRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIy), setSTTOTChar.Effective.EIy));
            if (hasSTTOTFreq) eiyRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIy), setSTTOTFreq.Effective.EIy));
            AddRow(new Row(new Cells(eiyRow)));

            // EIz
            var eizRow = new List<IDocumentValue>
            {
                new DocumentStringValue(new VALTETIAStringDoesNotTranslate("EI<sub>z</sub> " + unit477)),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIz), linStiffness?.EIz ?? 0)
            };
            if (hasSTG) eizRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIz), setSTG.Effective.EIz));
            if (hasSTLT) eizRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIz), setSTLT.Effective.EIz));
            if (hasLTLT) eizRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIz), setLTLT.Effective.EIz));
            if (hasSTTOTChar) eizRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIz), setSTTOTChar.Effective.EIz));
            if (hasSTTOTFreq) eizRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EIz), setSTTOTFreq.Effective.EIz));
            AddRow(new Row(new Cells(eizRow)));
        }

        protected override TableHeader GetTableHeader()
        {
            var header = new TableHeader();
            // The empty first cell sits above the row label column.
            header.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate("")));
            foreach (var col in _activeColumnHeaders)
                header.Add(new TableCellStringItem(col));
            return header;
        }

        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            // Appended after the base styles, with a leading space, so it adds a CSS class to
            // whatever the base set instead of replacing it.
            TableCssClass += " table-cross-section-characteristics";
        }
    }
}
