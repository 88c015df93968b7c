/*
 * Exception helpers for diagnostics: one writes the type and source of each inner exception of an
 * AggregateException to the trace output, and one formats a load-failure report for a named XML
 * node.
 */
using System;
using System.Diagnostics;
using PrideLor.ResTrans;

namespace PrideLor.Extensions
{
    public static class XEP_ExceptionEntensions
    {
        /// <summary>
        /// Any exception that is not an AggregateException produces no output.
        /// </summary>
        public static void WriteExceptionInfo(this Exception myException)
        {
            if (myException is AggregateException agrException)
            {
                foreach (var singleEx in agrException.InnerExceptions)
                {
                    Trace.WriteLine(string.Format("{0} {1} {2} {3}",
                     Language.EXCEPTION_TYPE,
                     singleEx.GetType(),
                     Language.FROM,
                     singleEx.Source));
                }
            }
        }

        /// <summary>
        /// Builds four lines: the INCORRECT_LOAD text, the node label with the name, the ERROR
        /// label, and the full exception text from ToString, each ending in a newline.
        /// </summary>
        public static string CreateXmlError(this Exception myException, string name)
        {
            string log = Language.INCORRECT_LOAD + Environment.NewLine +
                            Language.NODE + name + Environment.NewLine +
                            Language.ERROR + Environment.NewLine +
                            myException.ToString() + Environment.NewLine;

            return log;
        }
    }
}
