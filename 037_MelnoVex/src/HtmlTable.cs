/*
 * Turns rows of typed document values into HTML table markup. Derived tables fill Rows through
 * AddRow, normally inside PrepareTableData. GetTable runs that hook and then MainTable. MainTable
 * builds a header from the first row's cell types and a body from every row. Depending on the
 * tableType flags, it also adds an explanation table from the first row's numeric cells and a
 * notes table from the collected notes. Each part is rendered by a Table object and appended in
 * that order.
 */
using MelnoVex.Document;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace MelnoVex
{
    /// <summary>
    /// Wraps the cells of one table line.
    /// </summary>
    public class Row
    {
        public Row(Cells cells)
        {
            Cells = cells;
        }

        public Cells Cells { get; private set; }
    }

    public abstract class HtmlTable : BaseHtmlTable
    {
        protected void AddRow(Row row)
        {
            Rows.Add(row);
        }

        /// <summary>
        /// Nothing here clears this list, so every row added stays for every later render.
        /// </summary>
        protected List<Row> Rows = new List<Row>();

        protected HtmlTable(DocumentSettings documentSettings, IVariables variables,
                            VALTETIAString title = null, TableType tableType = TableType.TableResults) 
                                : base(documentSettings, variables, title, tableType)
        {
        }

        /// <summary>
        /// The tableType argument does not choose the sections; MainTable reads the field set at
        /// construction. Each call reruns PrepareTableData, so an override that only appends rows
        /// adds them again on a second call.
        /// </summary>
        public override string GetTable(TableType tableType = TableType.None)
        {
            PrepareTableData();
            return MainTable();
        }

        // This method is responsible for publishing the data to the Rows class prior to generating table output
        protected virtual void PrepareTableData()
        {

        }

        private string MainTable()
        {
            var result = new StringBuilder();
            var header = GetTableHeader();
            var body = GetTableBody();

            // Setting PresentedStrings to None drops the header entirely. Otherwise the header
            // built from the first row is used, and it is null when there are no rows.
            Table table = new Table(PresentedStrings == EPresentedStrings.None ? null : header, body, TableCssClass);

            result.Append(table.TableString);

            // The two flags are tested independently, so a table type with both renders the
            // explanations before the notes.
            if (tableType.HasFlag(TableType.TableExplanations))
            {
                // An empty class name renders the table without a wrapping div; the notes section
                // follows the same rule.
                if (!string.IsNullOrEmpty(ExplanationCssClass))
                {
                    result.Append("<div class=\"" + ExplanationCssClass + "\">");
                    Table explanationTable = new Table(null, GetExplanationTable(), ExplanationCssClass);
                    result.Append(explanationTable.TableString);
                    result.Append("</div>");
                }
                else
                {
                    Table explanationTable = new Table(null, GetExplanationTable());
                    result.Append(explanationTable.TableString);
                }
            }

            if (tableType.HasFlag(TableType.TableNotes))
            {
                if (!string.IsNullOrEmpty(NotesCssClass))
                {
                    result.Append("<div class=\"" + NotesCssClass + "\">");
                    Table notesTable = new Table(null, GetNoteTable(), NotesCssClass);
                    result.Append(notesTable.TableString);
                    result.Append("</div>");
                }
                else
                {
                    Table notesTable = new Table(null, GetNoteTable());
                    result.Append(notesTable.TableString);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Header labels come only from the first row, one per cell. A picture gets an empty label,
        /// a numeric HTML value shows its abbreviation with the unit in square brackets, and a
        /// string shows its HTML abbreviation. Any other type throws ArgumentException, and no rows
        /// yields null.
        /// </summary>
        protected virtual TableHeader GetTableHeader()
        {
            TableHeader tableHeader = new TableHeader();

            var row = Rows.FirstOrDefault();
            if (row == null)
            {
                return null;
            }

            foreach (IDocumentValue headerValue in row.Cells.Items)
            {
                switch (headerValue)
                {
                    case DocumentPictureValue doc:
                        tableHeader.Add(new TableCellStringItem());
                        break;
                    case DocumentDoubleValueHtml doc:
                        tableHeader.Add(new TableCellStringItem(new DocumentStringValue(doc.DependentValueHtml, EPresentedStrings.TeXAbbreviationWithUnitInSquareBrackets)));
                        break;
                    case DocumentStringValue doc:
                        tableHeader.Add(new TableCellStringItem(new DocumentStringValue(doc.DependentValueHtml, EPresentedStrings.HtmlAbbreviation)));
                        break;
                    default:
                        throw new ArgumentException("object is not a recognized", $"{nameof(headerValue)}");
                }
            }

            return tableHeader;
        }

        protected TableBody GetExplanationTable()
        {
            TableBody explanationTableBody = new TableBody();
            var row = Rows.FirstOrDefault();
            if (row != null)
            {
                foreach (IDocumentValue explanationValue in row.Cells.Items)
                {
                    if (explanationValue is DocumentDoubleValueHtml doc)
                    {
                        // Only first-row numeric cells with a non-null Explanation produce a line,
                        // made of two cells: the abbreviation and the explanation text.
                        if (doc.DependentValue.Explanation != null)
                        {
                            var rowExplanation = new TableRow();
                            rowExplanation.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(doc.DependentValue.HtmlAbbrevitation)));
                            rowExplanation.Add(new TableCellStringItem(doc.DependentValue.Explanation));
                            explanationTableBody.AddRow(rowExplanation);
                        }
                    }
                }
            }
            return explanationTableBody;
        }

        protected TableBody GetNoteTable()
        {
            TableBody noteTableBody = new TableBody();
            if (_notes != null)
            {
                foreach (string note in _notes)
                {
                    // Null or empty notes are skipped, so no blank rows appear.
                    if (!String.IsNullOrEmpty(note))
                    {
                        var noteRow = new TableRow();
                        noteRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(note)));
                        noteTableBody.AddRow(noteRow);
                    }
                }
            }

            return noteTableBody;
        }

        /// <summary>
        /// Each row becomes one HTML row with one cell per item, mapped by type as in the header.
        /// Any unrecognised type throws, so no table is produced at all.
        /// </summary>
        protected TableBody GetTableBody()
        {
            TableBody bodyTable = new TableBody();
            foreach (Row row in Rows)
            {
                TableRow bodyRow = new TableRow();
                foreach (IDocumentValue cell in row.Cells.Items)
                {
                    switch (cell)
                    {
                        case DocumentPictureValue doc:
                            bodyRow.Add(new TableCellPictureItem(doc.Value));
                            break;
                        case DocumentDoubleValueHtml doc:
                            bodyRow.Add(new TableCellNumberItem(doc));
                            break;
                        case DocumentStringValue doc:
                            bodyRow.Add(new TableCellStringItem(doc));
                            break;
                        default:
                            throw new ArgumentException("object is not recognized", $"{nameof(cell)}");
                    }
                }
                bodyTable.AddRow(bodyRow);
            }
            return bodyTable;
        }

    }
}
