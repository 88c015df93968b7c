/*
 * Maps an integer combination-type code onto one or more check-result combination types.
 */
using SyneLin.OpenModel.Concrete.CheckResult;
using System.Collections.Generic;

namespace MellaRia.Common
{
	public static class MappingConverters
	{
		/// <summary>
		/// Every branch adds at least one entry, so the returned list is never empty.
		/// </summary>
		internal static List<CombinationType> EMDCombiTypeConvert(int combiType)
		{
			var combiList = new List<CombinationType>();

			switch (combiType)
			{
				// For example, code 4 yields a single Ultimate entry.
				case 0:
				case 2:
				case 4:
				case 11:
					combiList.Add(CombinationType.Ultimate);
					break;
				case 5:
				case 6:
				case 7:
					combiList.Add(CombinationType.Accidental);
					break;
				case 8:
					combiList.Add(CombinationType.ServiceabilityRare);
					break;
				case 9:
					combiList.Add(CombinationType.ServiceabilityFrequent);
					break;
				case 10:
					combiList.Add(CombinationType.ServiceabilityQuasiPermanent);
					break;
				// Codes 1 and 3 expand to all three serviceability types.
				case 1:
				case 3:
					combiList.Add(CombinationType.ServiceabilityRare);
					combiList.Add(CombinationType.ServiceabilityFrequent);
					combiList.Add(CombinationType.ServiceabilityQuasiPermanent);
					break;
				// Any unlisted code, including negatives, falls back to UnityCheckMainResult.
				default:
					combiList.Add(CombinationType.UnityCheckMainResult);
					break;
			}

			return combiList;
		}
	}
}
