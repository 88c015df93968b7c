/*
 * Abstract base for values that carry a DependentValue: the TeX abbreviation and unit strings come
 * from it and fall back to an empty string when it or its unit is null, while Value, the lengths
 * and Attributes give defaults (null, 0, an empty dictionary) for subclasses to override. Only
 * ConvertedValue must be supplied by each subclass.
 */
using System.Collections.Generic;

namespace MelnoVex
{
    /// <summary>
    /// Document Value + TeXAbbrevitation + TeXUnitAbbrevitation
    /// </summary>
    public abstract class DocumentValue : IDocumentValue
    {
        protected DocumentValue(DependentValue baseValue)
        {
            DependentValue = baseValue;
        }

        public DependentValue DependentValue { get; private set; }

        /// <summary>
        /// Класс пригодный для безопасного отображения
        /// </summary>
        /// <returns></returns>
        public DependentValueHtml DependentValueHtml
        {
            get
            {
                // Without a DependentValue an empty DependentValueHtml is returned; otherwise a
                // new HTML copy with the same unit is built on every read, so its render
                // properties give HTML strings.
                if (DependentValue == null) return new DependentValueHtml();

                return new DependentValueHtml(DependentValue, DependentValue?.Unit);
            }
        }

        public virtual string TeXUnitAbbrevitation
        {
            get { return DependentValue == null ? string.Empty : (DependentValue.Unit == null ? string.Empty : DependentValue.Unit.TexAbbreviation); }
        }

        public virtual string TeXAbbrevitation
        {
            get { return DependentValue == null ? string.Empty : DependentValue.TeXAbbrevitation; }
        }

        public virtual string Value
        {
            get { return null; }
        }

        public abstract double ConvertedValue { get; }

        public virtual int LengthOfValue
        {
            get { return 0; }
        }

        public virtual int LengthOfDescription
        {
            get { return 0; }
        }

        public virtual Dictionary<string, string> Attributes { get { return new Dictionary<string, string>(); } }
    }
}
