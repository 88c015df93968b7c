/*
 * Reads summary data from a mapping XML file: the version attribute of the first DatabaseDetail,
 * the text of the first Name, the dbType of the first Type, and a count of Material or
 * CrossSection elements. The flag picks which half of QuickInfoMapDb is filled; the other half is
 * left untouched. Any failure fills the chosen half with "--".
 */
using System;
using System.Xml;

namespace WELBENEX.Mapping
{
    public class QuickInfoMapLoader
    {
        private const String DATABASE_DETAIL_TAG = "DatabaseDetail";
        private const String NAME_TAG = "Name";
        private const String TYPE_TAG = "Type";

        private const String TYPEDB_ATR = "dbType";
        private const String VERSION_ATR = "version";

        private const String CSSQUERY = "CrossSection";
        private const String MTRLQUERY = "Material";

        public QuickInfoMapLoader()
        {
        }

        public QuickInfoMapDb getInfo(String _mapFileName, Boolean _useMaterialQuery)
        {
            Boolean noValues = false;
            QuickInfoMapDb toInfoMap = new QuickInfoMapDb();

            try
            {
                String mapVersion = "", mapName = "", mapType = "", mapCount = "";

                XmlDocument docMap = new XmlDocument();
                docMap.Load(_mapFileName);

                // A missing tag makes Item(0) null, so the member access throws; the general catch
                // then turns that into placeholders.
                mapVersion = ((XmlElement)docMap.GetElementsByTagName(DATABASE_DETAIL_TAG).Item(0)).GetAttribute(VERSION_ATR);
                mapName = ((XmlElement)docMap.GetElementsByTagName(NAME_TAG).Item(0)).InnerText;
                mapType = ((XmlElement)docMap.GetElementsByTagName(TYPE_TAG).Item(0)).GetAttribute(TYPEDB_ATR);

                // GetElementsByTagName searches the whole document, so the count includes every
                // element with that tag at any depth; three Material elements with the flag set
                // give "3".
                if (_useMaterialQuery)
                {
                    mapCount = docMap.GetElementsByTagName(MTRLQUERY).Count.ToString();
                }
                else mapCount = docMap.GetElementsByTagName(CSSQUERY).Count.ToString();

                if (_useMaterialQuery)
                {
                    toInfoMap.m_mapMtrlName = mapName;
                    toInfoMap.m_mapMtrlType = mapType;
                    toInfoMap.m_mapMtrlVersion = mapVersion;
                    toInfoMap.m_mapMtrlCount = mapCount;
                }
                else
                {
                    toInfoMap.m_mapCssName = mapName;
                    toInfoMap.m_mapCssType = mapType;
                    toInfoMap.m_mapCssVersion = mapVersion;
                    toInfoMap.m_mapCssCount = mapCount;
                }
            }
            catch (XmlException)
            {
                // Malformed XML and any other error, such as a missing file, are handled the same
                // way.
                noValues = true;
            }
            catch (Exception)
            {
                noValues = true;
            }

            // On failure all four fields of the chosen half become "--", so callers see either all
            // read values or none.
            if (noValues)
            {
                if (_useMaterialQuery)
                {
                    toInfoMap.m_mapMtrlName = "--";
                    toInfoMap.m_mapMtrlType = "--";
                    toInfoMap.m_mapMtrlVersion = "--";
                    toInfoMap.m_mapMtrlCount = "--";
                }
                else
                {
                    toInfoMap.m_mapCssName = "--";
                    toInfoMap.m_mapCssType = "--";
                    toInfoMap.m_mapCssVersion = "--";
                    toInfoMap.m_mapCssCount = "--";
                }
            }

            return toInfoMap;
        }
    }
}
