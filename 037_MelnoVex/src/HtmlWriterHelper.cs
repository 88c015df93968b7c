/*
 * Writes document values and dependent values as HTML span elements through a
 * System.Web.UI.HtmlTextWriter. Each RenderPresentedString overload switches on the requested
 * EPresentedStrings option and composes the small writers: WriteStringSpan for plain text marked
 * with dt-s, WriteUnitSpan for units marked with dt-u and an optional dt-t type, WriteValueSpan
 * for a value with its own attributes, and WriteUnitInSquareBrackets for a bracketed unit. Every
 * span writer queues its attributes with AddAttribute before RenderBeginTag, the order
 * HtmlTextWriter needs for them to land on that span. Text content passes through HtmlEncode,
 * which escapes only stray ampersands.
 */
using System;
using System.Text.RegularExpressions;
using System.Web.UI;

namespace MelnoVex
{
    public static class HtmlWriterHelper
    {
        /// <summary>
        /// Экранирует символ &amp; в тексте, не затрагивая уже закодированные HTML-сущности.
        /// </summary>
        public static string HtmlEncode(string text)
        {
            // Null or empty input comes back as is. Otherwise only an & that does not start one of
            // the listed entities is escaped: "a & b &lt; c &#38;" becomes "a &amp; b &lt; c
            // &#38;", while "&copy;" becomes "&amp;copy;" since it is not listed; < and > are not
            // touched.
            if (string.IsNullOrEmpty(text))
                return text;

            // Защита от уже закодированных символов
            return Regex.Replace(text, @"&(?!(amp|lt|gt|quot|apos|nbsp|#\d+|#x[0-9a-fA-F]+);)", "&amp;");
        }


        /// <summary>
        /// Формирует HTML-элемент <span> для значения DocumentDoubleValueHtml с атрибутами.
        /// </summary>
        public static void WriteValueSpan(HtmlTextWriter writer, DocumentDoubleValueHtml documentDoubleValueHtml)
        {
            // A null writer or value writes nothing and raises no error.
            if (writer == null || documentDoubleValueHtml == null)
                return;

            // Добавляем дополнительные атрибуты
            foreach (var attr in documentDoubleValueHtml.Attributes)
            {
                // Attributes are only queued here; RenderBeginTag below attaches every queued one
                // to the span and clears the queue, so they must be added first.
                writer.AddAttribute(attr.Key, attr.Value);
            }

            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(HtmlEncode(documentDoubleValueHtml.Value));
            writer.RenderEndTag();
        }

        /// <summary>
        /// Формирует HTML-элемент <span> для обычной строки.
        /// </summary>
        public static void WriteStringSpan(HtmlTextWriter writer, string text)
        {
            // Null or empty text writes no span at all, so an unset abbreviation simply produces
            // no output.
            if (writer == null || string.IsNullOrEmpty(text))
                return;

            writer.AddAttribute("class", "convert");
            // The unencoded text is also kept in the dt-s attribute, while the span body gets the
            // HtmlEncode form.
            writer.AddAttribute("dt-s", text);

            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(HtmlEncode(text));
            writer.RenderEndTag();
        }

        /// <summary>
        /// Формирует HTML-элемент <span> для единицы измерения.
        /// </summary>
        public static void WriteUnitSpan(HtmlTextWriter writer, string unitAbbreviation, string unitType)
        {
            if (writer == null || string.IsNullOrEmpty(unitAbbreviation))
                return;

            writer.AddAttribute("class", "convert");
            writer.AddAttribute("dt-u", unitAbbreviation);
            // dt-t is written only when a unit type is known; RenderPresentedString passes the
            // unit's Name, which is null without a unit.
            if (!string.IsNullOrEmpty(unitType))
                writer.AddAttribute("dt-t", unitType);

            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(HtmlEncode(unitAbbreviation));
            writer.RenderEndTag();
        }

