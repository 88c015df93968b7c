/*
 * Base for document text pieces: translated through a key, kept literal, a number, or a composite
 * of other pieces. The + operators build flat composites, so pieces, strings and integers can be
 * chained in any mix. WriteContent renders each kind as HTML, tagging literal and translated text
 * with data attributes. Subclasses supply Value, and number pieces also supply RenderContent.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace MelnoVex
{
    public abstract class VALTETIAString
    {
        private readonly StringType _stringType;

        public VALTETIAString(string keyValue, StringType stringType)
        {
            KeyValue = keyValue;
            _stringType = stringType;
        }

        public string KeyValue { get; private set; }

        public abstract string Value { get; }

        public StringType Type => _stringType;

        /// <summary>
        /// Only number pieces override this; WriteContent calls it only for StringType.Number, and
        /// any other kind throws if it is called directly.
        /// </summary>
        public virtual void RenderContent(System.Web.UI.HtmlTextWriter writer, System.Web.UI.HtmlTextWriterTag htmlTextWriterTag)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null on either side returns the other operand unchanged. Composites are unpacked one
        /// level into a new list, so (a+b)+(c+d) holds a, b, c, d rather than two nested lists. The
        /// operands are not modified.
        /// </summary>
        public static VALTETIAString operator +(VALTETIAString left, VALTETIAString right)
        {
            if (left == null)
            {
                return right;
            }

            if (right == null)
            {
                return left;
            }

            List<VALTETIAString> concatenatedStrings = new List<VALTETIAString>();

            if (left is VALTETIAStringItConsistsOf itConsistsOf)
            {
                concatenatedStrings.AddRange(itConsistsOf.Strings);
            }
            else
            {
                concatenatedStrings.Add(left);
            }

            if (right is VALTETIAStringItConsistsOf itConsistsOf1)
            {
                concatenatedStrings.AddRange(itConsistsOf1.Strings);
            }
            else
            {
                concatenatedStrings.Add(right);
            }

            return new VALTETIAStringItConsistsOf(concatenatedStrings);
        }

        /// <summary>
        /// A null or empty string returns left unchanged. Otherwise the string becomes a literal
        /// piece, and a null left returns that piece alone.
        /// </summary>
        public static VALTETIAString operator +(VALTETIAString left, string right)
        {
            if (string.IsNullOrEmpty(right))
            {
                return left;
            }

            return left + new VALTETIAStringDoesNotTranslate(right);
        }

        public static VALTETIAString operator +(VALTETIAString left, int right)
        {
            // The invariant culture keeps the digits and minus sign independent of the current
            // culture.
            return left + right.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Mirrors the string-on-the-right overload: a null or empty left returns right unchanged.
        /// </summary>
        public static VALTETIAString operator +(string left, VALTETIAString right)
        {
            if (string.IsNullOrEmpty(left))
            {
                return right;
            }

            return new VALTETIAStringDoesNotTranslate(left) + right;
        }

        /// <summary>
        /// A null writer makes this a no-op. The tag argument reaches only number pieces; the other
        /// kinds write their own span or plain text.
        /// </summary>
        public void WriteContent(System.Web.UI.HtmlTextWriter writer, System.Web.UI.HtmlTextWriterTag htmlTextWriterTag)
        {
            if (writer == null)
            {
                return;
            }

            switch (Type)
            {
                case StringType.Number:
                    RenderContent(writer, htmlTextWriterTag);
                    break;
                case StringType.DoesNotTranslate:
                    // Empty text writes nothing, and whitespace-only text is written raw with no
                    // span. Any other text goes into a span of class convert, with dt-s holding
                    // the text and the body holding the HTML-encoded text.
                    if (!string.IsNullOrEmpty(Value))
                    {
                        if (string.IsNullOrWhiteSpace(Value))
                        {
                            writer.Write(Value);
                        }
                        else
                        {
                            writer.AddAttribute("class", "convert");
                            writer.AddAttribute("dt-s", Value);

                            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Span);
                            writer.Write(HtmlWriterHelper.HtmlEncode(Value));
                            writer.RenderEndTag();
                        }
                    }
                    break;
                case StringType.Translate:
                    // A translated piece always gets a span with its key in dt-k, even when the
                    // looked-up text is empty.
                    writer.AddAttribute("class", "convert");
                    writer.AddAttribute("dt-k", KeyValue);

                    writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Span);
                    writer.Write(HtmlWriterHelper.HtmlEncode(Value));
                    writer.RenderEndTag();
                    break;
                case StringType.ItConsistsOf:
                    if (this is VALTETIAStringItConsistsOf isConsistsOf)
                    {
                        if (isConsistsOf.Strings != null)
                        {
                            foreach (var x in isConsistsOf.Strings)
                            {
                                // Children are written in list order, each with tag Unknown.
                                x.WriteContent(writer, HtmlTextWriterTag.Unknown);
                            }
                        }
                    }
                    break;
                default:
                    // Other types get the same dt-s span as literal text, but whitespace-only text
                    // is not written raw here.
                    if (!string.IsNullOrEmpty(Value))
                    {
                        writer.AddAttribute("class", "convert");
                        writer.AddAttribute("dt-s", Value);
                        writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Span);
                        writer.Write(HtmlWriterHelper.HtmlEncode(Value));
                        writer.RenderEndTag();
                    }
                    break;
            }
        }
    }
}
