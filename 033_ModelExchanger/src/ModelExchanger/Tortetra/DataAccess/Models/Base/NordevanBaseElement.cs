using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using System;
using GarveNor;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Base
{
    /// <summary>
    /// Id is the Guid identity; NordevanId is a separate integer. The conversion message starts empty
    /// and is replaced, not appended, by SetConversionMsg.
    /// </summary>
    public abstract class NordevanBaseElement : INordevanObject, IHasName, IHasId
    {
        [NordevanProperty("4364BC01-AAB7-11D4-B3D9-00104BC3B531")]
        public string Name { get; set; }

        public int NordevanId { get; set; }

        private string conversionMsg = string.Empty;

        public Guid Id { get; set; }

        public string GetConversionMsg() => conversionMsg;

        /// <summary>
        /// Overwrites any earlier message, so callers that want to add text must read
        /// GetConversionMsg first and concatenate.
        /// </summary>
        public void SetConversionMsg(string msg) => conversionMsg = msg;
    }
}
