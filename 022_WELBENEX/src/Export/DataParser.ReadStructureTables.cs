using System;
using System.Collections.Generic;
using System.Resources;

using WELBENEX.Geometry;
using WELBENEX.Mapping;
using WELBENEX.Structure;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;
using WELBENEX.Structure.AddData;
using System.Xml;


namespace WELBENEX.Export
{
    /// <summary>
    /// Парсинг объектов модели
    /// </summary>
    sealed partial class DataParser : DefParser
    {
        /// <summary>
        /// Чтение таблицы узлов 
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readNodeTable(XmlElement _root)
        {
            // Each table reader checks the tag, finds the table definition from the GUID in its
            // "id" attribute and reads only "obj" rows. Header rows and other children are
            // skipped. A malformed id makes the Guid constructor throw.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            // If the definition's class id does not match the expected table, nothing is read and
            // only an error is logged. The rows of that table are then lost.
            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей узлов
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_NODE)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    // Every "obj" row becomes one node in the order of the document. Duplicate
                    // names are not checked here.
                    if (row.Name == "obj")
                    {
                        readNode(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_NODE)
            else
            {
                // The "B" format writes the class id in braces, which makes it easier to match in
                // the log.
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_NODE)
        }//void readNodeTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы поддержек в узлах 
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readSupportPointInNodeTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей поддержек в узлах
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_NODESUPPORT)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readNodeSupport(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_NODESUPPORT)
            else
            {
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_NODESUPPORT)
        }//void readSupportPointInNodeTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы балок 
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readBeamTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей балок
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_BEAM)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readBeam(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_BEAM)
            else
            {
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_BEAM)
        }//void readBeamTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы шарнира в узлах 
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readHingeTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей шарниров
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_HINGE)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readHinge(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_HINGE)
            else
            {
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_HINGE)
        }//void readHingeTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы шарнира на стержне
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readHinge2dMemberTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей шарниров на стержнях
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_HINGE2DMEMBERS)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readHinge2dMember(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_HINGE2DMEMBERS)
            else
            { 
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_HINGE2DMEMBERS)
        }//void readHinge2dMemberTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы поддержек на линии
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readLineSupportLineTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей поддержек на линии
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_LINESUPPORTLINE)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readLineSupportLine(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_LINESUPPORTLINE)
            else
            { 
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_LINESUPPORTLINE)
        }//void readLineSupportLineTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы поддержек в точках на стержн
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readPointSupportBeamTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей поддержек в точках на стержне
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_POINTONBEAMSUPPORT)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readPointSupportBeam(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_POINTONBEAMSUPPORT)
            else
            { 
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_POINTONBEAMSUPPORT)
        }//void readPointSupportBeamTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы поверхностей
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readSurfaceTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей поверхностей
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_SURFACE)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readSurface(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_SURFACE)
            else
            { 
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_SURFACE)
        }//void readSurfaceTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы подобластей
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readSubregionTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей подобластей
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_SUBREGION)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readSubregion(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_SUBREGION)
            else
            { 
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_SUBREGION)
        }//void readSubregionTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы галтелей балок
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readHaunchTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей галтелей
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_HAUNCH)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readHaunch(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_HAUNCH)
            else
            {
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_HAUNCH)
        }//void readHaunchTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы проемов
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readOpeningTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей проемов
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_OPENING)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readOpening(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_OPENING)
            else
            {
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_OPENING)
        }//void readOpeningTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы внутренних ребер
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readInternalEdgeTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей внутренних ребер
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_INTERNALEDGE)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readInternalEdge(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_INTERNALEDGE)
            else
            { 
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_INTERNALEDGE)
        }//void readInternalEdgeTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы поддержек на ребрах
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readLineSupportEdgeTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей поддержек на ребрах
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_LINESUPPORTEDGE)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readLineSupportEdge(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_LINESUPPORTEDGE)
            else
            { 
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_LINESUPPORTEDGE)
        }//void readLineSupportEdgeTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы местных систем
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readUcsTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей местных систем
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_UCS)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readUcs(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_UCS)
            else
            { 
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_UCS)
        }//void readUcsTable(XmlElement _root)

        /// <summary>
        /// Чтение таблицы этажей
        /// </summary>
        /// <param name="_root">Корневой xml-элемент соответствующий таблице</param>
        private void readStoreysTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String guidAttribute = _root.GetAttribute("id");

            DefTable tableDef = m_defProject.findTblById(new Guid(guidAttribute));

            //Проверяем что таблица является таблицей этажей
            if (tableDef.clsId == TortetraSymbolsDef.TABLE_STOREYS)
            {
                XmlNodeList rows = _root.ChildNodes;
                foreach (XmlNode row in rows)
                {
                    if (row.Name == "obj")
                    {
                        readStoreys(row as XmlElement, tableDef);
                    }
                    else
                    {
                        if (row.Name == "h")
                        {
                            //например если таблица пуста
                        }
                    }
                }
            }//if(tableDef.clsId == TortetraSymbolsDef.TABLE_STOREYS)
            else
            {
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tableDef.clsId.ToString("B")));
            }// else if(tableDef.clsId == TortetraSymbolsDef.TABLE_STOREYS)
        }//void readStoreysTable(XmlElement _root)

        /// <summary>
        /// Парсинг информации о проекте
        /// </summary>
        /// <exception cref="WELBENEX.Tools.DBC.DBCException">Не прошла проверка по контракту</exception>
        /// <param name="_src">Корневой xml-элемент соответствующий объекту проекта</param>
        /// <param name="_def">Описание объекта проекта</param>
        private void readProjectInfo(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");

            foreach (object node in _src.ChildNodes)
            {
                XmlElement val = node as XmlElement;

                if (val == null)
                {
                    continue;
                }

                // Child tags are a letter followed by the property index, for example "p3" gives
                // 3. A tag without digits after the first character makes Convert throw.
                int index = Convert.ToInt32(val.Name.Remove(0, 1));

                DefProperty def = _def.getPropByIndex(index);

                //Проверяем о какой информации идет речь прволжения int
                if (def.id == TortetraSymbolsDef.P_PROJECT_PROP)
                {
                    // Properties not listed here are ignored. A repeated property overwrites the
                    // earlier value.
                    m_data.project = val.GetAttribute("v");
                }
                else
                {
                    if (def.id == TortetraSymbolsDef.P_PRJDESCRIPTION_PROP)
                    {
                        m_data.description = val.GetAttribute("v");
                    }
                    else
                    {
                        if (def.id == TortetraSymbolsDef.P_PRJFILEPATH_PROP)
                        {
                            m_data.filePath = val.GetAttribute("v");
                        }
                        else
                        {
                            if (def.id == TortetraSymbolsDef.P_PRJFILENAME_PROP)
                            {
                                m_data.fileName = val.GetAttribute("v");
                            }
                            else
                            {
                                if (def.id == TortetraSymbolsDef.P_PART_PROP)
                                {
                                    m_data.part = val.GetAttribute("v");
                                }
                                else
                                {
                                    if (def.id == TortetraSymbolsDef.P_AUTHOR_PROP)
                                    {
                                        m_data.author = val.GetAttribute("v");
                                    }
                                    else
                                    {
                                        if (def.id == TortetraSymbolsDef.P_DATE_PROP)
                                        {
                                            m_data.date = val.GetAttribute("v");
                                        }
                                        else
                                        {
                                            if (def.id == TortetraSymbolsDef.P_ESA_NATIONCODE_PROP)
                                            {
                                                m_data.nationalCode = val.GetAttribute("v");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }//void  readProjectInfo(XmlElement _src, DefTable _def)

        /// <summary>
        /// Парсинг узла
        /// </summary>
        /// <exception cref="WELBENEX.Tools.DBC.DBCException">Не прошла проверка по контракту</exception>
        /// <param name="_src">Корневой xml-элемент соответствующий объекту узла</param>
        /// <param name="_def">Описание объекта узла</param>
        private void readNode(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            // This only checks that the table defines a name property. An object that leaves its
            // name out is still added, with a null name.
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");

            // Данные узла
            String m_name = null;
            // Coordinates that are missing from the object stay at 0.0.
            Double m_x     = 0.0;
            Double m_y     = 0.0; // Координаты узла
            Double m_z     = 0.0;

            //Проходим по корневому элементу
            foreach (object node in _src.ChildNodes)
            {
                XmlElement val = node as XmlElement;

                if (val == null)
                {
                    continue;
                }

                int index = Convert.ToInt32(val.Name.Remove(0, 1));

                DefProperty def = _def.getPropByIndex(index);

                //Проверяем о какой информации идет речь прволжения int
                if (def.id == TortetraSymbolsDef.NAME_PROP)
                {
                    // Считываем имя узла
                    m_name = val.GetAttribute("v");
                }
                else
                {
                    if (def.id == TortetraSymbolsDef.P_ESA_COORDX_PROP)
                    {
                        // Считываем координату Х узла
                        m_x = parseDoubleString(val.GetAttribute("v"));
                    }
                    else
                    {
                        if (def.id == TortetraSymbolsDef.P_ESA_COORDY_PROP)
                        {
                            // Считываем координату Y узла
                            m_y = parseDoubleString(val.GetAttribute("v"));
                        }
                        else
                        {
                            if (def.id == TortetraSymbolsDef.P_ESA_COORDZ_PROP)
                            {
                                // Считываем координату Z узла
                                m_z = parseDoubleString(val.GetAttribute("v"));
                            }
                        }
                    }
                }
            }//foreach(object node in _src.ChildNodes)

            // Добавляем узел в список узлов
            m_data.nodes.Add(new Node(m_name, m_x, m_y, m_z));
        }//void readNode(XmlElement _src, DefTable _def)

        /// <summary>
        /// Парсинг слоя
        /// </summary>
        /// <exception cref="WELBENEX.Tools.DBC.DBCException">Не прошла проверка по контракту</exception>
        /// <param name="_src">Корневой xml-элемент соответствующий объекту слоя</param>
        /// <param name="_def">Описание объекта слоя</param>
        private void readLayer(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            String m_name = "";
            Boolean m_structOnly = false; // Флаг "Structural model only"
            Boolean m_current = false; // Флаг "Current used activity"

            //Проходим по корневому элементу
            foreach (object node in _src.ChildNodes)
            {
                XmlElement val = node as XmlElement;

                if (val == null)
                {
                    continue;
                }

                int index = Convert.ToInt32(val.Name.Remove(0, 1));

                DefProperty def = _def.getPropByIndex(index);

                //Проверяем о какой информации идет речь прволжения int
                if (def.id == TortetraSymbolsDef.NAME_PROP)
                {
                    // Считываем имя слоя
                    m_name = val.GetAttribute("v");

                    // Проверка на длину имени слоя
                    if (m_name.Length > 8)
                    {
                        Report.Warn(1, m_resManager.GetString("MAX_LENGTH_LAYER_NAME", Configurator.m_welbenexCulture), m_name);

                        m_name = m_name.Substring(0, 8);
                    }
                }
                else
                {
                    if (def.id == TortetraSymbolsDef.P_STRUCTALMODELONLY_PROP)
                    {
                        // Only the string "1" sets the flag; any other value clears it.
                        m_structOnly = (val.GetAttribute("v") == "1");
                    }
                    else
                    {
                        if (def.id == TortetraSymbolsDef.P_CURRENTUSEDACTIVITY_PROP)
                        {
                            m_current = (val.GetAttribute("v") == "1");
                        }
                    }
                }
            }//foreach(object node in _src.ChildNodes)

            m_data.layers.Add(new Layer(m_name, m_structOnly, m_current));
        }//void readLayer(XmlElement _src, DefTable _def)

        /// <summary>
        /// Парсинг материала
        /// </summary>
        /// <exception cref="WELBENEX.Tools.DBC.DBCException">Не прошла проверка по контракту</exception>
        /// <param name="_src">Корневой xml-элемент соответствующий объекту материала</param>
        /// <param name="_def">Описание объекта материала</param>
        private void readMaterial(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_MATERIAL_TYPE_PROP) != -1, "Table didn't content nesesery property");

            String materialName = null;      // Имя материала
            String materialType = null;      // Тип материала (дерево дерево/металл/не определенный)

            Material mat;

            foreach (object node in _src.ChildNodes)
            {
                XmlElement nodeElem = node as XmlElement;

                if (nodeElem == null)
                {
                    continue;
                }

                int index = Convert.ToInt32(nodeElem.Name.Remove(0, 1));

                DefProperty def = _def.getPropByIndex(index);

                // Проверяем какая иформация о материале
                if (def.id == TortetraSymbolsDef.NAME_PROP)
                {
                    // Имя материала
                    materialName = nodeElem.GetAttribute("v");
                }
                else
                {
                    if (def.id == TortetraSymbolsDef.P_ESA_MATERIAL_TYPE_PROP)
                    {
                        // тип материала
			            materialType = nodeElem.GetAttribute("v");
		            }
	            }

                // The first pass stops as soon as both name and type are known, because the
                // constructor and the type setter need only these two values.
                if ((materialName != null) && (materialType != null))
                {
                    break;
                }
            }

            // The material starts as Other, and the type string read above is applied after
            // construction. If the object has no type child, null is passed to the setter.
            mat = new Material(materialName, Material.MaterialType.Other);

            mat.esaMaterial = materialName;
            // The catalog id comes from the object's own "id" attribute, not from a property
            // child. Cross-sections later match materials on this value together with the name.
            mat.esaCatalogId = Convert.ToInt32(_src.GetAttribute("id"), m_numFormat);

            mat.setMaterialTyprString(materialType);

            // Дополняем данными 
            foreach (object node in _src.ChildNodes)
            {
                XmlElement nodeElem = node as XmlElement;

                if (nodeElem == null)
                { 
                    continue;
                }

                int index = Convert.ToInt32(nodeElem.Name.Remove(0, 1));

                DefProperty def = _def.getPropByIndex(index);

                //Проверяем какая иформация о материале
                if (def.id == TortetraSymbolsDef.P_THERMAL_EXPANSION_PROP)//численный параметр
                {
                    // Тепловое расширение
                    mat.thermaExpansion = parseDoubleString(nodeElem.GetAttribute("v"));
                }
                else
                {
                    if ((def.id == TortetraSymbolsDef.P_UNIT_MASS_PROP))//численный параметр
                    {
                        // Единичная масса
                        mat.unitMass = parseDoubleString(nodeElem.GetAttribute("v"));
                    }
                    else
                    {
                        if (def.id == TortetraSymbolsDef.P_E_MODULUS_PROP)//численный параметр
                        {
                            // Модуль Юнга
                            mat.eModulus = parseDoubleString(nodeElem.GetAttribute("v"));
                        }
                        else
                        {
                            if (def.id == TortetraSymbolsDef.P_POISSON_COEFF_PROP)//численный параметр
                            {
                                // Коэффицент Пуассона
                                mat.poissonCoeff = parseDoubleString(nodeElem.GetAttribute("v"));
                            }
                            else
                            {
                                if (def.id == TortetraSymbolsDef.P_INDEPENDENT_G_PROP)
                                {
                                    // независимый модуль G
                                    mat.independetGModulus = (nodeElem.GetAttribute("v") == "1") ? true : false;
                                }
                                else
                                {
                                    if (def.id == TortetraSymbolsDef.P_G_MODULUS_PROP)//численный параметр
                                    {
                                        // Модуль Сдвига G
                                        mat.gModulus = parseDoubleString(nodeElem.GetAttribute("v"));
                                    }
                                    else
                                    {
                                        if (def.id == TortetraSymbolsDef.P_LOG_DECREMENT_PROP)//численный параметр
                                        {
                                            // Логарифмический декремент
                                            mat.logDecrement = parseDoubleString(nodeElem.GetAttribute("v"));
                                        }
                                        else
                                        {
                                            if (def.id == TortetraSymbolsDef.P_THERMAL_EXPANSION_FFR_PROP)
                                            {
                                                // Тепловое расширение поверхности разрушения
                                                mat.thermalExpansionFR = parseDoubleString(nodeElem.GetAttribute("v"));
                                            }
                                            else
                                            {
                                                if (def.id == TortetraSymbolsDef.P_SPECIFIC_HEAT_PROP)
                                                {
                                                    // Теплоемкость
                                                    mat.specificHeat = parseDoubleString(nodeElem.GetAttribute("v"));
                                                }
                                                else
                                                {
                                                    if (def.id == TortetraSymbolsDef.P_THERMAL_CONDUCTIVITY_PROP)
                                                    {
                                                        // Теплопроводность
                                                        mat.thermalConductivity = parseDoubleString(nodeElem.GetAttribute("v"));
                                                    }
                                                    else
                                                    {
                                                        if (def.id == TortetraSymbolsDef.P_ULTIMATE_STRENGTH_PROP)
                                                        {
                                                            // Предельное сопротивление
                                                            mat.ultimateStrength = parseDoubleString(nodeElem.GetAttribute("v"));
                                                        }
                                                        else
                                                        {
                                                            if (def.id == TortetraSymbolsDef.P_YIELD_STRENGTH_PROP)
                                                            {
                                                                // Предел текучести
                                                                mat.yieldStrength = parseDoubleString(nodeElem.GetAttribute("v"));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            m_data.mapMaterials.Add(mat);
        }//void readMaterial(XmlElement _src, DefTable _def)

        /// <summary>
        /// Парсинг сечения
        /// </summary>
        /// <exception cref="WELBENEX.Tools.DBC.DBCException">Не прошла проверка по контракту</exception>
        /// <param name="_src">Корневой xml-элемент соответствующий объекту сечения</param>
        /// <param name="_def">Описание объекта сечения</param>
        private void readCrossSection(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_CATALOGID_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_CATALOGITEM_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_PARAMETRS_PROP) != -1, "Table didn't content nesesery property");

            String m_sectionName = null;//имя конструктивного сечения
            String m_catalogId = null;//Название библиотеки сечений
            int m_catalogItem = 0; //Индекс сечения

            //Проходим по корневому элементу
            foreach (object node in _src.ChildNodes)
            {
                XmlElement val = node as XmlElement;

                if (val == null)
                {
                    continue;
                }

                int index = Convert.ToInt32(val.Name.Remove(0, 1));

                DefProperty def = _def.getPropByIndex(index);

                //Проверяем о какой информации идет речь прволжения int
                if (def.id == TortetraSymbolsDef.NAME_PROP)
                {
                    // Считываем имя сечения
                    m_sectionName = val.GetAttribute("v");
                }
                else
                {
                    if (def.id == TortetraSymbolsDef.P_ESA_CATALOGID_PROP)
                    {
                        //получаем имя библиотеки сечений
                        m_catalogId = val.GetAttribute("v");
                    }
                    else
                    {
                        if (def.id == TortetraSymbolsDef.P_ESA_CATALOGITEM_PROP)
                        {
                            // Считываем id сечения
                            m_catalogItem = Convert.ToInt32(val.GetAttribute("v"), m_numFormat);
                        }
                    }
                }
            }//foreach(object node in _src.ChildNodes)

            // The catalog lookup runs after the first pass so that both the catalog id and the
            // item index are known; if no catalog entry is found, the section keeps the Library
            // geometry type.
            GeometricCssDb.CssItem item = GeometricCssDb.getCssItem2(m_catalogId, m_catalogItem);

            CrossSection.CssGeometryType type = CrossSection.CssGeometryType.Library;

            if (item != null)
            {
                type = item.cssType;
            }

            // The section is created before its parameters are read because the second pass writes
            // material, numeric values and the catalog map straight into it.
            CrossSection cs = new CrossSection(m_sectionName, type);

            //Проходим по корневому элементу
            foreach (object node in _src.ChildNodes)
            {
                XmlElement val = node as XmlElement;

                if (val == null)
                {
                    continue;
                }

                int index = Convert.ToInt32(val.Name.Remove(0, 1));

                DefProperty def = _def.getPropByIndex(index);

                //Проверяем о какой информации идет речь прволжения int
                if (def.id == TortetraSymbolsDef.P_ESA_PARAMETRS_PROP)
                {
                    // Таблица параметров сечения
                    DBCCond.Invariant(def.subTable != null, "Invalid subtable definition");

                    XmlNodeList rows = val.ChildNodes;

                    foreach (XmlNode row in rows)
                    {
                        // Only "row" children hold parameters; "h" header entries and anything
                        // else are skipped.
                        if (row.Name == "row")//Если сточка таблицы
                        {
                            String paramName = null;//наименование параметра
                            
                            // Each parameter row is processed in document order, and the numeric
                            // value is stored under the most recent name read in the same row. If
                            // the value child comes before the name child, it is stored under
                            // null, or under the name left over from an earlier child of that row.
                            foreach (object child in row.ChildNodes)
                            {
                                XmlElement data = child as XmlElement;

                                if (data == null)
                                {
                                    continue;
                                }

                                int dataIndex = Convert.ToInt32(data.Name.Remove(0, 1));

                                // Indexes inside a row refer to the sub-table definition, not to
                                // the section table itself.
                                DefProperty dataDef = def.subTable.getPropByIndex(dataIndex);

                                //Проверяем какие параметры сечения заданы
                                if (dataDef.id == TortetraSymbolsDef.P_ESA_SUB_NAME_PROP)
                                {
                                    // Читаем имя параметра
                                    paramName = data.GetAttribute("v");
                                }
                                else
                                {
                                    if (dataDef.id == TortetraSymbolsDef.P_ESA_MATERIAL_PROP)//Конструктивные сечения имеют сложную структуру
                                    {
                                        // Материал
					                    int m_materialId = Convert.ToInt32(data.GetAttribute("i"), m_numFormat);

					                    String m_materialName = data.GetAttribute("n");
                                        
                                        // A material matches only when both its catalog id and its
                                        // name equal those in the reference, so materials must
                                        // already be parsed into mapMaterials before the
                                        // cross-sections that use them. The first match wins.
                                        for (int i = 0; i < m_data.mapMaterials.Count; ++i)
                                        {
                                            MaterialMapImpl m = m_data.mapMaterials[i];

                                            if( (m.esaCatalogId == m_materialId) &&
                                                (m.esaMaterial == m_materialName) )
                                            {
                                                cs.material = m;
                                                break;
                                            }
                                        }
                                        
                                        // Проверяем, что материал найден
                                        DBCCond.Ensure(cs.material != null, "Material is not found");
                                    }
                                    else
                                    {
                                        // Both the long and the length parameter types are stored
                                        // the same way, as a double under the current parameter
                                        // name.
                                        if (dataDef.id == TortetraSymbolsDef.P_ESA_LONG_PROP)//Конструктивные сечения имеют сложную структуру
                                        {
                                            //Значение вещественного параметра сечения
                                            double val2 = 0.0;

                                            val2 = parseDoubleString(data.GetAttribute("v"));

                                            cs.setValByName(paramName, val2);
                                        }
                                        else
                                        {
                                            if (dataDef.id == TortetraSymbolsDef.P_ESA_LENGTH_PROP)
                                            {
                                                //Значение вещественного параметра сечения
                                                double val2 = 0.0;

                                                val2 = parseDoubleString(data.GetAttribute("v"));

                                                cs.setValByName(paramName, val2);
                                            }
                                            else
                                            {
                                                if (dataDef.id == TortetraSymbolsDef.P_ESA_ROLLEDSECTION_PROP)//Конструктивные сечения имеют сложную структуру
                                                {
                                                    // Сечения из каталога
                                                    String m_sectId = data.GetAttribute("v");

                                                    //  файлик сохранения модели выглядит так           
                                                    // "IPE|IPE;ref|IPE;m|666"
                                                    // Берем первый фрагмент "|" разделяющий библиотеку типа профиля и само имя профиля
                                                    // в данном случае - "IPE", но может быть в разном регистре
                                                    int m_sepIndex = m_sectId.IndexOf('|');

                                                    if (m_sepIndex >= 0)
                                                    {
                                                        m_sectId = m_sectId.Remove(m_sepIndex);
                                                    }

                                                    // Each rolled-section row replaces any earlier map
                                                    // on this section. The catalog id and item come from
                                                    // the first pass over the object.
                                                    cs.crossSectionMap = new CrossSectionMap();

                                                    cs.crossSectionMap.esaSectionName = m_sectId;
                                                    cs.crossSectionMap.esaCatalogId = m_catalogId;
                                                    cs.crossSectionMap.esaCatalogItem = m_catalogItem;
                                                }                                                
                                            }//else if (dataDef.id == TortetraSymbolsDef.P_ESA_LENGTH_PROP)
                                        }//else if (dataDef.id == TortetraSymbolsDef.P_ESA_LONG_PROP)
                                    }//else if (dataDef.id == TortetraSymbolsDef.P_ESA_MATERIAL_PROP)
                                }// else if(dataDef.id == TortetraSymbolsDef.P_ESA_SUB_NAME_PROP)
                            }//foreach(object child in row.ChildNodes)
                        }//if(row.Name=="row")
                        else
                        {
                            if (row.Name == "h")
                            {
                                //например если таблица пуста
                            }
                        }
                    }//foreach(XmlNode row in rows)
                }//if(def.id == TortetraSymbolsDef.P_ESA_PARAMETRS_PROP)
            }//foreach(object node in _src.ChildNodes)

            // Добавляем в список сечений
            m_data.crossSections.Add(cs);
        }//void readCrossSection(XmlElement _src, DefTable _def)

        /// <summary>
        /// Парсинг профиля
        /// </summary>
        /// <exception cref="WELBENEX.Tools.DBC.DBCException">Не прошла проверка по контракту</exception>
        /// <param name="_src">Корневой xml-элемент соответствующий объекту профиля</param>
        /// <param name="_def">Описание объекта профиля</param>
        private void readArbitraryProfil(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_SPANSTABLE_PROP) != -1, "Table didn't content nesesery property");

            String name = null;//Имя профиля

            Beam m_beam = null;//Дополняемая балка

            CoordinateDefinition m_coordDef = CoordinateDefinition.Relative;

            List<ArbitraryProfile.Span> m_spanTable = null;

            //Проходим по корневому элементу
            foreach (object node in _src.ChildNodes)
            {
                XmlElement val = node as XmlElement;

                if (val == null)
                {
                    continue;
                }

                int index = Convert.ToInt32(val.Name.Remove(0, 1));

                DefProperty def = _def.getPropByIndex(index);

                //Проверяем о какой информации идет речь
                if (def.id == TortetraSymbolsDef.NAME_PROP)
                {
                    // Считываем имя профиля
                    name = val.GetAttribute("v");
                }
                else
                {
                    if (def.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                    {
                        // Таблица ссылок
                        List<CommonRef> m_list = parseReferenceTable(val, def.subTable);

                        // Берем только один элемент, так как балка может быть присоединена только к одному профилю
                        if (m_list.Count == 1)
                        {
                            // Проверяем, что ссылка на балку
                            if (m_list[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                            {
                                // Ищем в уже расширенном списке балок
                                m_beam = m_data.findBeamByName(m_list[0].name);
                                // Должны найти балку
                                DBCCond.Require(m_beam != null, "Referenced beam is not found");
                            }
                            else
                            {
                                // Если это не ссылка на балку - ошибка
                                LogDefs.logger.Error("Invalid reference type " + m_list[0].guid.ToString("B"));
                            }
                        }
                        else
                        {
                            // Если ссылок не одна - ошибка
                            LogDefs.logger.Error("Invalid count of references.");
                        }
                    }//if(def.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                    else
                    {
                        if (def.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                        {
                            // Задание координат
                            m_coordDef = (CoordinateDefinition)Convert.ToByte(val.GetAttribute("v"), m_numFormat);
                        }
                        else
                        {
                            // This property is skipped on purpose because it repeats the reference
                            // that is already read from the reference table.
                            if (def.id == TortetraSymbolsDef.P_CSSREF_PROP)
                            {
                                // Таблица ссылок повторяет ссылку из корневого тэга - пропускаем
                            }
                            else
                            {
                                if (def.id == TortetraSymbolsDef.P_SPANSTABLE_PROP)
                                {
                                    // Таблица со смещениями параметров балки
                                    m_spanTable = parseSpanTable(val, def.subTable);
                                }
                            }//else if(def.id == TortetraSymbolsDef.P_CSSREF_PROP)
                        }//else if(def.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                    }//else if(def.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                }//else if(def.id == TortetraSymbolsDef.NAME_PROP)
            }//foreach(object node in _src.ChildNodes)

            // The profile is added even when the beam reference could not be resolved.
            ArbitraryProfile ap = new ArbitraryProfile(name, m_beam, m_coordDef, m_spanTable);

            m_data.arbitraryProfils.Add(ap);
        }//void readArbitraryProfil(XmlElement _src, DefTable _def)
    }//class DataParser sealed:DefParser
}//namespace WELBENEX.Export
