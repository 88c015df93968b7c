/*
 * Initializes a calculator when constructed and releases it on any disposal; its anchorage and
 * lateral stability result overrides do nothing.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace CSharpWrapper;

public partial class WrapperEc23 : Wrapper
{
	public WrapperEc23(string path, string outputPath)
		: base(path, outputPath)
	{
		bool flag = false;
		try
		{
			this.InitializeCalculator();
			flag = true;
		}
		finally
		{
			// If initialization threw, the base is disposed here and the exception still leaves
			// the constructor.
			if (!flag)
			{
				base.Dispose(true);
			}
		}
	}

	public override void CreateAnchorageResult()
	{
	}

	public override void CreateLateralStabilityResult()
	{
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		try
		{
			ReleaseCalculator();
		}
		finally
		{
			base.Dispose(disposing);
		}
	}
}
