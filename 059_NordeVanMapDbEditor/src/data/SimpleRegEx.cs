/*
 * Turns a wildcard into a regex anchored only at the start: "IPE(*" becomes "^IPE\(.*".
 */
#region Using directives

using System;

#endregion

namespace NordeVanMapDbEditor.data {
  static class SimpleRegEx {
    #region public static methods
    public static string convertToRegEx(string _simpleeRegEx) {
      string regEx = "^" + _simpleeRegEx.Replace("*", ".*");

      foreach(string specStr in SPECIAL_STR) {
        // Only these characters are escaped.
        regEx = regEx.Replace(specStr, "\\" + specStr);     
      }

      return regEx;
    }
    #endregion

    #region private static data
    static string[] SPECIAL_STR = new string[] {"{","}","(",")","/" };
    #endregion
  }
}
