/*
 * A cross-section mapping that adds a Tekla name and a numeric Tekla type. The name starts null
 * and the type zero, and the copy constructor copies neither.
 */
using System;

namespace WELBENEX.Mapping
{
	[Serializable]
	public class TeklaCrossSection : CrossSectionMapImpl
	{
		public TeklaCrossSection()
			: base()
		{
		}

		public TeklaCrossSection( CrossSectionMapImpl _copy )
			: base (_copy)
		{
		}
		
		
		public string teklaName
		{
			get { return m_name ;}
			set { m_name = value ; }
		}
		public int teklaType
		{
		    get { return m_type ; }
		    set { m_type = value ; }
		}
		
		private string m_name ;
		private int    m_type ;
	}
}
