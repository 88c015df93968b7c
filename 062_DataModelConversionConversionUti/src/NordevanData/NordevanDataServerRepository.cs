using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace DataModelConversion.ConversionUtils.NordevanData
{
	/// <summary>
	/// Repository around NORDEVAN data server container
	/// See <see cref="NordevanGuids"/> for all types of container
	/// </summary>
	public class NordevanDataServerRepository
	{
		public NordevanDataServerRepository(NordevanDataServer nordevanDataServer)
		{
			Guard.IsNotNull(nordevanDataServer, nameof(nordevanDataServer));

			// Only the material container is loaded here; the other containers listed in NordevanGuids
			// are not read by this repository.
			MaterialRepository = new NordevanDataServerMaterialRepository(nordevanDataServer.GetContainer(NordevanGuids.MaterialDsGuid));
		}

		public NordevanDataServerMaterialRepository MaterialRepository { get; set; }
	}


	public static class NordevanGuids
	{
		public static Guid LoadCaseGuid { get; } = new Guid("0908d21f-481f-11d4-ab84-00c06c452330");
		public static Guid CombinationGuid { get; } = new Guid("c0fbf7e1-4a71-11d4-ab86-00c06c452330");
		public static Guid LoadClassGuid { get; } = new Guid("8E5A5442-7217-460C-853D-9D35EC18FAB9");
		public static Guid MaterialDsGuid { get; } = new Guid("77705284-EEB9-11D4-B450-00104BC3B531");
		public static Guid LayerGuid { get; } = new Guid("D3885EC4-BAE5-11D4-B3FA-00104BC3B531");
		public static Guid NordevanSubsoil { get; } = new Guid("8867A6F2-D7E4-11D4-A47F-00C06C542707"); 

		public static Guid NordevanStructuralCurveMemberGuid { get; } = new Guid("ECB5D684-7357-11D4-9F6C-00104BC3B443");
		public static Guid NordevanStructuralCurveActionOnBeamGuid { get; } = new Guid("BC16B3C6-F464-11D4-94D3-000000000000");
		public static Guid NordevanStructuralCrossSectionGuid { get; } = new Guid("2127A9B3-36BD-11D4-B337-00104BC3B531");
		public static Guid NordevanStructuralSurfaceConnectionGuid { get; } = new Guid("1F4C3BA2-9235-4C0B-A940-4C72C9B59C30");

		public static Guid MaterialHeaderEC_EN { get; } = Guid.Parse("16B20277-A13B-4689-97D5-68F2BACF1318");
	}

	/// <summary>
	/// Repository of material for <see cref="NordevanGuids.MaterialDsGuid"/>
	/// </summary>
	public class NordevanDataServerMaterialRepository
	{
		/// <summary>
		/// First key is material type (<see cref="NordevanDataServerItemSpecificDataMaterial.MaterialType"/>
		/// Second key is <see cref="INordevanDataServerItem.Name"/>
		/// </summary>
		public Dictionary<long, Dictionary<string, INordevanDataServerItem>> Repository { get; private set; } = new Dictionary<long, Dictionary<string, INordevanDataServerItem>>();


		/// <summary>
		/// Key is the <see cref="INordevanDataServerItem.Name"/> name of material
		/// </summary>
		public Dictionary<string, INordevanDataServerItem> NamesRepo { get; private set; } = new Dictionary<string, INordevanDataServerItem>();

		public NordevanDataServerMaterialRepository(INordevanDataServerContainer nordevanMaterialContainer)
		{
			Guard.IsNotNull(nordevanMaterialContainer, nameof(nordevanMaterialContainer));
			// Throws InvalidEnumArgumentException rather than an argument exception when the
			// container type does not match.
			Guard.IsTrue<InvalidEnumArgumentException>(nordevanMaterialContainer.DsType == NordevanGuids.MaterialDsGuid, "Container is not material !");

			foreach (var nordevanItem in nordevanMaterialContainer.GetAll())
			{
				var specificData = nordevanItem.SpecificData as NordevanDataServerItemSpecificDataMaterial;
				// Items without material specific data are grouped under type 0, so type 0 mixes
				// untyped items with any material whose type really is 0.
				long type = 0;
				if (specificData != null)
				{
					type = specificData.MaterialType;
				}

				if (!Repository.ContainsKey(type))
				{
					Repository.Add(type, new Dictionary<string, INordevanDataServerItem>());
				}
				// Indexer assignment means a duplicate name within one type keeps the last item
				// instead of throwing.
				Repository[type][nordevanItem.Name] = nordevanItem;
				// Names are unique here across all types, so when steel and aluminium share a name
				// only the last one read is kept.
				NamesRepo[nordevanItem.Name] = nordevanItem;
			}
		}

		/// <summary>
		/// Splits "name{quality}" at the final brace pair; for "S235{EN}" the quality group is
		/// "EN". The name group needs at least one character before the brace.
		/// </summary>
		static Regex QualityRegex = new Regex("^(?<name>.+)(\\{(?<quality>.*?)\\})$", RegexOptions.Compiled);


		/// <summary>
		/// In Nordevan there are limitation that same name material could be for example both steel and aluminium
		/// Material cannot be deleted without having name out of Nordevan DataServer usage
		/// </summary>
		/// <param name="matType"></param>
		public INordevanDataServerItem FindItemForMaterialNameAndReturnDefaultIfNotFound(long matType, long matTypeAsSourceForOther, string matName, MaterialType nordevanMatType)
		{
			Match match = QualityRegex.Match(matName);
			// A non-empty quality in braces replaces the whole name as the lookup key; otherwise
			// the full name is used unchanged.
			string fixedName = match.Success && !string.IsNullOrWhiteSpace(match.Groups["quality"].Value) ? match.Groups["quality"].Value : matName;


			// Fallback order: exact type, then for Other the source type, then the first type in
			// the repository; within a type, the exact name first and then the first item.
			if (!Repository.ContainsKey(matType))
			{
				if (Repository.Count == 0)
				{
					return null;
				}

				if (nordevanMatType == MaterialType.Other)
				{
					if (Repository.ContainsKey(matTypeAsSourceForOther))
					{
						if (Repository[matTypeAsSourceForOther].ContainsKey(fixedName))
						{
							return Repository[matTypeAsSourceForOther][fixedName];
						}

						// Returns null when the source type dictionary is empty, because
						// FirstOrDefault on a dictionary yields a default pair.
						return Repository[matTypeAsSourceForOther].FirstOrDefault().Value;
					}
				}

				// Dictionary enumeration order is not guaranteed, so "first" here is simply
				// whichever type the dictionary yields first.
				var nordevanMaterialDictionary = Repository.First().Value;
				return nordevanMaterialDictionary?.FirstOrDefault().Value;
			}

			if (Repository[matType].ContainsKey(fixedName))
			{
				return Repository[matType][fixedName];
			}

			return Repository[matType].FirstOrDefault().Value;
		}

		/// <summary>
		/// In Nordevan there are limitation that same name material could be for example both steel and aluminium
		/// Material cannot be deleted witth having name out of Nordevan DataServer usage
		/// </summary>
		/// <param name="matType"></param>
		public INordevanDataServerItem FindItemForMaterialNameAndType(long matType, string matName)
		{
			// Strict lookup with no quality parsing and no fallback; returns null on any miss.
			if (!Repository.ContainsKey(matType) || !Repository[matType].ContainsKey(matName))
			{
				return null;
			}

			return Repository[matType][matName];
		}

		public INordevanDataServerItem FindItemForMaterialName(string matName)
		{
			if (NamesRepo.ContainsKey(matName))
			{
				return NamesRepo[matName];
			}
			return null;
		}
	}

	/// <summary>
	/// Case-sensitive name lookup that falls back once to the name with every lowercase x
	/// uppercased, e.g. "IPE200x10" becomes "IPE200X10".
	/// </summary>
	public class NordevanRepository<T> : Dictionary<string, T> where T : class
	{
		public virtual T FindItem(string name)
		{
			if(!ContainsKey(name))
			{
				// Throws on a null name, because ContainsKey rejects a null key before Replace is
				// reached.
				var fallbackName = name.Replace("x", "X");
				if (ContainsKey(fallbackName))
				{
					return this[fallbackName];
				}
				return null;
			}
			return this[name];
		}
	}

	public class NordevanLayerRepository : NordevanRepository<INordevanDataServerItem>
	{
		public NordevanLayerRepository(INordevanDataServerContainer nordevanContainer)
			: base()
		{
			Guard.IsNotNull(nordevanContainer, nameof(nordevanContainer));
			Guard.IsTrue<InvalidEnumArgumentException>(nordevanContainer.DsType == NordevanGuids.LayerGuid, "Container is not Layer !");

			foreach (var nordevanItem in nordevanContainer.GetAll())
			{
				// Add throws on a duplicate layer name, unlike the material repository which
				// overwrites.
				Add(nordevanItem.Name, nordevanItem);
			}
		}
	}
}
