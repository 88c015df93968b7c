/*
 * Keeps a two-sided lookup between the kinds of IgnoredObject, the groups of IgnoredGroups and the
 * classes that represent them. One table holds exchange-format (adm) types and one holds native
 * (nordevan) types. The constructor registers kinds through AddOne, which writes the same kind and
 * group into both tables, and then fills a separate not-supported list for each side. Lookups go
 * from kind to types, from group to types, or from a type back to its kind, on either side. There
 * is no direct type-to-type pairing, so an adm type reaches its native types through
 * GetTypeNameAdm followed by GetTypesNordevan.
 */
using System;
using System.Collections.Generic;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.Results.OneD;
using ModelExchanger.AnalysisDataModel.Results.ZeroD;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.Tortetra.Conversion.Contracts.ModelInfo;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.ModelInfo;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.ModelInfo
{
    /// <summary>
    /// Maps each IgnoredObject kind and each IgnoredGroups group to its exchange-format (adm) and
    /// native (nordevan) types, both ways, and also keeps one list per side of types that are not
    /// supported. The tables are filled once in the constructor and only read afterwards.
    /// </summary>
    public class SafAdmSafNordevanTypesInformation : ISafAdmSafNordevanTypesInformation
    {
        /// <summary>
        /// Both fields use the same storage type. The adm one holds exchange-format types and the
        /// nordevan one holds native types, so each lookup method picks its side by passing one of them.
        /// </summary>
        private readonly NordevanAnalysisDataModelTypes adm = new NordevanAnalysisDataModelTypes();
        private readonly NordevanAnalysisDataModelTypes nordevan = new NordevanAnalysisDataModelTypes();

        /// <summary>
        /// All writes to the tables happen inside this constructor, so an instance is complete once
        /// it is built. In the shown code, each IgnoredObject value that the setup methods use
        /// appears in exactly one AddOne call.
        /// </summary>
        public SafAdmSafNordevanTypesInformation()
        {
            // Every IgnoredObject value has to be registered by one of these setup calls. If one
            // is left out, SupportedSafAdm and SupportedSafNordevan throw.
            SetupStructuralLoadIgnoredGroup();
            SetupSupportsAndHingesGroup();
            SetupStructuralElementsGroup();
            SetupResultsGroup();


            // The not-supported lists are kept apart from the kind tables and are not compared
            // with them. For example, InternalForces1D is listed here and is also registered under
            // ResultAnalysis1DInternalForces. The six types listed are distinct, so
            // SafNotSupportedAdmCount reads 6.
            AddNotSupportedAdm(typeof(ModelInformation),
                               typeof(ProjectInformation),
                               typeof(DisplacementInNodes0D),
                               typeof(Deformation1D),
                               typeof(InternalForces1D),
                               typeof(ReinforcementDesign1D));

            // Ten distinct native types are added here, so SafNotSupportedNordevanCount reads 10.
            // NordevanStructuralPointConnectionAsInternalNode appears only in this list, because
            // its kind is registered with no types on either side.
            AddNotSupportedNordevan(
                typeof(NordevanStructuralPointConnectionAsInternalNode),
                typeof(NordevanLayer),
                typeof(NordevanSubsoil),
                typeof(NordevanModelInformation),
                typeof(NordevanProjectInformation),
                typeof(NordevanDisplacementInNodes0D),
                typeof(NordevanDeformation1D),
                typeof(NordevanInternalForces1D),
                typeof(NordevanReinforcementDesign1D),
                typeof(NordevanStructuralGeneratedSurfaceAction)

            );
        }

        private void SetupStructuralLoadIgnoredGroup()
        {
            #region Ignored_Groups_Load

            // Each call adds one kind to a group, and the group's set gathers the types of every
            // kind added under it. After this method the Load group holds 23 adm types and 19
            // nordevan types. Point masses are not counted, because they go to the Actions group.
            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralLoadGroup,
                   new[] { typeof(StructuralLoadGroup) },
                   new[] { typeof(NordevanStructuralLoadGroup) });
            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralLoadCase,
                   new[] { typeof(StructuralLoadCase) },
                   new[] { typeof(NordevanStructuralLoadCase) });
            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralLoadCombination,
                   new[] { typeof(StructuralLoadCombination) },
                   new[] { typeof(NordevanStructuralLoadCombination) });
            // Point masses (group Actions) have no class on either side; the kind is registered so that a model
            // that ignores them, or their group, gets an empty set for it.
            AddOne(IgnoredGroups.Actions,
                   IgnoredObject.PointMasses,
                   Array.Empty<Type>(),
                   Array.Empty<Type>());


            // One kind can map to several generic closings on the exchange side and to a different
            // number of native types. For example, 2 adm types pair with 2 nordevan types here, and 5
            // pair with 3 for curve actions.
            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralPointAction,
                   new[]
                   {
                       typeof(StructuralPointAction<PointStructuralReferenceOnPoint>),
                       typeof(StructuralPointAction<PointStructuralReferenceOnBeam>)
                   },
                   new[] { typeof(NordevanStructuralPointActionOnNode), typeof(NordevanStructuralPointActionOnBeam) });


            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralPointMoment,
                   new[]
                   {
                       typeof(StructuralPointMoment<PointStructuralReferenceOnPoint>),
                       typeof(StructuralPointMoment<PointStructuralReferenceOnBeam>)
                   },
                   new[] { typeof(NordevanStructuralPointMomentOnNode), typeof(NordevanStructuralPointMomentOnBeam) });
            // The pairing is made by kind only, so any of these five adm closings maps back to
            // StructuralCurveAction. From that kind, GetTypesNordevan returns all three native
            // classes, not one chosen class.
            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralCurveAction,
                   new[]
                   {
                       typeof(StructuralCurveAction<CurveStructuralReferenceOnBeam>),
                       typeof(StructuralCurveAction<CurveStructuralReferenceOnEdge>),
                       typeof(StructuralCurveAction<CurveStructuralReferenceOnOpeningEdge>),
                       typeof(StructuralCurveAction<CurveStructuralReferenceOnSubregionEdge>),
                       typeof(StructuralCurveAction<CurveStructuralReferenceOnRib>)
                   },
                   new[]
                   {
                       typeof(NordevanStructuralCurveActionOnBeam), typeof(NordevanStructuralCurveActionOnSlabEdge),
                       typeof(NordevanStructuralCurveActionOnRib)
                   });


            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralCurveMoment,
                   new[]
                   {
                       typeof(StructuralCurveMoment<CurveStructuralReferenceOnBeam>),
                       typeof(StructuralCurveMoment<CurveStructuralReferenceOnEdge>),
                       typeof(StructuralCurveMoment<CurveStructuralReferenceOnOpeningEdge>),
                       typeof(StructuralCurveMoment<CurveStructuralReferenceOnSubregionEdge>),
                       typeof(StructuralCurveMoment<CurveStructuralReferenceOnRib>)
                   },
                   new[]
                   {
                       typeof(NordevanStructuralCurveActionMomentOnBeam),
                       typeof(NordevanStructuralCurveActionMomentOnSlabEdge),
                       typeof(NordevanStructuralCurveActionMomentOnRib)
                   });

            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralSurfaceAction,
                   new[] { typeof(StructuralSurfaceAction) },
                   new[] { typeof(NordevanStructuralSurfaceAction) });
            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralSurfaceActionThermal,
                   new[] { typeof(StructuralSurfaceActionThermal) },
                   new[] { typeof(NordevanStructuralSurfaceActionThermal) });


            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralPointActionFree,
                   new[] { typeof(StructuralPointActionFree) },
                   new[] { typeof(NordevanStructuralPointActionFree) });
            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralCurveActionFree,
                   new[] { typeof(StructuralCurveActionFree) },
                   new[] { typeof(NordevanStructuralCurveActionFree) });
            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralSurfaceActionFree,
                   new[] { typeof(StructuralSurfaceActionFree) },
                   new[] { typeof(NordevanStructuralSurfaceActionFree) });

            AddOne(IgnoredGroups.Load,
                   IgnoredObject.StructuralCurveActionThermal,
                   new[] { typeof(StructuralCurveActionThermal) },
                   new[] { typeof(NordevanStructuralCurveActionThermal) });

            #endregion
        }

        private void SetupSupportsAndHingesGroup()
        {
            #region Ignored_Groups_SupportsAndHinges

            // Every kind in this group has one type per side, so after this method the
            // SupportsAndHinges group holds 9 types on each side.
            AddOne(IgnoredGroups.SupportsAndHinges,
                   IgnoredObject.StructuralPointSupport,
                   new[] { typeof(StructuralPointSupport) },
                   new[] { typeof(NordevanStructuralPointSupportNode) });
            AddOne(IgnoredGroups.SupportsAndHinges,
                   IgnoredObject.StructuralSurfaceConnection,
                   new[] { typeof(StructuralSurfaceConnection) },
                   new[] { typeof(NordevanStructuralSurfaceConnection) });

            AddOne(IgnoredGroups.SupportsAndHinges,
                   IgnoredObject.StructuralCurveConnection,
                   new[] { typeof(StructuralCurveConnection) },
                   new[] { typeof(NordevanStructuralCurveConnection) });
            AddOne(IgnoredGroups.SupportsAndHinges,
                   IgnoredObject.StructuralEdgeConnection,
                   new[] { typeof(StructuralEdgeConnection) },
                   new[] { typeof(NordevanStructuralEdgeConnection) });

            AddOne(IgnoredGroups.SupportsAndHinges,
                   IgnoredObject.RelConnectsStructuralMember,
                   new[] { typeof(RelConnectsStructuralMember) },
                   new[] { typeof(NordevanRelConnectsStructuralMember) });
            AddOne(IgnoredGroups.SupportsAndHinges,
                   IgnoredObject.RelConnectsSurfaceEdge,
                   new[] { typeof(RelConnectsSurfaceEdge) },
                   new[] { typeof(NordevanRelConnectsSurfaceEdge) });
            AddOne(IgnoredGroups.SupportsAndHinges,
                   IgnoredObject.RelConnectsRigidLink,
                   new[] { typeof(RelConnectsRigidLink) },
                   new[] { typeof(NordevanRelConnectsRigidLink) });
            AddOne(IgnoredGroups.SupportsAndHinges,
                   IgnoredObject.RelConnectsRigidMember,
                   new[] { typeof(RelConnectsRigidMember) },
                   new[] { typeof(NordevanRelConnectsRigidMember) });
            AddOne(IgnoredGroups.SupportsAndHinges,
                   IgnoredObject.RelConnectsRigidCross,
                   new[] { typeof(RelConnectsRigidCross) },
                   new[] { typeof(NordevanRelConnectsRigidCross) });

            #endregion
        }

        private void SetupStructuralElementsGroup()
        {
            #region Ignored_Groups_StructuralElements

            // After this method the StructuralElements group holds 17 adm types, five of them
            // cross-sections, and 13 native types.
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralMaterial,
                   new[] { typeof(StructuralMaterial) },
                   new[] { typeof(NordevanStructuralMaterial) });
            // All five exchange-format cross-section variants collapse into one native type. So
            // GetTypeNameNordevan returns StructuralCrossSection for it, and GetTypesNordevan returns a set
            // of one.
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralCrossSection,
                   new[]
                   {
                       typeof(StructuralCombinationCrossSection),
                       typeof(StructuralCompoundCrossSection),
                       typeof(StructuralGeneralCrossSection),
                       typeof(StructuralManufacturedCrossSection),
                       typeof(StructuralParametricCrossSection)
                   },
                   new[] { typeof(NordevanStructuralCrossSection) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralCurveEdge,
                   new[] { typeof(StructuralCurveEdge) },
                   new[] { typeof(NordevanStructuralCurveEdge) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralCurveMember,
                   new[] { typeof(StructuralCurveMember) },
                   new[] { typeof(NordevanStructuralCurveMember) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralCurveMemberVarying,
                   new[] { typeof(StructuralCurveMemberVarying) },
                   new[] { typeof(NordevanStructuralCurveMemberVarying) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralCurveMemberRib,
                   new[] { typeof(StructuralCurveMemberRib) },
                   new[] { typeof(NordevanStructuralCurveMemberRib) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralSurfaceMember,
                   new[] { typeof(StructuralSurfaceMember) },
                   new[] { typeof(NordevanStructuralSurfaceMember) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralSurfaceMemberOpening,
                   new[] { typeof(StructuralSurfaceMemberOpening) },
                   new[] { typeof(NordevanStructuralSurfaceMemberOpening) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralSurfaceMemberRegion,
                   new[] { typeof(StructuralSurfaceMemberRegion) },
                   new[] { typeof(NordevanStructuralSurfaceMemberRegion) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralProxyElement,
                   new[] { typeof(StructuralProxyElement) },
                   new[] { typeof(NordevanStructuralProxyElement) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralStorey,
                   new[] { typeof(StructuralStorey) },
                   new[] { typeof(NordevanStructuralStorey) });
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralPointConnection,
                   new[] { typeof(StructuralPointConnection) },
                   new[] { typeof(NordevanStructuralPointConnection) });

            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralSurfaceActionDistribution,
                   new[] { typeof(StructuralSurfaceActionDistribution) },
                   new[] { typeof(NordevanStructuralSurfaceActionDistribution) });

            // This kind has no types on either side. Its kind lookups therefore return an empty
            // set rather than null, GetSupportedTypesInternal accepts it, and no type maps back to
            // it through GetTypeNameAdm or GetTypeNameNordevan.
            AddOne(IgnoredGroups.StructuralElements,
                   IgnoredObject.StructuralPointConnectionAsInternalNode,
                   new Type[] { },
                   new Type[] { });

            #endregion
        }

        private void SetupResultsGroup()
        {
            #region Ignored_Groups_Results

            // There is no native counterpart, so the nordevan side gets an empty set. The kind is still
            // registered on both sides because GetSupportedTypesInternal requires that.
            AddOne(IgnoredGroups.Results,
                   IgnoredObject.ResultAnalysis1DInternalForces,
                   new[] { typeof(InternalForces1D) },
                   Array.Empty<Type>());

            #endregion
        }

        /// <summary>
        /// Registers the same kind and group on both sides so the adm and nordevan tables keep the same
        /// keys.
        /// </summary>
        private void AddOne(IgnoredGroups groupName, IgnoredObject safName, Type[] admTypes, Type[] nordevanTypes)
        {
            // Every registration passes through here, and both writes use the same kind and group.
            // A kind or group that is found on one side is therefore found on the other, even when
            // the type count differs between the sides.
            AddOneStorage(groupName, safName, adm, admTypes);
            AddOneStorage(groupName, safName, nordevan, nordevanTypes);
        }

        private static void AddOneStorage(IgnoredGroups groupName, IgnoredObject safName,
                                          NordevanAnalysisDataModelTypes storage, Type[] data)
        {
            // The group's set is created for the first kind added to it, even when that kind has
            // no types. So the Actions group, which has only PointMasses, and the nordevan Results
            // group each get an empty set, and their group lookups return that set rather than
            // null.
            if (!storage.SafGroupNameToTypes.ContainsKey(groupName))
            {
                storage.SafGroupNameToTypes.Add(groupName, new HashSet<Type>());
            }

            // The kind gets its own new set built from the array, separate from the group set that
            // the same types also feed.
            storage.SafNameToTypes.Add(safName, new HashSet<Type>(data));

            foreach (Type type in data)
            {
                // The reverse map keeps one kind per type. In the current tables each type is
                // listed under only one kind, so every reverse lookup has a single answer.
                storage.TypeToSafName.Add(type, safName);
                storage.SafGroupNameToTypes[groupName].Add(type);
            }
        }

        /// <summary>
        /// Writes only to the adm-side list; these types do not enter the kind, group or reverse
        /// tables.
        /// </summary>
        private void AddNotSupportedAdm(params Type[] admTypes)
        {
            foreach (Type admType in admTypes)
            {
                adm.NotSupported.Add(admType);
            }
        }

        /// <summary>
        /// Fills the native-side list; the parameter holds native types despite its name.
        /// </summary>
        private void AddNotSupportedNordevan(params Type[] admTypes)
        {
            foreach (Type admType in admTypes)
            {
                nordevan.NotSupported.Add(admType);
            }
        }

        /// <summary>
        /// Counts registered adm types, not kinds. A kind with several closings adds several, and a
        /// kind with none adds nothing. With the tables built in the constructor, the count is 50:
        /// 23 Load, 9 SupportsAndHinges, 17 StructuralElements and 1 Results.
        /// </summary>
        public int SafRegistrationCount
        {
            get { return adm.TypeToSafName.Count; }
        }

        public int SafNotSupportedAdmCount
        {
            get { return adm.NotSupported.Count; }
        }

        public int SafNotSupportedNordevanCount
        {
            get { return nordevan.NotSupported.Count; }
        }

        /// <summary>
        /// Returns null for a kind that was never registered and an empty set for a kind registered
        /// with no types, such as PointMasses.
        /// </summary>
        public ISet<Type> GetTypesAdm(IgnoredObject value)
        {
            return GetTypesInternal(value, adm);
        }

        public ISet<Type> GetTypesNordevan(IgnoredObject value)
        {
            return GetTypesInternal(value, nordevan);
        }

        private static ISet<Type> GetTypesInternal(IgnoredObject value, NordevanAnalysisDataModelTypes storage)
        {
            if (!storage.SafNameToTypes.ContainsKey(value))
            {
                return null;
            }

            // Returns the set kept in the table rather than a new one, so a caller that changes it
            // also changes later lookups and the group sets are not kept in step.
            return storage.SafNameToTypes[value];
        }

        public ISet<Type> GetTypesAdm(IgnoredGroups value)
        {
            return GetTypesInternal(value, adm);
        }

        public ISet<Type> GetTypesNordevan(IgnoredGroups value)
        {
            return GetTypesInternal(value, nordevan);
        }

        private static ISet<Type> GetTypesInternal(IgnoredGroups value, NordevanAnalysisDataModelTypes storage)
        {
            // The group overload runs the IsDefined contract check on its argument before the
            // lookup; the kind overload does not run this check.
            value.IsDefined(nameof(value));
            if (!storage.SafGroupNameToTypes.ContainsKey(value))
            {
                return null;
            }

            // As with kinds, this returns the stored group set itself, which is the union of all
            // types of that group's kinds on this side.
            return storage.SafGroupNameToTypes[value];
        }

        /// <summary>
        /// Builds a new set on each call, so a caller can change the result without touching the
        /// tables.
        /// </summary>
        public ISet<Type> SupportedSafAdm()
        {
            return GetSupportedTypesInternal(adm);
        }

        public ISet<Type> SupportedSafNordevan()
        {
            return GetSupportedTypesInternal(nordevan);
        }

        /// <summary>
        /// Returns the adm-side NotSupported collection directly rather than a copy built here.
        /// </summary>
        public ISet<Type> NotSupportedSafAdm()
        {
            return adm.NotSupported;
        }

        public ISet<Type> NotSupportedSafNordevan()
        {
            return nordevan.NotSupported;
        }

        /// <summary>
        /// Walks every IgnoredObject value in enum order and unions each kind's types into one new
        /// set. Kinds with no types add nothing. On the adm side the result holds the 50 registered
        /// types. Types that appear only in a not-supported list are not part of it.
        /// </summary>
        private static ISet<Type> GetSupportedTypesInternal(NordevanAnalysisDataModelTypes storage)
        {
            ISet<Type> nameToTypes = new HashSet<Type>();
            foreach (IgnoredObject val in (IgnoredObject[])Enum.GetValues(typeof(IgnoredObject)))
            {
                ISet<Type> types = GetTypesInternal(val, storage);
                // The first kind that lacks a registration stops the whole walk, so the caller
                // receives no partial set.
                if (types == null)
                {
                    throw new Exception(string.Format("{0} has no types linked", val));
                }

                nameToTypes.UnionWith(GetTypesInternal(val, storage));
            }

            return nameToTypes;
        }

        /// <summary>
        /// For example, typeof(StructuralGeneralCrossSection) gives StructuralCrossSection, and
        /// GetTypesNordevan on that kind then gives the single NordevanStructuralCrossSection.
        /// </summary>
        public IgnoredObject? GetTypeNameAdm(Type value)
        {
            return GetTypeNameInternal(value, adm);
        }

        public IgnoredObject? GetTypeNameNordevan(Type value)
        {
            return GetTypeNameInternal(value, nordevan);
        }

        private static IgnoredObject? GetTypeNameInternal(Type value, NordevanAnalysisDataModelTypes storage)
        {
            value.IsNotNull(nameof(value));
            // The lookup matches on the Type key itself. A closed generic such as
            // StructuralPointAction<PointStructuralReferenceOnBeam> is found, but an open generic
            // definition or a subclass of a registered type is not, and the result is null.
            if (!storage.TypeToSafName.ContainsKey(value))
            {
                return null;
            }

            return storage.TypeToSafName[value];
        }
    }
}
