/*
 * Builds Nordevan model and project information objects from a Guid, and turns a date given as a
 * string into a DateTime.
 */
using System;
using System.Globalization;
using GarveNor.CodeContracts;
using GarveNor.Model;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.ModelInfo;

namespace DraneNia.JalvaVex.Conversion.Contracts.ModelInfo
{
    /// <summary>
    /// The contract of the NordevanModelInformationService service.
    /// </summary>
    public interface INordevanModelInformationService
    {
        NordevanModelInformation CreateModelInformation(Guid id);
        NordevanProjectInformation CreateProjectInformation(Guid id);
        /// <summary>
        /// Takes the date as a string; the formats it accepts and its handling of text it cannot
        /// parse are the implementation's.
        /// </summary>
        DateTime ConvertDate(string date);
    }
}
