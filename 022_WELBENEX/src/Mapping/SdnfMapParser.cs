/*
 * Reads and writes the cross-section and material sections of an SDNF mapping database in the
 * inherited document. Both kinds of entry carry an SdnfName element next to the common fields, so
 * reading builds SdnfCrossSection and SdnfMaterialMap objects and writing requires them. The
 * writers append under the Database element that writeMapDbDetails creates, so that call must come
 * first.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Mapping
{
	public class SdnfMapParser : MapDbParser
	{
		public SdnfMapParser()
		{
		}

		public SdnfMapParser( string _file )
			: base( _file )
		{
		}

		public SdnfMapParser( Stream _stream )
			: base( _stream )
		{
		}

		/// <summary>
		/// Collects each CrossSection element child under Database/CrossSectionsMapping in document
		/// order. With no section the list is empty, and a bad id in any entry throws out of the
		/// whole read.
		/// </summary>
		public List<CrossSectionMapImpl> readCssContainer()
		{
		    List<CrossSectionMapImpl> dstCssList = new List<CrossSectionMapImpl>() ;
		    XmlElement cssMappingElement = m_doc.SelectSingleNode ("Database/CrossSectionsMapping") as XmlElement ;
		    
		    if (null != cssMappingElement)
		    {
		        foreach (XmlNode srcNode in cssMappingElement.ChildNodes)
		        {
		            XmlElement srcElem = srcNode as XmlElement ;
		            if (null != srcElem)
		            {
		                if (srcElem.Name == "CrossSection")
		                {
		                    CrossSectionMapImpl cssItem = readCrossSection(srcElem);
		                    dstCssList.Add (cssItem) ;
		                }
		            }
		        }
		    }

			return dstCssList ;
		}

		/// <summary>
		/// Applies the same filtering to Material elements under MaterialsMapping.
		/// </summary>
		public List<MaterialMapImpl> readMtrlContainer()
		{
			List<MaterialMapImpl> dstMtrlList = new List<MaterialMapImpl> () ;
			XmlElement mtrlMappingElement = m_doc.SelectSingleNode ("Database/MaterialsMapping") as XmlElement ;
			
			if (null != mtrlMappingElement) 
			{
				foreach ( XmlNode srcNode in mtrlMappingElement.ChildNodes )
				{
					XmlElement srcElem = srcNode as XmlElement ;
					if (null != srcElem)
					{
						if (srcElem.Name == "Material")
						{
							MaterialMapImpl mtrlItem = readMaterial( srcElem ) ;
							dstMtrlList.Add (mtrlItem) ;
						}
					}
				}
			}

			return dstMtrlList ;
		}

		/// <summary>
		/// Each item must be an SdnfCrossSection; an empty list adds no CrossSectionsMapping
		/// element.
		/// </summary>
		public void writeCssContainer(List<CrossSectionMapImpl> _cssList)
		{
		    DBCCond.Require (_cssList != null, "Invalid object") ;

		    XmlElement dstDBElem = m_doc.SelectSingleNode ("Database") as XmlElement ;
		    XmlElement dstCssRoot = m_doc.CreateElement ("CrossSectionsMapping") ;
		    
		    if (_cssList.Count > 0)
		    {
		        XmlElement dstElem = null ;
		        for ( int i = 0 ; i < _cssList.Count ; ++i)
		        {
		            dstElem = writecrossSection( _cssList[i] ) ;
		            dstCssRoot.AppendChild (dstElem) ;
		        }

		        dstDBElem.AppendChild (dstCssRoot);
		    }
		}

		/// <summary>
		/// Each item must be an SdnfMaterialMap, and the one-argument writeMaterial below builds
		/// each element. An empty list adds no MaterialsMapping element.
		/// </summary>
		public void writeMtrlContainer(List<MaterialMapImpl> _mtrlList)
		{
			DBCCond.Require (_mtrlList != null, "Invalid object") ;
			XmlElement dstDBElem = m_doc.SelectSingleNode ("Database") as XmlElement ;
			XmlElement dstMtrlRoot = m_doc.CreateElement( "MaterialsMapping" ) ;

			if (_mtrlList.Count > 0)
			{
				XmlElement dstElem = null ;
				for (int i = 0 ;i < _mtrlList.Count ; ++i)
				{
					dstElem = writeMaterial( _mtrlList[i] ) ;
					dstMtrlRoot.AppendChild( dstElem ) ;
				}

				dstDBElem.AppendChild( dstMtrlRoot ) ;
			}
		}

		// ********************** PRIVATE SECTION ***************************
		
		private MaterialMapImpl readMaterial( XmlElement _src )
		{
			// Typed as MaterialMapImpl because the ref parameter of base.readMaterial needs that
			// exact type; the as-cast reaches sdnfName.
			MaterialMapImpl retVal = new SdnfMaterialMap() ;

		    foreach (XmlNode matrlNode in _src.ChildNodes)
		    {
		        XmlElement matrlElem = matrlNode as XmlElement ;
		        if (null != matrlElem)
		        {
		            if (matrlElem.Name == "SdnfName")
		            {
		                (retVal as SdnfMaterialMap).sdnfName = matrlElem.InnerText ;
		                // The first SdnfName child wins, and later ones are ignored.
		                break ;
		            }
		        }
		    }

		    base.readMaterial( _src, ref retVal );

		    return retVal ;
		}

		private CrossSectionMapImpl readCrossSection( XmlElement _src )
		{
		    // Uses the same pattern as readMaterial: the base-typed variable satisfies the ref
		    // parameter.
		    CrossSectionMapImpl retVal = new SdnfCrossSection() ;

		    foreach (XmlNode cssNode in _src.ChildNodes)
		    {
		        XmlElement cssElem = cssNode as XmlElement ;
		        if (cssElem != null)
		        {
		            if (cssElem.Name == "SdnfName")
		            {
		                (retVal as SdnfCrossSection).sdnfName = cssElem.InnerText ;
		                break ;
		            }
		        }   
		    }

		    base.readCrossSection( _src, ref retVal );

		    return retVal ;
		}

		private XmlElement writecrossSection( CrossSectionMapImpl _css )
		{
		    DBCCond.Require (_css != null, "Invalid object") ;
		    DBCCond.Require (_css is SdnfCrossSection, "Invalid object") ;

		    XmlElement cssElem = m_doc.CreateElement( "CrossSection" ) ;
		    XmlElement sdnfElem = m_doc.CreateElement( "SdnfName" ) ;

		    sdnfElem.InnerText = (_css as SdnfCrossSection).sdnfName ;

		    // The common children come first and SdnfName last: EsaSectionName, EsaCatalogName,
		    // EsaCatalogId, SdnfName.
		    base.writeCrossSetion (_css, cssElem) ;
		    cssElem.AppendChild (sdnfElem);

		    return cssElem ;
		}

		/// <summary>
		/// Overloads the base two-argument writeMaterial. It creates the Material element, lets the
		/// base write id, EsaMaterial and EsaCatalogId, then appends SdnfName.
		/// </summary>
		private XmlElement writeMaterial( MaterialMapImpl _mtrl )
		{
		    DBCCond.Require (_mtrl != null, "Invalid object") ;
		    DBCCond.Require (_mtrl is SdnfMaterialMap, "Invalid object") ;
		    
		    XmlElement mtrlElem = m_doc.CreateElement( "Material" ) ;
		    XmlElement sdnfElem = m_doc.CreateElement( "SdnfName");
		    
		    sdnfElem.InnerText = (_mtrl as SdnfMaterialMap).sdnfName ;
		    
		    base.writeMaterial( _mtrl, mtrlElem ) ;
		    mtrlElem.AppendChild( sdnfElem ) ;
		    
		    return mtrlElem ;
		}
	}
}
