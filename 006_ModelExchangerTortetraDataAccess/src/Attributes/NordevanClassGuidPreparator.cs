using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using Tortetra.Conversion.Contracts.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Attributes
{
	/// <summary>
	/// Nordevan class guid preparator.
	/// </summary>
	public class NordevanClassGuidPreparator : INordevanClassGuidPreparator, INordevanAttributeService
	{
		/// <summary>
		/// Prepares the guids.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>Nordevan guids.</returns>
		public NordevanGuids PrepareGuids(IEnumerable<Type> data)
		{
			// An empty result is returned for null or empty input instead of throwing.
			NordevanGuids result = new NordevanGuids();

			if (data == null || data.Any() == false)
			{
				return result;
			}

			foreach (var item in data)
			{
				Guid guid = FindNordevanClassGuid(item);
				// Types without NordevanClassAttribute produce Guid.Empty and are left out of both
				// maps.
				if (guid == Guid.Empty)
				{
					continue;
				}

				// Both maps are filled together so lookups work in either direction; a type or
				// identifier that appears twice makes Dictionary.Add throw.
				result.TypeForGuid.Add(item, guid);
				result.GuidForType.Add(guid, item);
			}

			return result;
		}

		/// <summary>
		/// Tries to get the nordevan class identifier.
		/// </summary>
		/// <param name="typeForJob">Type for which try to get identifier.</param>
		/// <returns>Unique identifier.</returns>
		public static Guid FindNordevanClassGuid(Type typeForJob)
		{
			Guid res = Guid.Empty;
			if (typeForJob == null)
			{
				return res;
			}

			NordevanClassAttribute att = typeForJob.GetCustomAttribute<NordevanClassAttribute>();
			if (att == null)
			{
				return res;
			}

			// TortetraClassIdJson takes priority when it is set; Guid.Parse throws if the chosen
			// string is null or not a valid identifier.
			res = Guid.Parse(string.IsNullOrEmpty(att.TortetraClassIdJson) == false ? att.TortetraClassIdJson : att.TortetraClassId);
			return res;
		}

		Guid INordevanAttributeService.FindNordevanClassGuid(Type typeForJob) => FindNordevanClassGuid(typeForJob);
	}
}
