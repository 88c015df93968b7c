/*
 * Keeps picture data for a document. DocumentStream pairs a key with a stream, HTML text and an
 * optional height. PictureHandler holds such entries in a concurrent dictionary keyed by string
 * and owns one NameValidator. NameValidator hands out picture names that do not repeat, comparing
 * them by their lower-case form.
 */
using System.Collections.Concurrent;
using System.IO;

namespace MelnoVex
{
    public class DocumentStream
    {
        public DocumentStream(string key, Stream stream, string htmlString)
        {
            HtmlString = htmlString;
            Stream = stream;
            KeyName = key;
        }

        public string HtmlString { get; set; }

        public Stream Stream { get; private set; }

        public string KeyName { get; private set; }

        public int? Height { get; set; }
    }

    public class PictureHandler
    {
        protected readonly ConcurrentDictionary<string, DocumentStream> picturesDictionary;
        protected readonly NameValidator nameValidator = new NameValidator();

        public PictureHandler()
        {
            picturesDictionary = new ConcurrentDictionary<string, DocumentStream>();
        }

        public ConcurrentDictionary<string, DocumentStream> PicturesDictionary => picturesDictionary;
        public NameValidator ValidatorName => nameValidator;
    }

    public class NameValidator
    {
        readonly System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
        public NameValidator() { }
        /// <summary>
        /// Appends "1" until the lower-cased name has not been seen, records that form and returns
        /// the name in its own casing. For example, after "fig" is taken, "Fig" gives "Fig1", and a
        /// third call with "FIG" gives "FIG11". A null name throws at ToLower.
        /// </summary>
        public string CheckName(string pictureName)
        {
            if (names.Contains(pictureName.ToLower()))
            {
                pictureName += "1";
                return CheckName(pictureName);
            }
            else
            {
                names.Add(pictureName.ToLower());
                return pictureName;
            }
        }
    }
}
