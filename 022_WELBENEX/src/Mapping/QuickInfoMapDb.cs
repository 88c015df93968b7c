/*
 * Collects display strings that summarise a material mapping database and a cross-section mapping
 * database: name, type, version and count for each.
 */
using System;

namespace WELBENEX.Mapping
{
	[Serializable]
	public class QuickInfoMapDb
	{
		/// <summary>
		/// Every field starts as this placeholder until a caller assigns a real value.
		/// </summary>
		public const string UNKNOW_VALUE = "--" ;
		public string m_mapMtrlName    = QuickInfoMapDb.UNKNOW_VALUE ;
		public string m_mapMtrlType    = QuickInfoMapDb.UNKNOW_VALUE ;
		public string m_mapMtrlVersion = QuickInfoMapDb.UNKNOW_VALUE ;
		public string m_mapMtrlCount   = QuickInfoMapDb.UNKNOW_VALUE ;
		
		public string m_mapCssName    = QuickInfoMapDb.UNKNOW_VALUE ;
		public string m_mapCssType    = QuickInfoMapDb.UNKNOW_VALUE ;
		public string m_mapCssVersion = QuickInfoMapDb.UNKNOW_VALUE ;
		public string m_mapCssCount   = QuickInfoMapDb.UNKNOW_VALUE ;
		
		public QuickInfoMapDb ()
		{
		}
	}
}
