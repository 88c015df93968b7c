/*
 * Static conversion helpers: enum parsing and position lookup, mapping vector components to their
 * parameter kind, and language-dependent text encodings. They also convert between strings and
 * fixed-size zero-padded byte buffers behind raw pointers, and parse numbers with failure reported
 * through a bool. The byte helpers share GetEncoding2, so a buffer written by
 * StringToFixedByteArray reads back through FixedByteArrayToString under the same eLang.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Solver
{
    public static class LibMyConvert
    {
        /// <summary>
        /// nahrazeni \\n znakem CrLf
        /// </summary>
        /// <param name="par_str"></param>
        /// <returns></returns>
        public static string GetNewLine(string par_str)
        {
            // Replaces the two-character sequence backslash plus n, not a real line break; "a\nb"
            // typed literally becomes two lines.
            return par_str.Replace(@"\n", Environment.NewLine);
        }

        public static eParameter GetEParameter(int par)
        {
            // The integer is turned into its decimal text for Enum.Parse, which also accepts
            // numbers with no named member. Such values fall into the default branch of
            // GetTypParameter and yield eParameter.u.
            return GetTypParameter(ToEnum<eVector_u_fi>((par).ToString()));
        }
        public static string eVector_u_fi_ToString(int par)
        {
            string ret = "?";
            try
            {
                // par is a position in the names array, not an underlying enum value; an
                // out-of-range position shows the exception and returns "?".
                ret = System.Enum.GetNames(typeof(eVector_u_fi))[par];
            }
            catch (Exception ex)
            {
                LibGlob.MessageBoxShowException(ex);
            }
            return ret;
        }
        public static eParameter GetTypParameter(eVector_u_fi p_par)
        {
            eParameter par_new;
            switch (p_par)
            {
                case eVector_u_fi.ux:
                case eVector_u_fi.uy:
                case eVector_u_fi.uz:
                case eVector_u_fi.u:
                    par_new = eParameter.u;
                    break;
                case eVector_u_fi.fix:
                case eVector_u_fi.fiy:
                case eVector_u_fi.fiz:
                case eVector_u_fi.fi:
                    par_new = eParameter.fi;
                    break;
                default:
                    par_new = eParameter.u;
                    break;
            }
            return par_new;
        }


        public static int GetEnumMemberIndex<T>(T element) where T : struct
        {
            int ret;
            try
            {
                // Returns the position within the value array, or -1 when the element is absent or
                // the lookup throws.
                ret = Array.IndexOf((T[])Enum.GetValues(typeof(T)), element);
            }
            catch
            {
                ret = -1;
            }
            return ret;

        }

        public static T ToEnum<T>(string text) where T : struct
        {
            // Throws when text names no member; a caller that needs a fallback must catch, as
            // ToEnumLang does.
            return (T)Enum.Parse(typeof(T), text);
        }

        public static eLang ToEnumLang(string text)
        {
            try
            {
                // Upper-casing lets "enu" match ENU; any text that does not parse falls back to
                // ENU.
                return (eLang)System.Enum.Parse(typeof(eLang), text.ToUpper());
            }
            catch
            {
                return eLang.ENU;
            }

        }

        public static Encoding GetEncoding(eLang lang)
        {
            // The language argument is ignored; this always returns the system default code page.
            return Encoding.Default;
        }

        ///kodova stranka se urci podle jazykoveho nastaveni RFEMu.
        public static Encoding GetEncoding2(eLang lang)
        {
            // Only eLang.RUS gets code page 1251; every other language uses Encoding.Default.
            if (lang == eLang.RUS)
            {
                Encoding enc = Encoding.GetEncoding(1251);
                return enc;
            }
            else
            {
                return Encoding.Default;
            }
        }

        /// <summary>
        /// Prevod pole bytu do stringu
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static string ByteArrayToStr(eLang lang, byte[] a)
        {
            return LibMyConvert.GetEncoding2(lang).GetString(a);
        }

        /// <summary>
        /// Prevod zakonceneho pole bytu do stringu (bez 0 na konci!)
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="b"></param>
        /// <param name="Length"></param>
        /// <returns></returns>
        unsafe public static string FixedByteArrayToString(eLang lang, byte* b, Int32 Length)
        {
            // A zero first byte returns "" without reading further.
            if (*b == 0) return "";
            Byte[] a = new Byte[Length];
            // Copying stops right after the first zero byte, so nothing past the terminator is
            // read through the pointer. Example: a buffer A, B, 0, X with Length 4 gives the array
            // A, B, 0, 0 and the decoded text "AB\0\0", and the Split keeps "AB". Without a zero,
            // all Length bytes are decoded.
            for (Int32 ii = 0; ii < Length; ii++)
            {
                a[ii] = b[ii];
                if (a[ii] == 0) break;
            }
            string ret=  ByteArrayToStr(lang, a);
            char a_char = '\0';
            return ret.Split(a_char)[0];
        }




        /// <summary>
        /// Prevod stringu na zakonceny zkonceny (bez 0 na konci!) pole znaku
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Byte[] StrToByteArray(eLang lang, string str)
        {
            Encoding enc = LibMyConvert.GetEncoding2(lang);
            // No terminating zero is appended.
            return enc.GetBytes(str);
        }

        /// <summary>
        /// Prevod stringu na zakonceny zkonceny (bez 0 na konci!) pole znaku
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="String"></param>
        /// <param name="MaxLengthFixedByteArray"></param>
        /// <param name="FixedByteArray"></param>
        /// <param name="Length"></param>
        public static unsafe void StringToFixedByteArray(
            eLang lang,
            string String,
            int MaxLengthFixedByteArray,
            byte* FixedByteArray,
            out int Length)
        {
            Byte[] b = LibMyConvert.StrToByteArray(lang, String);
            // Length is the full encoded length even when it exceeds MaxLengthFixedByteArray.
            // Example: "ABCDE" with a maximum of 3 fills A, B, C, leaves no zero and reports
            // Length 5. "AB" with a maximum of 4 gives A, B, 0, 0 and Length 2.
            Length = (Int16)b.Length;
            for (Int32 ii = 0; ii < MaxLengthFixedByteArray; ii++)
            {
                if (ii < b.Length)
                    FixedByteArray[ii] = (Byte)b[ii];
                else
                    FixedByteArray[ii] = 0;
            }
        }



        /// <summary>
        /// po splitoveni odstrani ""
        /// </summary>
        /// <param name="a_in"></param>
        /// <returns></returns>
        public static string[] AfterSplit(string[] a_in)
        {
            List<string> list = new List<string>();
            foreach (var o in a_in)
            {
                // Drops the empty entries left by repeated separators: "1  2" split on ' ' gives
                // "1", "", "2" and ends as "1", "2".
                if (o != "")
                {
                    list.Add(o);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// konverze na integer
        /// </summary>
        /// <param name="text"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool atoi(string text, out int value)
        {
            bool ok;
            // Parses with the current culture; on failure value is 0 and false is returned.
            ok = int.TryParse(text, out value);
            if (!ok)
                value = 0;
            return ok;
        }

        /// <summary>
        /// konverze na integer64
        /// </summary>
        /// <param name="text"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool atoi64(string text, out Int64 value)
        {
            try
            {
                // Convert.ToInt64 returns 0 for a null string, so null yields true with 0 here; a
                // bad format or an overflow goes to the catch and returns false.
                value = Convert.ToInt64(text);
                return true;
            }
            catch
            {
                value = 0;
                return false;
            }
        }
    }
}
