/*
 * Wraps native result objects (result types, result keys, results and the results API) in
 * disposable managed classes that each hold one raw pointer and forward calls to Module1
 * functions. Every wrapper uses the same dispose pattern: the public Dispose calls Dispose(true),
 * which releases through ReleaseOnDispose and then suppresses finalization, while the finalizer
 * calls Dispose(false), which releases through ReleaseOnFinalize. Forwarding methods put the
 * native call in try/finally with GC.KeepAlive(this), so the wrapper cannot be finalized, and its
 * pointer released, while that call is still running. CXEP_SimpleResultsAPI owns one
 * CResultsAPIBind and routes initialization, name lookups and result load, create and save through
 * it. The rest supplies module-load exceptions, a stack of unload handlers and fixed-size native
 * layout structs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security;
using System.Threading;

/// <summary>
/// Opaque 8-byte value; ConstructNative does no managed work and lets Module1.ConstructNativeValue8
/// initialize the bytes in place through the pointer, so the pointer must address storage that will
/// not move during the call.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct NativeValue8
{
	/// <summary>
	/// The only named field; the StructLayout Size, not the field list, decides how many bytes the
	/// struct takes.
	/// </summary>
	private long m_data;

	[SpecialName]
	public static unsafe void ConstructNative(NativeValue8* self)
	{
		Module1.ConstructNativeValue8(self);
	}
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeValueSmall
{
	private long m_data;

	[SpecialName]
	public static unsafe void ConstructNative(NativeValueSmall* self)
	{
		Module1.ConstructNativeValueSmall(self);
	}
}

/// <summary>
/// Size reserves 32 bytes although only 8 are named, so the struct can hold native data of that
/// size; UnsafeValueType marks it as holding a buffer that could be overrun.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeValue32
{
	private long m_data;

	[SpecialName]
	public static unsafe void ConstructNative(NativeValue32* self)
	{
		Module1.ConstructNativeValue32(self);
	}
}

namespace ExternalResultsAPI

{

	public partial class CXEP_ResultType : IDisposable
	{
		/// <summary>
		/// Native reference owned by this wrapper; both release paths set it to null afterwards, so
		/// a second release finds null and does nothing.
		/// </summary>
		private unsafe NativeResultTypeRef* m_pspType;

		/// <summary>
		/// Releases the reference once through ReleaseResultTypeRef with the count 1 and then
		/// clears the field; on a null field nothing is released.
		/// </summary>
		private unsafe void ReleaseOnDispose()
		{
			NativeResultTypeRef* pspType = m_pspType;
			void* ptr;
			if (pspType != null)
			{
				ptr = Module1.ReleaseResultTypeRef(pspType, 1u);
			}
			else
			{
				ptr = null;
			}
			m_pspType = null;
		}

		/// <summary>
		/// Finalizer path: same release as ReleaseOnDispose, reached when the object was never
		/// disposed.
		/// </summary>
		private unsafe void ReleaseOnFinalize()
		{
			if (m_pspType != null)
			{
				Module1.ReleaseResultTypeRef(m_pspType, 1u);
			}
			m_pspType = null;
		}

		/// <summary>
		/// disposing is true only when called from the public Dispose and false from the finalizer;
		/// each flag picks its own release helper.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
				return;
			}
			this.ReleaseOnFinalize();
		}

		~CXEP_ResultType()
		{
			this.Dispose(false);
		}

		/// <summary>
		/// SuppressFinalize after the release stops the finalizer from running the release path a
		/// second time; KeepAlive holds the object reachable until both steps have finished.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AreResultValuesOnlyDoubles()
		{
			bool result;
			try
			{
				// Resolves the reference to its result type first, then asks Module1 whether that
				// type holds only double values.
				result = Module1.AreResultValuesOnlyDoubles(Module1.GetResultTypeFromRef(this.m_pspType));
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		/// <summary>
		/// Returns the stored pointer as is; after Dispose it is null, so callers such as
		/// CXEP_ResultKey.SetResultType must use it only while this wrapper is live.
		/// </summary>
		public unsafe NativeResultTypeRef* GetResultTypeSP()
		{
			return this.m_pspType;
		}
	}


	public partial class CXEP_DynamicResultType : IDisposable
	{
		private unsafe CEP_DynamicResultType* m_dynResultType;

		/// <summary>
		/// The uint is cast to int, so in an unchecked context values above int.MaxValue turn
		/// negative: 4294967295 arrives as -1.
		/// </summary>
		public unsafe void SetCalcVersion(uint nCalcVersion)
		{
			try
			{
				Module1.SetCalcVersion(m_dynResultType, (int)nCalcVersion);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe CXEP_ResultType GetResultType()
		{
			// Each call builds a new CXEP_ResultType over the same native address, viewed as its
			// base result type.
			return new CXEP_ResultType((CEP_ResultType*)this.m_dynResultType);
		}

		public unsafe CEP_ResultType* GetResultTypePointer()
		{
			// Same address as GetResultType uses, cast the same way; CXEP_ResultKey.SetResultType
			// passes it straight to Module1.
			return (CEP_ResultType*)this.m_dynResultType;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
				return;
			}
			this.ReleaseOnFinalize();
		}

		~CXEP_DynamicResultType()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}


	public class CombiKey : IDisposable
	{
		private unsafe CCombiKey* m_pCombiKey;

		private string m_strName;

		/// <summary>
		/// Stores the pointer it is given; Dispose and the finalizer both release it through
		/// ReleaseCombiKey, so the wrapper treats it as its own.
		/// </summary>
		public unsafe CombiKey(CCombiKey* pCombiKey)
		{
			this.m_pCombiKey = pCombiKey;
		}

		/// <summary>
		/// Releases only a non-null key and clears the field, so calling Dispose twice releases
		/// once.
		/// </summary>
		private unsafe void ReleaseOnDispose()
		{
			if (this.m_pCombiKey != null)
			{
				CCombiKey* ptr = this.m_pCombiKey;
				void* ptr2;
				if (ptr != null)
				{
					ptr2 = Module1.ReleaseCombiKey(ptr, 1u);
				}
				else
				{
					ptr2 = null;
				}
				this.m_pCombiKey = null;
			}
		}

		/// <summary>
		/// Finalizer path: returns early on null, otherwise releases with count 1 and clears the
		/// field.
		/// </summary>
		private unsafe void ReleaseOnFinalize()
		{
			if (this.m_pCombiKey == null)
			{
				return;
			}
			Module1.ReleaseCombiKey(this.m_pCombiKey, 1u);
			this.m_pCombiKey = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
				return;
			}
			this.ReleaseOnFinalize();
		}

		~CombiKey()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		public unsafe CCombiKey* GetCombiKey()
		{
			return this.m_pCombiKey;
		}

		public string GetName()
		{
			return this.m_strName;
		}
	}


	public partial class FemResultKey : IDisposable
	{
		private unsafe CEP_FemResultKey* m_pResultKey;

		/// <summary>
		/// Stores the native key pointer; every getter and setter below reads and writes that
		/// native key rather than managed fields.
		/// </summary>
		public unsafe FemResultKey(CEP_FemResultKey* pFemKey)
		{
			this.m_pResultKey = pFemKey;
		}

		public unsafe CEP_FemResultKey* GetResultKey()
		{
			return this.m_pResultKey;
		}

		public unsafe uint GetLocation()
		{
			uint result;
			try
			{
				// The FEM key is passed as the base key type that the shared Module1 accessors
				// take, and the enum result is widened to uint.
				result = (uint)Module1.GetLocation((CEP_BaseResultKey*)m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe uint GetCaseNumber()
		{
			uint result;
			try
			{
				result = Module1.GetCaseNumber(this.m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe byte GetMagnitude()
		{
			byte result;
			try
			{
				result = Module1.GetMagnitude((CEP_BaseResultKey*)this.m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe uint GetMacroID()
		{
			uint result;
			try
			{
				result = Module1.GetMacroID(this.m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe uint GetDimension()
		{
			uint result;
			try
			{
				result = (uint)Module1.GetDimension((CEP_BaseResultKey*)m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe uint GetCaseType()
		{
			uint result;
			try
			{
				// The native enum is cast to uint, so callers see the raw numeric case type.
				result = (uint)Module1.GetCaseType(this.m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe void SetMagnitude(byte value)
		{
			try
			{
				Module1.SetMagnitude((CEP_BaseResultKey*)m_pResultKey, value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The uint is cast straight to eCaseType with no range check, so any number, even one with
		/// no enum member, reaches the native setter.
		/// </summary>
		public unsafe void SetCaseType(uint value)
		{
			try
			{
				Module1.SetCaseType(this.m_pResultKey, (Results64Enums.eCaseType)value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe void SetCaseNumber(uint value)
		{
			try
			{
				Module1.SetCaseNumber(this.m_pResultKey, value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe void SetDimension(uint value)
		{
			try
			{
				// Same unchecked enum cast as SetCaseType; SetCoordSystem and SetLocation below
				// follow the same rule for their enums.
				Module1.SetDimension((CEP_BaseResultKey*)m_pResultKey, (Results64Enums.eDimension)value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe void SetMacroID(uint value)
		{
			try
			{
				Module1.SetMacroID(this.m_pResultKey, value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe void SetCoordSystem(uint value)
		{
			try
			{
				Module1.SetCoordSystem((CEP_BaseResultKey*)m_pResultKey, (Results64Enums.eCoordSystem)value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe void SetLocation(uint value)
		{
			try
			{
				Module1.SetLocation((CEP_BaseResultKey*)m_pResultKey, (Results64Enums.eResLocation)value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Releases through this class's own ReleaseOnDispose or ReleaseOnFinalize depending on who
		/// called.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
				return;
			}
			this.ReleaseOnFinalize();
		}

		~FemResultKey()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}


	public partial class CXEP_ResultKey : IDisposable
	{
		/// <summary>
		/// Native key pointer; unlike FemResultKey, this wrapper's accessors use int for
		/// enum-valued properties.
		/// </summary>
		private unsafe CEP_ResultKey* m_pResultKey;

		public unsafe CEP_ResultKey* GetResultKey()
		{
			return this.m_pResultKey;
		}

		public unsafe void SetLocation(int value)
		{
			try
			{
				// The int is cast to eResLocation unchecked; a negative value passes through
				// unchanged.
				Module1.SetLocation((CEP_BaseResultKey*)m_pResultKey, (Results64Enums.eResLocation)value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe int GetLocation()
		{
			int result;
			try
			{
				result = (int)Module1.GetLocation((CEP_BaseResultKey*)m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe void SetDimension(int value)
		{
			try
			{
				Module1.SetDimension((CEP_BaseResultKey*)m_pResultKey, (Results64Enums.eDimension)value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe int GetDimension()
		{
			int result;
			try
			{
				result = (int)Module1.GetDimension((CEP_BaseResultKey*)m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe void SetCoordSystem(int value)
		{
			try
			{
				Module1.SetCoordSystem((CEP_BaseResultKey*)m_pResultKey, (Results64Enums.eCoordSystem)value);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe int GetCoordSystem()
		{
			int result;
			try
			{
				result = (int)Module1.GetCoordSystem((CEP_BaseResultKey*)m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		/// <summary>
		/// Takes the dynamic type's pointer, already viewed as a base result type, and assigns it
		/// to this key.
		/// </summary>
		public unsafe void SetResultType(CXEP_DynamicResultType dynamicResultType)
		{
			try
			{
				CEP_ResultKey* ptr = this.m_pResultKey;
				CEP_ResultType* ptr2 = dynamicResultType.GetResultTypePointer();
				Module1.SetResultType((CEP_BaseResultKey*)ptr, ptr2);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// A CXEP_ResultType holds a reference rather than the type itself, so GetResultTypeFromRef
		/// resolves it before the assignment.
		/// </summary>
		public unsafe void SetResultType(CXEP_ResultType resultType)
		{
			try
			{
				CEP_ResultKey* ptr = this.m_pResultKey;
				CEP_ResultType* ptr2 = Module1.GetResultTypeFromRef(resultType.GetResultTypeSP());
				Module1.SetResultType((CEP_BaseResultKey*)ptr, ptr2);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Sets the key's type from a plain number cast to eResultType, for callers that hold no
		/// type object.
		/// </summary>
		public unsafe void SetResultType(int nResultType)
		{
			try
			{
				Module1.SetResultType((CEP_BaseResultKey*)m_pResultKey, (Results64Enums.eResultType)nResultType);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe byte GetMagnitude()
		{
			byte result;
			try
			{
				result = Module1.GetMagnitude((CEP_BaseResultKey*)this.m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe void SetMagnitude(byte nValue)
		{
			try
			{
				Module1.SetMagnitude((CEP_BaseResultKey*)m_pResultKey, nValue);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe uint GetEntityID()
		{
			uint result;
			try
			{
				// Two steps: fetch the entity the key points at, then read that entity's ID and
				// cast it to uint.
				result = (uint)Module1.GetEntityID(Module1.GetKeyEntity(this.m_pResultKey));
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe void SetRibRecalculationType(int nValue)
		{
			try
			{
				// Like the other members, this call keeps the wrapper alive until the native call
				// returns.
				Module1.SetRibRecalculationType((CEP_BaseResultKey*)m_pResultKey, (Results64Enums.eRibRecalculationType)nValue);
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		public unsafe int GetRibRecalculationType()
		{
			int result;
			try
			{
				// The native enum comes back as int, matching the int taken by
				// SetRibRecalculationType.
				result = (int)Module1.GetRibRecalculationType((CEP_BaseResultKey*)m_pResultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe uint GetEntityType()
		{
			uint result;
			try
			{
				// Same entity lookup as GetEntityID, but reads the entity's type.
				result = (uint)Module1.GetEntityType(Module1.GetKeyEntity(this.m_pResultKey));
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
				return;
			}
			this.ReleaseOnFinalize();
		}

		~CXEP_ResultKey()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}


	public partial class CXEP_Result : IDisposable
	{
		private unsafe CEP_Result* m_pResult;

		/// <summary>
		/// Stores the native result pointer; the methods below read from that native result and
		/// keep no copies.
		/// </summary>
		public unsafe CXEP_Result(CEP_Result* pResult)
		{
			this.m_pResult = pResult;
		}

		public unsafe int GetMagnitudesCount()
		{
			int result;
			try
			{
				// The native count is cast to int, so counts above int.MaxValue would turn
				// negative.
				result = (int)Module1.GetMagnitudeCount(this.m_pResult);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe double GetBeamLength()
		{
			double result;
			try
			{
				result = Module1.GetBeamLength(this.m_pResult);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe double GetSectionPosX(uint nSection)
		{
			double result;
			try
			{
				// nSection goes to the native call unchecked; this method does no bounds check.
				result = Module1.GetSectionPosX(this.m_pResult, nSection);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe CXEP_ResultKey GetResultKey()
		{
			CXEP_ResultKey result;
			try
			{
				// Each call builds a new CXEP_ResultKey around the key that the native result
				// reports.
				result = new CXEP_ResultKey(Module1.GetResultKey(this.m_pResult));
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe int GetLayersCount()
		{
			int result;
			try
			{
				// Gets the result's layer list, then counts its entries.
				result = Module1.GetLayerCount(Module1.GetLayerList(this.m_pResult));
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe int GetActualLayer()
		{
			int result;
			try
			{
				result = Module1.GetActualLayer(this.m_pResult);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetActualLayer(int iActualLayer)
		{
			bool result;
			try
			{
				// A nonzero native return maps to true and zero to false.
				result = (Module1.SetActualLayer(this.m_pResult, iActualLayer) != 0);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public unsafe CEP_Result* GetResult()
		{
			return this.m_pResult;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
				return;
			}
			this.ReleaseOnFinalize();
		}

		~CXEP_Result()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}


	public class CXEP_Point3D
	{
		private double m_X;

		private double m_Y;

		private double m_Z;

		/// <summary>
		/// Plain holder of three coordinates; nothing changes them after construction.
		/// </summary>
		public CXEP_Point3D(double x, double y, double z)
		{
			m_X = 0.0;
			m_Y = 0.0;
			m_Z = 0.0;
			m_X = x;
			m_Y = y;
			m_Z = z;
		}

		public double GetX()
		{
			return m_X;
		}

		public double GetY()
		{
			return m_Y;
		}

		public double GetZ()
		{
			return m_Z;
		}
	}


	public partial class CResultsAPIBind : IDisposable
	{
		/// <summary>
		/// Native API pointer that every query below starts from.
		/// </summary>
		private unsafe CEP_ResultsAPI* m_pAPI;

		/// <summary>
		/// Set once the disposing path has run, so a second Dispose skips the release.
		/// </summary>
		private bool m_disposed;

		/// <summary>
		/// Guards the disposing path with m_disposed; the finalizer path calls ReleaseOnFinalize
		/// directly without the flag.
		/// </summary>
		private void ReleaseOnDispose()
		{
			if (!m_disposed)
			{
				this.ReleaseOnFinalize();
				m_disposed = true;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
				return;
			}
			this.ReleaseOnFinalize();
		}

		~CResultsAPIBind()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		public unsafe int RemoveResult(FemResultKey resultKey)
		{
			int result;
			try
			{
				// Passes the FEM key's raw pointer through and returns the native int unchanged.
				CEP_ResultsAPI* ptr = m_pAPI;
				CEP_FemResultKey* resultKey2 = resultKey.GetResultKey();
				result = Module1.RemoveResult(ptr, resultKey2);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		/// <summary>
		/// returns the number of slabs from the loaded document
		/// </summary>
		public unsafe uint GetNoOfSlabs()
		{
			uint result;
			try
			{
				// The API pointer is viewed as the FEM API type for this one call.
				result = Module1.GetSlabCount((CEP_FemResultsAPI*)this.m_pAPI);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		/// <summary>
		/// returns a dictionary of all node names and nodeIDs of the loaded model document
		/// </summary>
		public unsafe Dictionary<uint, string> GetNodeNameDict()
		{
			Dictionary<uint, string> result;
			try
			{
				// Route: API to model document to native name map, which CreateDictionaryFromMap
				// turns into a managed dictionary keyed by ID.
				result = this.CreateDictionaryFromMap(Module1.GetNodeNameMap(Module1.GetModelDocument(this.m_pAPI)));
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		/// <summary>
		/// returns a dictionary of all beam names and beam IDs of the loaded model document
		/// </summary>
		public unsafe Dictionary<uint, string> GetBeamNameDict()
		{
			Dictionary<uint, string> result;
			try
			{
				result = this.CreateDictionaryFromMap(Module1.GetBeamNameMap(Module1.GetModelDocument(this.m_pAPI)));
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		/// <summary>
		/// returns a dictionary of all slab names and slab IDs of the loaded model document
		/// </summary>
		public unsafe Dictionary<uint, string> GetSlabNameDict()
		{
			Dictionary<uint, string> result;
			try
			{
				result = this.CreateDictionaryFromMap(Module1.GetSlabNameMap(Module1.GetModelDocument(this.m_pAPI)));
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		/// <summary>
		/// returns a dictionary of all node indexIDs and nodeIDs of the loaded model document
		/// </summary>
		public unsafe Dictionary<uint, uint> GetNodeIDDict()
		{
			Dictionary<uint, uint> result;
			try
			{
				// Same route as the name dictionaries, but the map pairs index IDs with IDs, so
				// both sides are uint.
				result = this.CreateDictionaryFromMap(Module1.GetNodeIDMap(Module1.GetModelDocument(this.m_pAPI)));
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}
	}


	public class CXEP_SimpleResultsAPI : IDisposable
	{
		/// <summary>
		/// The single bind this facade forwards to; it is null after Dispose, so calls made after
		/// that throw NullReferenceException.
		/// </summary>
		private CResultsAPIBind m_APIBind;

		private bool m_disposed;

		public CXEP_SimpleResultsAPI()
		{
			m_APIBind = null;
			m_disposed = false;
			// The bind is created at construction, so a new instance is ready for Init with no
			// extra setup step.
			m_APIBind = new CResultsAPIBind();
		}

		/// <summary>
		/// Disposes the owned bind once, clears it, and records the disposal so a second call does
		/// nothing.
		/// </summary>
		private void ReleaseOnDispose()
		{
			if (!m_disposed)
			{
				CResultsAPIBind aPIBind = m_APIBind;
				long num;
				if (aPIBind != null)
				{
					aPIBind.Dispose();
					num = 0L;
				}
				else
				{
					num = 0L;
				}
				m_APIBind = null;
				this.ReleaseOnFinalize();
				m_disposed = true;
			}
		}

		/// <summary>
		/// Holds no native pointer of its own, so the finalizer path has nothing to free; the bind
		/// has its own finalizer.
		/// </summary>
		private void ReleaseOnFinalize()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
				return;
			}
			this.ReleaseOnFinalize();
		}

		~CXEP_SimpleResultsAPI()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Opens the results that the host's init string names: "folder|projectId|solverType|modelType",
		/// where the numbers may be left out (project 1, solver and model type 0).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Init(string strInit)
		{
			// Splits on '|' with no limit; "res|3|1" gives parts "res", "3" and "1". A null string
			// throws before anything is opened.
			string[] parts = strInit.Split('|');
			// Missing parts default to 1 for index 1 and 0 otherwise, so "res|3|1" yields 3, 1 and
			// 0. An empty part such as in "res||2" makes int.Parse throw, and the byte cast keeps
			// the low 8 bits, so 300 becomes 44.
			int Part(int i) => parts.Length > i ? int.Parse(parts[i], System.Globalization.CultureInfo.InvariantCulture) : (i == 1 ? 1 : 0);
			return Init(parts[0], (byte)Part(1), Part(2), Part(3));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Init(string strFolder, byte nProjectID, int nSolverType, int nModelType)
		{
			bool result;
			try
			{
				// Returns whatever the bind reports, with no further checks here.
				result = this.m_APIBind.Init(strFolder, nProjectID, nSolverType, nModelType);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public Dictionary<uint, string> GetNodeNameDict()
		{
			Dictionary<uint, string> result;
			try
			{
				result = this.m_APIBind.GetNodeNameDict();
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public Dictionary<uint, string> GetBeamNameDict()
		{
			Dictionary<uint, string> result;
			try
			{
				result = this.m_APIBind.GetBeamNameDict();
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public Dictionary<uint, string> GetSlabNameDict()
		{
			Dictionary<uint, string> result;
			try
			{
				result = this.m_APIBind.GetSlabNameDict();
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public Dictionary<string, uint> GetLoadCasesDict()
		{
			Dictionary<string, uint> result;
			try
			{
				result = this.m_APIBind.GetLoadCasesDict();
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public CXEP_Result LoadResult(CXEP_ResultKey resultKey)
		{
			CXEP_Result result;
			try
			{
				// Always passes 0 as the bind's second LoadResult argument.
				result = this.m_APIBind.LoadResult(resultKey, 0);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}
		public CXEP_Point3D GetMeshElementPosition(CXEP_Result cResult, uint nElement)
		{
			CXEP_Point3D result;
			try
			{
				result = m_APIBind.GetMeshElementPosition(cResult, nElement);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		public CXEP_Result CreateNewResult(CXEP_ResultKey resultKey)
		{
			CXEP_Result result;
			try
			{
				result = this.m_APIBind.CreateNewResult(resultKey);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SaveResult(CXEP_Result result)
		{
			bool result2;
			try
			{
				// The bind returns a number; nonzero becomes true.
				result2 = (this.m_APIBind.SaveResult(result) != 0);
			}
			finally
			{
				GC.KeepAlive(this);
			}
			return result2;
		}
	}
}

namespace CrtImplementationDetails

{

	[Serializable]
	internal class ModuleLoadException : Exception
	{
		/// <summary>
		/// Text used to head reports of a second exception raised while handling the first load
		/// failure.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleLoadException" /> class.
		/// </summary>
		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleLoadException" /> class.
		/// </summary>
		public ModuleLoadException(string message) : base(message)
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
		private Exception m_nestedException;
		public Exception NestedException
		{
			get
			{
				return this.m_nestedException;
			}
			set
			{
				this.m_nestedException = value;
			}
		}

		/// <summary>
		/// Reads the nested exception under the key "NestedException", which must match the key
		/// GetObjectData writes.
		/// </summary>
		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			Type typeFromHandle = typeof(Exception);
			string name = "NestedException";
			this.NestedException = (Exception)info.GetValue(name, typeFromHandle);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleLoadExceptionHandlerException" /> class.
		/// </summary>
		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			this.NestedException = nestedException;
		}

		/// <summary>
		/// Null message, inner exception or nested exception each become an empty string, so a
		/// missing part leaves its marked section blank instead of failing.
		/// </summary>
		public override string ToString()
		{
			string primaryText;
			if (this.InnerException != null)
			{
				primaryText = this.InnerException.ToString();
			}
			else
			{
				primaryText = string.Empty;
			}
			string nestedText;
			if (this.NestedException != null)
			{
				nestedText = this.NestedException.ToString();
			}
			else
			{
				nestedText = string.Empty;
			}
			string result = string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", new object[]
			{
				base.GetType(),
				(this.Message != null) ? this.Message : string.Empty,
				(primaryText != null) ? primaryText : string.Empty,
				(nestedText != null) ? nestedText : string.Empty
			});
			GC.KeepAlive(this);
			return result;
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data goes first, then the nested exception under the key the deserialization
			// constructor reads back.
			base.GetObjectData(info, context);
			Exception nestedException;
			Type typeFromHandle = typeof(Exception);
			nestedException = this.NestedException;
			info.AddValue("NestedException", nestedException, typeFromHandle);
			GC.KeepAlive(this);
		}
	}

	/// <summary>
	/// Keeps unload handlers on a Stack, which enumerates newest first, so handlers run in reverse
	/// order of registration.
	/// </summary>
	internal class ModuleUninitializer : Stack
	{
		/// <summary>
		/// One lock shared by registration and the unload run, so a handler cannot be added while
		/// the stack is being walked.
		/// </summary>
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			// The flag turns true only if Monitor.Enter took the lock, so the finally block exits
			// only a lock actually held.
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref flag);
				// Prepares the handler when it is registered, so it is ready to run later in the
				// constrained unload region.
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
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
			// The lock is created before the singleton, so it exists before any AddHandler call.
			@lock = new object();
			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			// One handler is subscribed to both DomainUnload and ProcessExit.
			EventHandler value = new EventHandler(this.SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += value;
			AppDomain.CurrentDomain.ProcessExit += value;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// Handlers run while the lock is held; an exception from one propagates and the
				// handlers after it do not run.
				Monitor.Enter(@lock, ref lockTaken);
				IEnumerator enumerator = this.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current)(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable;
					// Stack's enumerator is disposed only if it implements IDisposable.
					if ((disposable = (enumerator as IDisposable)) != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}
}
namespace vc.cppcli.modopts
{
	/// <summary>
	/// Declares no members besides a parameterless constructor.
	/// </summary>
	internal class ThisPointer
	{
		public ThisPointer()
		{
		}
	}
}

/// <summary>
/// Fixed-size layout with one named long; the declared Size (30 bytes here) sets the struct's size.
/// The structs below follow the same pattern with larger sizes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 30)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeLayout30
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeLayout33
{
	private long m_data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 35)]
internal struct NativeLayout35
{
	private long m_data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct NativeLayout36
{
	private long m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 37)]
[UnsafeValueType]
internal struct NativeLayout37
{
	private long m_data;
}

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 38)]
[NativeCppClass]
internal struct NativeLayout38
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeLayout39
{
	private long m_data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct NativeLayout40
{
	private long m_data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 42)]
internal struct NativeLayout42
{
	private long m_data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 43)]
internal struct NativeLayout43
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeLayout44
{
	private long m_data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 45)]
internal struct NativeLayout45
{
	private long m_data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 46)]
internal struct NativeLayout46
{
	private long m_data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 47)]
internal struct NativeLayout47
{
	private long m_data;
}
