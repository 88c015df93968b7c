using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;
using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.Logistics.DbTools
{
    /// <summary>
    /// Reads column values that may be DBNull (or null) as plain values, and passes errors of the data layer on.
    /// A missing value gives the type's empty value: null for GetSafeString and GetSafeBinary, "" for
    /// GetSafeStringEmpty, Guid.Empty, 0, false and DateTime.MinValue.
    /// </summary>
    public static class CDbTools
    {
        /// <summary>
        /// Passes an error of the data layer on to the caller: the exception is thrown again with its own stack.
        /// </summary>
        public static void DelegateException(Exception e)
        {
            ExceptionDispatchInfo.Capture(e).Throw();
        }

        /// <summary>
        /// Passes an error on with the failing operation named; a CDbException keeps its own number.
        /// </summary>
        public static void DelegateException(Exception e, string message)
        {
            CDbException dbException = e as CDbException;
            throw new CDbException(dbException != null ? dbException.PMDbError : -1, message + ": " + e.Message, e);
        }

        public static bool IsNull(object value)
        {
            return value == null || value is DBNull;
        }

        public static string GetSafeString(object value)
        {
            return IsNull(value) ? null : Convert.ToString(value);
        }

        public static string GetSafeStringEmpty(object value)
        {
            return IsNull(value) ? string.Empty : Convert.ToString(value);
        }

        public static Guid GetSafeGuid(object value)
        {
            if (IsNull(value))
                return Guid.Empty;
            if (value is Guid)
                return (Guid)value;
            if (value is byte[])
                return new Guid((byte[])value);
            string text = value.ToString();
            return text.Length == 0 ? Guid.Empty : new Guid(text);
        }

        public static int GetSafeInt(object value)
        {
            return IsNull(value) ? 0 : Convert.ToInt32(value);
        }

        public static short GetSafeShort(object value)
        {
            return IsNull(value) ? (short)0 : Convert.ToInt16(value);
        }

        public static byte GetSafeByte(object value)
        {
            return IsNull(value) ? (byte)0 : Convert.ToByte(value);
        }

        public static double GetSafeDouble(object value)
        {
            return IsNull(value) ? 0.0 : Convert.ToDouble(value);
        }

        public static bool GetSafeBoolean(object value)
        {
            return !IsNull(value) && Convert.ToBoolean(value);
        }

        public static DateTime GetSafeDateTime(object value)
        {
            return IsNull(value) ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        public static byte[] GetSafeBinary(object value)
        {
            return IsNull(value) ? null : (byte[])value;
        }
    }

    /// <summary>The CDbTools conversions as extension methods, and the helpers that read like members.</summary>
    public static class CDbToolsExtensions
    {
        public static bool IsNull(this object value)
        {
            return CDbTools.IsNull(value);
        }

        public static string GetSafeStringEmpty(this object value)
        {
            return CDbTools.GetSafeStringEmpty(value);
        }

        public static Guid GetSafeGuid(this object value)
        {
            return CDbTools.GetSafeGuid(value);
        }

        public static int GetSafeInt(this object value)
        {
            return CDbTools.GetSafeInt(value);
        }

        public static double GetSafeDouble(this object value)
        {
            return CDbTools.GetSafeDouble(value);
        }

        public static bool IsArchitectObject(this Guid elementType)
        {
            return ElementTypes.IsArchitectObject(elementType);
        }

        /// <summary>Adds a parameter with its value to a command's parameters (a null value is sent as DBNull).</summary>
        public static IDataParameter AddWithValue(this IDataParameterCollection parameters, string name, object value)
        {
            SqlParameter parameter = new SqlParameter(name, value ?? DBNull.Value);
            parameters.Add(parameter);
            return parameter;
        }
    }
}
