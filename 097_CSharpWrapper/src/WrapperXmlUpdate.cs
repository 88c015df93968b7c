using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Holds no native state; Dispose follows the standard pattern for subclasses.
/// </summary>
public class WrapperXmlUpdate : IDisposable
{
	public WrapperXmlUpdate()
	{
	}

	/// <summary>
	/// Brings a model file written by an older version up to the current format.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public bool Update(string path) => DceEngine.DceModel.Update(path);

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		// Skips finalization because cleanup has already run.
		GC.SuppressFinalize(this);
	}
}
