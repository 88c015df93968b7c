/*
 * Collects converted Nordevan objects per type during an export and then assembles them into
 * result models. AddElem4Type stores each object under its type and NordevanId, and queues the
 * type the first time it appears. AddUsedMaterial records the materials that processed objects
 * refer to. CreateNordevanModelFromCache then drains the type queue in first-seen order. Through
 * AddCorrectlyToModel, it sends each object either to the result Model or to ModelExcluded
 * according to a per-type rule, and it passes any stored export exception on to the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;
using System.Reflection;
using ModelExchanger.Tortetra.DataAccess.Models.Infrastructure;
using GarveNor.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;


namespace DataModelConversion.ConversionUtils.Export
{
    public class NordevanProcessedCache
    {
        /// <summary>
        /// Readonly and false, so material output always comes from UsedMaterials rather than from
        /// the materials added per type.
        /// </summary>
        private readonly bool exportAllMaterials = false;
        /// <summary>
        /// Each type enters this queue once, on its first AddElem4Type, and that fixes the order in
        /// which types are written to the result.
        /// </summary>
        public Queue<Type> DependencyTree { get; } = new Queue<Type>();
        /// <summary>
        /// Maps each type to its objects keyed by NordevanId. RemoveElem4Type deletes from the
        /// inner dictionary but leaves the type in the queue, so the type may still be emitted with
        /// fewer or no objects.
        /// </summary>
        public Dictionary<Type, Dictionary<int, INordevanObject>> NordevanProcessedTypes { get; } = new Dictionary<Type, Dictionary<int, INordevanObject>>();

        public Dictionary<int, INordevanObject> UsedMaterials { get; } = new Dictionary<int, INordevanObject>();

        public ExportTortetraToNordevanException? ExportException { get; set; } = null;

        public void AddElem4Type(Type type4Job, INordevanObject newElem)
        {
            // A null type or null object is ignored without error.
            if (type4Job == null || newElem == null)
                return;

            if (!NordevanProcessedTypes.ContainsKey(type4Job))
            {
                DependencyTree.Enqueue(type4Job);
                NordevanProcessedTypes.Add(type4Job, new Dictionary<int, INordevanObject>());
            }
            // Adding a second object with the same NordevanId to the same type throws, because
            // Dictionary.Add rejects duplicate keys.
            NordevanProcessedTypes[type4Job].Add(newElem.NordevanId, newElem);
        }

        /// <summary>
        /// Returns true only when an object was removed, and false when the type or the id is not
        /// present. The match uses NordevanId alone, not the object reference.
        /// </summary>
        public bool RemoveElem4Type(Type type4Job, INordevanObject newElem)
        {
            if (type4Job == null || newElem == null)
                return false;

            if (!NordevanProcessedTypes.ContainsKey(type4Job))
                return false;
            if (!NordevanProcessedTypes[type4Job].ContainsKey(newElem.NordevanId))
                return false;

            NordevanProcessedTypes[type4Job].Remove(newElem.NordevanId);
            return true;
        }

        /// <summary>
        /// Reads the material through the given property by reflection. A value that is not a
        /// NordevanStructuralMaterial is ignored because the as cast yields null. Cross-section
        /// polygon materials are collected before it.
        /// </summary>
        public void AddUsedMaterial(object nordevanActualProcessedObject, PropertyInfo materialReferencePropertyInfo)
        {
            if (materialReferencePropertyInfo == null || nordevanActualProcessedObject == null)
            {
                return;
            }
            AddMaterialFromCompositeShapeDefinition(nordevanActualProcessedObject);

            var matRef = materialReferencePropertyInfo.GetValue(nordevanActualProcessedObject);
            AddMaterial(matRef as NordevanStructuralMaterial);
        }
        private void AddMaterial(NordevanStructuralMaterial nordevanMat)
        {
            if (nordevanMat == null)
            {
                return;
            }

            // Only materials with a positive NordevanId are kept, and each id is kept once.
            if (!UsedMaterials.ContainsKey(nordevanMat.NordevanId) && nordevanMat.NordevanId > 0)
            {
                UsedMaterials.Add(nordevanMat.NordevanId, nordevanMat);
            }
        }

        public void AddMaterialFromCompositeShapeDefinition(object nordevanActualProcessedObject)
        {
            // Objects that are not cross-sections, and cross-sections without polygon definitions,
            // add nothing. Null polygon definitions or null materials are skipped by AddMaterial.
            var css = nordevanActualProcessedObject as NordevanStructuralCrossSection;
            if (css?.Definition?.PolygonDefinitions == null)
                return;

            foreach (NordevanPolygonDefinition nordevanPolygonDef in css.Definition.PolygonDefinitions)
            {
                AddMaterial(nordevanPolygonDef?.Material);
            }

        }

        public MappingResultExportTortetraToNordevan CreateNordevanModelFromCache()
        {
            MappingResultExportTortetraToNordevan res = new MappingResultExportTortetraToNordevan();
            res.ExportException = ExportException;
            // Dequeue empties the queue, so a second call returns a result with no objects.
            while (DependencyTree.Count > 0)
            {
                Type type4Job = DependencyTree.Dequeue();
                Dictionary<int, INordevanObject> data4Type4Job = NordevanProcessedTypes[type4Job];

                // Materials are written only if the material type was queued through AddElem4Type,
                // and the objects written are then those in UsedMaterials.
                if (type4Job == typeof(NordevanStructuralMaterial))
                {
                    if (exportAllMaterials)
                    {
                    }
                    else
                    {
                        data4Type4Job = UsedMaterials;
                    }
                }
                // Each type below gets its own acceptance rule. Connection, surface action and
                // varying member rules use helper or object validity checks. The relation and beam
                // action rules require a non-null member, reference member or 2D member.
                if (type4Job == typeof(NordevanStructuralEdgeConnection))
                {
                    AddCorrectlyToModel(res, data4Type4Job, (x) => StructuralEdgeConnectionHelper.IsValidForExport(x));
                }
                else if (type4Job == typeof(NordevanStructuralSurfaceConnection))
                {
                    AddCorrectlyToModel(res, data4Type4Job, (x) => StructuralSurfaceConnectionHelper.IsValidForExport(x));
                }
                else if (type4Job == typeof(NordevanRelConnectsStructuralMember))
                {
                    AddCorrectlyToModel(res, data4Type4Job, (x) => (x as NordevanRelConnectsStructuralMember)?.Member != null);
                }
                else if (type4Job == typeof(NordevanStructuralSurfaceAction))
                {
                    AddCorrectlyToModel(res, data4Type4Job, (x) => NordevanStructuralSurfaceActionHelper.IsValidForExport(x));
                }
                else if (type4Job == typeof(NordevanStructuralPointActionOnBeam))
                {
                    AddCorrectlyToModel(res, data4Type4Job, (x) => (x as NordevanStructuralPointActionOnBeam)?.ReferenceMember != null);
                }
                else if (type4Job == typeof(NordevanStructuralPointMomentOnBeam))
                {
                    AddCorrectlyToModel(res, data4Type4Job, (x) => (x as NordevanStructuralPointMomentOnBeam)?.ReferenceMember != null);

                }
                else if (type4Job == typeof(NordevanRelConnectsRigidMember))
                {
                    AddCorrectlyToModel(res, data4Type4Job, (x) => (x as NordevanRelConnectsRigidMember)?.IsValidForImport() ?? false);

                }
                else if (type4Job == typeof(NordevanStructuralCurveMemberVarying))
                {
                    AddCorrectlyToModel(res, data4Type4Job, (x) => (x as NordevanStructuralCurveMemberVarying)?.IsValidForImport() ?? false);
                }
                else if (type4Job == typeof(NordevanRelConnectsSurfaceEdge))
                {
                    AddCorrectlyToModel(res, data4Type4Job, (item) => (item as NordevanRelConnectsSurfaceEdge)?.Member2D != null);
                }
                else if (type4Job == typeof(NordevanStructuralGeneratedSurfaceAction))
                {
                    // Accepts only uniform and valid generated surface actions. When any is
                    // rejected, the flag records whether at least one was non-uniform, so a
                    // rejection caused only by IsValid leaves the flag false.
                    if (!AddCorrectlyToModel(res, data4Type4Job, (item) => ((NordevanStructuralGeneratedSurfaceAction)item).IsUniform && ((NordevanStructuralGeneratedSurfaceAction)item).IsValid))
                    {
                        // At least 1 object was not added. Lets check why.
                        res.ExcludedNonUniformDistributionObjectsOfTypeGeneratedSurfaceLoads = data4Type4Job.Values
                            .Cast<NordevanStructuralGeneratedSurfaceAction>()
                            .Any(item => !item.IsUniform);
                    }
                }
                else
                {
                    // Types without their own rule are added in full.
                    AddCorrectlyToModel(res, data4Type4Job, (x) => true);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns true when every item passed, including when the dictionary is empty. Each item
        /// ends up in exactly one of the two models.
        /// </summary>
        private static bool AddCorrectlyToModel(MappingResultExportTortetraToNordevan result, Dictionary<int, INordevanObject> data4Type4Job, Func<INordevanObject, bool> predicate)
        {
            bool alAdded = true;

            foreach (INordevanObject item in data4Type4Job.Values)
            {
                if (!predicate(item))
                {
                    result.ModelExcluded.Add(item);
                    alAdded = false;
                    continue;
                }
                result.Model.Add(item);
            }

            return alAdded;
        }

        
    }
}