        /// <summary>
        /// Формирует HTML-элемент <span> для единицы измерения в квадратных скобках.
        /// </summary>
        public static void WriteUnitInSquareBrackets(HtmlTextWriter writer, string unitAbbreviation, string unitType)
        {
            if (writer == null || string.IsNullOrEmpty(unitAbbreviation))
                return;

            // Produces three sibling spans, e.g. "[", "kN" and "]" for unit kN, each with class
            // convert; the brackets carry dt-s and the unit dt-u.
            WriteStringSpan(writer, "[");
            WriteUnitSpan(writer, unitAbbreviation, unitType);
            WriteStringSpan(writer, "]");
        }

        /// <summary>
        /// Отображает строку согласно выбранному представлению.
        /// </summary>
        /// <param name="writer">Объект для записи строки.</param>
        /// <param name="documentDoubleValueHtml">Объект документарного значения.</param>
        /// <param name="ePresentedStrings">Требуемый тип представления через оператор.</param>
        public static void RenderPresentedString(HtmlTextWriter writer, DocumentDoubleValueHtml documentDoubleValueHtml, EPresentedStrings ePresentedStrings)
        {
            if (writer == null || documentDoubleValueHtml == null)
                return;

            // Looked up once here and passed to every unit span as its dt-t type.
            string unitType = documentDoubleValueHtml.DependentValue?.Unit?.Name;

            switch (ePresentedStrings)
            {
                case EPresentedStrings.Value:
                    WriteValueSpan(writer, documentDoubleValueHtml);
                    break;

                // Both options write the value, a space span and the unit span; with no unit the
                // space is still written but WriteUnitSpan adds nothing.
                case EPresentedStrings.ValueUnit:
                case EPresentedStrings.ValueUnitHtml:
                    WriteValueSpan(writer, documentDoubleValueHtml);
                    WriteStringSpan(writer, " ");
                    WriteUnitSpan(writer, documentDoubleValueHtml.TeXUnitAbbrevitation, unitType);
                    break;

                case EPresentedStrings.HtmlAbbreviation:
                    // A translatable source string gets a span holding its key in dt-k instead of
                    // dt-s; any other source, or a null DependentValue, writes a plain dt-s span.
                    if (documentDoubleValueHtml.DependentValue?.SourceString is VALTETIAStringTranslate translate)
                    {
                        writer.AddAttribute("class", "convert");
                        writer.AddAttribute("dt-k", translate.KeyValue);
                        writer.RenderBeginTag(HtmlTextWriterTag.Span);
                        writer.Write(HtmlEncode(documentDoubleValueHtml.TeXAbbrevitation));
                        writer.RenderEndTag();
                    }
                    else
                    {
                        WriteStringSpan(writer, documentDoubleValueHtml.TeXAbbrevitation);
                    }
                    break;

                case EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets:
                    WriteStringSpan(writer, documentDoubleValueHtml.TeXAbbrevitation);
                    // The leading space and bracketed unit appear only when the unit text is
                    // non-empty, leaving just the abbreviation otherwise.
                    if (!string.IsNullOrEmpty(documentDoubleValueHtml.TeXUnitAbbrevitation))
                    {
                        WriteStringSpan(writer, " ");
                        WriteUnitInSquareBrackets(writer, documentDoubleValueHtml.TeXUnitAbbrevitation, unitType);
                    }
                    break;

                case EPresentedStrings.UnitInSquareBrackets:
                    if (!string.IsNullOrEmpty(documentDoubleValueHtml.TeXUnitAbbrevitation))
                    {
                        WriteStringSpan(writer, " ");
                        WriteUnitInSquareBrackets(writer, documentDoubleValueHtml.TeXUnitAbbrevitation, unitType);
                    }
                    break;

                // Writes five spans in order: abbreviation, space, "=", space, value.
                case EPresentedStrings.TeXAbbreviationEqualsValue:
                    WriteStringSpan(writer, documentDoubleValueHtml.TeXAbbrevitation);
                    WriteStringSpan(writer, " ");
                    WriteStringSpan(writer, "=");
                    WriteStringSpan(writer, " ");
                    WriteValueSpan(writer, documentDoubleValueHtml);
                    break;

                case EPresentedStrings.TeXAbbreviationEqualsValueAndUnit:
                    WriteStringSpan(writer, documentDoubleValueHtml.TeXAbbrevitation);
                    WriteStringSpan(writer, " ");
                    WriteStringSpan(writer, "=");
                    WriteStringSpan(writer, " ");
                    WriteValueSpan(writer, documentDoubleValueHtml);
                    WriteStringSpan(writer, " ");
                    WriteUnitSpan(writer, documentDoubleValueHtml.TeXUnitAbbrevitation, unitType);
                    break;

                case EPresentedStrings.Unit:
                    WriteUnitSpan(writer, documentDoubleValueHtml.TeXUnitAbbrevitation, unitType);
                    break;

                // Any other option, including None and TeXAbbreviationWithUnitInSquareBrackets,
                // writes Value as a dt-s span; a null or empty Value writes nothing.
                default:
                    WriteStringSpan(writer, documentDoubleValueHtml.Value);
                    break;
            }
        }

