/*
 * Bundles one object with its model and the shared exchange information, so that code adjusting
 * that object can record messages against it. The constructor passes the item and the exchange
 * information to Guard.IsNotNull but not the model. Messages go straight into the shared
 * AdmModelExchangeInformation, where they are grouped by type for the report.
 */
using System;
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.Extensions;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    public class FixWithSourceElemContext
    {
        public AdmModelExchangeInformation ExchangeInformation { get; }
        public INordevanObject Item { get;}
        public NordevanModel Model { get;}

        public FixWithSourceElemContext(NordevanModel nordevanModel, AdmModelExchangeInformation exchangeInformation, INordevanObject item)
        {
            Model = nordevanModel;
            Item = Guard.IsNotNull(item, nameof(item));
            ExchangeInformation = Guard.IsNotNull(exchangeInformation, nameof(exchangeInformation));
        }

        public void AddInformationMsg(AdmModelExchangeInformationType infoType, string msg)
        {
            ExchangeInformation.AddItem(new AdmModelExchangeInformationItem()
                {Item = Item, Information = msg, InformationType = infoType});
        }
        /// <summary>
        /// Records an empty text. For the model-info types that means the report shows nothing for
        /// this entry beyond the total count.
        /// </summary>
        public void AddInformation(AdmModelExchangeInformationType infoType)
        {
            ExchangeInformation.AddItem(new AdmModelExchangeInformationItem()
                {Item = Item, Information = "", InformationType = infoType});
        }
        public Type GetTypeForContext()
        {
            return Item.GetType();
        }
        /// <summary>
        /// Returns null when Item is not a T, instead of throwing.
        /// </summary>
        public T GetItem<T>() where T : class, INordevanObject
        {
            return Item as T;
        }
    }
}
