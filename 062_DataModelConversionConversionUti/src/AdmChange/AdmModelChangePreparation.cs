using System;
using System.Collections.Generic;
using DataModelConversion.ConversionUtils.NordevanData;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using NordevanModel = DataModelDataAccess.NordevanModel;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Class to contain Exchange Model AdmModelChangePreparation
    /// <para>This class is used in the ADM Exchanger to prepare the changes in Tortetra model to be executed during the Execute Model Exchange</para>
    /// </summary>
    public class AdmModelChangePreparation
    {
        #region Private Fields

        /// <summary>
        /// Shared across create, update, ignored, excluded and delete requests, so an Id claimed by
        /// one of these is refused by all the others. The final delete list does not use it.
        /// </summary>
        private readonly IDictionary<Guid, object> _doneItems = new Dictionary<Guid, object>();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AdmModelChangePreparation()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Add Create items. Return true if success
        /// </summary>
        /// <param name="nordevanObjects"></param>
        /// <returns></returns>
        public bool AddCreateItem(params INordevanObject[] nordevanObjects) => AddItems(nordevanObjects, CreateModel);

        /// <summary>
        /// Add Update items. Return true if success
        /// </summary>
        /// <param name="nordevanObjects"></param>
        /// <returns></returns>
        public bool AddUpdateItem(params INordevanObject[] nordevanObjects) => AddItems(nordevanObjects, UpdateModel);

        /// <summary>
        /// Add Ignored items. Return true if success
        /// </summary>
        /// <param name="nordevanObjects"></param>
        /// <returns></returns>
        public bool AddIgnoredItem(params INordevanObject[] nordevanObjects) => AddItems(nordevanObjects, IgnoredModel);

        private bool AddItems(INordevanObject[] data, NordevanModel model)
        {
            // A null model can come from the public setters of CreateModel or UpdateModel.
            if (data == null || model == null)
            {
                return false;
            }

            // The count is taken before adding, so objects already in the model do not count
            // toward this call's result.
            var originalCount = model.AllObjects.Count;

            foreach (var nordevanObject in data)
            {
                AddItem(nordevanObject, model);
            }

            // True only when every element was added. For example, 3 objects with one duplicate Id
            // add 2, so 3 != 2 gives false. An empty array adds nothing and gives true.
            return data.Length == model.AllObjects.Count - originalCount;
        }

        private bool AddItem(INordevanObject data, NordevanModel model)
        {
            if (data == null)
            {
                // A null entry inside the array is skipped without being recorded, which makes
                // AddItems return false.
                return false;
            }

            var ok = false;
            // The first request for an Id wins. Later requests with the same Id, even for another
            // target model, are only recorded in IgnoredAddItems.
            if (!_doneItems.ContainsKey(data.Id))
            {
                _doneItems.Add(data.Id, data);
                model.Add(data);
                ok = true;
            }
            else
            {
                IgnoredAddItems.Add(data);
            }

            return ok;
        }

        /// <summary>
        /// Add ExcludedItem in structure data. Return true if success
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool AddExcludedItem(INordevanDataServerItem data)
        {
            if (data == null)
            {
                return false;
            }

            var ok = false;
            // ExcludedModel and DeleteModel items are keyed by UniqueId in the same dictionary as
            // the NordevanModel Ids. An excluded item therefore blocks a later delete or create request
            // with the same Guid.
            if (!_doneItems.ContainsKey(data.UniqueId))
            {
                _doneItems.Add(data.UniqueId, data);
                ExcludedModel.AddItem(data);
                ok = true;
            }
            else
            {
                IgnoredAddItems.Add(data);
            }

            return ok;
        }

        /// <summary>
        /// Add DeleteItem in structure data. Return true if success
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool AddDeleteItem(INordevanDataServerItem data)
        {
            if (data == null)
            {
                return false;
            }

            var ok = false;
            // A delete request is refused if the same Guid was already queued for create, update,
            // ignore or exclude.
            if (!_doneItems.ContainsKey(data.UniqueId))
            {
                _doneItems.Add(data.UniqueId, data);
                DeleteModel.AddItem(data);
                ok = true;
            }
            else
            {
                IgnoredAddItems.Add(data);
            }

            return ok;
        }

        /// <summary>
        /// Add DeleteItemFinal in structure data. Return true if success
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool AddDeleteItemFinal(INordevanDataServerItem data)
        {
            if (data == null)
            {
               return false;
            }

           // Bypasses the duplicate check, so an item may appear here even if it is already in
           // another list. The result comes only from FinalDeleteModel.AddItem.
           return FinalDeleteModel.AddItem(data);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the IgnoredAddItems
        /// </summary>
        public IList<object> IgnoredAddItems { get; } = new List<object>();

        /// <summary>
        /// Gets or sets the CreateModel
        /// </summary>
        public NordevanModel CreateModel { get; set; } = new NordevanModel();

        /// <summary>
        /// Gets or sets the UpdateModel
        /// </summary>
        public NordevanModel UpdateModel { get; set; } = new NordevanModel();

        /// <summary>
        /// Gets the DeleteModel
        /// </summary>
        public NordevanDataServer DeleteModel { get; internal set; } = new NordevanDataServer();

        /// <summary>
        /// Gets the FinalDeleteModel
        /// </summary>
        public NordevanDataServer FinalDeleteModel { get; internal set; } = new NordevanDataServer();

        /// <summary>
        /// Gets the IgnoredModel
        /// </summary>
        public NordevanModel IgnoredModel { get; private set; } = new NordevanModel();

        /// <summary>
        /// Gets the ExcludedModel
        /// </summary>
        public NordevanDataServer ExcludedModel { get; private set; } = new NordevanDataServer();

        /// <summary>
        /// Gets or sets the OriginalModel
        /// </summary>
        public NordevanModel OriginalModel { get; set; } = new NordevanModel();

        /// <summary>
        /// Gets or sets the Status
        /// </summary>
        public AdmChangeStatus Status { get; set; } = AdmChangeStatus.None;

        #endregion
    }
}
