/*
 * Guard helpers that throw an exception of a caller-chosen type when a value is null or a
 * condition is true, and otherwise return or do nothing. Each check builds its exception through
 * Activator.CreateInstance with one string argument, so Tex must have a public constructor that
 * takes a string, or the creation itself throws; the new() constraint alone does not ensure this.
 * The Lazy variants take a message function and call it only when the check fails, so costly
 * message formatting is skipped on the normal path. Every throw goes through one private helper.
 */
using System;
using PrideLor.ResTrans;

namespace PrideLor.Exceptions
{
    public static class XEP_Exceptions
    {
        private static void ThrowException(Exception ex) { throw ex; }

        /// <summary>
        /// Returns tested unchanged when it is not null, so the check can sit inline in an
        /// assignment. For a value type T the boxed value is never null, so it always passes.
        /// </summary>
        public static T CheckNullRet<Tex, T>(string error, T tested)
            where Tex : Exception, new()
        {
            if (ReferenceEquals(tested, null))
            {
                Exception e = (Exception)Activator.CreateInstance(typeof(Tex), new object[] { error });
                ThrowException(e);
            }

            return tested;
        }

        /// <summary>
        /// Same null check, but it always throws InvalidOperationException with the PARAM_NULL text
        /// instead of a caller-chosen type.
        /// </summary>
        public static T CheckNullRet<T>(T tested)
        {
            if (ReferenceEquals(tested, null))
            {
                ThrowException(new System.InvalidOperationException(Language.PARAM_NULL));
            }

            return tested;
        }

        /// <summary>
        /// Throws on the first null among the parameters with the generic ONE_PARAM_IS_NULL
        /// message; an empty list passes.
        /// </summary>
        public static void CheckNull<Tex>(params object[] parameters)
            where Tex : Exception, new()
        {
            foreach (var item in parameters)
            {
                if (ReferenceEquals(item, null))
                {
                    Exception e = (Exception)Activator.CreateInstance(typeof(Tex), new object[] { Language.ONE_PARAM_IS_NULL });
                    ThrowException(e);
                }
            }
        }

        public static void CheckNull<Tex>(string error, params object[] parameters)
            where Tex : Exception, new()
        {
            foreach (var item in parameters)
            {
                if (ReferenceEquals(item, null))
                {
                    Exception e = (Exception)Activator.CreateInstance(typeof(Tex), new object[] { error });
                    ThrowException(e);
                }
            }
        }

        /// <summary>
        /// Declared to return object so it can stand inside an expression such as a ?? fallback;
        /// the return is never reached because ThrowException always throws.
        /// </summary>
        public static object Throw<Tex>(string error)
            where Tex : Exception, new()
        {
            Exception e = (Exception)Activator.CreateInstance(typeof(Tex), new object[] { error });
            ThrowException(e);
            return null;
        }

        /// <summary>
        /// Unlike the one-argument overload, this throws ArgumentException carrying the caller's
        /// message.
        /// </summary>
        public static T CheckNullRet<T>(string error, T param)
        {
            if (ReferenceEquals(param, null))
            {
                ThrowException(new ArgumentException(error));
            }

            return param;
        }

        /// <summary>
        /// The flag is true when the exception should be thrown, not when a condition holds:
        /// CheckBool&lt;Tex&gt;("bad", count &lt; 0) throws only for a negative count.
        /// </summary>
        public static void CheckBool<Tex>(string error, bool true4Exception)
            where Tex : Exception, new()
        {
            if (true4Exception)
            {
                Exception e = (Exception)Activator.CreateInstance(typeof(Tex), new object[] { error });
                ThrowException(e);
            }
        }

        /// <summary>
        /// Always throws: for a branch that must not be reached.
        /// </summary>
        public static void CheckBool<Tex>(string error)
            where Tex : Exception, new()
        {
            CheckBool<Tex>(error, true);
        }

        public static void CheckBool<Tex>(bool true4Exception)
            where Tex : Exception, new()
        {
            if (true4Exception)
            {
                Exception e = (Exception)Activator.CreateInstance(typeof(Tex), new object[] { Language.CONDITION_NOT_FULLFIELD });
                ThrowException(e);
            }
        }

        /// <summary>
        /// When fce is null nothing is thrown, even if true4Exception is true; the message is built
        /// from fce(param) only once a throw is certain.
        /// </summary>
        public static void CheckBoolLazy<Tex>(Func<int, string> fce, int param, bool true4Exception)
            where Tex : Exception, new()
        {
            if (true4Exception && fce != null)
            {
                CheckBool<Tex>(fce(param), true4Exception);
            }
        }

        public static void CheckBoolLazy<Tex>(Func<string, string> fce, string param, bool true4Exception)
          where Tex : Exception, new()
        {
            if (true4Exception && fce != null)
            {
                CheckBool<Tex>(fce(param), true4Exception);
            }
        }

        public static void CheckBoolLazy<Tex>(Func<string, string, string> fce, string param1, string param2, bool true4Exception)
          where Tex : Exception, new()
        {
            if (true4Exception && fce != null)
            {
                CheckBool<Tex>(fce(param1, param2), true4Exception);
            }
        }

        public static void CheckBoolLazy<Tex>(Func<string> fce, bool true4Exception)
          where Tex : Exception, new()
        {
            if (true4Exception && fce != null)
            {
                CheckBool<Tex>(fce(), true4Exception);
            }
        }

        /// <summary>
        /// A null fce turns the whole check off, so nulls in parameters pass unnoticed; otherwise
        /// fce runs only when a null is found.
        /// </summary>
        public static void CheckNullLazy<Tex>(Func<string> fce, params object[] parameters)
            where Tex : Exception, new()
        {
            if (fce == null)
                return;

            foreach (var item in parameters)
            {
                if (ReferenceEquals(item, null))
                {
                    Exception e = (Exception)Activator.CreateInstance(typeof(Tex), new object[] { fce() });
                    ThrowException(e);
                }
            }
        }
    }
}
