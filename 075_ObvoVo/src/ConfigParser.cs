/*
 * Reads and writes the XML configuration file that holds the two mapping file paths of a
 * Configuration.ConfigData. read loads the file, expects a Configuration root element, and passes
 * each MappingInfo child to parseMapInfo, which copies the file attribute of the CssMap and
 * MtrlMap children. write builds the same Configuration/MappingInfo/CssMap/MtrlMap tree from the
 * data and saves it to the path given to the constructor.
 */
namespace ObvoVo
{
    using System;
    using System.Text;
    using System.Xml;
    using WELBENEX.Tools.DBC;
   
    class ConfigParser
   {
      private const String CFG_CONFIGURATION_NAME = "Configuration";
      private const String CFG_MAPPING_NAME = "MappingInfo";
      private const String CFG_LOGGER_NAME = "Logger";
      private const String CFG_CSSMAP_NAME = "CssMap";
      private const String CFG_MTRLMAP_NAME = "MtrlMap";
      private const String CFG_FILE_ATTR = "file";

      private readonly String m_cfgFileName;

      public ConfigParser(String _cfgFileName)
      {
         m_cfgFileName = _cfgFileName;
      }

      public void read(ref Configuration.ConfigData _cfg)
      {
         DBCCond.Require(m_cfgFileName != null, "Incorrect init");
   
         XmlDocument doc = new XmlDocument();
         // With no resolver set, Load does not fetch external DTDs or entities that the file
         // refers to.
         doc.XmlResolver = null;
         doc.Load(m_cfgFileName);

         XmlElement root = doc.DocumentElement;
         DBCCond.Invariant(root.Name == CFG_CONFIGURATION_NAME, "Incorect configuration");
   
         XmlNodeList nl = root.ChildNodes;
   
         // Only direct children of the root are visited. Text and comment nodes fail the
         // XmlElement cast and are skipped, and elements with any other name are ignored.
         for (Int32 i = 0; i < nl.Count; ++i)
         {
            XmlElement elem = nl.Item(i) as XmlElement;
            if(null != elem)
            {
               if (elem.Name == CFG_MAPPING_NAME)
               {
                  parseMapInfo(elem, ref _cfg);
               }
               else if (elem.Name == CFG_LOGGER_NAME)
               {
                  parseLogger(elem, ref _cfg);        
               }
            }
         }
      }

      public void write(Configuration.ConfigData _cfg)
      {
         XmlDocument doc = new XmlDocument();
         doc.CreateXmlDeclaration("1.0", Encoding.Unicode.HeaderName, null);

         XmlElement configuration = doc.CreateElement(CFG_CONFIGURATION_NAME);

         // The mapping element is added to the root before the root is attached to the document,
         // so the saved file holds a single Configuration element.
         writeMapInfo(doc, _cfg, ref configuration);
     
         doc.AppendChild(configuration);
         doc.Save(m_cfgFileName);
      }
      #region prviate methods

      private void writeMapInfo(XmlDocument _doc, Configuration.ConfigData _src, ref XmlElement _dst)
      {
         DBCCond.Require(_dst.Name == CFG_CONFIGURATION_NAME, "Incorrect tag");

         XmlElement mapInfo = _doc.CreateElement(CFG_MAPPING_NAME);  

         XmlElement cssMap = _doc.CreateElement(CFG_CSSMAP_NAME);
         cssMap.SetAttribute(CFG_FILE_ATTR, _src.cssMapFile);
         mapInfo.AppendChild(cssMap);

         XmlElement mtrlMap = _doc.CreateElement(CFG_MTRLMAP_NAME);
         mtrlMap.SetAttribute(CFG_FILE_ATTR, _src.mtrlMapFile);
         mapInfo.AppendChild(mtrlMap);

         _dst.AppendChild(mapInfo);
      }

      private void parseMapInfo(XmlElement _src, ref Configuration.ConfigData _dst)
      {
         DBCCond.Require(_src.Name == CFG_MAPPING_NAME, "Incorect tag");
         // A MappingInfo element with no children is rejected by this precondition rather than
         // quietly leaving both paths unset.
         DBCCond.Require(_src.HasChildNodes, "Empty tag");
       
         XmlNodeList nl = _src.ChildNodes;

         for (Int32 i = 0; i < nl.Count; ++i)
         {
            XmlElement elem = nl.Item(i) as XmlElement;
            if (null != elem)
            {
               // When several CssMap or MtrlMap elements appear, each later one overwrites the
               // earlier value, so the last one wins. A mapping element that lacks one of them
               // leaves that property as it was.
               if (elem.Name == CFG_CSSMAP_NAME)
               {
                  _dst.cssMapFile = elem.GetAttribute(CFG_FILE_ATTR);
               }
               else if (elem.Name == CFG_MTRLMAP_NAME)
               {
                  _dst.mtrlMapFile = elem.GetAttribute(CFG_FILE_ATTR);
               }
            }
         }
      }

      private void parseLogger(XmlElement _src, ref Configuration.ConfigData _dst)
      {
         DBCCond.Require(_src.Name == CFG_LOGGER_NAME, "Incorect tag");
      }
      #endregion
   }
}