        /// <summary>
        /// Overload for a DependentValue alone, which has no number, so only abbreviation and unit
        /// options write anything. It reads RenderAbbreviation and RenderUnitAbbreviation, so a
        /// DependentValueHtml gives HTML strings and a plain DependentValue gives TeX strings.
        /// </summary>
        public static void RenderPresentedString(HtmlTextWriter writer, DependentValue dependentValue, EPresentedStrings ePresentedStrings)
        {
            if (writer == null || dependentValue == null)
                return;

            string unitType = dependentValue.Unit?.Name;

            switch (ePresentedStrings)
            {
                case EPresentedStrings.HtmlAbbreviation:
                    // Same translation-key rule as the other overload, using the render
                    // abbreviation as span text.
                    if (dependentValue.SourceString is VALTETIAStringTranslate translate)
                    {
                        writer.AddAttribute("class", "convert");
                        writer.AddAttribute("dt-k", translate.KeyValue);
                        writer.RenderBeginTag(HtmlTextWriterTag.Span);
                        writer.Write(HtmlEncode(dependentValue.RenderAbbreviation));
                        writer.RenderEndTag();
                    }
                    else
                    {
                        WriteStringSpan(writer, dependentValue.RenderAbbreviation);
                    }
                    break;

                case EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets:
                    WriteStringSpan(writer, dependentValue.RenderAbbreviation);
                    if (!string.IsNullOrEmpty(dependentValue.RenderUnitAbbreviation))
                    {
                        WriteStringSpan(writer, " ");
                        WriteUnitInSquareBrackets(writer, dependentValue.RenderUnitAbbreviation, unitType);
                    }
                    break;

                case EPresentedStrings.UnitInSquareBrackets:
                    if (!string.IsNullOrEmpty(dependentValue.RenderUnitAbbreviation))
                    {
                        WriteStringSpan(writer, " ");
                        WriteUnitInSquareBrackets(writer, dependentValue.RenderUnitAbbreviation, unitType);
                    }
                    break;

                case EPresentedStrings.Unit:
                    WriteUnitSpan(writer, dependentValue.RenderUnitAbbreviation, unitType);
                    break;

                // Here this option writes the same spans as
                // HtmlAbbreviationWithUnitInSquareBrackets; only the render properties decide
                // between TeX and HTML text.
                case EPresentedStrings.TeXAbbreviationWithUnitInSquareBrackets:
                    WriteStringSpan(writer, dependentValue.RenderAbbreviation);
                    if (!string.IsNullOrEmpty(dependentValue.RenderUnitAbbreviation))
                    {
                        WriteStringSpan(writer, " ");
                        WriteUnitInSquareBrackets(writer, dependentValue.RenderUnitAbbreviation, unitType);
                    }
                    break;

                // Value-based options and None write nothing, since there is no value to show.
                default:
                    break;
            }
        }
    }
}
