/*
 * Implements the shared XML format for mapping databases. It loads a document from a file or
 * stream, reads and writes the DatabaseDetail header, and reads and writes the common fields of
 * CrossSection and Material elements. Subclass parsers call the protected readers and writers
 * around their own name element. Fractional numbers go through m_numFormat, so files use a dot
 * separator whatever the current culture. XML parse errors during loading are stored rather than
 * thrown and can be fetched with getLastError.
 */
using System;
using System.Xml ;
using System.Xml.Schema ;
using System.Text ;
using System.IO ;
using WELBENEX.Tools.DBC;

using log4net;

namespace WELBENEX.Mapping
{
	public class MapDbParser : CommonMapParser
	{
		/// <summary>
		/// A new empty document gets a version 1.0 declaration that names UTF-16 as its encoding;
		/// writeMapDbDetails adds the root later.
		/// </summary>
		public MapDbParser():base( new XmlDocument())
		{
			init () ;
			m_doc.AppendChild (m_doc.CreateXmlDeclaration( "1.0", Encoding.Unicode.HeaderName, null )) ;
			
		}

		public MapDbParser( string _file ) : base( new XmlDocument () )
		{
		    init () ;
		    LoadFile ( _file ) ;
		}

		public MapDbParser( Stream _stream ) : base( new XmlDocument () )
		{
		    init () ;
		    LoadStream( _stream ) ;
		}
		
		/// <summary>
		/// Every constructor calls this before loading, so m_numFormat is set before readDetail or
		/// writeDetail use it. A dot decimal separator with an empty group separator means 1234.5
		/// is written and read as "1234.5".
		/// </summary>
		public void init ()
		{
		    m_numFormat.NumberDecimalSeparator = "." ;
		    m_numFormat.NumberGroupSeparator = "" ;
		}

		/// <summary>
		/// A null resolver keeps XmlDocument from fetching external DTDs or entities while loading.
		/// Only XmlException is caught and stored in m_error, so a missing file or an IO error
		/// still propagates. A later successful load does not clear m_error.
		/// </summary>
		public void LoadFile( string _file )
		{
			DBCCond.Require ( _file.Length > 0, "Invalid file name." ) ;
		    try
		    {
		        m_doc.XmlResolver = null ;
		        m_doc.Load ( _file ) ;
		    }
		    catch (XmlException e)
		    {
		        m_error = e ;
		    }
		}

		/// <summary>
		/// Handles errors the same way as LoadFile, reading from the given stream.
		/// </summary>
		public void LoadStream ( Stream _stream )
		{
		    DBCCond.Require (_stream != null, "Invalid stream") ;
		    try
		    {
		        m_doc.XmlResolver = null ;
		        m_doc.Load (_stream) ;
		    }
		    catch (XmlException e)
		    {
		        m_error = e ;
		    }
		}

		/// <summary>
		/// Throws XmlException when Database/DatabaseDetail is absent; when the element is present
		/// but malformed, readDetail's null is returned instead.
		/// </summary>
		public MapDbDetail getDetails ()
		{
		    XmlElement detailElement = m_doc.SelectSingleNode ("Database/DatabaseDetail") as XmlElement ;
		    MapDbDetail dbDetails = null ;
		    
		    if (detailElement != null)
		    {
		        dbDetails = readDetail( detailElement ) ;
		    }
		    else
		    {
		        dbDetails = null ;
		        // NOTE: Not DB details present
		        throw new XmlException("DB Details is not found in XML") ;
		    }

		    return dbDetails ;
		}
		
		/// <summary>
		/// Starts the document's Database root with its DatabaseDetail child. It must run before
		/// the container writers, which look up Database, and only on a document without a root
		/// element, since XmlDocument allows just one.
		/// </summary>
		public void writeMapDbDetails (MapDbDetail _detail)
		{
		    DBCCond.Require( _detail != null, "Invalid detail object") ;
		    
		    XmlElement rootElem     = m_doc.CreateElement ("Database") ;
		    XmlElement detailsElem  = m_doc.CreateElement ("DatabaseDetail") ;
		    
		    writeDetail (_detail, detailsElem) ;
		    rootElem.AppendChild (detailsElem) ;
		    m_doc.AppendChild (rootElem) ;
		}
		
		/// <summary>
		/// Returns the last XmlException caught by LoadFile or LoadStream, or null if none has
		/// occurred.
		/// </summary>
		public XmlException getLastError () { return m_error ;}

