using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Equations4
{
    /// <summary>
    /// Ids of the visual components of a script: the author's id (8 hex digits) and a running
    /// number (4 hex digits), e.g. "00000000-001A". In saved code an id stands as "→ID" before the
    /// word it marks.
    /// </summary>
    public static partial class VCID
    {
        public const string IDPattern = "[0-9A-F]{8}-[0-9A-F]{4}";

        public static string AuthorID = "00000000";

        public static readonly Regex Regex_GITIDs = new Regex("→" + IDPattern);

        public static string GetVCID(int Number)
        {
            return AuthorID + "-" + Number.ToString("X4");
        }

        /// <summary>The running number of an id, 0 for text of another form.</summary>
        public static int GetNumber(string ID)
        {
            int Dash = ID.LastIndexOf('-');
            return Dash >= 0 && int.TryParse(ID.Substring(Dash + 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int N) ? N : 0;
        }

        /// <summary>Code saved with ids of this form needs no update.</summary>
        public static string UpdateCodeIDs(string Code) { return Code; }
    }
}
