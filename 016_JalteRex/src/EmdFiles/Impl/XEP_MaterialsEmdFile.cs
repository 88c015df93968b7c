/*
 * Looks up materials in an EMD document whose root element name is given as "Material". Every
 * lookup works on the same element set: the root itself when it is named Material, otherwise its
 * Material children. The string lookups match one attribute (Type, Name or ID) and return another,
 * with the empty string meaning no match. The three list methods filter materials by Type and turn
 * each child element into a typed data object through XEP_EmdFactory. ForConStage blocks are
 * attached to the data object created just before them.
 */
using System.Collections.Generic;

using JalteRex.EmdData.Inputs;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.EmdData.Interface;
using JalteRex.Infrastructure;

using PrideLor.Exceptions;

namespace JalteRex.EmdFiles.Impl
{
	internal class XEP_MaterialsEmdFile : XEP_BaseEmdFile, IXEP_MaterialsEmdFile
	{
		public XEP_MaterialsEmdFile()
			: base("Material")
		{
		}

		/// <inheritdoc/>
		public string GetBaseMaterial(string matNameEnum)
		{
			// Returns the ID of the first material whose Type equals matNameEnum; when several
			// materials share a type, only the first counts.
			List<IXEP_EmdElement> elems = DocumentRoot.Name == "Material" ? new List<IXEP_EmdElement> { DocumentRoot } : GetElements(DocumentRoot, "Material");

			foreach (var emdMat in elems)
			{
				if (emdMat.GetAttribute("Type").Value == matNameEnum)
				{
					return emdMat.GetAttribute("ID").Value;
				}
			}

			return string.Empty;
		}

		/// <inheritdoc/>
		public string GetMaterialRef(string matName)
		{
			// Name-to-ID lookup in which the first material with an equal Name wins.
			List<IXEP_EmdElement> elems = DocumentRoot.Name == "Material" ? new List<IXEP_EmdElement> { DocumentRoot } : GetElements(DocumentRoot, "Material");

			foreach (var emdMat in elems)
			{
				if (emdMat.GetAttribute("Name").Value == matName)
				{
					return emdMat.GetAttribute("ID").Value;
				}
			}

			return string.Empty;
		}

		/// <inheritdoc/>
		public string GetMaterialName4MaterialIDOrName(string matIDOrName)
		{
			// matIDOrName goes through CheckNull, with ArgumentNullException as the exception
			// type, before any lookup runs.
			XEP_Exceptions.CheckNull<System.ArgumentNullException>(matIDOrName);

			// The argument is tried as an ID first; an input equal to a material's ID returns that
			// material's Name.
			string matName = GetMaterialName(matIDOrName);
			if(string.IsNullOrEmpty(matName))
			{
				// If no ID matches, or the match has an empty Name, the input is tried as a Name,
				// and a hit returns the input itself because it already is the name.
				string id = GetMaterialRef(matIDOrName);
				if (!string.IsNullOrEmpty(id))
				{
					matName = matIDOrName;
				}
			}

			return matName; 
		}

		/// <inheritdoc/>
		public bool IsMaterialIDOrNameValid(string matIDOrName)
		{
			// Valid means the ID-or-name resolution produced a non-empty name.
			string matName = GetMaterialName4MaterialIDOrName(matIDOrName);
			return !string.IsNullOrEmpty(matName);
		}

		/// <inheritdoc/>
		public List<IXEP_EmdConcreteMaterialData> GetConcreteMaterialsList()
		{
			List<IXEP_EmdConcreteMaterialData> ret = new List<IXEP_EmdConcreteMaterialData>();

			List<IXEP_EmdElement> mats;

			// is root document material
			if (DocumentRoot.Name == "Material")
			{
				mats = new List<IXEP_EmdElement>();
				mats.Add(DocumentRoot);
			}
			else
			{
				mats = GetElements(DocumentRoot, "Material");
			}

			foreach (IXEP_EmdElement emdMat in mats)
			{
				string typeAttr = emdMat.GetAttribute("Type").Value;

				// Only materials of type eConcrete are read here.
				if (typeAttr != "eConcrete")
				{
					continue;
				}

				string id = emdMat.GetAttribute("ID").Value;
				string name = emdMat.GetAttribute("Name").Value;

				// Holds the data object created from the most recent non-ForConStage child;
				// ForConStage blocks attach to it, so the order of children matters.
				IXEP_EmdConcreteMaterialData mat = null;

				foreach (var child in emdMat.Elements)
				{
					// For children [A, ForConStage(B1, B2), C] the result gets A and C, and
					// A.MatForConStages gets B1 and B2; a ForConStage that comes before any other
					// child is skipped.
					if(child.Name == "ForConStage")
					{
						string conStagesAttr = child.GetAttribute("@ConStages").Value;

						if (mat != null)
						{
							foreach (var childFCS in child.Elements)
							{
								IXEP_EmdConcreteMaterialData forcMat = XEP_EmdFactory.CreateEmdConcreteMaterialData();

								forcMat.CreateFromEmdElement(childFCS);

								// Per-stage variants carry the @ConStages value as Id in place of
								// the material ID.
								forcMat.Id = conStagesAttr;
								forcMat.Name = name;

								mat.MatForConStages.Add(forcMat);
							}
						}

						continue;
					}

					// Every other child becomes a separate entry in the result, and all such
					// entries share the material's ID and Name.
					mat = XEP_EmdFactory.CreateEmdConcreteMaterialData();

					mat.CreateFromEmdElement(child);

					mat.Id = id;
					mat.Name = name;

					ret.Add(mat);
				}
			}



			return ret;
		}

