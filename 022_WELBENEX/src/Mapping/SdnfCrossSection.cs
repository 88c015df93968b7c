/*
 * A cross-section mapping that adds the SDNF name, which SdnfMapParser reads from and writes to
 * the SdnfName element.
 */
using System;

namespace WELBENEX.Mapping
{
	[Serializable]
	public sealed class SdnfCrossSection : CrossSectionMapImpl
	{
		string m_name = "" ;

		public string sdnfName
		{
			get { return m_name ; }
			set { m_name = value ; }
		}

		public SdnfCrossSection()
			: base ()
		{
		}

		public SdnfCrossSection( CrossSectionMapImpl _copy )
			: base (_copy)
		{
		}
	}
}
