using System.Collections.Generic;

using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using PrideLor.Exceptions;

namespace JalteRex.EmdFiles.Impl
{
	/// <summary>
	/// Class containing methods for loading Load.emd files
	/// </summary>
	internal class XEP_LoadEmdFile : XEP_BaseEmdFile, IXEP_LoadEmdFile
	{
		/// <summary>
		/// Only constructor
		/// </summary>
		public XEP_LoadEmdFile()
			: base("Load") { }

		/// <inheritdoc/>
		public List<IXEP_EmdLoadCombiData> GetLoad()
		{
			// load all elements from loaded cnd file
			List<IXEP_EmdElement> elems = GetElements(DocumentRoot, "Load");

			// in case that some element exists and root document element is "Load" we don't create document from more files
			// so root element is "Load" in such the case
			if (DocumentRoot.Name == "Load" && elems.Count == 0)
			{
				// When the root is itself a Load element with no Load children, it counts as the
				// one load. Without this, a single-load file would return an empty list.
				elems.Add(DocumentRoot);
			}

			List<IXEP_EmdLoadCombiData> elemsData = new List<IXEP_EmdLoadCombiData>();

			// go through all found elements
			foreach (IXEP_EmdElement loadElem in elems)
			{
				// create data using one found element
				IXEP_EmdLoadCombiData data = XEP_EmdFactory.CreateEmdLoadData();
				// Each element gives one combination, in document order.
				data.CreateFromEmdElement(loadElem);

				elemsData.Add(data);
			} // end foreach present element

			return elemsData;
		}
	}
}
