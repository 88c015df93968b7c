/*
 * Defines table cell items that each write one cell element with a tag chosen by the caller, such
 * as td or th. The base class holds HTML attributes and gives header cells a default: the symbol
 * row reuses Write and the unit row gets an empty th. Picture cells write an icon div or an img.
 * Number cells add a right-alignment class plus their attributes. String cells hand both body and
 * header writing to their document value.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace MelnoVex
{
    public class TableCellPictureItem : TableCellItemBase
    {

        private string Value { get; set; }
        /// <summary>
        /// Passing null makes the base supply an empty attribute map; this item never reads it.
        /// </summary>
        public TableCellPictureItem(string value) : base(null)
        {
            this.Value = value;
        }

        public override void Write(HtmlTextWriter writer, HtmlTextWriterTag htmlTextWriterTag)
        {
            // The cell tag opens first, so attributes queued after it attach to the inner div or
            // img rather than the cell.
            writer.RenderBeginTag(htmlTextWriterTag);
            if (!string.IsNullOrEmpty(Value))
            {
                // Values starting with icon- and five status words become CSS icons; for example,
                // "warning" gives class "icon icon-warning". Any other value is used as an image
                // source.
                if (Value.StartsWith("icon-") || Value == "error" || Value == "warning" || Value == "info" || Value == "ok" || Value == "question")
                {
                    string iconClass = Value.StartsWith("icon-") ? Value : "icon-" + Value;
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "icon " + iconClass);
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.RenderEndTag();
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, this.Value);
                    writer.RenderBeginTag(HtmlTextWriterTag.Img);
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
        }
    }

    public abstract class TableCellItemBase
    {
        /// <summary>
        /// Never null, because both constructors fall back to an empty dictionary.
        /// </summary>
        protected readonly Dictionary<string, string> _attributes;

        public abstract void Write(HtmlTextWriter writer, HtmlTextWriterTag htmlTextWriterTag);

        protected TableCellItemBase()
        {
            _attributes = new Dictionary<string, string>();
        }

        protected TableCellItemBase(Dictionary<string, string> attributes)
        {
            _attributes = attributes ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Null by default, so Table adds a unit row only when some subclass returns text.
        /// </summary>
        public virtual string HeaderUnitAbbreviation => null;

        public virtual void WriteHeader(HtmlTextWriter writer, EHeaderRowPart headerRowPart)
        {
            if (headerRowPart == EHeaderRowPart.Unit)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.RenderEndTag();
            }
            else
            {
                this.Write(writer, HtmlTextWriterTag.Th);
            }
        }
    }

    public class TableCellNumberItem : TableCellItemBase
    {
        private readonly DocumentDoubleValueHtml _value;

        // It is better to use a constructor for items than an inheritor, in this way we avoid generation problems   
        public TableCellNumberItem(DocumentDoubleValueHtml documentDoubleValueHtml) : base(documentDoubleValueHtml.Attributes)
        {
            _value = documentDoubleValueHtml;
        }

        public override void Write(HtmlTextWriter writer, HtmlTextWriterTag htmlTextWriterTag)
        {
            // Process attributes
            string classValue = string.Empty;
            // A supplied class is appended after cellRightAlignment, so "total" gives
            // "cellRightAlignment total".
            if (_attributes.TryGetValue("class", out classValue))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "cellRightAlignment " + classValue);
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "cellRightAlignment");
            }

            foreach (var attr in _attributes)
            {
                // The class entry is skipped here because it was already merged above.
                if (attr.Key != "class")
                {
                    writer.AddAttribute(attr.Key, attr.Value);
                }
            }

            writer.RenderBeginTag(htmlTextWriterTag);

            // Only the formatted value is written, HTML-encoded.
            writer.Write(HtmlWriterHelper.HtmlEncode(_value.Value));

            writer.RenderEndTag();
        }
    }

    public class TableCellStringItem : TableCellItemBase
    {
        private readonly DocumentStringValue _documentValue;

        public TableCellStringItem(DocumentStringValue documentValue) : base(documentValue.Attributes)
        {
            _documentValue = documentValue;
        }

        /// <summary>
        /// Wraps a bare string with no attributes.
        /// </summary>
        public TableCellStringItem(VALTETIAString valtetiaString) : base(null)
        {
            _documentValue = new DocumentStringValue(valtetiaString);
        }

        /// <summary>
        /// A cell whose document value wraps a null string.
        /// </summary>
        public TableCellStringItem() : base()
        {
            _documentValue = new DocumentStringValue((VALTETIAString)null);
        }

        public override void Write(HtmlTextWriter writer, HtmlTextWriterTag htmlTextWriterTag)
        {
            _documentValue.WriteContent(writer, htmlTextWriterTag);
        }

        public override string HeaderUnitAbbreviation => _documentValue.HeaderUnitAbbreviation;

        /// <summary>
        /// Overrides the base entirely, so both header rows come from the document value rather
        /// than from Write.
        /// </summary>
        public override void WriteHeader(HtmlTextWriter writer, EHeaderRowPart headerRowPart)
        {
            _documentValue.WriteHeaderContent(writer, headerRowPart);
        }
    }
}
