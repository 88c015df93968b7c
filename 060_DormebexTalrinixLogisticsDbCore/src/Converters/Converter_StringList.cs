/*
 * Joins a string list into one text value and splits it back. Every item is followed by "[|]", and
 * null or empty items are written as "-" so they survive the split that drops empty entries.
 */
using System.Collections.Generic;

namespace Dormebex.Talrinix.Logistics.DbCore.Converters
{
    public sealed class Converter_StringList
    {
        const string SEPARATOR = "[|]";
        const string EMPTY = "-";

        #region Static methods

        /// <summary>
        /// For ["a", "", "b"] the result is "a[|]-[|]b[|]"; an empty list gives an empty string.
        /// </summary>
        public static string ConvertFrom (List<string> collection)
        {
            string str = string.Empty;

            foreach (string item in collection)
            {
                str += string.IsNullOrEmpty (item) ? EMPTY : item;
                str += SEPARATOR;
            }

            return str;
        }//ConvertFrom ()

        public static List<string> ConvertTo (string collection)
        {
            List<string> list = new List<string> ();

            if (!string.IsNullOrEmpty (collection))
            {
                string [] separator = { SEPARATOR };
                string [] splitted = collection.Split (separator, System.StringSplitOptions.RemoveEmptyEntries);

                // Because "-" stands for empty, an item that was itself "-" comes back as an empty
                // string.
                foreach (string item in splitted)
                {
                    //### remove old marker
                    list.Add (item == EMPTY ? string.Empty : item);
                }
            }

            return list;
        }//ConvertTo ()
        #endregion //Static methods

    }//Converter_StringList
}
