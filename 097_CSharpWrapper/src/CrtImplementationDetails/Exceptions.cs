/*
 * Exception types for a module that fails to load. The handler variant carries a second, nested
 * exception beside the primary one held as InnerException, prints both in delimited sections, and
 * round-trips the nested one through serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		/// <summary>
		/// Message text for the case where handling the primary load failure itself threw.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public ModuleLoadException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public ModuleLoadException(string message)
			: base(message)
		{
		}
	}
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Placeholders: {0} exception type, {1} message, {2} primary (inner) exception text, {3}
		/// nested exception text.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception _nestedException;

		public Exception NestedException
		{
			get
			{
				return _nestedException;
			}
			set
			{
				_nestedException = value;
			}
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the entry GetObjectData writes under the same "NestedException" key; renaming
			// the key on one side breaks deserialization.
			_nestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
			GC.KeepAlive(this);
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			_nestedException = nestedException;
		}

		public override string ToString()
		{
			// A missing inner or nested exception becomes an empty string, so the section markers
			// are still printed around nothing.
			string text = ((InnerException != null) ? InnerException.ToString() : string.Empty);
			string text2 = ((NestedException != null) ? NestedException.ToString() : string.Empty);
			string result = string.Format(formatString, GetType(), (Message == null) ? string.Empty : Message, (text == null) ? string.Empty : text, (text2 == null) ? string.Empty : text2);
			GC.KeepAlive(this);
			return result;
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", NestedException, typeof(Exception));
			GC.KeepAlive(this);
		}
	}
}
