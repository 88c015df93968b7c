/*
 * Compares a source model with the items already stored in a data server and sorts them into
 * create, update, delete, final-delete and excluded sets. Types are taken in dependency order from
 * AdmChangeBase. For each type, server items are matched by unique id and name against the source
 * elements of that type. Matched elements become updates, unmatched server items become deletes or
 * exclusions, and leftover source elements become creates. Afterwards the delete lists may be
 * moved into exclusions, some rel-connection creates are copied into updates, and the create and
 * update models are put in dependency order.
 */
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.NordevanData;
using DataModelConversion.ConversionUtils.Utils;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.JalvaVex.Conversion.Contracts.Integration;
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
    /// Same for export and update
    /// </summary>
    public class AdmModelChangePreparator
    {
        /// <summary>
        /// ProcessDeleteModel compares item DsType against this value to decide which delete items
        /// are kept.
        /// </summary>
        private static readonly Guid cssGuid = new Guid("2127A9B3-36BD-11D4-B337-00104BC3B531");

        private readonly AdmChangeBase _admChangeBase;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdmModelChangePreparator"/> class.
        /// </summary>
        public AdmModelChangePreparator(AdmChangeBase admChangeBase)
        {
            _admChangeBase = Guard.IsNotNull(admChangeBase, nameof(admChangeBase));
        }

        /// <summary>
        /// Prepares the update model.
        /// </summary>
        public AdmModelChangePreparation PrepareUpdateModel(NordevanDataServer nordevanDataServer, NordevanModel sourceNordevanModel, bool deleteItems = true)
        {
            AdmModelChangePreparation updateModel = new AdmModelChangePreparation();
            // The result starts as Error, so an early return on null input reports failure. Status
            // is set to Ok only after every step has run.
            updateModel.Status = AdmChangeStatus.Error;

            if (nordevanDataServer == null || sourceNordevanModel == null)
            {
                return updateModel;
            }

            IJalvaVexConversionIntegrationService service = JalvaVexConversionIntegrationService.Instance();
            IUpdateDeleteExcludeService deleteExcludeService
                = service.GetConversionService<IUpdateDeleteExcludeService>();

            // Types in this set have their stale server items excluded instead of deleted when the
            // source has no data for them.
            ISet<Type> excludeTypes = deleteExcludeService.Prepare(sourceNordevanModel.ModelInformation);

            updateModel.OriginalModel = sourceNordevanModel;

            // This is a copy of the cached preparation tree, so dequeuing here does not affect
            // other callers.
            Queue<Type> types = this._admChangeBase.GetDependecyTreeForModelPreparation();
            while (types.Count > 0)
            {
	            Type elementType = types.Dequeue();

	            AdmChangeDataForType elementsForType = this._admChangeBase.FindAdmChangeDataForType(elementType, sourceNordevanModel);

                // This may be null when the server has no container for the type's class Guid.
                INordevanDataServerContainer container = nordevanDataServer.GetContainer(elementsForType.ContainerGiud);

	            bool isTypeForIgnore = this._admChangeBase.IsTypeForIgnore(elementType);

                // Nothing to update
                if (elementsForType?.AreDataValid() != true)
				{
					// All nordevan data items should be deleted
					if (container != null && !container.IsEmpty() && !isTypeForIgnore)
					{
                        // Export:
                        // Item is deleted -> delete item
                        // Item no longer supported -> delete item
                        // Item unchanged -> delete item
                        // Update:
                        // Item is deleted -> delete item
                        // Item no longer supported -> Exclude item
                        // Item unchanged -> Exclude item

                        if (excludeTypes != null && excludeTypes.Contains(elementType))
						{
                            // For example, in an update, if a type in excludeTypes has no source
                            // elements, each of its server items goes to the excluded set and none
                            // are deleted.
                            foreach (INordevanDataServerItem dataServerItem in container.GetAll())
                            {
                                updateModel.AddExcludedItem(dataServerItem);
                            }
                        }
						else
						{
                            foreach (INordevanDataServerItem dataServerItem in container.GetAll())
                            {
                                updateModel.AddDeleteItem(dataServerItem);
                            }
                        }
                    }

					continue;
				}

				// Nothing in Model
				if (container == null)
				{
					// If the server has no container for the type, every source element of that
					// type is created.
					updateModel.AddCreateItem(elementsForType.GetAll().ToArray());

                    continue;
				}

                // Each match removes the element from the candidate list, so the elements still
                // left after this loop have no server counterpart.
                foreach (INordevanDataServerItem dataServerItem in container.GetAll())
                {
                    INordevanObject nordevanObject = elementsForType.GetElementForNordevanObjectAndRemoveItFromCandidates(dataServerItem.UniqueId, dataServerItem.Name);
                    if (nordevanObject == null)
                    {
                        // Unmatched server items of the material or cross-section type are kept
                        // and neither deleted nor excluded.
                        if (isTypeForIgnore)
                        {
                            continue;
                        }

                        INordevanDataServerItemSpecificData specificData = dataServerItem.SpecificData;
                        // A server item whose specific data names a different element type is left
                        // alone here, because it belongs to another type that shares the
                        // container.
                        if (specificData == null || specificData.NordevanElemType == elementType)
                        {
                            updateModel.AddDeleteItem(dataServerItem);
                        }

                        continue;
                    }

                    // The server DsId is copied onto the source element so the update targets the
                    // existing server item.
                    nordevanObject.NordevanId = dataServerItem.DsId;
                    updateModel.AddUpdateItem(new INordevanObject[] { nordevanObject });
                    if (nordevanObject is NordevanStructuralCrossSection)
                    {
                        // A matched cross-section is also placed in the final-delete set, in
                        // addition to being updated.
                        updateModel.AddDeleteItemFinal(dataServerItem);
                    }
                }

                // Source elements that no server item matched are created as new.
                if (!elementsForType.IsEmpty())
                {
                    updateModel.AddCreateItem(elementsForType.GetAll().ToArray());
                }
            }

            // Delete
            ProcessDeleteModel(updateModel, deleteItems);

            // Create
            INordevanModelService treeConversionService = service.GetConversionService<INordevanModelService>();

            // lazy to duplicate model - just recreate it
            updateModel.CreateModel = treeConversionService.PutElementsInOrder(updateModel.CreateModel);
            // Runs after the create model is ordered and before the update model is ordered, so
            // the copied rel connections are ordered together with the updates.
            AddCreateAsUpdate(updateModel);

            updateModel.UpdateModel = treeConversionService.PutElementsInOrder(updateModel.UpdateModel);
            
            // Complete
            updateModel.Status = AdmChangeStatus.Ok;

            return updateModel;
        }

		/// <summary>
		/// When deleteItems is true, both delete lists are left untouched. Otherwise, in both
		/// DeleteModel and FinalDeleteModel, an item is kept only if its DsType equals cssGuid and
		/// the original model still has an item with its unique id. Every other item moves to
		/// ExcludedModel.
		/// </summary>
		private static void ProcessDeleteModel(AdmModelChangePreparation changePreparationModel, bool deleteItems)
		{
			if (deleteItems)
			{
				return;
			}

            // models need to be recreated, because it can be dublicated items
            List<INordevanDataServerItem> excludedElements = new List<INordevanDataServerItem>();
			foreach (INordevanDataServerItem item in changePreparationModel.DeleteModel.GetAllItems())
			{
				if (item.DsType == cssGuid
				    && changePreparationModel.OriginalModel.GetItemForGuid(item.UniqueId) != null)
				{
					excludedElements.Add(item);
				}
				else
				{
					changePreparationModel.ExcludedModel.AddItem(item);
				}
			}

			// The delete list is replaced by a new server object that holds only the kept items.
			changePreparationModel.DeleteModel = new NordevanDataServer();
			foreach (INordevanDataServerItem item in excludedElements)
			{
				changePreparationModel.DeleteModel.AddItem(item);
			}  

            List<INordevanDataServerItem> finaleExcludedElements = new List<INordevanDataServerItem>();
            foreach (INordevanDataServerItem item in changePreparationModel.FinalDeleteModel.GetAllItems())
            {
                if (item.DsType == cssGuid
                    && changePreparationModel.OriginalModel.GetItemForGuid(item.UniqueId) != null)
                {
                    finaleExcludedElements.Add(item);
                }
                else
                {
                    changePreparationModel.ExcludedModel.AddItem(item);
                }
            }

            // The final-delete list is rebuilt the same way, with its other items already moved to
            // ExcludedModel.
            changePreparationModel.FinalDeleteModel = new NordevanDataServer();
            foreach (INordevanDataServerItem item in finaleExcludedElements)
            {
                changePreparationModel.FinalDeleteModel.AddItem(item);
            }        
		}

		/// <summary>
		/// Rigid-link and rigid-member rel connections in the create model are also added to the
		/// update model. They are not removed from the create model, so each such element appears
		/// in both models.
		/// </summary>
		private static void AddCreateAsUpdate(AdmModelChangePreparation changePreparationModel)
		{
			ISet<Type> onlyUpdateTypes = new HashSet<Type>()
			{
				typeof(NordevanRelConnectsRigidLink),
				typeof(NordevanRelConnectsRigidMember)
			};

			foreach (Type onlyUpdateType in onlyUpdateTypes)
			{
				IList<INordevanObject> elements = changePreparationModel.CreateModel.DependencyModel.GetElements(onlyUpdateType);
				// A type with no elements in the create model gives null here and is skipped.
				if (elements == null)
				{
					continue;
				}

				changePreparationModel.UpdateModel.Add(elements.ToArray());
			}
		}
	}
}
