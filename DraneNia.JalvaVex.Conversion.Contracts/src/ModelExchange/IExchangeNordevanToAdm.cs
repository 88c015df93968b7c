/*
 * The reverse of the Adm-to-Nordevan exchange: one Exchange method from a Nordevan-to-core context
 * to a Nordevan-to-core result.
 */
using System;
using System.IO;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using GarveNor.CodeContracts;

namespace DraneNia.JalvaVex.Conversion.Contracts.ModelExchange
{
    /// <summary>
    /// The contract of the ExchangeNordevanToAdm service.
    /// </summary>
    public interface IExchangeNordevanToAdm
    {
        /// <summary>
        /// Same shape as IExchangeAdmToNordevan.Exchange, so callers of both directions pass one
        /// context and read one result.
        /// </summary>
        ExchangeNordevanToCoreResult Exchange(ExchangeNordevanToCoreContext context);
    }
}