		// ************** PROTECTED SECTION *************
		protected override MapDbDetail readDetail ( XmlElement _src )
		{
		    DBCCond.Require (_src != null, "can't be null") ;
		    DBCCond.Require (_src.Name == "DatabaseDetail", "Incorrect element") ;
		    
		    MapDbDetail platFormDetail = null ;
		    
		    try {
		        
		        // GetAttribute returns an empty string for a missing attribute, which
		        // Convert.ToUInt32 rejects with FormatException, so a header without id or version
		        // yields null.
		        uint    id      = Convert.ToUInt32(_src.GetAttribute ("id")) ;
		        uint    version = Convert.ToUInt32 (_src.GetAttribute ("version")) ;
		        string  name    = "";
		        MappingDbType type = MappingDbType.USER ;
		        
		        // Stays null when there is no Application child; MapDbDetail then gets a null
		        // application and appType EMPTY.
		        string  app     = null ;
		        double  appMinV = 0.0 ;
		        double  appMajV = 0.0 ;

		        XmlNodeList detailsList = _src.ChildNodes ;
		        for (int i = 0 ; i < detailsList.Count ; ++i)
		        {
		            XmlNode node = detailsList.Item (i) ;
		            if ("Name" == node.Name)
		            {
		                name = node.InnerText ;
		            }
		            else if ("Type" == node.Name)
		            {
		                // Only the exact text "master" makes a MASTER database; anything else is
		                // USER.
		                string valType = (node as XmlElement).GetAttribute ("dbType") ;
		                if ("master" == valType)
		                {
		                    type = MappingDbType.MASTER ;
		                }
		                else
		                {
		                    type = MappingDbType.USER ;
		                }
		            }
		            else if ("Application" == node.Name)
		            {
		                XmlElement aplElem = node as XmlElement ;
		                
		                app = node.InnerText ;
		                // A missing or non-numeric version throws FormatException; both versions
		                // then fall back to 0.0.
		                try
		                {
		                    appMajV = Convert.ToDouble (aplElem.GetAttribute ("majorVersion"), m_numFormat );
		                    appMinV = Convert.ToDouble (aplElem.GetAttribute ("minorVersion"), m_numFormat ) ;
		                }
		                catch (FormatException e)
		                {
		                    m_looger.Error ("Conversion failed", e) ;
		                    appMajV = 0.0 ;
		                    appMinV = 0.0 ;
		                }
		            }
		        } // loop

		        // For example, an Application element with text ETABS, majorVersion 2.5 and
		        // minorVersion 1 gives app "ETABS", appMajV 2.5 and appMinV 1.0, and the
		        // constructor derives appType ETABS.
		        platFormDetail = new MapDbDetail (id, name, version, type, app, appMinV, appMajV ) ;
		    }
		    catch (System.Exception e)
		    {
		        DBCCond.Invariant (false, "Exception") ;
		        m_looger.Fatal ("Read detail is failed.", e) ;
		        platFormDetail = null ;
		    }

		    return platFormDetail ;

		}

		/// <summary>
		/// Fills only the common fields of an existing subclass instance and leaves its own name to
		/// the caller. The id attribute is required: a missing or non-numeric id throws
		/// FormatException, which is not caught here. Unknown children are ignored.
		/// </summary>
		protected override void readCrossSection ( XmlElement _src, ref CrossSectionMapImpl _crossSection )
		{
		    DBCCond.Require (_src.Name == "CrossSection", "Invalid tag") ;
		    string attr = null ;

		    attr = _src.GetAttribute ("id") ;
		    _crossSection.id = Convert.ToUInt32 (attr) ;
		    
		    foreach (XmlNode node in _src.ChildNodes )
		    {
		        XmlElement child = node as XmlElement ;
		        if (child != null)
		        {
		            if (child.Name == "EsaSectionName")
		            { 
		                _crossSection.esaSectionName = child.InnerText ;
		            }
		            else if (child.Name == "EsaCatalogName")
		            {
		                // The EsaCatalogName text goes into esaCatalogId, and the numeric
		                // EsaCatalogId text goes into esaCatalogItem.
		                _crossSection.esaCatalogId = child.InnerText ;
		            }
		            else if (child.Name == "EsaCatalogId")
		            {
		                attr = child.InnerText ;
		                _crossSection.esaCatalogItem = Convert.ToInt32 (attr) ;
		            }
		            else if (child.Name == "MaterialType")
		            {
		                // Unlike the material reader, the cross-section type comes from a type
		                // attribute, not from the element text.
		                _crossSection.materialType = child.GetAttribute ("type") ;
		            }
		        }
		    }
		}
		
		/// <summary>
		/// Follows the same scheme as readCrossSection for Material elements. EsaCatalogId must
		/// parse as Int32, and NationalCode and MaterialType are taken from the element text.
		/// </summary>
		protected override void readMaterial ( XmlElement _src, ref MaterialMapImpl _mtrl )
		{
		    DBCCond.Require (_src.Name == "Material", "Invalid tag") ;
		    string attr = null ;
		    attr = _src.GetAttribute ("id") ;
		    _mtrl.id = Convert.ToUInt32 (attr) ;
		    
		    foreach (XmlNode node in _src.ChildNodes)
		    {
		        XmlElement child = node as XmlElement ;
		        if (child != null)
		        {
		            if (child.Name == "EsaMaterial")
		            {
		                _mtrl.esaMaterial = child.InnerText ;
		            }
		            else if (child.Name == "EsaCatalogId")
		            {
		                attr = child.InnerText ;
		                _mtrl.esaCatalogId = Convert.ToInt32(attr) ;
		            }
		            else if (child.Name == "NationalCode")
		            {
		                _mtrl.nationalCode = child.InnerText ;
		            }
		            else if (child.Name == "MaterialType")
		            {
		                _mtrl.materialType = child.InnerText ;
		            }
		        }
		    }
		}

