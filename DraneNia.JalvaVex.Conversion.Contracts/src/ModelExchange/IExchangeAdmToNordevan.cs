/*
 * The conversion from an analysis model to a Nordevan model as a single step: one context object
 * goes in and one result object comes out, with no other members.
 */
using System;
using System.IO;
using Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils;
using DraneNia.JalvaVex.Conversion.Models.Modification;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using GarveNor.CodeContracts;

namespace DraneNia.JalvaVex.Conversion.Contracts.ModelExchange
{
    /// <summary>
    /// The contract of the ExchangeAdmToNordevan service.
    /// </summary>
    public interface IExchangeAdmToNordevan
    {
        /// <summary>
        /// Everything the conversion needs travels in ExchangeCoreToNordevanContext; there is no
        /// overload taking file paths or models directly.
        /// </summary>
        ExchangeCoreToNordevanResult Exchange(ExchangeCoreToNordevanContext context);
    }
}
