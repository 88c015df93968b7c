/*
 * Wraps an enum value so that text outside the enum can still be carried. Such text maps to the
 * enum member whose numeric value is int.MaxValue, which acts as the Other marker, and the raw
 * text is kept beside it. Both fields are fixed at construction, and ToString, the equality
 * members and the conversions all read from them. Equals compares both fields exactly, == against
 * a string compares ToString output ignoring case, and == against an enum value looks only at the
 * enum value.
 */
using GarveNor.CodeContracts;
using System;

namespace GarveNor
{
    /// <summary>
    ///     Wraps a Enum with a specific type. This enables the user to enter values that are present
    ///     in the Enum, but also the single value Other. Then any string, valid according to the
    ///     <paramref name="IValidationMessage" />
    ///     Can be used.
    /// </summary>
    /// <typeparam name="T">The Enum settings</typeparam>
    public sealed class FlexibleEnum<T> : IEquatable<FlexibleEnum<T>>
        where T : struct, Enum
    {
        /// <summary>
        /// Parsed once per closed type from the numeric string of int.MaxValue. Enum.Parse accepts
        /// an undefined number, so the Guard.IsDefined calls below are what tie this value to a
        /// declared member. An enum whose underlying type cannot hold int.MaxValue makes this parse
        /// throw when the type is first used.
        /// </summary>
        private static readonly T _otherEnumValue = (T)Enum.Parse(typeof(T), int.MaxValue.ToString());

        private readonly T _enumValue;
        /// <summary>
        /// Null unless the string constructor fell back to Other.
        /// </summary>
        private readonly string _otherValue;

        /// <summary>
        /// Leaves the enum at its default, numeric zero, with no text.
        /// </summary>
        public FlexibleEnum()
        {
            Guard.IsDefined(_otherEnumValue, @"""Other"" value");
            _enumValue = default;
            _otherValue = null;
        }

        public FlexibleEnum(T value)
        {
            Guard.IsDefined(value, nameof(value));
            Guard.IsDefined(_otherEnumValue, @"""Other"" value");
            _enumValue = value;
            _otherValue = null;
        }

        public FlexibleEnum(string other)
        {
            Guard.IsDefined(_otherEnumValue, @"""Other"" value");
            Guard.IsNotNull(other, nameof(other));

            // Enum.TryParse accepts member names, case-sensitively, and numeric strings. With a
            // Color enum holding Red, "Red" gives Red with no text, while "Purple" or "   " falls
            // through to Other with the raw text kept.
            if (!string.IsNullOrWhiteSpace(other) && Enum.TryParse(other, out T valueAsEnumValue))
            {
                _enumValue = valueAsEnumValue;
                _otherValue = null;
            }
            else
            {
                _enumValue = _otherEnumValue;
                _otherValue = other;
            }
        }

        public T Value => _enumValue;

        public override string ToString()
        {
            // Text that is only whitespace is stored but not returned, so such an instance prints
            // the Other member's name.
            if (_enumValue.Equals(_otherEnumValue) && !string.IsNullOrWhiteSpace(_otherValue))
            {
                return _otherValue;
            }

            return _enumValue.ToString();
        }

        public static explicit operator T(FlexibleEnum<T> value)
        {
            if (value is null)
            {
                return default;
            }

            return value.Value;
        }

        public static explicit operator T?(FlexibleEnum<T> value)
        {
            if (value is null)
            {
                return null;
            }

            return value.Value;
        }

        public static explicit operator string(FlexibleEnum<T> value)
        {
            return value?.ToString();
        }

        /// <summary>
        /// Convert.ToInt32 yields the enum's numeric value, so any Other instance converts to
        /// int.MaxValue whatever its text.
        /// </summary>
        public static explicit operator int(FlexibleEnum<T> value)
        {
            if (value is null)
            {
                return 0;
            }

            return Convert.ToInt32(value.Value);
        }

        public static explicit operator int?(FlexibleEnum<T> value)
        {
            if (value is null)
            {
                return null;
            }

            return Convert.ToInt32(value.Value);
        }

        public static explicit operator long(FlexibleEnum<T> value)
        {
            if (value is null)
            {
                return 0;
            }

            return Convert.ToInt64(value.Value);
        }

        public static explicit operator long?(FlexibleEnum<T> value)
        {
            if (value is null)
            {
                return null;
            }

            return Convert.ToInt64(value.Value);
        }

        public static implicit operator FlexibleEnum<T>(T value)
        {
            Guard.IsDefined(value, nameof(value));
            Guard.IsDefined(_otherEnumValue, @"""Other"" value");

            return new FlexibleEnum<T>(value);
        }

        public static implicit operator FlexibleEnum<T>(T? value)
        {
            Guard.IsDefined(_otherEnumValue, @"""Other"" value");

            if (!value.HasValue)
            {
                return null;
            }

            return new FlexibleEnum<T>(value.Value);
        }

        public static implicit operator FlexibleEnum<T>(string value)
        {
            Guard.IsDefined(_otherEnumValue, @"""Other"" value");

            // A null string converts to a null reference instead of reaching the constructor's
            // null guard.
            return !Equals(value, null) ? new FlexibleEnum<T>(value) : null;
        }

        public static bool operator ==(FlexibleEnum<T> flexibleEnum, T? enumValue)
        {
            if (flexibleEnum is null && enumValue == null)
            {
                return true;
            }

            if (flexibleEnum is null)
            {
                return false;
            }

            // Both sides are boxed, so this compares enum values only: every Other instance equals
            // the Other enum value whatever text it holds.
            return Equals(flexibleEnum.Value, enumValue);
        }

        public static bool operator ==(FlexibleEnum<T> flexibleEnum, string value)
        {
            if (flexibleEnum is null && value == null)
            {
                return true;
            }

            if (flexibleEnum is null)
            {
                return false;
            }

            // Compares as text ignoring case, so Red matches "red", and Other holding "purple"
            // matches "PURPLE".
            return string.Equals(flexibleEnum.ToString(), value, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool operator !=(FlexibleEnum<T> flexibleEnum, T? enumValue)
        {
            if (flexibleEnum is null && enumValue == null)
            {
                return false;
            }

            if (flexibleEnum is null)
            {
                return true;
            }

            return !Equals(flexibleEnum.Value, enumValue);
        }

        public static bool operator !=(FlexibleEnum<T> flexibleEnum, string value)
        {
            if (flexibleEnum is null && value == null)
            {
                return false;
            }

            if (flexibleEnum is null)
            {
                return true;
            }

            return !string.Equals(flexibleEnum.ToString(), value, StringComparison.InvariantCultureIgnoreCase);
        }

        public bool Equals(FlexibleEnum<T> other)
        {
            if (other is null) return false;

            if (ReferenceEquals(this, other)) return true;

            // string.Equals here is ordinal and case-sensitive, so Other holding "purple" differs
            // from Other holding "Purple", even though == with a string treats them alike.
            return _enumValue.Equals(other._enumValue) && string.Equals(_otherValue, other._otherValue);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is FlexibleEnum<T> @enum && Equals(@enum);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets the multiplication wrap instead of throwing under checked
                // arithmetic; a null text contributes zero.
                return (_enumValue.GetHashCode() * 397) ^ (_otherValue != null ? _otherValue.GetHashCode() : 0);
            }
        }
    }
}
