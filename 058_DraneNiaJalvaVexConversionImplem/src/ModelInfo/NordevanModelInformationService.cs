/*
 * Builds the model and project information records for an exchange and converts date strings to
 * DateTime values. Both records get a fixed display name and an identifier that Guard checks is
 * not empty. The model record also lists the user name as an ignored object. When a date string is
 * blank or cannot be parsed, the current UTC time is used instead.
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

namespace DraneNia.JalvaVex.Conversion.Implementation.ModelInfo
{
    /// <summary>
    ///     See <see cref="IJalvaVexService"/>.
    /// </summary>
    internal class NordevanModelInformationService : INordevanModelInformationService, IJalvaVexService
    {
        public NordevanModelInformation CreateModelInformation(Guid id)
        {
            NordevanModelInformation information = new NordevanModelInformation
                {
                    Name = "Model data",
                    Id = Guard.IsNotEmpty(id, nameof(id))
                };

            // Only the model record gets this ignored-object entry; CreateProjectInformation adds
            // nothing to its record.
            information.IgnoredObjects.Add(IgnoredObject.UserName);
            return information;
        }

        public NordevanProjectInformation CreateProjectInformation(Guid id)
        {
            NordevanProjectInformation tortetraNode = new NordevanProjectInformation
            {
                Name = "Project data",
                Id = Guard.IsNotEmpty(id, nameof(id))
            };

            return tortetraNode;
        }

        public DateTime ConvertDate(string date)
        {
            // Empty date does not matter
            if (string.IsNullOrWhiteSpace(date))
            {
                return DateTime.UtcNow;
            }

            // The return value of TryParse is discarded, and a failed parse leaves result at
            // DateTime.MinValue, which the next check catches. For example, "not a date" gives
            // MinValue and then the fallback to UtcNow.
            DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result);
            if (result != DateTime.MinValue && result != DateTime.MaxValue)
            {
                // A parsed value is returned as it was parsed, with no conversion to UTC.
                return result;
            }

            return DateTime.UtcNow;
        }
    }
}
