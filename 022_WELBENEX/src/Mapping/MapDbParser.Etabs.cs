/*
 * Reads and writes the cross-section and material sections of an ETABS mapping database held in
 * the inherited document. Reading collects CrossSection and Material elements into lists of
 * EtabsCrossSection and EtabsMaterialMap. Cross sections get their EtabsName here and their common
 * fields from MapDbParser. Writing builds the same elements and appends each section under the
 * Database element, so writeMapDbDetails must already have created that element.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml ;
using System.Xml.Schema ;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Mapping
{
	/// <summary>
	/// Parser for ETABS mapping databases. It reads and writes cross sections and materials.
	/// </summary>
	public class EtabsMapParser : MapDbParser
	{
		public EtabsMapParser()
		{
		}

		public EtabsMapParser( string _file )
			: base (_file)
		{
		}

		public EtabsMapParser( Stream _stream )
			: base (_stream)
		{
		}
		
		/// <summary>
		/// Takes only element children named CrossSection and skips comments, whitespace and other
		/// tags; with no CrossSectionsMapping section the list is empty. A CrossSection without a
		/// numeric id attribute makes the base reader throw, which ends the whole read.
		/// </summary>
		public List<CrossSectionMapImpl> readCssContainer ()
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
		                    CrossSectionMapImpl cssItem = readCrossSection( srcElem ) ;
		                    dstCssList.Add (cssItem) ;
		                }
		            }
		        }
		    }

			return dstCssList ;
		}

		/// <summary>
		/// Applies the same filtering as readCssContainer to Material elements under
		/// MaterialsMapping.
		/// </summary>
		public List<MaterialMapImpl> readMtrlContainer ()
		{
			List<MaterialMapImpl> dstMtrlList = new List<MaterialMapImpl>() ;
			XmlElement mtrlMappingElement = m_doc.SelectSingleNode ("Database/MaterialsMapping") as XmlElement ;

			if (null != mtrlMappingElement)
			{
				foreach (XmlNode srcNode in mtrlMappingElement.ChildNodes)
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
		/// Every item must be an EtabsCrossSection. An empty list appends nothing, so no empty
		/// CrossSectionsMapping element appears; otherwise the Database element must already exist,
		/// because the final append is made on it.
		/// </summary>
		public void writeCssContainer (List<CrossSectionMapImpl> _cssList)
		{
		    DBCCond.Require (_cssList != null, "Invalid object") ;
		    
		    XmlElement dstDBElem = m_doc.SelectSingleNode ("Database") as XmlElement ;
		    XmlElement dstCssRoot = m_doc.CreateElement ("CrossSectionsMapping") ;
		    if (_cssList.Count > 0)
		    {
		        XmlElement dstElem = null ;
		        
		        for (int i = 0 ; i < _cssList.Count ; ++i)
		        {
		            dstElem = writecrossSection (_cssList[i]) ;
		            dstCssRoot.AppendChild (dstElem) ;
		        }

		        dstDBElem.AppendChild (dstCssRoot);
		    }
		}
		
		/// <summary>
		/// Writes the common fields of each material, as readMtrlContainer reads them; an empty list
		/// adds no MaterialsMapping.
		/// </summary>
		public void writeMtrlContainer (List<MaterialMapImpl> _mtrlList)
		{
		    DBCCond.Require (_mtrlList != null, "Invalid object") ;

		    XmlElement dstDBElem = m_doc.SelectSingleNode ("Database") as XmlElement ;
		    XmlElement dstMtrlRoot = m_doc.CreateElement ("MaterialsMapping") ;
		    foreach (MaterialMapImpl mtrl in _mtrlList)
		    {
		        XmlElement mtrlElem = m_doc.CreateElement ("Material") ;
		        base.writeMaterial (mtrl, mtrlElem) ;
		        dstMtrlRoot.AppendChild (mtrlElem) ;
		    }
		    if (_mtrlList.Count > 0)
		    {
		        dstDBElem.AppendChild (dstMtrlRoot) ;
		    }
		}

		// ********************   PRIVATE SECTION   ***************************
		private MaterialMapImpl readMaterial ( XmlElement _src )
		{
		    // Only the common fields are filled; etabsName and type of the new EtabsMaterialMap
		    // stay empty.
		    MaterialMapImpl retVal = new EtabsMaterialMap() ;

			base.readMaterial (_src, ref retVal) ;

			return retVal ;
		}

		private CrossSectionMapImpl readCrossSection( XmlElement _src )
		{
		    
		    // Declared as the base type because a ref argument must match the parameter type
		    // exactly; the as-cast below recovers the subclass.
		    CrossSectionMapImpl retVal = new EtabsCrossSection () ;
		    
		    foreach (XmlNode cssNode in _src.ChildNodes)
		    {
		        XmlElement cssElem = cssNode as XmlElement ;
		        if (cssElem != null)
		        {
		            if (cssElem.Name == "EtabsName")
		            {
		                (retVal as EtabsCrossSection).etabsName = cssElem.InnerText ;
		                // Only the first EtabsName child is used.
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
		    DBCCond.Require (_css is EtabsCrossSection, "Invalid object") ;

		    XmlElement cssElem = m_doc.CreateElement( "CrossSection" ) ;
		    XmlElement etabsElem = m_doc.CreateElement( "EtabsName" ) ;

		    etabsElem.InnerText = (_css as EtabsCrossSection).etabsName ;

		    
		    // The common children come first and EtabsName is appended last, giving
		    // EsaSectionName, EsaCatalogName, EsaCatalogId, EtabsName.
		    base.writeCrossSetion(_css, cssElem) ;
		    cssElem.AppendChild (etabsElem);
		    
		    return cssElem ;
		}
	}
}
