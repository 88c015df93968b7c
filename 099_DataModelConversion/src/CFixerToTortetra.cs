/*
 * Lets a fixer adjust a Tortetra data-server element from a Nordevan source object through
 * overridable hooks, and lets a repository pick that fixer for a source type. The abstract base
 * gives default hook results: true for most fix and validation hooks, and false for node
 * dependency and invalid creation, so a subclass overrides only what it needs. The repository
 * finds a fixer either by the exact runtime type or by the first registered parent type the source
 * derives from. Its static wrappers forward each hook to the fixer and supply a fallback result
 * when the fixer is null. The file also reorders curve end nodes so neighbouring line curves join
 * end to start, wraps a native GUID cache released through Dispose, and reads a load data server
 * followed by its combinations container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DraneNia.JalvaVex.Conversion.Contracts.Integration;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanObject;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Geometry;
using DataModelConversion.ConversionUtils.NordevanData;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelConversion
{
	/// This represents a fixer from NordevanObject to types in TORTETRA DataServer.
	public abstract class CFixerToTortetra
	{
#region DsFixer Across TORTETRA_DS and NORDEVAN_DS
		/// FixWithSourceElem:
		/// * Called in creation chain, after the necessary strategy has been configured and checked
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract unsafe bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source);

		/// Returns the default strategy that tells the system which creation steps to perform.
		public static ICreateStrategyData GetCreateStrategyDataBase()
		{
			// Each call builds a new strategy object, so a fixer that changes the one it receives
			// does not alter the one another fixer gets.
			ICreateStrategyData data = new CreateStrategyData();
			return data;
		}

		/// Returns the default strategy that tells the system which update steps to perform.
		public static IUpdateStrategyData GetUpdateStrategyDataBase()
		{
			IUpdateStrategyData data = new UpdateStrategyData();
			return data;
		}
		/// <summary>
		/// The repository's static GetUpdateStrategyData returns the same base default when no
		/// fixer is found, so a fixer without an override acts like having no fixer for update
		/// strategy.
		/// </summary>
		public virtual IUpdateStrategyData GetUpdateStrategyData()
		{
			var data = GetUpdateStrategyDataBase();
			// GC.KeepAlive keeps this instance reachable until this point of the call and has no
			// other effect; the same call appears throughout these classes.
			GC.KeepAlive(this);
			return data;

		}

		public virtual ICreateStrategyData GetCreateStrategyData()
		{
			var data = GetCreateStrategyDataBase();
			GC.KeepAlive(this);
			return data;
		}

		/// FixAfterLock
		/// * Called on existing handles after lock
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FixAfterLock(IEP_DsHandler* pDs, INordevanObject source)
		{
			return true;
		}

		///Apply action/fix based on context, ex Source or Target
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FixSourceWithContext(FixersTortetraContext* context, FixWithSourceElemContext source)
		{
			return true;
		}

		/// * Called after the DS objects has been set up in case customization is required after all is set up.
		public virtual unsafe void FixWithSourceElemAfterCreation(IEP_DsElement* pTarget, INordevanObject source)
		{
			//Do Nothing
		}

		/// On creation or update:
		/// * Fix invalid element in target
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FixInvalidNodes(IEP_DsHandler* pDs, IEP_DsElement* pTarget, INordevanObject source)
		{
			return true;
		}

		/// Executed when the item is updated in the Tortetra DS.
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FixWithSourceElemUpdate(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
		{
			// By default an update runs the creation fix, so a subclass that implements only
			// FixWithSourceElem applies the same logic to both creation and update.
			return FixWithSourceElem(pDs, pTarget, source);
		}

		/// Return true to say this fixer is of type NodeDependencyFixer
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsNodeDependencyFixer()
		{
			// The repository's SetNodeDependencyFixer records a source type in its dependency list
			// only when an override returns true here.
			return false;
		}

		/// Called by node dependency fixer to set Nordevan nodes to Tortetra points.
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FixNodeDependency(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source, DataModelConversionNative.sDsItemMap* tortetraPoints)
		{
			// A fixer that does not override this reports that it could not map the nodes.
			return false;
		}

		/// This method is executed when the create result is not valid
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FixInvalidCreation(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
		{
			// The default reports that the invalid creation was not repaired.
			return false;
		}

		/// Checks whether the creation is valid.
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool IsCreationValid(IEP_DsHandler* pDs,IList<INordevanObject> invalidFix, FixWithSourceElemContext source)
		{
			// Creation counts as valid unless a fixer overrides this; the repository also treats a
			// null fixer as valid.
			return true;
		}

		/// Checks whether the update is valid.
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool IsUpdateValid(IEP_DsHandler* pDs, IList<INordevanObject> invalidFix, FixWithSourceElemContext source)
		{
			return true;
		}
#endregion

#region Infrastructure
		/// <summary>
		/// Any exception thrown by the enum conversion singleton is swallowed and defaultValue is
		/// returned instead, so a mapping that fails gives the caller its fallback rather than an
		/// error.
		/// </summary>
		protected int MapToNordevanEnumDependent(object enumValue, int value, object enumValueDependency, int defaultValue)
		{
			try
			{
				var result = CNordevanEnumConversions.Instance().MapToNordevanEnum(enumValue, value, enumValueDependency);
				GC.KeepAlive(this);
				return result;
			}
			catch (Exception)
			{
			}
			return defaultValue;
		}

		/// <summary>
		/// Returns the shared integration service singleton rather than a per-fixer instance.
		/// </summary>
		protected IJalvaVexConversionIntegrationService Integrator()
		{
			var result = JalvaVexConversionIntegrationService.Instance();
			GC.KeepAlive(this);
			return result;
		}
#endregion
	}

	/// A general mapper for repository of fixers between the NordevanObjects and the Tortetra DataModel.
	public partial class CFixersToTortetraRepository
	{
		/// <summary>
		/// Lookup by exact runtime type; a subclass with no entry of its own is not found here.
		/// </summary>
		private Dictionary<Type,CFixerToTortetra> m_fixers;
		/// <summary>
		/// Searched by subclass relation, so a single entry can serve a whole family of derived
		/// source types.
		/// </summary>
		private Dictionary<Type,CFixerToTortetra> m_parentFixers;

		public CFixerToTortetra GetFixerForType(Type sourceType)
		{
			if (sourceType is null)
			{
				GC.KeepAlive(this); 
				return null;
			}
			// Checking first means an unregistered type returns null instead of throwing
			// KeyNotFoundException from the indexer.
			if(!m_fixers.ContainsKey(sourceType))
			{
				GC.KeepAlive(this); 
				return null;
			}
			var fixer = m_fixers[sourceType];
			GC.KeepAlive(this); 
			return fixer;
		}

		public CFixerToTortetra GetFixerForType(INordevanObject source)
		{
			if(source is null) return null;
			// Uses the object's runtime type, so a derived object finds nothing here unless its
			// own type is registered; GetParentFixerForType is a separate lookup.
			var fixer = GetFixerForType(source.GetType());
			GC.KeepAlive(this); return fixer;
		}

		public CFixerToTortetra GetParentFixerForType(Type sourceType)
		{
			if(sourceType is null)
			{
				GC.KeepAlive(this); 
				return null;
			}
			// Returns the value of the first key that sourceType strictly derives from.
			// IsSubclassOf is false when the types are equal, so a key equal to sourceType never
			// matches. When several keys match, the result follows the dictionary's enumeration
			// order.
			foreach (var factory in m_parentFixers)
			{
				if (sourceType.IsSubclassOf(factory.Key))
				{
					var fixer = factory.Value;
					GC.KeepAlive(this); 
					return fixer;
				}
			}
			GC.KeepAlive(this); 
			return null;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool FixSourceWithContext(CFixerToTortetra fixersForType, FixersTortetraContext* context, FixWithSourceElemContext source)
		{
			// The fix wrappers return false when there is no fixer, while the validation wrappers
			// below return true.
			if(fixersForType is null) return false;

			return fixersForType.FixSourceWithContext(context, source);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool FixAfterLock(CFixerToTortetra fixersForType, IEP_DsHandler* pDs, INordevanObject source)
		{
			if(fixersForType is null) return false;
			
			return fixersForType.FixAfterLock(pDs, source);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool FixAfterLock(IEP_DsHandler* pDs, INordevanObject source)
		{
			// Finds the fixer by the source's runtime type; with no exact match the static wrapper
			// gets null and the result is false.
			var res = FixAfterLock(GetFixerForType(source), pDs, source);
			GC.KeepAlive(this);
			return res;
		}

		public static unsafe void FixWithSourceElemAfterCreation(CFixerToTortetra fixersForType, IEP_DsElement* pTarget, INordevanObject source)
		{
			if(fixersForType is null) return;

			fixersForType.FixWithSourceElemAfterCreation(pTarget, source);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool FixWithSourceElem(CFixerToTortetra fixersForType, IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
		{
			if(fixersForType is null) return false;

			return fixersForType.FixWithSourceElem(pDs, pTarget, source);

		}
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
		{
			Guard.IsNotNull(source);
			// The fixer is chosen by the type the context reports through GetTypeForContext, not
			// by the context object's own type.
			var res = FixWithSourceElem(GetFixerForType(source.GetTypeForContext()), pDs, pTarget, source);
			GC.KeepAlive(this); return res;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool FixWithSourceElemUpdate(CFixerToTortetra fixersForType, IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
		{
			if(fixersForType is null) return false;

			return fixersForType.FixWithSourceElemUpdate(pDs, pTarget, source);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool FixInvalidNodes(CFixerToTortetra fixersForType, IEP_DsHandler* pDs, IEP_DsElement* pTarget, INordevanObject source)
		{
			if(fixersForType is null) return false;

			return fixersForType.FixInvalidNodes(pDs, pTarget, source);
		}

		public static IUpdateStrategyData GetUpdateStrategyData(CFixerToTortetra fixersForType)
		{
			// With no fixer, the base default is returned rather than null, the same object a
			// fixer without an override would give.
			if(fixersForType is null) return CFixerToTortetra.GetUpdateStrategyDataBase();

			return fixersForType.GetUpdateStrategyData();
		}

		public static ICreateStrategyData GetCreateStrategyData(CFixerToTortetra fixersForType)
		{
			if(fixersForType is null) return CFixerToTortetra.GetCreateStrategyDataBase();

			return fixersForType.GetCreateStrategyData();
		}

		public static void SetNodeDependencyFixer(CFixerToTortetra fixersForType, IList<Type> nodesDependency, Type actualType)
		{
			if(fixersForType is null) return;
			
			// All three conditions must hold; for example, a node dependency fixer called with a
			// null list adds nothing.
			if(fixersForType.IsNodeDependencyFixer() && nodesDependency != null && actualType != null)
			{
				nodesDependency.Add(actualType);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool IsCreationValid(IList<INordevanObject> invalidFix, CFixerToTortetra fixersForType, IEP_DsHandler* pDs, FixWithSourceElemContext source)
		{
			// A missing fixer counts as a valid creation, so only a fixer that overrides
			// IsCreationValid can reject one.
			if(fixersForType is null) return true;

			return fixersForType.IsCreationValid(pDs, invalidFix, source);

		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool IsUpdateValid(IList<INordevanObject> invalidFix, CFixerToTortetra fixersForType, IEP_DsHandler* pDs, FixWithSourceElemContext source)
		{
			if(fixersForType is null) return true;

			return fixersForType.IsUpdateValid(pDs,invalidFix,source);
		}
	}

	public class GeometryTortetraToNordevan
	{
		/// <summary>
		/// Acts only on curves with exactly two nodes. It builds a new list from the NodeEnd and
		/// NodeStart properties in swapped order and assigns it to Nodes.
		/// </summary>
		void SwitchStartAndEndPoint(Curve nordevanCurve)
		{
			List<NordevanStructuralPointConnection> list = null;
			if (nordevanCurve == null || nordevanCurve.Nodes == null || nordevanCurve.Nodes.Count() != 2)
				return;

			list = new List<NordevanStructuralPointConnection>();
			list.Add(nordevanCurve.NodeEnd);
			list.Add(nordevanCurve.NodeStart);

			nordevanCurve.Nodes = list;
		}

		/// <summary>
		/// Walks neighbouring pairs and reverses the next curve when it is a line whose end, not
		/// its start, meets the current curve's end. For example, if A ends at P and line B runs Q
		/// to P, then B becomes P to Q. A next curve that is not a line is left unchanged.
		/// ElementAt enumerates the sequence again for each index.
		/// </summary>
		void CheckAndRepairInvalidOrderOfPointsInAllCurves(IEnumerable<Curve> nordevanCurves)
		{
			if (nordevanCurves is null)
				return;

			Curve curCurve = null;
			Curve nextCurve = null;
			int c = nordevanCurves.Count();
			if (c < 2)
				return;

			for (int i = 0; i < c-1; ++i)
			{
				curCurve = nordevanCurves.ElementAt(i);
				nextCurve = nordevanCurves.ElementAt(i + 1);

				if (nextCurve.GeometricalShape != CurveGeometricalShape.Line)
					continue;

				var nextNodeStart = nextCurve.NodeStart;

				if (GeometryHelp.ComparePointConnection(curCurve.NodeEnd, nextNodeStart))
					continue;

				var nextNodeEnd = nextCurve.NodeEnd;
				if (GeometryHelp.ComparePointConnection(curCurve.NodeEnd, nextNodeEnd))
					SwitchStartAndEndPoint(nextCurve);
			}
		}

		/// <summary>
		/// Checks only the first pair. If the first curve is a line and its start equals the second
		/// curve's start, the first curve is reversed. For example, first P to Q and second P to R
		/// becomes first Q to P, ending where the second begins.
		/// </summary>
		void CheckAndRepairInvalidOrderOfPointsInFirstCurve(IEnumerable<Curve> nordevanCurves)
		{
			if (nordevanCurves is null)
				return;

			Curve curCurveStart = null;
			Curve curCurveNext = null;
			if (nordevanCurves.Count() < 2)
				return;

			curCurveStart = nordevanCurves.ElementAt(0);

			if(curCurveStart.GeometricalShape != CurveGeometricalShape.Line)
				return;

			curCurveNext = nordevanCurves.ElementAt(1);
			var nextNodeStart = curCurveNext.NodeStart;
			if (GeometryHelp.ComparePointConnection(curCurveStart.NodeStart, nextNodeStart))
				SwitchStartAndEndPoint(curCurveStart);
		}
	}

	public class GeometryNordevanToTortetra
	{
	}

	/// 
	/// Cached dictionary between Tortetra GUIDs and Nordevan Type informations.
	public unsafe partial class CTortetraGuidCache: IDisposable
	{
		/// <summary>
		/// Native cache owned by this object and freed in ReleaseNativeCache.
		/// </summary>
		private RangeBounds* m_guidCacheTortetra;
		private Dictionary<int, KeyValuePair<Guid, System.Type>> m_guidCacheNordevan;
		
#region New Dispose pattern
		
		private void ReleaseAll()
		{
			ReleaseNativeCache();
			disposed = true;
		}

		private void ReleaseNativeCache()
		{
			// The native cache is destroyed and then its memory freed. The field is reset to null
			// afterwards, so a second release does nothing.
			if (m_guidCacheTortetra != null)
			{
				RangeBounds* ptr2 = m_guidCacheTortetra;
				RangeBounds* ptr = ptr2;
				if (ptr2 != null)
				{
					Module1.DestroyNativeCache((NativeCacheHeader*)ptr);
					Module1.delete(ptr, 16uL);
				}
			}

			m_guidCacheTortetra = null;
		}
		
		protected bool disposed;

		 /// <summary>
		 /// When disposing is true, everything is released and disposed is set. When it is false,
		 /// only the native cache is freed and disposed stays unchanged.
		 /// </summary>
		 protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseAll();
			}
			else
			{
				ReleaseNativeCache();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			// Tells the garbage collector not to finalize this object, because its native cache
			// has already been released.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
#endregion

		/// Returns true if transform belongs to EN_ADMELEMENTTYPE that can be modified.
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsAdmType(_GUID* cppGuid)
		{
			// Returns the result of looking up the native GUID in the cache returned by
			// GuidCacheTortetra().
			var res = Module1.TryGetGuidValue(cppGuid, GuidCacheTortetra());
			GC.KeepAlive(this);
			return res;
		}
	}

	public class AdmCrudBase
	{
	}

	/// Reads the data server from TORTETRA
	public partial class TortetraDataServerDataReader
	{
		private Guid[] m_nordevanLoadGuids;
		private int m_combinationContainerId;

		public NordevanDataServer ReadLoad(ulong dataServer)
		{
			NordevanDataServer senload = null;
			// Reads the load data server, passing null as the second argument together with the
			// load GUIDs.
			senload = this.Read(dataServer, null, m_nordevanLoadGuids);
			// The combinations container is the entry of m_nordevanLoadGuids at index
			// m_combinationContainerId; the index must lie within that array and Read must return
			// a non-null server.
			this.ReadCombinations(dataServer, senload.GetContainer(m_nordevanLoadGuids[m_combinationContainerId]));
			return senload;
		}
	}

	public class CLayerManipulator {
		private NordevanLayerRepository m_repo;
		private INordevanObjectService nordevanObjectService;

		public CLayerManipulator(NordevanLayerRepository repo, INordevanObjectService nordevanObjectService)
		{
			// Each dependency goes through Guard with its parameter name before it is stored.
			this.m_repo = GarveNor.CodeContracts.Guard.IsNotNull(repo,"repo");
			this.nordevanObjectService = GarveNor.CodeContracts.Guard.IsNotNull(nordevanObjectService,"nordevanObjectService");
			GC.KeepAlive(this);
		}
	}

	/// Manage handling the bookkeeping around Adm Id's
	public partial class CAdmIdHandler
	{
		/// <summary>
		/// A private constructor means instances can be created only from inside CAdmIdHandler.
		/// </summary>
		private CAdmIdHandler()
		{
		}
	}
}
