/*
 * Converts an analysis model into a Nordevan model, the reverse of the export. Import makes sure
 * model information exists, moves the model into global coordinates, validates it and maps
 * subsoils first. It then runs the base class's generic conversion through the callbacks below.
 * The result is rebuilt as a new model holding the subsoils, the converted objects that pass
 * IsValidForImport and any generated internal nodes, and it records the source's original local
 * coordinate system. Some analysis parent types gather several analysis types through a
 * one-to-many type map filled in the constructor.
 */
using GarveNor.CodeContracts;
using GarveNor.Helpers;
using GarveNor.Mappers;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.Conversion.Contracts.Services;
using ModelExchanger.Tortetra.Conversion.Implementation.ImportExportUtils;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.ImportExportUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.Conversion.Implementation
{
    public sealed class NordevanImport : NordevanExportImportBase<IAnalysisObject, INordevanObject, AnalysisModel, NordevanModel>, global::Tortetra.Conversion.Contracts.INordevanImport
    {
        #region Fields

        private readonly IAnalysisModelLocalCoordinateSystemTransformationService lcsTransformationService;
        private readonly INordevanInternalNodesHelper internalNodesHelper;
        private readonly ICorrespondingTypeService corresponding;
        private readonly IAnalysisModelService modelService;
        /// <summary>
        /// Maps an analysis parent type to the set of analysis types whose instances are gathered
        /// when that parent type is requested; the constructor registers the two slab-edge action
        /// parent types.
        /// </summary>
        private readonly IDictionary<Type, ISet<Type>> oneNordevanTyManyAdmMapping = new Dictionary<Type, ISet<Type>>();

        #endregion

        #region Construction

        public NordevanImport(IObjectMapper mapper, IDependsOnAttributeHelper dependsOnAttributeHelper, INordevanInternalNodesHelper internalNodesHelper,
            ICorrespondingTypeService corresponding,
            IAnalysisModelLocalCoordinateSystemTransformationService lcsTransformationService,
            IAnalysisModelService modelService) : base(mapper, dependsOnAttributeHelper)
        {
            this.modelService = modelService.IsNotNull(nameof(modelService));
            this.corresponding = corresponding.IsNotNull(nameof(corresponding));
            this.internalNodesHelper = internalNodesHelper.IsNotNull(nameof(internalNodesHelper));
            this.lcsTransformationService = lcsTransformationService.IsNotNull(nameof(lcsTransformationService));


            oneNordevanTyManyAdmMapping[NordevanStructuralCurveActionMomentOnSlabEdge.AdmParentType] = NordevanStructuralCurveActionMomentOnSlabEdge.AdmTypes;
            oneNordevanTyManyAdmMapping[NordevanStructuralCurveActionOnSlabEdge.AdmParentType] = NordevanStructuralCurveActionOnSlabEdge.AdmTypes;
        }

        #endregion

        #region Public Api


        public NordevanModel Import(AnalysisModel coreModel)
        {
            // Runs before anything reads model information, so a model without a ModelInformation
            // gets a new one with a fresh Guid and this class's name.
            CheckModelInformation(coreModel);
            // Read before the transformation to global coordinates; the value is stored on the
            // returned model at the end.
            var originalLCs = coreModel?.ModelInformation?.LocalCoordinateSystem;
            lcsTransformationService.Transform(coreModel, LocalCoordinateSystem.Global);
            modelService.ValidateModel(coreModel);
            coreModel.EnforceModelValidity();
            // References are cleared before the subsoil mapping, so the subsoils are the first
            // entries of this run.
            Mapper.ClearReferencesMap();
            //Export Subsoil First that we don't miss Referenced For Material in Profile 
            var nordevanSubsoils = Mapper.Map<NordevanSubsoil[]>(coreModel.StructuralAnalysisModel.SubSoils.ToArray());
            var nordevanModel = ConvertModel(coreModel);
            // A new model is assembled instead of returning the converted one, so the subsoils
            // come first and rejected objects are left out.
            var newModel = new NordevanModel();
            newModel.Add(nordevanSubsoils.Select(x => (INordevanObject) x).ToArray());
            // Null items and rigid-member connections that fail their own check are dropped here.
            newModel.Add(nordevanModel.AllObjects.Where(IsValidForImport).ToArray());

            // Internal nodes are computed from the unfiltered converted model and are added only
            // when the helper returns a non-empty result; a null result counts as none.
            var internalNodes = internalNodesHelper.CreateInternalNodesForImport(nordevanModel);
            if ((internalNodes?.Any() ?? false))
            {
                newModel.Add(internalNodes.ToArray());
            }

            // The original system is recorded only when the new model has model information.
            if (newModel.ModelInformation != null)
            {
                newModel.ModelInformation.OriginalLocalCoordinateSystem = originalLCs;
            }

            return newModel;
        }

        private void CheckModelInformation(AnalysisModel coreModel)
        {
            var information = coreModel.OfType<ModelInformation>();
            if (!information.Any())
            {
                modelService.AddItemToModel(coreModel, new ModelInformation(Guid.NewGuid(), nameof(NordevanImport)));
            }
        }

        /// <summary>
        /// A null item is rejected, a rigid-member connection decides through its own
        /// IsValidForImport, and every other object is accepted.
        /// </summary>
        private static bool IsValidForImport(INordevanObject nordevanItem)
        {
            if (nordevanItem == null)
            {
                return false;
            }

            if (nordevanItem is NordevanRelConnectsRigidMember member)
            {
                return member.IsValidForImport();
            }

            return true;
        }

        #endregion

        #region Implementation

        protected override IEnumerable<IAnalysisObject> ObjectsForTypeCallBack(AnalysisModel fromModel, Type analysisType)
        {
            // For a registered parent type, an item is returned if it is an instance of any type
            // in that type's set, not of the requested type itself.
            if (oneNordevanTyManyAdmMapping.ContainsKey(analysisType))
            {
                return fromModel.Where(item =>
                    oneNordevanTyManyAdmMapping[analysisType].Any(type => type.IsInstanceOfType(item))).ToArray();
            }

            return fromModel.Where(analysisType.IsInstanceOfType).ToArray();
        }

        protected override void AddObjectCallBack(NordevanModel toModel, INordevanObject data)
        {
            toModel.Add(data);
        }

        /// <summary>
        /// The target type for each Nordevan job type comes from the corresponding-type service
        /// instead of the base class's default.
        /// </summary>
        protected override Type GetCorrespondingToType(Type nordevanTypeForJob)
        {
            return corresponding.CorrespondingAdmTypeForNordevanType(nordevanTypeForJob);
        }

        protected override bool IsNordevanTypeExcluded(Type typeForJob)
        {
            // Generated surface actions are never converted, in addition to the base exclusions.
            return base.IsNordevanTypeExcluded(typeForJob) || typeof(NordevanStructuralGeneratedSurfaceAction) == typeForJob;

        }

        #endregion
    }
}