		/// <summary>
		/// Writes id and version as attributes, then the Name, Type and Application children in
		/// that order. The application versions use m_numFormat so readDetail can parse them back,
		/// e.g. 2.5 becomes "2.5".
		/// </summary>
		protected override void writeDetail ( MapDbDetail _detail, XmlElement _dst )
		{
		    DBCCond.Require (_detail != null, "Invalid detail object") ;
		    DBCCond.Require (_dst != null, "Invalid desination object") ;
		    DBCCond.Require (_dst.Name == "DatabaseDetail", "Invalid destination") ;
		    
		    _dst.SetAttribute ("id", _detail.id.ToString()) ;
		    _dst.SetAttribute ("version", _detail.version.ToString()) ;

		    XmlElement appElem = m_doc.CreateElement ("Application") ;
		    XmlElement nameElem = m_doc.CreateElement ("Name") ;
		    XmlElement typeElem = m_doc.CreateElement ("Type") ;

		    nameElem.InnerText = _detail.name ;
		    _dst.AppendChild (nameElem) ;
		    
		    // Written as readDetail reads it: "master" or "user" under "dbType".
		    typeElem.SetAttribute ("dbType", _detail.type.ToString().ToLowerInvariant()) ;
		    _dst.AppendChild (typeElem) ;
		    
		    appElem.SetAttribute ("majorVersion", _detail.appMajorVersion.ToString (m_numFormat )) ;
		    appElem.SetAttribute ("minorVersion", _detail.appMinorVersion.ToString (m_numFormat)) ;
		    appElem.InnerText =  _detail.application;
		    _dst.AppendChild (appElem);
		}

		/// <summary>
		/// Writes the id attribute and three children, mapping esaCatalogId back to EsaCatalogName
		/// and esaCatalogItem to EsaCatalogId; materialType has no element here.
		/// </summary>
		protected override void writeCrossSetion ( CrossSectionMapImpl _crossSection, XmlElement _dst )
		{
		    DBCCond.Require (_crossSection != null, "Invalid css object") ;
		    DBCCond.Require (_dst != null, "Invalid destination object") ;
		    DBCCond.Require (_dst.Name == "CrossSection", "Invalid destination object") ;
		    
		    XmlElement sectionNameElem = m_doc.CreateElement ("EsaSectionName") ;
		    XmlElement catalogNameElem = m_doc.CreateElement ("EsaCatalogName") ;
		    XmlElement catalogIdElem   = m_doc.CreateElement ("EsaCatalogId") ;
		    
		    sectionNameElem.InnerText = _crossSection.esaSectionName ;
		    catalogNameElem.InnerText = _crossSection.esaCatalogId ;
		    catalogIdElem.InnerText   = _crossSection.esaCatalogItem.ToString() ;
		    
		    _dst.SetAttribute ("id", _crossSection.id.ToString()) ;

		    _dst.AppendChild (sectionNameElem) ;
		    _dst.AppendChild (catalogNameElem) ;
		    _dst.AppendChild (catalogIdElem) ;
		}
		
		/// <summary>
		/// Writes the id attribute, EsaMaterial and EsaCatalogId; nationalCode and materialType
		/// have no element here.
		/// </summary>
		protected override void writeMaterial ( MaterialMapImpl _material, XmlElement _dst )
		{
		    DBCCond.Require (_material != null, "Invalid material object") ;
		    DBCCond.Require (_dst != null, "Invalid destination object") ;
		    DBCCond.Require (_dst.Name == "Material", "Invalid destination object") ;
		    
		    XmlElement materialNameElem = m_doc.CreateElement ("EsaMaterial") ;
		    XmlElement catalogIdElem    = m_doc.CreateElement ("EsaCatalogId") ;
		    materialNameElem.InnerText = _material.esaMaterial ;
		    catalogIdElem.InnerText    = _material.esaCatalogId.ToString() ;
		    
		    _dst.SetAttribute ("id", _material.id.ToString()) ;
		    
		    _dst.AppendChild (materialNameElem) ;
		    _dst.AppendChild (catalogIdElem);
		}

		/// <summary>
		/// Returns false without searching and leaves _retVal untouched; findMaterialMap behaves
		/// the same way.
		/// </summary>
		protected override bool findCrossSectionMap( CrossSectionMapImpl _crossSection, XmlNodeList _retVal )
		{
		    return false;
		}
		
		protected override bool findMaterialMap( MaterialMapImpl _material, XmlNodeList _retVal )
		{
		    return false;
		}

		// ********************* PRIVATE SECTION *********************
		private static readonly ILog m_looger = LogManager.GetLogger ("WELBENEX.SYSTEM") ;
		
		/// <summary>
		/// A per-instance format used for every double conversion in this class; init sets its
		/// separators.
		/// </summary>
		private readonly System.Globalization.NumberFormatInfo m_numFormat = new System.Globalization.NumberFormatInfo() ;
	}
}
