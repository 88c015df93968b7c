/*
 * A StringWriter that reports a chosen encoding through its Encoding property, so an XmlWriter
 * writing into it names that encoding in the XML declaration. The text still goes into the given
 * StringBuilder as ordinary .NET strings; the encoding is only reported, not applied.
 */
using System;
using System.IO;
using System.Text;

namespace TORTETRA.OpenAPI.ResultsCalculation
{
    /// <summary>
    /// Inner class extented StringWriter class, because it doesn't allow change encoding.
    /// </summary>
    internal sealed class ExtentedStringWriter : StringWriter
    {
        #region Private fields

        private readonly System.Text.Encoding stringWriterEncoding;

        #endregion

        #region Constructors

        public ExtentedStringWriter(StringBuilder builder, Encoding desiredEncoding) : base(builder)
        {
            if (desiredEncoding == null)
            {
                // A null encoding is rejected at construction with ArgumentException.
                throw new ArgumentException("Parameter cannot be null!");
            }

            stringWriterEncoding = desiredEncoding;
        }

        #endregion

        #region Properties

        public override Encoding Encoding
        {
            get
            {
                return stringWriterEncoding;
            }
        }

        #endregion
    }
}
