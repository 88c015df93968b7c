/*
 * Keeps a table from concrete target types to arrays of fixer objects, and passes export
 * filtering, validation and fix-up calls on to the fixers registered for a type. The constructor
 * fills the table once, and a few fixers receive helper objects or the native geometry utilities
 * pointer. The yes/no queries return true for a type with no fixers and return false as soon as
 * one fixer rejects. The fix methods call every registered fixer in array order and return without
 * doing anything for unregistered types. Lookups match the exact type only, so a subclass of a
 * registered type finds no fixers.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversion.ConversionUtils.Export;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversionNative;
 
namespace DataModelConversion
{
    public class CFixersToNordevanRepository : IDisposable
    {
        public unsafe CFixersToNordevanRepository(CGeomUtils* utils)
        {
            // Keyed by the runtime Type of the target object, with the fixers for that type run in
            // array order.
            m_fixers = new System.Collections.Generic.Dictionary<System.Type, CFixerToNordevan[]>();
 
            // Each registration below passes a single fixer, so every array here holds one
            // element, although the params signature allows more.
            AddFixer4Type(typeof(NordevanStructuralMaterial), new CMaterialFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCrossSection), new CrossSectionFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralSurfaceMember), new CStructuralSurfaceMemberFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCurveMember), new CStructuralCurveMemberFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCurveMemberRib), new CStructuralCurveMemberRibFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCurveActionOnBeam), new CStructuralCurveActionOnBeamFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCurveActionOnRib), new CStructuralCurveActionOnRibFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCurveActionMomentOnBeam), new CStructuralCurveActionMomentOnBeamFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCurveActionMomentOnRib), new CStructuralCurveActionMomentOnRibFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralLoadCase), new CStructuralLoadCaseFixerToNordevan());
            // The load combination fixer takes whatever the initializer returns after it works on
            // a new LoadCombinationFixer, not the bare fixer.
            var initInfo = new CLoadCombinationFixerInitializer();
            AddFixer4Type(typeof(NordevanStructuralLoadCombination), new CStructuralLoadCombinationFixerToNordevan(initInfo.Initialize(new LoadCombinationFixer())));
            // The native utils pointer given to the constructor is handed on only to this fixer,
            // so the CGeomUtils it points to must stay valid for as long as that fixer may use it.
            AddFixer4Type(typeof(NordevanStructuralSurfaceActionFree), new CStructuralSurfaceActionFreeFixerToNordevan(new SurfaceActionFreeHelper(), utils));
            AddFixer4Type(typeof(NordevanRelConnectsRigidLink), new RigidArmFixerToNordevan());
            AddFixer4Type(typeof(NordevanRelConnectsRigidMember), new RigidLineFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralLoadGroup), new LoadGroupFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralProxyElement), new Solid3DFixerToNordevan());
            AddFixer4Type(typeof(NordevanRelConnectsSurfaceEdge), new RelConnectsSurfaceEdgeFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCurveActionMomentOnSlabEdge), new StructuralCurveActionMomentOnSlabEdgeFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCurveActionOnSlabEdge), new StructuralCurveActionOnSlabEdgeFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralEdgeConnection), new StructuralEdgeConnectionFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralStorey), new StoreyFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralCurveMemberVarying), new ArbitraryBeamFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralPointActionOnNode), new PointActionOnNodeFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralPointActionOnBeam), new PointActionOnBeamFixerToNordevan());
            AddFixer4Type(typeof(NordevanRelConnectsRigidCross), new CrossLinkFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralSurfaceActionDistribution), new SurfaceActionDistributionFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralSurfaceConnection), new StructuralSurfaceConnectionFixerToNordevan());
            AddFixer4Type(typeof(NordevanStructuralGeneratedSurfaceAction), new GeneratedLoadSurfaceFixerToNordevan());
            // GC.KeepAlive only keeps this instance reachable up to this point and has no other
            // effect.
            GC.KeepAlive(this);
        }
 
        private void AddFixer4Type(Type type4Job, params CFixerToNordevan[] arr)
        {
            // The first registration for a type wins, and a later call with the same type drops
            // its array without any error.
            if (!m_fixers.ContainsKey(type4Job))
                m_fixers.Add(type4Job, arr);
            GC.KeepAlive(this);
        }
 
        /// <summary>
        /// Returns true when no fixer is registered for type4Job; with fixers [A, B], if A returns
        /// false then B is never asked.
        /// </summary>
        public unsafe bool IsElementForExport(IEP_DsHandler* pDs, IEP_DsElement* pSource, Type type4Job)
        {
            if (!m_fixers.ContainsKey(type4Job))
            {
                GC.KeepAlive(this);
                return true;
            }
            var arr = m_fixers[type4Job];
            foreach (var f in arr)
            {
                if (!f.IsElementForExport(pDs, pSource))
                {
                    GC.KeepAlive(this);
                    return false;
                }
            }
            return true;
        }
 
        /// <summary>
        /// The key is target.GetType(), the exact runtime type, so target must not be null because
        /// GetType would throw.
        /// </summary>
        public unsafe void Fix(IEP_DsHandler* pDs, INordevanObject target)
        {
            if (!m_fixers.ContainsKey(target.GetType()))
            {
                GC.KeepAlive(this);
                return;
            }
            CFixerToNordevan[] arr = m_fixers[target.GetType()];
            foreach (CFixerToNordevan f in arr)
            {
                f.Fix(pDs, target);
            }
            GC.KeepAlive(this);
        }
 
        /// <summary>
        /// Unlike Fix, the key comes from target.GetTypeForContext() rather than the runtime type
        /// of the context object, and a null target returns without doing any work.
        /// </summary>
        public unsafe void FixWithSourceElem(FixersTortetraContext* context, FixWithSourceElemContext target)
        {
            if (target == null || !m_fixers.ContainsKey(target.GetTypeForContext()))
            {
                GC.KeepAlive(this); 
                return;
            }
            CFixerToNordevan[] arr = m_fixers[target.GetTypeForContext()];
            foreach (CFixerToNordevan f in arr)
            {
                f.FixWithSourceElem(context, target);
            }
            GC.KeepAlive(this);
        }
 
        /// <summary>
        /// Same lookup and null handling as the overload above, but each fixer receives the data
        /// set handler and the source element instead of the context pointer.
        /// </summary>
        public unsafe void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
            if (target == null || !m_fixers.ContainsKey(target.GetTypeForContext()))
            {
                GC.KeepAlive(this);
                return;
            }
            CFixerToNordevan[] arr = m_fixers[target.GetTypeForContext()];
            foreach (CFixerToNordevan f in arr)
            {
                f.FixWithSourceElem(pDs, pSource, target);
            }
            GC.KeepAlive(this);
        }
 
        /// <summary>
        /// Same lookup as FixWithSourceElem, and the same processed cache instance is passed
        /// unchanged to every fixer in turn.
        /// </summary>
        public unsafe void FixWithProcessedCache(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target, NordevanProcessedCache processed)
        {
            if (target == null || !m_fixers.ContainsKey(target.GetTypeForContext()))
            {
                GC.KeepAlive(this);
                return;
            }
            CFixerToNordevan[] arr = m_fixers[target.GetTypeForContext()];
            foreach (CFixerToNordevan f in arr)
            {
                f.FixWithProcessedCache(pDs, pSource, target, processed);
            }
            GC.KeepAlive(this);
        }
 
        /// <summary>
        /// A null element gives false, while an element whose type has no fixers gives true;
        /// otherwise every fixer must accept it.
        /// </summary>
        public bool IsValidType(INordevanObject newElem)
        {
            if (newElem == null)
                return false;
            Type t = newElem.GetType();
            if (!m_fixers.ContainsKey(t))
            {
                GC.KeepAlive(this);
                return true;
            }
            var arr = m_fixers[t];
            foreach (var f in arr)
            {
                if (!f.IsValidType(newElem))
                {
                    GC.KeepAlive(this);
                    return false;
                }
            }
            return true;
        }
 
        void ReleaseResources()
        {
        }
        /// <summary>
        /// Standard dispose pattern: a call with disposing set to false does nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            ReleaseResources();
        }

        /// <summary>
        /// Runs the managed cleanup and then removes this object from the finalization queue.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private Dictionary<Type, CFixerToNordevan[]> m_fixers;
    }
}
