/*
 * Holds the outcome of in-memory document generation: the HTML, its plain-text form, the logger
 * and a success flag.
 */
namespace MelnoVex.Document
{
    public sealed class DocumentResult
    {
        public string Html { get; }
        public string PlainText { get; }
        public Logger Logger { get; }
        public bool Success { get; }

        internal DocumentResult(string html, string plainText, Logger logger)
        {
            Html = html;
            PlainText = plainText;
            Logger = logger;
            Success = true;
        }

        /// <summary>
        /// The failure form has empty HTML and plain text and Success set to false.
        /// </summary>
        internal DocumentResult(Logger logger)
        {
            Html = string.Empty;
            PlainText = string.Empty;
            Logger = logger;
            Success = false;
        }
    }
}
