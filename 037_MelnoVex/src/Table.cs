/*
 * Renders a header and a body of cell items as one HTML table. An empty body produces no output,
 * even when there is a header. Otherwise the header gives a symbol row and, only when some item
 * has unit text, a second unit row. Each body row then writes its cells as td elements in order.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.UI;

namespace MelnoVex
{
    public class Table
    {
        private readonly TableHeader _tableHeader;
        private readonly TableBody _tableBody;
        private readonly string _cssClass;

        public Table(TableHeader tableHeader, TableBody tableBody)
        {
            _tableHeader = tableHeader;
            _tableBody = tableBody;
            _cssClass = null;
        }

        public Table(TableHeader tableHeader, TableBody tableBody, string cssClass)
        {
            _tableHeader = tableHeader;
            _tableBody = tableBody;
            _cssClass = cssClass;
        }

        public string TableString
        {
            get
            {
                // The body must be non-null. A body with no rows makes the whole table, header
                // included, render as an empty string.
                if (this._tableBody.Rows.Count == 0)
                {
                    return string.Empty;
                }

                var stringWriter = new StringWriter();
                using (var w = new HtmlTextWriter(stringWriter))
                {
                    // Opening table
                    if (!string.IsNullOrEmpty(_cssClass))
                    {
                        // Collapses runs of spaces and trims the ends, so "  a   b " becomes "a
                        // b".
                        var cleanedClass = string.Join(" ", _cssClass.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        w.AddAttribute(HtmlTextWriterAttribute.Class, cleanedClass);
                    }
                    w.RenderBeginTag(HtmlTextWriterTag.Table);

                    // Write header
                    if (_tableHeader != null && _tableHeader.Items != null && _tableHeader.Items.Count > 0)
                    {
                        w.RenderBeginTag(HtmlTextWriterTag.Thead);
                        w.RenderBeginTag(HtmlTextWriterTag.Tr);
                        foreach (var headerItem in _tableHeader.Items)
                        {
                            // Each item writes its own th for the symbol row; the base class does
                            // this by calling its normal Write with th.
                            headerItem.WriteHeader(w, EHeaderRowPart.Symbol);
                        }
                        w.RenderEndTag(); 

                        // Unit row
                        if (_tableHeader.Items.Any(headerItem => !string.IsNullOrEmpty(headerItem.HeaderUnitAbbreviation)))   // There is any unit text to present
                        {
                            // The class is queued just before this tr, so it lands on the unit row
                            // only.
                            w.AddAttribute(HtmlTextWriterAttribute.Class, "headerUnitRow");
                            w.RenderBeginTag(HtmlTextWriterTag.Tr);
                            foreach (var headerItem in _tableHeader.Items)
                            {
                                // Every item writes a unit cell, even one with no unit text, so
                                // the unit row keeps the same number of columns as the symbol row.
                                headerItem.WriteHeader(w, EHeaderRowPart.Unit);
                            }
                            w.RenderEndTag();
                        }

                        w.RenderEndTag(); // Close thead
                    }

                    // Write body
                    w.RenderBeginTag(HtmlTextWriterTag.Tbody);
                    foreach (TableRow row in _tableBody.Rows)
                    {
                        w.RenderBeginTag(HtmlTextWriterTag.Tr);
                        // Each row writes as many cells as it holds; rows are not padded to the
                        // header's width.
                        for (int i = 0; i < row.Count; i++)
                        {
                            row.Cell(i).Write(w, HtmlTextWriterTag.Td);
                        }
                        w.RenderEndTag();
                    }
                    w.RenderEndTag(); // Close Body

                    // Closing table
                    w.RenderEndTag();
                }
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Adds the attribute only when the value is non-empty.
        /// </summary>
        public static void AddAttribute(HtmlTextWriter writer, HtmlTextWriterAttribute key, string value)
        {
            if (!string.IsNullOrEmpty(value))
                writer.AddAttribute(key, value);
        }
    }
}
