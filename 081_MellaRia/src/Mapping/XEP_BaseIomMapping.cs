using System;
using System.Xml.Serialization;
using JalteRex.EmdData;
using Math = System.Math;
using JalteRex.Infrastructure;

namespace MellaRia.Mapping
{
	/// <summary>
	/// Base abstract class for mapping Emd files
	/// </summary>
	public abstract class XEP_BaseIomMapping
	{
		/// <summary>
		/// Stored only; nothing in the base class reads it.
		/// </summary>
		private string m_emdFileName;

		/// <summary>
		/// Abstract function to transform emd to I/O model
		/// </summary>
		/// <param name="mapCrtData"></param>
		public abstract void Run(XEP_MappingCurrentData mapCrtData);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="emdFileName"></param>
		protected XEP_BaseIomMapping(string emdFileName)
		{
			m_emdFileName = emdFileName;
		}
	}
}
