/*
 * Argument checks built on a few primitives: null handling, ordinal prefixes, enum membership,
 * inclusive ranges, element counts, type compatibility, file-system existence and stream
 * capability. Several checks call IsNotNull first, so a null argument gives ArgumentNullException
 * before any content test. The counting checks share one private Count helper. The exception type
 * follows the failure: ArgumentOutOfRangeException for a value outside a set or range,
 * DirectoryNotFoundException and FileNotFoundException for missing paths, the caller's type in
 * IsTrue<TException>, and ArgumentException otherwise.
 */
using System;
using System.Collections;
using System.IO;

namespace GarveNor.CodeContracts
{
    /// <summary>
    /// Argument and state checks. Each check throws on failure and otherwise hands the checked value back,
    /// so it can be used inline in assignments; most checks can also be written as extension calls.
    /// </summary>
    public static class Guard
    {
        public static T IsNotNull<T>(this T value, string parameterName = null, string message = null)
        {
            // For an unconstrained T this is false for any value type except an empty Nullable, so
            // IsNotNull(5) always passes and IsNotNull<int?>(null) throws.
            if (value == null)
            {
                // Without a message, the single-argument constructor keeps the framework's default
                // text.
                throw message == null ? new ArgumentNullException(parameterName) : new ArgumentNullException(parameterName, message);
            }

            return value;
        }

        public static T AsNotNull<T>(this T value) where T : class
        {
            // No parameter name is passed, so the exception's ParamName is null.
            return IsNotNull(value);
        }

        public static string IsNotNullOrWhiteSpace(this string value, string parameterName = null)
        {
            // Checked first so null throws ArgumentNullException; IsNullOrWhiteSpace alone would
            // report null as an ArgumentException.
            IsNotNull(value, parameterName);
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("The value must not be empty or white space.", parameterName);
            }

            return value;
        }

        public static Guid IsNotEmpty(Guid value, string parameterName = null)
        {
            if (value == Guid.Empty)
            {
                throw new ArgumentException("The value must not be an empty Guid.", parameterName);
            }

            return value;
        }

        public static string StringStartsWith(string value, string prefix, string parameterName = null)
        {
            IsNotNull(value, parameterName);
            // The comparison is ordinal, so case and culture count: "abc" fails for the prefix
            // "AB". An empty prefix lets any non-null value pass.
            if (!value.StartsWith(prefix, StringComparison.Ordinal))
            {
                throw new ArgumentException($"The value must start with '{prefix}'.", parameterName);
            }

            return value;
        }

        public static bool IsTrue(this bool condition, string parameterName = null)
        {
            if (!condition)
            {
                throw new ArgumentException("The condition is not met.", parameterName);
            }

            return true;
        }

        public static void IsTrue<TException>(bool condition, string message) where TException : Exception
        {
            if (!condition)
            {
                // TException needs a public constructor taking one string, which receives the
                // message.
                throw (TException)Activator.CreateInstance(typeof(TException), message);
            }
        }

        public static T IsDefined<T>(this T value, string parameterName = null) where T : struct
        {
            // Any non-enum struct fails, so IsDefined(5) throws. For a flags enum, a combination
            // such as A | B fails unless it has its own name.
            if (!typeof(T).IsEnum || !Enum.IsDefined(typeof(T), value))
            {
                throw new ArgumentOutOfRangeException(parameterName, value, $"The value is not defined in {typeof(T).Name}.");
            }

            return value;
        }

        public static T IsInRange<T>(T value, T minimum, T maximum, string parameterName = null) where T : IComparable<T>
        {
            // Both bounds are inclusive: with 1 and 5, the value 5 passes and 6 fails.
            if (value.CompareTo(minimum) < 0 || value.CompareTo(maximum) > 0)
            {
                throw new ArgumentOutOfRangeException(parameterName, value, $"The value must lie between {minimum} and {maximum}.");
            }

            return value;
        }

        public static int IsNaturalNumber(int value, string parameterName = null)
        {
            // Zero passes; only negatives fail.
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException(parameterName, value, "The value must not be negative.");
            }

            return value;
        }

        public static TCollection HasAtLeastNElements<TCollection>(this TCollection values, int count, string parameterName = null, string message = null)
            where TCollection : IEnumerable
        {
            // The collection is null-checked before counting, and a count of zero or less passes
            // for any non-null collection.
            if (Count(IsNotNull(values, parameterName)) < count)
            {
                throw new ArgumentException(message ?? $"At least {count} elements are needed.", parameterName);
            }

            return values;
        }

        public static TCollection HasExactlyNElements<TCollection>(this TCollection values, int count, string parameterName = null, string message = null)
            where TCollection : IEnumerable
        {
            if (Count(IsNotNull(values, parameterName)) != count)
            {
                throw new ArgumentException(message ?? $"Exactly {count} elements are needed.", parameterName);
            }

            return values;
        }

        public static object IsOfType<T>(object instance, string parameterName = null)
        {
            // "is T" is false for null, so null gives ArgumentException here, not
            // ArgumentNullException.
            if (!(instance is T))
            {
                throw new ArgumentException($"The value must be of type {typeof(T).Name}.", parameterName);
            }

            return instance;
        }

        public static Type IsAssignableTo<T>(Type type, string message = null)
        {
            // Base classes and interfaces count, so IsAssignableTo<IEnumerable>(typeof(List<int>))
            // passes; a null type throws ArgumentNullException named "type".
            if (!typeof(T).IsAssignableFrom(IsNotNull(type, nameof(type))))
            {
                throw new ArgumentException(message ?? $"{type.Name} is not assignable to {typeof(T).Name}.", nameof(type));
            }

            return type;
        }

        public static string IsExistingDirectory(this string path, string parameterName = null)
        {
            // A null or blank path fails in IsNotNullOrWhiteSpace before the disk is touched;
            // Directory.Exists is also false for a path that names a file.
            if (!Directory.Exists(IsNotNullOrWhiteSpace(path, parameterName)))
            {
                throw new DirectoryNotFoundException($"{parameterName}: the directory '{path}' does not exist.");
            }

            return path;
        }

        public static string IsExistingFile(string path, string parameterName = null)
        {
            if (!File.Exists(IsNotNullOrWhiteSpace(path, parameterName)))
            {
                // The path goes into the exception's FileName.
                throw new FileNotFoundException($"{parameterName}: the file does not exist.", path);
            }

            return path;
        }

        public static Stream IsReadable(Stream stream, string parameterName = null)
        {
            if (!IsNotNull(stream, parameterName).CanRead)
            {
                throw new ArgumentException("The stream must be readable.", parameterName);
            }

            return stream;
        }

        public static Stream IsWritable(Stream stream, string parameterName = null)
        {
            if (!IsNotNull(stream, parameterName).CanWrite)
            {
                throw new ArgumentException("The stream must be writable.", parameterName);
            }

            return stream;
        }

        private static int Count(IEnumerable values)
        {
            // A non-generic ICollection gives Count without enumerating. A HashSet<T>, which lacks
            // that interface, and lazy sequences are enumerated once in full.
            if (values is ICollection collection)
            {
                return collection.Count;
            }

            var count = 0;
            foreach (var unused in values)
            {
                count++;
            }

            return count;
        }
    }
}
