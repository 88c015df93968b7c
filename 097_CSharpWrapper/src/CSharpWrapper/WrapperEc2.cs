/*
 * Forwards a three-number setup for an id to the inherited pending-value store. On explicit
 * disposal it releases the calculator before the base disposes; the finalizer path skips that
 * release.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace CSharpWrapper;

public partial class WrapperEc2 : Wrapper
{
	public void SetSetup3DoubleValues(int id, double v1, double v2, double v3)
	{
		StorePending3Values(id, v1, v2, v3);
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				ReleaseCalculator();
			}
			finally
			{
				base.Dispose(true);
			}
			return;
		}
		base.Dispose(false);
	}
}