		/// <inheritdoc/>
		public List<IXEP_EmdReinforcementMaterialData> GetReinforcementMaterialsList()
		{
			List<IXEP_EmdReinforcementMaterialData> ret = new List<IXEP_EmdReinforcementMaterialData>();

			List<IXEP_EmdElement> mats;

			// is root document material
			if (DocumentRoot.Name == "Material")
			{
				mats = new List<IXEP_EmdElement>();
				mats.Add(DocumentRoot);
			}
			else
			{
				mats = GetElements(DocumentRoot, "Material");
			}

			foreach (IXEP_EmdElement emdMat in mats)
			{
				string typeAttr = emdMat.GetAttribute("Type").Value;

				// Reinforcement uses the same child walk as concrete, filtered to type eRsteel.
				if (typeAttr != "eRsteel")
				{
					continue;
				}

				string id = emdMat.GetAttribute("ID").Value;
				string name = emdMat.GetAttribute("Name").Value;

				IXEP_EmdReinforcementMaterialData mat = null;

				foreach (var child in emdMat.Elements)
				{
					if (child.Name == "ForConStage")
					{
						string conStagesAttr = child.GetAttribute("@ConStages").Value;

						if (mat != null)
						{
							foreach (var childFCS in child.Elements)
							{
								IXEP_EmdReinforcementMaterialData forcMat = XEP_EmdFactory.CreateEmdReinforcementMaterialData();

								forcMat.CreateFromEmdElement(childFCS);

								forcMat.Id = conStagesAttr;
								forcMat.Name = name;

								mat.MatForConStages.Add(forcMat);
							}
						}

						continue;
					}

					mat = XEP_EmdFactory.CreateEmdReinforcementMaterialData();

					mat.CreateFromEmdElement(child);

					mat.Id = id;
					mat.Name = name;

					ret.Add(mat);
				}
			}



			return ret;
		}

		/// <inheritdoc/>
		public List<IXEP_EmdPrestressMaterialData> GetPrestressMaterialsList()
		{
			List<IXEP_EmdPrestressMaterialData> ret = new List<IXEP_EmdPrestressMaterialData>();

			List<IXEP_EmdElement> mats;

			// is root document material
			if (DocumentRoot.Name == "Material")
			{
				mats = new List<IXEP_EmdElement>();
				mats.Add(DocumentRoot);
			}
			else
			{
				mats = GetElements(DocumentRoot, "Material");
			}

			foreach (IXEP_EmdElement emdMat in mats)
			{
				string typeAttr = emdMat.GetAttribute("Type").Value;

				// Five types are treated as prestressing material, and any other type is skipped.
				if (typeAttr != "eStrand" && typeAttr != "ePlainRoundWire" && typeAttr != "eDeformedWire" && typeAttr != "ePlainRoundBar" && typeAttr != "eDeformedBar")
				{
					continue;
				}

				string id = emdMat.GetAttribute("ID").Value;
				string name = emdMat.GetAttribute("Name").Value;
				string type = emdMat.GetAttribute("Type").Value;

				IXEP_EmdPrestressMaterialData mat = null;

				foreach (var child in emdMat.Elements)
				{
					if (child.Name == "ForConStage")
					{
						string conStagesAttr = child.GetAttribute("@ConStages").Value;

						if (mat != null)
						{
							foreach (var childFCS in child.Elements)
							{
								IXEP_EmdPrestressMaterialData forcMat = XEP_EmdFactory.CreateEmdPrestressMaterialData();

								forcMat.CreateFromEmdElement(childFCS);

								forcMat.Id = conStagesAttr;
								forcMat.Name = name;
								// Unlike the other lists, prestress data also carries the material
								// Type, on both the main entry and its per-stage variants.
								forcMat.Type = type;

								mat.MatForConStages.Add(forcMat);
							}
						}

						continue;
					}

					mat = XEP_EmdFactory.CreateEmdPrestressMaterialData();

					mat.CreateFromEmdElement(child);

					mat.Id = id;
					mat.Name = name;
					mat.Type = type;

					ret.Add(mat);
				}
			}



			return ret;
		}

		/// <summary>
		/// ID-to-Name lookup over the same element set, returning the empty string when no ID
		/// matches.
		/// </summary>
		private string GetMaterialName(string matID)
		{ 

			List<IXEP_EmdElement> mats;
			// is root document material
			if (DocumentRoot.Name == "Material")
			{
				mats = new List<IXEP_EmdElement>();
				mats.Add(DocumentRoot);
			}
			else
			{
				mats = GetElements(DocumentRoot, "Material");
			}

			foreach (IXEP_EmdElement emdMat in mats)
			{
				if (emdMat.GetAttribute("ID").Value == matID)
				{
					return emdMat.GetAttribute("Name").Value;
				}
			}

			return string.Empty;
		}
	}
}
