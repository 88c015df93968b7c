/*
 * Defines the base for mapping-database parsers that share one XmlDocument and move data between
 * it and detail, cross-section and material objects. Read methods fill objects from elements, and
 * write methods fill elements handed to them from objects. m_error is a field where subclasses
 * keep the last XML error.
 */
using System.Xml ;

namespace WELBENEX.Mapping
{
	public abstract class CommonMapParser
	{
		public CommonMapParser( XmlDocument _doc )
		{
			m_doc = _doc ;
		}

		public XmlDocument document
		{
			get { return m_doc ; }
		}

		// ******************** PROTECTEDD SECTION ***********************

		readonly protected XmlDocument m_doc ;
		protected XmlException m_error ;

		protected abstract MapDbDetail readDetail( XmlElement _src ) ;
		/// <summary>
		/// Callers pass an already created subclass instance by ref, and MapDbParser's
		/// implementation fills it in place.
		/// </summary>
		protected abstract void readCrossSection( XmlElement _src, ref CrossSectionMapImpl _crossSection ) ;
		protected abstract void readMaterial( XmlElement _src, ref MaterialMapImpl _materail ) ;

		protected abstract void writeDetail( MapDbDetail _detail, XmlElement _dst ) ;
		protected abstract void writeCrossSetion( CrossSectionMapImpl _crossSection, XmlElement _dst ) ;
		protected abstract void writeMaterial( MaterialMapImpl _materail, XmlElement _src ) ;
		
		protected abstract bool findCrossSectionMap ( CrossSectionMapImpl _crossSection, XmlNodeList _retVal ) ;
		protected abstract bool findMaterialMap ( MaterialMapImpl _material, XmlNodeList _retVal ) ;
	}
}
