/*
 * A cross-section mapping that adds the ETABS-side name, which EtabsMapParser reads from and
 * writes to the EtabsName element.
 */
using System;

namespace WELBENEX.Mapping
{
	[Serializable]
	public sealed class EtabsCrossSection : CrossSectionMapImpl
	{
		string m_name = "" ;

		public string etabsName
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public EtabsCrossSection()
			: base ()
		{
		}
		
		public EtabsCrossSection( CrossSectionMapImpl _copy )
			: base (_copy)
		{
		}
	}
}
