/*
 * Operations keyed by a System.Type: build an INordevanObject for it, test whether it is one, and
 * get its Nordevan type name.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.JalvaVex.Conversion.Contracts.Extensions;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;

namespace DraneNia.JalvaVex.Conversion.Contracts.Extensions
{
    /// <summary>
    /// The contract of the NordevanObjectExtensions service.
    /// </summary>
    public interface INordevanObjectExtensions
    {
        INordevanObject CreateForType(Type typeForJob);
        bool IsNordevanObject(Type typeForJob);
        string GetNordevanTypeName(Type type);
    }
}
