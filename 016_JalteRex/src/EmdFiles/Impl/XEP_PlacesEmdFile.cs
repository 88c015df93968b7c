/*
 * Reads Section elements from an EMD document whose root element name is given as "Section". It
 * returns a section's Dx position, the number of sections, or per-section data objects built
 * through XEP_EmdFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JalteRex.EmdFiles.Interface;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using PrideLor.Exceptions;

namespace JalteRex.EmdFiles.Impl
{
	/// <summary>
	/// Implements IXEP_PlacesEmdFile interface
	/// </summary>
	internal class XEP_PlacesEmdFile : XEP_BaseEmdFile, IXEP_PlacesEmdFile
	{
		/// <summary>
		/// Only constructor
		/// </summary>
		public XEP_PlacesEmdFile()
			: base("Section") { }

		/// <inheritdoc />
		public double GetSectionPos(int sectionID)
		{
			// load all elements from loaded cnd file
			List<IXEP_EmdElement> elems = GetElements(DocumentRoot, "Section");
			// With no Section children and a root not named Root, the root itself is treated as
			// the only section; GetSectionCount does not apply this fallback.
			if (DocumentRoot.Name != "Root" && elems.Count == 0)
			{
				elems.Add(DocumentRoot);
			}

			foreach (IXEP_EmdElement sectionElem in elems)
			{
				int id = sectionElem.GetAttribute("ID").GetIntValue();

				if (id == sectionID)
				{
					return sectionElem.GetAttribute("Dx").GetDoubleValue();
				}
			}

			// A return of -1.0 means that no section has the requested ID.
			return -1.0;
		}

		/// <inheritdoc />
		public int GetSectionCount()
		{
			List<IXEP_EmdElement> elems = GetElements(DocumentRoot, "Section");
			return elems.Count();
		}

		/// <inheritdoc />
		public IEnumerable<IXEP_EmdSectionData> GetSectionsData()
		{
			// load all elements from loaded cnd file

			List<IXEP_EmdElement> elems = GetElements(DocumentRoot, "Section");

			if(elems != null)
			{
				// Select is deferred, so the data objects are built each time the result is
				// enumerated, and repeated enumerations give new instances.
				return elems.Select(item =>
				{
					IXEP_EmdSectionData data = XEP_EmdFactory.CreateSectionData();
					data.CreateFromEmdElement(item);
					return data;
				});
			}
			else
			{
				return new List<IXEP_EmdSectionData>();
			}
		}
	}
}
