/*
 * Supplies the type ordering and per-type source data used to prepare a model change. The type
 * queue comes from the tree maker and is cached. A filtered copy of that queue, without the
 * model-level, layer and point-connection types, drives model preparation.
 * FindAdmChangeDataForType then collects a source model's elements of one type into an
 * AdmChangeDataForType, tagged with the class Guid that AdmModelChangePreparator uses to find the
 * matching data-server container.
 */
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.NordevanData;
using DataModelConversion.ConversionUtils.Utils;
using DataModelDataAccess;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils;
using DraneNia.JalvaVex.Conversion.Contracts.UpdateWorkflow;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Admin change base same for export and import
    /// </summary>
    public class AdmChangeBase
    {
        readonly INordevanModelService _treeMaker;
        /// <summary>
        /// Filled by the tree maker on the first GetDependecyTree call and kept for the life of the
        /// instance.
        /// </summary>
        private Queue<Type> _dependencyTree;

        /// <summary>
        /// Built lazily from the full tree by keeping only the types that pass
        /// IsTypeForModelPreparation, in the same order.
        /// </summary>
        private Queue<Type> _dependencyTreeForModelPreparation;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdmChangeBase"/> class.
        /// </summary>
        /// <param name="treeMaker">The tree maker.</param>
        public AdmChangeBase(INordevanModelService treeMaker)
        {
            _treeMaker = Guard.IsNotNull(treeMaker, nameof(treeMaker));
        }

        /// <summary>
        /// Gets the dependecy tree.
        /// </summary>
        public Queue<Type> GetDependecyTree()
        {
            if (_dependencyTree == null)
            {
                _dependencyTree = _treeMaker.GetDependencyTreeForTortetra();
            }

            // Returns a fresh copy, so callers can dequeue from it without emptying the cached
            // queue.
            return new Queue<Type>(_dependencyTree);
        }

        /// <summary>
        /// Gets the dependecy tree for model preparation.
        /// </summary>
        public Queue<Type> GetDependecyTreeForModelPreparation()
        {
            if (_dependencyTreeForModelPreparation == null)
            {
                _dependencyTreeForModelPreparation = new Queue<Type>();

                // Each call to GetDependecyTree returns a copy, so enumerating it here leaves the
                // cached tree intact.
                foreach (Type dependencyType in this.GetDependecyTree())
                {
                    if (this.IsTypeForModelPreparation(dependencyType))
                    {
                        _dependencyTreeForModelPreparation.Enqueue(dependencyType);
                    }
                }
            }

            return new Queue<Type>(_dependencyTreeForModelPreparation);
        }

        /// <summary>
        /// Gets the all nordevan class guids for model preparation.
        /// </summary>
        public IList<Guid> GetAllNordevanClassGuidsForModelPreparation()
        {
            IEnumerable<Guid> allTypeGuids = this.GetDependecyTreeForModelPreparation().Select(NordevanPropertyUtils.FindNordevanClassGuid);
            // Several types can map to the same class Guid, so duplicates are dropped here. The
            // list follows HashSet order, which need not match the tree order.
            ISet<Guid> uniqueGuids = new HashSet<Guid>();
            foreach (Guid guid in allTypeGuids)
            {
                uniqueGuids.Add(guid);
            }

            return uniqueGuids.ToList();
        }

        /// <summary>
        /// Determines whether the specified type for job is type for model preparation.
        /// </summary>
        public bool IsTypeForModelPreparation(Type typeForJob)
        {
            if (typeForJob == null)
            {
                return false;
            }

            // Five types are left out of preparation: model and project information, both
            // point-connection types, and layers.
            bool isTypeOk = typeForJob != typeof(NordevanModelInformation) && typeForJob != typeof(NordevanProjectInformation) &&
                            typeForJob != typeof(NordevanStructuralPointConnection) &&
                            typeForJob != typeof(NordevanStructuralPointConnectionAsInternalNode) && typeForJob != typeof(NordevanLayer);

            return isTypeOk;
        }

        /// <summary>
        /// Determines whether the specified type for job is type for ignore.
        /// </summary>
        public bool IsTypeForIgnore(Type typeForJob)
        {
            if (typeForJob == null)
            {
                return false;
            }

            // Returns true for four types: model and project information, material and
            // cross-section. Only material and cross-section ever reach the preparation loop,
            // because the other two are already filtered out of the preparation tree.
            bool isTypeOk = typeForJob != typeof(NordevanModelInformation) && typeForJob != typeof(NordevanProjectInformation) &&
                            typeForJob != typeof(NordevanStructuralMaterial) && typeForJob != typeof(NordevanStructuralCrossSection);

            return !isTypeOk;
        }

        /// <summary>
        /// Finds the adm change data for type.
        /// </summary>
        public AdmChangeDataForType FindAdmChangeDataForType(Type elementType, NordevanModel nordevanModel)
        {
            // Every return path hands back this object and never null. When it exits early, it has
            // no elements, and it also has no ContainerGiud if the class Guid is invalid.
            AdmChangeDataForType changeData = new AdmChangeDataForType();

            Guid nordevanClassGuid = NordevanPropertyUtils.FindNordevanClassGuid(elementType);
            if (!NordevanPropertyUtils.IsGuidValid(nordevanClassGuid))
            {
                return changeData;
            }

            changeData.ContainerGiud = nordevanClassGuid;

            // A null model or a model without a dependency model gives an empty result, but the
            // container Guid is already set.
            if (nordevanModel?.DependencyModel == null)
            {
                return changeData;
            }

            IList<INordevanObject> elements = nordevanModel.DependencyModel.GetElements(elementType);

            if (elements == null || !elements.Any())
            {
                return changeData;
            }

            // Elements are added in the order the dependency model returns them.
            foreach (INordevanObject newElem in elements)
            {
                changeData.Add(newElem);
            }

            return changeData;
        }
    }
}
