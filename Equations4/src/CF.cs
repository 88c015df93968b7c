using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Equations4
{
    /// <summary>
    /// Common functions: number parsing and formatting with the invariant culture, and method
    /// calls by name.
    /// </summary>
    public static class CF
    {
        public static float StrToFloat(string Value)
        {
            return Convert.ToSingle(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>Rounds to Digits decimal places, e.g. (1.23456, 2) gives "1.23".</summary>
        public static string DoubleToStr(double Value, int Digits)
        {
            return Math.Round(Value, Digits).ToString(CultureInfo.InvariantCulture);
        }

        public static bool IsNumber(object Value)
        {
            return Value is double || Value is float || Value is int || Value is long || Value is short || Value is byte ||
                   Value is decimal || Value is uint || Value is ulong || Value is ushort || Value is sbyte;
        }

        /// <summary>
        /// Calls the public method of Target whose parameter types match the evaluated parameters.
        /// </summary>
        public static object CallMethod(TContext Context, string MethodName, object Target, ExpressionList Params)
        {
            var MI = Target.GetType().GetMethod(MethodName, Params.ResultTypes);
            if (MI == null)
                throw new Exception($"No method '{MethodName}' of '{Target.GetType().Name}' accepts parameters ({string.Join(", ", Params.ResultTypes.Select(T => T.Name))}) !");
            return MI.Invoke(Target, Params.Results);
        }
    }

    /// <summary>
    /// The evaluated parameters of a call.
    /// </summary>
    public class ExpressionList : List<object>
    {
        public object[] Results { get { return ToArray(); } }
        public Type[] ResultTypes { get { return this.Select(R => R?.GetType() ?? typeof(object)).ToArray(); } }
    }

    public static class Constants
    {
        /// <summary>Folder of the user's Design Forms data, e.g. the CalcExe error reports.</summary>
        public static string UserDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DesignForms");
    }
}
