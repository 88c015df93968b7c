/*
 * A material mapping that adds a Tekla name, which starts empty; copying from another mapping
 * leaves it empty.
 */
using System;

namespace WELBENEX.Mapping
{
	[Serializable]
	public class TeklaMaterialMap : MaterialMapImpl
	{
		string m_name = "" ;

		public string teklaName
		{
			get { return m_name ; }
			set { m_name = value ; }
		}

		public TeklaMaterialMap()
			: base()
		{
		}

		public TeklaMaterialMap( MaterialMapImpl _copy )
			: base (_copy)
		{
		}
	}
}
