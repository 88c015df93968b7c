/*
 * Defines the exceptions used when a C++ module fails to load, plus a process-wide registry of
 * cleanup handlers. ModuleLoadExceptionHandlerException carries both the primary failure
 * (InnerException) and a second exception raised while handling it (NestedException), and keeps
 * the nested one through serialization. ModuleUninitializer is a single shared stack of
 * EventHandler delegates. AddHandler pushes onto it under a static lock, and SingletonDomainUnload
 * runs them all under that same lock when the app domain unloads or the process exits.
 */
#pragma warning disable 1591

namespace CrtImplementationDetails
{
   using System;
   using System.Collections;
   using System.Runtime;
   using System.Runtime.CompilerServices;
   using System.Runtime.ConstrainedExecution;
   using System.Runtime.Serialization;
   using System.Security;
   using System.Threading;

    [Serializable]
    internal class ModuleLoadException : Exception
    {
       // Methods
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }

       // Fields
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
    }

    /// <summary>
    /// Used when handling a load failure itself throws, so neither the original cause nor the later
    /// one is lost.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
       // Methods
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The "NestedException" key must match the one written in GetObjectData, or
            // deserialization cannot find the value.
            this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        /// <summary>
        /// Formats the report so the primary exception and the nested exception each appear in
        /// their own labelled block.
        /// </summary>
        public override string ToString()
        {
            string innerText;
            string nestedText;
            if (this.InnerException != null)
            {
                innerText = this.InnerException.ToString();
            }
            else
            {
                innerText = string.Empty;
            }
            if (this.NestedException != null)
            {
                nestedText = this.NestedException.ToString();
            }
            else
            {
                nestedText = string.Empty;
            }

            // Null message, inner text or nested text becomes an empty string, so a missing part
            // prints as an empty block instead of being dropped.
            object[] args = new object[4];
            Type type = base.GetType();
            args[0] = type;
            string message = (this.Message == null) ? string.Empty : this.Message;
            args[1] = message;
            string inner = (innerText == null) ? string.Empty : innerText;
            args[2] = inner;
            string nested = (nestedText == null) ? string.Empty : nestedText;
            args[3] = nested;

            // For example, a null NestedException still yields the "Start of nested exception" and
            // "End of nested exception" markers with an empty line between them.
            return string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", args);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
        }

       // Properties
        public Exception NestedException
        {
            get
            {
                return this._nested_exception;
            }
            set
            {
                this._nested_exception = value;
            }
        }

       // Fields
        private Exception _nested_exception;

     }

    /// <summary>
    /// The class is itself the Stack, so handlers are stored and enumerated through the inherited
    /// members.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
       // Methods
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            // Marks the following try/finally as a constrained region, so the finally that
            // releases the lock is prepared in advance and is not skipped.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // Prepares the handler in advance so that calling it later, during unload, does
                // not first need to compile it.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally 
            {
                if (lockTaken)
                {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock is created before the singleton so that it exists before any AddHandler
            // call.
            ModuleUninitializer.@lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // One method is subscribed to both DomainUnload and ProcessExit, so cleanup runs for
            // whichever of the two is raised.
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // Stack enumeration goes from the most recent push downwards, so handlers run in
                // reverse registration order: if A is added and then B, B runs first.
                IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current).Invoke(source, arguments);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally 
            {
                if (lockTaken)
                {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }

       // Fields
        private static object @lock;
        /// <summary>
        /// The single shared instance that every AddHandler call is expected to go through.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;

     }

}
