/*
 * Holds the HTML attribute names written on document items: "class" plus short dt- keys for a
 * value, its unit, a key, a string and a length.
 */
namespace MelnoVex
{
    public static class HtmlDocumentAttributes
    {
        public const string Class = "class";
        public const string DataValue = "dt-v";
        public const string DataUnitAbbreviation = "dt-u";
        public const string DataUnitType = "dt-t";
        public const string DataKey = "dt-k";
        public const string DataString = "dt-s";
        public const string DataLength = "dt-l";
    }
}
