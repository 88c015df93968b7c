#if (CHECK_ALL)
#define CHECK_WRITER
#define CHECK_READER
#endif
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.Xml.XPath;
using System.Runtime.CompilerServices;

using WELBENEX.Tools;
using WELBENEX.Structure;
using WELBENEX.Tools.DBC;
using WELBENEX.Structure.Loads;

namespace WELBENEX.Export
{
/// <remarks>
/// Класс ответственный за записи и чтение полей и объектов в xml файле
/// </remarks>
sealed partial class DataParser : DefParser
{
	void writeLineForceLineContainer(DefContainer _src, XmlElement _dst)
	{
		DBCCond.Require(_dst.Name == "project", "invalid tag");

		/* create xml node container */
		XmlElement xmlNodeContainer = m_doc.CreateElement("container");
		XmlElement xmlNodeTable = m_doc.CreateElement("table");
		XmlElement xmlNodeRecord = null;
		XmlElement xmlNodeProperty = null;
		
		/* fill container node and table node*/
		xmlNodeContainer.SetAttribute("id", _src.id.ToString("B"));
		xmlNodeContainer.SetAttribute("t", _src.clsId.ToString());
		/* get def of the table */
		DefTable tableDef = _src.getTableByIndex(0);
		/* fill table node */
		xmlNodeTable.SetAttribute("id", tableDef.id.ToString());
		xmlNodeTable.SetAttribute("t", tableDef.progId);
		
		
		/* For each lineforceline row */
		for (int i = 0; i < m_data.loadLFL.Count; ++i)
		{
			LineForceLine line = m_data.loadLFL[i];
		   /* create xml row node */
			xmlNodeRecord = m_doc.CreateElement("obj");
			
			/* set id unique and attribute */
			int id = i + 1;
			xmlNodeRecord.SetAttribute("id", id.ToString());
			xmlNodeRecord.SetAttribute("nm", line.name);

			/* for each propdef in tabledef */
			for (int j = 0; j < tableDef.getPropCount(); ++j)
			{
				/* get prop from def */
				DefProperty propDef = tableDef.getPropByIndex(j);
				String propName = String.Format("{0}{1:D}", "p", j);
				xmlNodeProperty = m_doc.CreateElement(propName);
				if (TortetraSymbolsDef.NAME_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", line.name);
				}
				else if (TortetraSymbolsDef.P_REFTABLE_PROP == propDef.id)
				{
					List<CommonRef> refMemberList = new List<CommonRef>();
					refMemberList.Add(new CommonRef(line.refMember));
					writeReferenceTable(ref xmlNodeProperty, refMemberList, propDef.subTable);
				}
				else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", line.loadCase.index.ToString());
					xmlNodeProperty.SetAttribute("n", line.loadCase.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.direction).ToString());
				}
				else if (TortetraSymbolsDef.P_LBDISTRIBUTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.distribution).ToString());
				}	   
				else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.p1.ToString());
				}
				else if (TortetraSymbolsDef.P_ESA_VALUEF2_PROP == propDef.id) 
				{
					if (line.distribution != Distribution.Trapez)
						continue;
					xmlNodeProperty.SetAttribute("v", line.p2.ToString());
				} 
				else if (TortetraSymbolsDef.P_ANGLE_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						converDoublesToAngle(line.angleX, line.angleY, line.angleZ));
				} 
				else if (TortetraSymbolsDef.P_LOADABOVE_JOINT_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						line.loadAboveJoint ? "1" : "0");
				} 
				else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.coorSystem).ToString());
				} 
				else if (TortetraSymbolsDef.P_LOCATION_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.location).ToString());
				} 
				else if (TortetraSymbolsDef.P_POSITIONX1_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.position1.ToString());
				} 
				else if (TortetraSymbolsDef.P_POSITIONX2_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.position2.ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.coorDefinition).ToString());
				} 
				else if (TortetraSymbolsDef.P_ORIGIN_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.origin).ToString());
				} 
				else if (TortetraSymbolsDef.P_LOAD_EY_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.eccentricityY.ToString());
				} 
				else if (TortetraSymbolsDef.P_LOAD_EZ_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.eccentricityZ.ToString());
				} 

				xmlNodeRecord.AppendChild(xmlNodeProperty);
			}
			
			/* add node to the hierarchy */
			xmlNodeTable.AppendChild(xmlNodeRecord);
		}
		/* fill container node with table node */
		xmlNodeContainer.AppendChild(xmlNodeTable);
		
		/* fill project node with container node */
		_dst.AppendChild(xmlNodeContainer);
	}
	void writeLineMomentEdgeContainer(DefContainer _src, XmlElement _dst)
	{
		DBCCond.Require(_dst.Name == "project", "invalid tag");

		/* create xml node container */
		XmlElement xmlNodeContainer = m_doc.CreateElement("container");
		XmlElement xmlNodeTable = m_doc.CreateElement("table");
		XmlElement xmlNodeRecord = null;
		XmlElement xmlNodeProperty = null;
		
		/* fill container node and table node*/
		xmlNodeContainer.SetAttribute("id", _src.id.ToString("B"));
		xmlNodeContainer.SetAttribute("t", _src.clsId.ToString());
		/* get def of the table */
		DefTable tableDef = _src.getTableByIndex(0);
		/* fill table node */
		xmlNodeTable.SetAttribute("id", tableDef.id.ToString());
		xmlNodeTable.SetAttribute("t", tableDef.progId);
		
		
		/* For each linemomentedge row */
		for (int i = 0; i < m_data.loadLME.Count; ++i)
		{
			LineMomentEdge line = m_data.loadLME[i];
		   /* create xml row node */
			xmlNodeRecord = m_doc.CreateElement("obj");
			
			/* set id unique and attribute */
			int id = i + 1;
			xmlNodeRecord.SetAttribute("id", id.ToString());
			xmlNodeRecord.SetAttribute("nm", line.name);

			/* for each propdef in tabledef */
			for (int j = 0; j < tableDef.getPropCount(); ++j)
			{
				/* get prop from def */
				DefProperty propDef = tableDef.getPropByIndex(j);
				String propName = String.Format("{0}{1:D}", "p", j);
				xmlNodeProperty = m_doc.CreateElement(propName);

				if (TortetraSymbolsDef.NAME_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", line.name);
				}
				else if (TortetraSymbolsDef.P_REFTABLE_PROP == propDef.id)
				{
					CommonRef edge = null;
					if (line.isOnSlab)
					{
						edge = new CommonRef(line.refMemberSlab);
					}
					else if (line.isOnOpening)
					{
						edge = new CommonRef(line.refMemberOpening);
					}
					else if (line.isOnSubRegion)
					{
						edge = new CommonRef(line.refMemberSubRegion);
					}
					else if (line.isOnInternalEdge)
					{
						edge = new CommonRef(line.refMemberInternalEdge);
					}
					else
					{
						DBCCond.Ensure(false, "Must exist reference to member");
					}
					List<CommonRef> refMemberList = new List<CommonRef>();
					refMemberList.Add(edge);
					writeReferenceTable(ref xmlNodeProperty, refMemberList, propDef.subTable);
				}
				else if (TortetraSymbolsDef.P_EDGEIDX_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", line.edgeIdx.ToString());
				}
				else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", line.loadCase.index.ToString());
					xmlNodeProperty.SetAttribute("n", line.loadCase.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.direction).ToString());
				}
				else if (TortetraSymbolsDef.P_LBDISTRIBUTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.distribution).ToString());
				}	   
				else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.m1.ToString());
				}
				else if (TortetraSymbolsDef.P_ESA_VALUEF2_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.m2.ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.coordinateSystem).ToString());
				} 
				else if (TortetraSymbolsDef.P_LOCATION_PROP == propDef.id) 
				{
				} 
				else if (TortetraSymbolsDef.P_POSITIONX1_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.position1.ToString());
				} 
				else if (TortetraSymbolsDef.P_POSITIONX2_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.position2.ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.coorDefinition).ToString());
				} 
				else if (TortetraSymbolsDef.P_ORIGIN_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.origin).ToString());
				} 

				xmlNodeRecord.AppendChild(xmlNodeProperty);
			}
			
			/* add node to the hierarchy */
			xmlNodeTable.AppendChild(xmlNodeRecord);
		}
		/* fill container node with table node */
		xmlNodeContainer.AppendChild(xmlNodeTable);
		
		/* fill project node with container node */
		_dst.AppendChild(xmlNodeContainer);
	}
	void writeLineMomentLineContainer(DefContainer _src, XmlElement _dst)
	{
		DBCCond.Require(_dst.Name == "project", "invalid tag");

		/* create xml node container */
		XmlElement xmlNodeContainer = m_doc.CreateElement("container");
		XmlElement xmlNodeTable = m_doc.CreateElement("table");
		XmlElement xmlNodeRecord = null;
		XmlElement xmlNodeProperty = null;
		
		/* fill container node and table node*/
		xmlNodeContainer.SetAttribute("id", _src.id.ToString("B"));
		xmlNodeContainer.SetAttribute("t", _src.clsId.ToString());
		/* get def of the table */
		DefTable tableDef = _src.getTableByIndex(0);
		/* fill table node */
		xmlNodeTable.SetAttribute("id", tableDef.id.ToString());
		xmlNodeTable.SetAttribute("t", tableDef.progId);
		
		
		/* For each linemomenline row */
		for (int i = 0; i < m_data.loadLML.Count; ++i)
		{
			LineMomentLine line = m_data.loadLML[i];
		   /* create xml row node */
			xmlNodeRecord = m_doc.CreateElement("obj");
			
			/* set id unique and attribute */
			int id = i + 1;
			xmlNodeRecord.SetAttribute("id", id.ToString());
			xmlNodeRecord.SetAttribute("nm", line.name);

			/* for each propdef in tabledef */
			for (int j = 0; j < tableDef.getPropCount(); ++j)
			{
				/* get prop from def */
				DefProperty propDef = tableDef.getPropByIndex(j);
				String propName = String.Format("{0}{1:D}", "p", j);
				xmlNodeProperty = m_doc.CreateElement(propName);

				if (TortetraSymbolsDef.NAME_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", line.name);
				}
				else if (TortetraSymbolsDef.MEMBER_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", line.refMember.index.ToString());
					xmlNodeProperty.SetAttribute("n", line.refMember.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", line.loadCase.index.ToString());
					xmlNodeProperty.SetAttribute("n", line.loadCase.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.direction).ToString());
				}
				else if (TortetraSymbolsDef.P_LBDISTRIBUTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.distribution).ToString());
				}	   
				else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.m1.ToString());
				}
				else if (TortetraSymbolsDef.P_ESA_VALUEF2_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.m2.ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.coorSystem).ToString());
				} 
				else if (TortetraSymbolsDef.P_LOCATION_PROP == propDef.id) 
				{
				} 
				else if (TortetraSymbolsDef.P_POSITIONX1_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.position1.ToString());
				} 
				else if (TortetraSymbolsDef.P_POSITIONX2_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.position2.ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.coorDefinition).ToString());
				} 
				else if (TortetraSymbolsDef.P_ORIGIN_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.origin).ToString());
				} 

				xmlNodeRecord.AppendChild(xmlNodeProperty);
			}
			
			/* add node to the hierarchy */
			xmlNodeTable.AppendChild(xmlNodeRecord);
		}
		/* fill container node with table node */
		xmlNodeContainer.AppendChild(xmlNodeTable);
		
		/* fill project node with container node */
		_dst.AppendChild(xmlNodeContainer);
	}
	void writeLineRotationLineContainer(DefContainer _src, XmlElement _dst)
	{
		DBCCond.Require(_dst.Name == "project", "invalid tag");

		/* create xml node container */
		XmlElement xmlNodeContainer = m_doc.CreateElement("container");
		XmlElement xmlNodeTable = m_doc.CreateElement("table");
		XmlElement xmlNodeRecord = null;
		XmlElement xmlNodeProperty = null;
		
		/* fill container node and table node*/
		xmlNodeContainer.SetAttribute("id", _src.id.ToString("B"));
		xmlNodeContainer.SetAttribute("t", _src.clsId.ToString());
		/* get def of the table */
		DefTable tableDef = _src.getTableByIndex(0);
		/* fill table node */
		xmlNodeTable.SetAttribute("id", tableDef.id.ToString());
		xmlNodeTable.SetAttribute("t", tableDef.progId);
		
		
		/* For each LineRotationLine row */
		for (int i = 0; i < m_data.loadLRL.Count; ++i)
		{
			LineRotationLine line = m_data.loadLRL[i];
		   /* create xml row node */
			xmlNodeRecord = m_doc.CreateElement("obj");
			
			/* set id unique and attribute */
			int id = i + 1;
			xmlNodeRecord.SetAttribute("id", id.ToString());
			xmlNodeRecord.SetAttribute("nm", line.name);

			/* for each propdef in tabledef */
			for (int j = 0; j < tableDef.getPropCount(); ++j)
			{
				/* get prop from def */
				DefProperty propDef = tableDef.getPropByIndex(j);
				String propName = String.Format("{0}{1:D}", "p", j);
				xmlNodeProperty = m_doc.CreateElement(propName);

				if (TortetraSymbolsDef.NAME_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", line.name);
				}
				else if (TortetraSymbolsDef.P_REFTABLE_PROP == propDef.id)
				{
					List<CommonRef> refMemberList = new List<CommonRef>();
					refMemberList.Add(new CommonRef(line.refMember));
					writeReferenceTable(ref xmlNodeProperty, refMemberList, propDef.subTable);
				}
				else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", line.loadCase.index.ToString());
					xmlNodeProperty.SetAttribute("n", line.loadCase.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.direction).ToString());
				}
				else if (TortetraSymbolsDef.P_LBDISTRIBUTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.distribution).ToString());
				}	   
				else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.r1.ToString());
				}
				else if (TortetraSymbolsDef.P_ESA_VALUEF2_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.r2.ToString());
				} 
				else if (TortetraSymbolsDef.P_LOCATION_PROP == propDef.id) 
				{
				} 

				xmlNodeRecord.AppendChild(xmlNodeProperty);
			}
			
			/* add node to the hierarchy */
			xmlNodeTable.AppendChild(xmlNodeRecord);
		}
		/* fill container node with table node */
		xmlNodeContainer.AppendChild(xmlNodeTable);
		
		/* fill project node with container node */
		_dst.AppendChild(xmlNodeContainer);
	}
	void writeThermalLineContainer(DefContainer _src, XmlElement _dst)
	{
		DBCCond.Require(_dst.Name == "project", "invalid tag");

		/* create xml node container */
		XmlElement xmlNodeContainer = m_doc.CreateElement("container");
		XmlElement xmlNodeTable = m_doc.CreateElement("table");
		XmlElement xmlNodeRecord = null;
		XmlElement xmlNodeProperty = null;
		
		/* fill container node and table node*/
		xmlNodeContainer.SetAttribute("id", _src.id.ToString("B"));
		xmlNodeContainer.SetAttribute("t", _src.clsId.ToString());
		/* get def of the table */
		DefTable tableDef = _src.getTableByIndex(0);
		/* fill table node */
		xmlNodeTable.SetAttribute("id", tableDef.id.ToString());
		xmlNodeTable.SetAttribute("t", tableDef.progId);
		
		
		/* For each LineThermalLine row */
		for (int i = 0; i < m_data.loadLTL.Count; ++i)
		{
			LineThermalLine line = m_data.loadLTL[i];
		   /* create xml row node */
			xmlNodeRecord = m_doc.CreateElement("obj");
			
			/* set id unique and attribute */
			int id = i + 1;
			xmlNodeRecord.SetAttribute("id", id.ToString());
			xmlNodeRecord.SetAttribute("nm", line.name);

			/* for each propdef in tabledef */
			for (int j = 0; j < tableDef.getPropCount(); ++j)
			{
				/* get prop from def */
				DefProperty propDef = tableDef.getPropByIndex(j);
				String propName = String.Format("{0}{1:D}", "p", j);
				xmlNodeProperty = m_doc.CreateElement(propName);
				if (TortetraSymbolsDef.NAME_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", line.name);
				}
				else if (TortetraSymbolsDef.P_REFTABLE_PROP == propDef.id)
				{
					List<CommonRef> refMemberList = new List<CommonRef>();
					refMemberList.Add(new CommonRef(line.refMember));
					writeReferenceTable(ref xmlNodeProperty, refMemberList, propDef.subTable);
				}
				else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", line.loadCase.index.ToString());
					xmlNodeProperty.SetAttribute("n", line.loadCase.name);
				}
				else if (TortetraSymbolsDef.P_LBDISTRIBUTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.distribution).ToString());
				}	   
				else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.delta.ToString());
				}
				else if (TortetraSymbolsDef.P_YLEFT_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.plusY.ToString());
				} 
				else if (TortetraSymbolsDef.P_YRIGHT_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.minusY.ToString());
				} 
				else if (TortetraSymbolsDef.P_ZTOP_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.plusZ.ToString());
				} 
				else if (TortetraSymbolsDef.P_ZBOTTOM_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.minusZ.ToString());
				} 
				else if (TortetraSymbolsDef.P_POSITIONX1_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.position1.ToString());
				} 
				else if (TortetraSymbolsDef.P_POSITIONX2_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.position2.ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.coorDefinition).ToString());
				} 
				else if (TortetraSymbolsDef.P_ORIGIN_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) line.origin).ToString());
				} 
				else if (TortetraSymbolsDef.P_LOCATION_PROP == propDef.id) 
				{
				} 
				xmlNodeRecord.AppendChild(xmlNodeProperty);
			}
			
			/* add node to the hierarchy */
			xmlNodeTable.AppendChild(xmlNodeRecord);
		}
		/* fill container node with table node */
		xmlNodeContainer.AppendChild(xmlNodeTable);
		
		/* fill project node with container node */
		_dst.AppendChild(xmlNodeContainer);
	}
	void writeLineTranslationLineContainer(DefContainer _src, XmlElement _dst)
	{
		DBCCond.Require(_dst.Name == "project", "invalid tag");

		/* create xml node container */
		XmlElement xmlNodeContainer = m_doc.CreateElement("container");
		XmlElement xmlNodeTable = m_doc.CreateElement("table");
		XmlElement xmlNodeRecord = null;
		XmlElement xmlNodeProperty = null;
		
		/* fill container node and table node*/
		xmlNodeContainer.SetAttribute("id", _src.id.ToString("B"));
		xmlNodeContainer.SetAttribute("t", _src.clsId.ToString());
		/* get def of the table */
		DefTable tableDef = _src.getTableByIndex(0);
		/* fill table node */
		xmlNodeTable.SetAttribute("id", tableDef.id.ToString());
		xmlNodeTable.SetAttribute("t", tableDef.progId);
		
		
		/* For each LineTranslationLine row */
		for (int i = 0; i < m_data.loadLTrL.Count; ++i)
		{
			LineTranslationLine line = m_data.loadLTrL[i];
		   /* create xml row node */
			xmlNodeRecord = m_doc.CreateElement("obj");
			
			/* set id unique and attribute */
			int id = i + 1;
			xmlNodeRecord.SetAttribute("id", id.ToString());
			xmlNodeRecord.SetAttribute("nm", line.name);

			/* for each propdef in tabledef */
			for (int j = 0; j < tableDef.getPropCount(); ++j)
			{
				/* get prop from def */
				DefProperty propDef = tableDef.getPropByIndex(j);
				String propName = String.Format("{0}{1:D}", "p", j);
				xmlNodeProperty = m_doc.CreateElement(propName);

				if (TortetraSymbolsDef.NAME_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", line.name);
				}
				else if (TortetraSymbolsDef.MEMBER_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", line.refMember.index.ToString());
					xmlNodeProperty.SetAttribute("n", line.refMember.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", line.loadCase.index.ToString());
					xmlNodeProperty.SetAttribute("n", line.loadCase.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == propDef.id)
				{
				}
				else if (TortetraSymbolsDef.P_LBDISTRIBUTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) line.distribution).ToString());
				}	   
				else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.u1.ToString());
				}
				else if (TortetraSymbolsDef.P_ESA_VALUEF2_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", line.u2.ToString());
				} 
				else if (TortetraSymbolsDef.P_LOCATION_PROP == propDef.id) 
				{
				} 

				xmlNodeRecord.AppendChild(xmlNodeProperty);
			}
			
			/* add node to the hierarchy */
			xmlNodeTable.AppendChild(xmlNodeRecord);
		}
		/* fill container node with table node */
		xmlNodeContainer.AppendChild(xmlNodeTable);
		
		/* fill project node with container node */
		_dst.AppendChild(xmlNodeContainer);
	}
	void writePointForceFreeContainer(DefContainer _src, XmlElement _dst)
	{
		DBCCond.Require(_dst.Name == "project", "invalid tag");

		/* create xml node container */
		XmlElement xmlNodeContainer = m_doc.CreateElement("container");
		XmlElement xmlNodeTable = m_doc.CreateElement("table");
		XmlElement xmlNodeRecord = null;
		XmlElement xmlNodeProperty = null;
		
		/* fill container node and table node*/
		xmlNodeContainer.SetAttribute("id", _src.id.ToString("B"));
		xmlNodeContainer.SetAttribute("t", _src.clsId.ToString());
		/* get def of the table */
		DefTable tableDef = _src.getTableByIndex(0);
		/* fill table node */
		xmlNodeTable.SetAttribute("id", tableDef.id.ToString());
		xmlNodeTable.SetAttribute("t", tableDef.progId);
		
		
		/* For each PointForceFree row */
		for (int i = 0; i < m_data.loadPFF.Count; ++i)
		{
			PointForceFree node = m_data.loadPFF[i];
		   /* create xml row node */
			xmlNodeRecord = m_doc.CreateElement("obj");
			
			/* set id unique and attribute */
			int id = i + 1;
			xmlNodeRecord.SetAttribute("id", id.ToString());
			xmlNodeRecord.SetAttribute("nm", node.name);

			/* for each propdef in tabledef */
			for (int j = 0; j < tableDef.getPropCount(); ++j)
			{
				/* get prop from def */
				DefProperty propDef = tableDef.getPropByIndex(j);
				String propName = String.Format("{0}{1:D}", "p", j);
				xmlNodeProperty = m_doc.CreateElement(propName);

				if (TortetraSymbolsDef.NAME_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", node.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", node.loadCase.index.ToString());
					xmlNodeProperty.SetAttribute("n", node.loadCase.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) node.direction).ToString());
				}
				else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", node.force.ToString());
				}	   
				else if (TortetraSymbolsDef.P_VALIDITY_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) node.validity).ToString());
				}
				else if (TortetraSymbolsDef.P_VALIDITY_FROM_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", node.validityFrom.ToString());
				} 
				else if (TortetraSymbolsDef.P_VALIDITY_TO_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", node.validityTo.ToString());
				} 
				else if (TortetraSymbolsDef.P_LOAD_SELECT_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v",
						((byte) node.selectType).ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) node.coorSystem).ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_COORDX_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", node.geometry.x.ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_COORDY_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", node.geometry.y.ToString());
				} 
				else if (TortetraSymbolsDef.P_ESA_COORDZ2_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", node.geometry.z.ToString());
				} 
				else if (TortetraSymbolsDef.P_SELECTED_OBJ_PROP == propDef.id) 
				{
					List<CommonRef> refSlabs = new List<CommonRef>();
                    for (int iSlab = 0; iSlab < node.getSlabCount(); ++iSlab)
                    {
                        refSlabs.Add(new CommonRef(node.getSlabAt(iSlab)));
                    }
					writeTableOfSelect(ref xmlNodeProperty, refSlabs, propDef.subTable);
				}

				xmlNodeRecord.AppendChild(xmlNodeProperty);
			}
			
			/* add node to the hierarchy */
			xmlNodeTable.AppendChild(xmlNodeRecord);
		}
		/* fill container node with table node */
		xmlNodeContainer.AppendChild(xmlNodeTable);
		
		/* fill project node with container node */
		_dst.AppendChild(xmlNodeContainer);
	}
	void writePointForcePointContainer(DefContainer _src, XmlElement _dst)
	{
		DBCCond.Require(_dst.Name == "project", "invalid tag");

		/* create xml node container */
		XmlElement xmlNodeContainer = m_doc.CreateElement("container");
		XmlElement xmlNodeTable = m_doc.CreateElement("table");
		XmlElement xmlNodeRecord = null;
		XmlElement xmlNodeProperty = null;
		
		/* fill container node and table node*/
		xmlNodeContainer.SetAttribute("id", _src.id.ToString("B"));
		xmlNodeContainer.SetAttribute("t", _src.clsId.ToString());
		/* get def of the table */
		DefTable tableDef = _src.getTableByIndex(0);
		/* fill table node */
		xmlNodeTable.SetAttribute("id", tableDef.id.ToString());
		xmlNodeTable.SetAttribute("t", tableDef.progId);
		
		
		/* For each PointForcePoint row */
		for (int i = 0; i < m_data.loadPFP.Count; ++i)
		{
			PointForcePoint node = m_data.loadPFP[i];
		   /* create xml row node */
			xmlNodeRecord = m_doc.CreateElement("obj");
			
			/* set id unique and attribute */
			int id = i + 1;
			xmlNodeRecord.SetAttribute("id", id.ToString());
			xmlNodeRecord.SetAttribute("nm", node.name);

			/* for each propdef in tabledef */
			for (int j = 0; j < tableDef.getPropCount(); ++j)
			{
				/* get prop from def */
				DefProperty propDef = tableDef.getPropByIndex(j);
				String propName = String.Format("{0}{1:D}", "p", j);
				xmlNodeProperty = m_doc.CreateElement(propName);

				if (TortetraSymbolsDef.NAME_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", node.name);
				}
				else if (TortetraSymbolsDef.P_REFTABLE_PROP == propDef.id)
				{
					List<CommonRef> refMemberList = new List<CommonRef>();
					refMemberList.Add(new CommonRef(node.refMember));
					writeReferenceTable(ref xmlNodeProperty, refMemberList, propDef.subTable);
				}
				else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("i", node.loadCase.index.ToString());
					xmlNodeProperty.SetAttribute("n", node.loadCase.name);
				}
				else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", ((byte) node.direction).ToString());
				}
				else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == propDef.id)
				{
					xmlNodeProperty.SetAttribute("v", node.value.ToString());
				}	   
				else if (TortetraSymbolsDef.P_ANGLE_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						converDoublesToAngle(node.angleX, node.angleY, node.angleZ));
				}
				else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == propDef.id) 
				{
					xmlNodeProperty.SetAttribute("v", 
						((byte) node.coorSystem).ToString());
				} 

				xmlNodeRecord.AppendChild(xmlNodeProperty);
			}
			
			/* add node to the hierarchy */
			xmlNodeTable.AppendChild(xmlNodeRecord);
		}
		/* fill container node with table node */
		xmlNodeContainer.AppendChild(xmlNodeTable);
		
		/* fill project node with container node */
		_dst.AppendChild(xmlNodeContainer);
	}

}
}
