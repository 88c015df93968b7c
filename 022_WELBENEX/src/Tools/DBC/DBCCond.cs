/*
 * Design-by-contract checks. Require, Ensure and Invariant throw a new DbcException with the given
 * message when the condition is false, while the Ex variants throw the caller's own exception
 * instead. Each failure is first written at Error level, together with the exception, to the
 * logger captured in m_looger, and only then thrown, so the log entry exists even if a caller
 * catches the exception. On a true condition every check returns without any effect.
 */
using System;
using log4net;

namespace WELBENEX.Tools.DBC
{
	public struct DBCCond
	{
		public static void Require(bool _cond, string _message)
		{
			if (!_cond)
			{
                DbcException exc = new DbcException(_message);
				addToLog(exc);
				throw exc;
			}
		}
		
		public static void Ensure(bool _cond, string _message)
		{
			if (!_cond)
			{
                DbcException exc = new DbcException(_message);
				addToLog(exc);
				throw exc;
			}
		}
		
		public static void Invariant(bool _cond, string _message)
		{
			if (!_cond)
			{
                DbcException exc = new DbcException(_message);
				addToLog(exc);
				throw exc;
			}
		}

        public static void RequireEx(bool _cond, Exception _exc)
        {
            if (!_cond)
            {
                addToLog(_exc);
                throw _exc;
            }
        }

        public static void EnsureEx(bool _cond, Exception _exc)
        {
            if (!_cond)
            {
                addToLog(_exc);
                throw _exc;
            }
        }

        public static void InvariantEx(bool _cond, Exception _exc)
        {
            if (!_cond)
            {
                addToLog(_exc);
                throw _exc;
            }
        }
        /// <summary>
        /// Logging is skipped when the captured logger is null, so a failing check still throws
        /// without a log entry.
        /// </summary>
        private static void addToLog(Exception _exc)
        {
            if(m_looger != null)
            {
                m_looger.Error(_exc.ToString(), _exc);
            }
        }

        /// <summary>
        /// This field captures LogDefs.logger once, when the type initializes. If that happens
        /// before LogDefs.init, failures go to "Trash" instead of the WELBENEX log.
        /// </summary>
        static readonly ILog m_looger = WELBENEX.Tools.Logger.LogDefs.logger;

	}

    /// <summary>
    /// Thrown by the message-based checks; the message passed to Require, Ensure or Invariant
    /// becomes its Message.
    /// </summary>
    public class DbcException : System.Exception
    {
        public DbcException()
            : base()
        { }
        public DbcException(string _errorMessage) : base(_errorMessage)
        {}
    }
	
}
