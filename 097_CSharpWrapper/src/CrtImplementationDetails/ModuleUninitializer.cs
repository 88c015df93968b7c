/*
 * Keeps one shared stack of cleanup handlers, subscribed to both domain unload and process exit.
 * AddHandler pushes under a lock, and on either event every registered handler runs under that
 * same lock.
 */
using System;
using System.Collections;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
	internal class ModuleUninitializer : Stack
	{
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// The ref flag records whether the lock was taken, so the finally block exits only
				// a monitor that was actually entered.
				Monitor.Enter(@lock, ref flag);
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			@lock = new object();
			// The lock is created before the singleton, so it exists before any AddHandler call.
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler value = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += value;
			AppDomain.CurrentDomain.ProcessExit += value;
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref flag);
				IEnumerator enumerator = GetEnumerator();
				try
				{
					// Stack enumeration runs the most recently added handler first; a handler that
					// throws stops the rest, though the lock is still released.
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current).Invoke(source, arguments);
					}
				}
				finally
				{
					IEnumerator enumerator2 = enumerator;
					if (enumerator2 is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}
}
