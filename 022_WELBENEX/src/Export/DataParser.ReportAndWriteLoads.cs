/*
 * Turns the parsed project data held in m_data into XML sections and logs what was loaded.
 * generateReport writes one info message for each non-empty collection. Each write*Container
 * method follows the same pattern. It builds a container element from the source container's GUID
 * and class id, and a table from that container's first table definition. It then adds one object
 * element per list item, with child properties named by position and filled by matching each
 * property definition's id. The load group and load case writers store a 1-based index on each
 * item, and later writers read that index through loadGroup.index and loadCase.index. So groups
 * must be written before cases, and cases before combinations and loads. All writers require the
 * destination element to be the project element.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Xml;

using WELBENEX.Structure;
using WELBENEX.Structure.Loads;
using WELBENEX.Tools.Logger;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Export
{

	/// <summary>
	/// класс создает необходимые разделы xml-страцктуры и выводит на печать.
	/// </summary>
	internal sealed partial class DataParser : DefParser
	{
		#region private methods

		/// <summary>
		/// Создает отчет о записанных данных на основании списков объектов <see cref="ProjectInfo"/>.
		/// </summary>
		private void generateReport()
		{
			// материалы
			if (m_data.layers.Count > 0)
			{ // Слои загружены: {0}
				// Each block logs only when its collection holds items, so an empty collection
				// gives no message rather than a zero count. The text is looked up in the resource
				// manager for the configured culture, and the count fills its {0} placeholder; the
				// first argument is the numeric message id.
				Report.Info(11, m_resManager.GetString("LAYER_LOADED", Configurator.m_welbenexCulture), m_data.layers.Count);
			}

			// Materials, cross sections and arbitrary profiles are counted from separate
			// collections, so each kind gets its own message.
			if (m_data.mapMaterials.Count > 0)
			{ // Материалы загружены: {0}
				Report.Info(12, m_resManager.GetString("MATERIALS_LOADED", Configurator.m_welbenexCulture), m_data.mapMaterials.Count);
			}

			if (m_data.crossSections.Count > 0)
			{ // Сечения загружены: {0}
				Report.Info(13, m_resManager.GetString("CROSSSECTION_LOADED", Configurator.m_welbenexCulture), m_data.crossSections.Count);
			}

			if (m_data.arbitraryProfils.Count > 0)
			{ // Произвольные профили загружены: {0}
				Report.Info(14, m_resManager.GetString("ARBIT_PROFIL_LOADED", Configurator.m_welbenexCulture), m_data.arbitraryProfils.Count);
			}

			// узлы
			if (m_data.nodes.Count > 0)
			{ // Узлы загружены: {0}
				// Nodes and the point supports placed in nodes are reported separately, each from
				// its own list.
				Report.Info(15, m_resManager.GetString("NODES_LOADED", Configurator.m_welbenexCulture), m_data.nodes.Count);
			}

			if (m_data.supportPointInNode.Count > 0)
			{ // Точечные опоры загружены: {0}
				Report.Info(16, m_resManager.GetString("POINTSUPPORT_LOADED", Configurator.m_welbenexCulture), m_data.supportPointInNode.Count);
			}

			// элементы стержневой конструкции
			if (m_data.beams.Count > 0)
			{ // Стержни загружены: {0}
				// The beam-structure block reports beams, hinges, hinges on 2D members and the
				// line and point supports on beams, in that order.
				Report.Info(17, m_resManager.GetString("BEAMS_LOADED", Configurator.m_welbenexCulture), m_data.beams.Count);
			}

			if (m_data.hinges.Count > 0)
			{ // Шарниры загружены: {0}
				Report.Info(18, m_resManager.GetString("HINGES_LOADED", Configurator.m_welbenexCulture), m_data.hinges.Count);
			}

			if (m_data.hingesOn2dMember.Count > 0)
			{ // Шарниры внутренних узлов загружены: {0}
				Report.Info(19, m_resManager.GetString("HINGES2DMEMBER_LOADED", Configurator.m_welbenexCulture), m_data.hingesOn2dMember.Count);
			}

			if (m_data.supportLineOnBeam.Count > 0)
			{ // Линейные опоры стержня загружены: {0}
				Report.Info(20, m_resManager.GetString("LINESUPPORTLINE_LOADED", Configurator.m_welbenexCulture), m_data.supportLineOnBeam.Count);
			}

			if (m_data.supportPointOnBeam.Count > 0)
			{ // Точечные опоры стержня загружены: {0}
				Report.Info(21, m_resManager.GetString("POINTSUPPORTLINE_LOADED", Configurator.m_welbenexCulture), m_data.supportPointOnBeam.Count);
			}

			// элементы плиточной конструкции
			if (m_data.slabs.Count > 0)
			{ // Плиты загружены: {0}
				// The slab-structure block covers slabs, subregions, haunches, openings, internal
				// edges and line supports on edges.
				Report.Info(22, m_resManager.GetString("SLABS_LOADED", Configurator.m_welbenexCulture), m_data.slabs.Count);
			}

			if (m_data.subregion.Count > 0)
			{ // Зоны загружены: {0}
				Report.Info(23, m_resManager.GetString("SUBREGION_LOADED", Configurator.m_welbenexCulture), m_data.subregion.Count);
			}

			if (m_data.haunch.Count > 0)
			{ // упрощения загружены: {0}
				Report.Info(48, m_resManager.GetString("HAUNCH_LOADED", Configurator.m_welbenexCulture), m_data.haunch.Count);
			}

			if (m_data.opening.Count > 0)
			{ // Отверстия загружены: {0}
				Report.Info(24, m_resManager.GetString("OPENING_LOADED", Configurator.m_welbenexCulture), m_data.opening.Count);
			}

			if (m_data.internalEdge.Count > 0)
			{ // Внутренние контуры загружены: {0}
				Report.Info(25, m_resManager.GetString("INTERNAL_EDGES_LOADED", Configurator.m_welbenexCulture), m_data.internalEdge.Count);
			}

			if (m_data.supportLineOnEdge.Count > 0)
			{ // Линейные опоры контура загружены: {0}
				Report.Info(26, m_resManager.GetString("LINESUPPORTEDGE_LOADED", Configurator.m_welbenexCulture), m_data.supportLineOnEdge.Count);
			}

			// состояние нагрузки LS
			if (m_data.loadgroups.Count > 0)
			{ // Группы нагрузок загружены: {0}
				// The load section starts with groups, cases and combinations, then reports every
				// individual load list, one message per non-empty list.
				Report.Info(27, m_resManager.GetString("LOADGROUPS_LOADED", Configurator.m_welbenexCulture), m_data.loadgroups.Count);
			}

			if (m_data.loadCases.Count > 0)
			{ // Загружения загружены: {0}
				Report.Info(28, m_resManager.GetString("LOADCASES_LOADED", Configurator.m_welbenexCulture), m_data.loadCases.Count);
			}

			if (m_data.loadCombinations.Count > 0)
			{ // Комбинации нагрузок загружены: {0}
				Report.Info(29, m_resManager.GetString("LOADCOMBINATION_LOADED", Configurator.m_welbenexCulture), m_data.loadCombinations.Count);
			}

			if (m_data.loadLFE.Count > 0)
			{ // Линейные нагрузки контура загружены: {0}
				Report.Info(30, m_resManager.GetString("LINEFORCEEDGE_LOADED", Configurator.m_welbenexCulture), m_data.loadLFE.Count);
			}

			if (m_data.loadLFF.Count > 0)
			{ // Линейные нагрузки в плоскости загружены: {0}
				Report.Info(31, m_resManager.GetString("LINEFORCEFREE_LOADED", Configurator.m_welbenexCulture), m_data.loadLFF.Count);
			}

			if (m_data.loadLFL.Count > 0)
			{ // Линейные нагрузки стержня загружены: {0}
				Report.Info(32, m_resManager.GetString("LINEFORCELINE_LOADED", Configurator.m_welbenexCulture), m_data.loadLFL.Count);
			}

			if (m_data.loadLME.Count > 0)
			{ // Линейные моменты контура загружены: {0}
				Report.Info(33, m_resManager.GetString("LINEMOMENTEDGE_LOADED", Configurator.m_welbenexCulture), m_data.loadLME.Count);
			}

			if (m_data.loadLML.Count > 0)
			{ // Линейные моменты стержня загружены: {0}
				Report.Info(34, m_resManager.GetString("LINEMOMENTLINE_LOADED", Configurator.m_welbenexCulture), m_data.loadLML.Count);
			}

			if (m_data.loadLRL.Count > 0)
			{ // Линейные вращения стержня загружены: {0}
				Report.Info(35, m_resManager.GetString("LINEROTATIONLINE_LOADED", Configurator.m_welbenexCulture), m_data.loadLRL.Count);
			}

			if (m_data.loadLTL.Count > 0)
			{ // Линейные температурные нагрузки стержня загружены: {0}
				Report.Info(36, m_resManager.GetString("LINETHERMAL_LOADED", Configurator.m_welbenexCulture), m_data.loadLTL.Count);
			}

			if (m_data.loadLTrL.Count > 0)
			{ // Линейные смещения стержня загружены: {0}
				Report.Info(37, m_resManager.GetString("LINETRANSLATIONLINE_LOADED", Configurator.m_welbenexCulture), m_data.loadLTrL.Count);
			}

			if (m_data.loadPFF.Count > 0)
			{ // Сосредоточенные нагрузки в плоскости загружены: {0}
				Report.Info(38, m_resManager.GetString("POINTFORCEFREE_LOADED", Configurator.m_welbenexCulture), m_data.loadPFF.Count);
			}

			if (m_data.loadPFL.Count > 0)
			{ // Сосредоточенные нагрузки стержня загружены: {0}
				Report.Info(39, m_resManager.GetString("POINT_FORCELINE_LOADED", Configurator.m_welbenexCulture), m_data.loadPFL.Count);
			}

			if (m_data.loadPFP.Count > 0)
			{ // Прямые сосредоточенные нагрузки загружены: {0}
				Report.Info(40, m_resManager.GetString("POINTFORCEPOINT_LOADED", Configurator.m_welbenexCulture), m_data.loadPFP.Count);
			}

			if (m_data.loadPMF.Count > 0)
			{ // Сосредоточенные моменты в плоскости загружены: {0}
				Report.Info(41, m_resManager.GetString("POINTMOMENTFREE_LOADED", Configurator.m_welbenexCulture), m_data.loadPMF.Count);
			}

			if (m_data.loadPML.Count > 0)
			{ // Сосредоточенные моменты стержня загружены: {0}
				Report.Info(48, m_resManager.GetString("POINTMOMENTLINE_LOADED", Configurator.m_welbenexCulture), m_data.loadPML.Count);
			}

			if (m_data.loadPMP.Count > 0)
			{ // Прямые сосредоточенные моменты загружены: {0}
				Report.Info(42, m_resManager.GetString("POINTMOMENTPOINT_LOADED", Configurator.m_welbenexCulture), m_data.loadPMP.Count);
			}

			if (m_data.loadPRL.Count > 0)
			{ // Вращения на стержне загружены: {0}
				Report.Info(43, m_resManager.GetString("POINTROATIONLINE_LOADED", Configurator.m_welbenexCulture), m_data.loadPRL.Count);
			}

			if (m_data.loadPTL.Count > 0)
			{ // Сосредоточенные смещения стержня загружены: {0}
				Report.Info(44, m_resManager.GetString("POINTTRANSLATIONLINE_LOADED", Configurator.m_welbenexCulture), m_data.loadPTL.Count);
			}

			if (m_data.loadSFF.Count > 0)
			{ // Поверхностная нагрузка плит загружены: {0}
				Report.Info(45, m_resManager.GetString("SURFACEFORCEFREE_LOADED", Configurator.m_welbenexCulture), m_data.loadSFF.Count);
			}

			if (m_data.loadSFS.Count > 0)
			{ // Поверхностная нагрузка зоны загружены: {0}
				Report.Info(46, m_resManager.GetString("SURFACEFORCESURFACE_LOADED", Configurator.m_welbenexCulture), m_data.loadSFS.Count);
			}

			if (m_data.loadSTS.Count > 0)
			{ // Поверхностные температурные нагрузки зоны загружены: {0}
				Report.Info(47, m_resManager.GetString("SURFACETHERMALSURFACE_LOADED", Configurator.m_welbenexCulture), m_data.loadSTS.Count);
			}
		}

		/// <summary>
		/// Записывает контейнер с именованными группами нагрузок.
		/// </summary>
		/// <param name="_src">контейнер.</param>
		/// <param name="_dst">xml-структура.</param>
		private void writeLoadGroupContainer(DefContainer _src, XmlElement _dst)
		{
			// The container is appended directly under _dst, so the caller must pass the project
			// element; the contract check compares the element name first.
			DBCCond.Require(_dst.Name == DefProgId.PROJECT, "invalid tag");

			// The container and table are created from m_doc but joined to _dst only at the end,
			// after every object has been built.
			XmlElement cont = m_doc.CreateElement(DefTag.CONTAINER);
			XmlElement table = m_doc.CreateElement(DefTag.TABLE);
			XmlElement obj = null;
			XmlElement prop = null;

			// The "B" format writes the GUID as 32 hex digits with hyphens, enclosed in braces.
			cont.SetAttribute(DefTag.ATTR_ID, _src.id.ToString("B"));
			cont.SetAttribute(DefTag.ATTR_TYPE, _src.clsId.ToString());

			// Only the first table of the source container is used, and its property list decides
			// which child elements each object receives and in what order.
			DefTable t = _src.getTableByIndex(0);
			table.SetAttribute(DefTag.ATTR_ID, t.id.ToString());
			table.SetAttribute(DefTag.ATTR_TYPE, t.progId);

			// Objects are written in list order, so the XML order matches m_data.loadgroups.
			for (int i = 0; i < m_data.loadgroups.Count; i++)
			{
				LoadGroup tmpLd = m_data.loadgroups[i];

				obj = m_doc.CreateElement(DefTag.OBJECT);
				// Ids are 1-based: the first group gets 1 and the third gets 3. The same number is
				// stored in tmpLd.index, which writeLoadCaseContainer later writes as the group
				// reference of each load case.
				int index = i + 1;
				obj.SetAttribute(DefTag.ATTR_ID, index.ToString());
				tmpLd.index = index;
				obj.SetAttribute("nm", tmpLd.name);

				for (int j = 0; j < t.getPropCount(); j++)
				{
					DefProperty p = t.getPropByIndex(j);
					// The element name is the property prefix followed by the property's position
					// j in the table, not its id. For example, j = 3 produces the prefix followed
					// by "3".
					String strId = String.Format("{0}{1:D}", DefTag.PROPERTY, j);
					prop = m_doc.CreateElement(strId);

					if (TortetraSymbolsDef.NAME_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpLd.name);
					}
					else if (TortetraSymbolsDef.P_RELATION_PROP == p.id)
					{
						// For a permanent group, continue skips AppendChild, so no element exists
						// at this position. The object then has a gap in its numbering, for
						// example elements 0, 1 and 3.
						if (LoadGroupType.Permanent == tmpLd.type)
							continue;

						// Enum values are written as their numeric byte value, not their names.
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpLd.relation)).ToString());

					}
					else if (TortetraSymbolsDef.P_ESA_LOAD_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpLd.type)).ToString());
					}
					else if (TortetraSymbolsDef.P_COEFF2_PROP == p.id)
					{
						// The addition type goes to the property whose id is P_COEFF2_PROP; a
						// definition with any other id gets no value here.
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpLd.additionType)).ToString());
					}

					// Properties not matched above are still appended as elements without a value
					// attribute.
					obj.AppendChild(prop);
				}

				table.AppendChild(obj);
			}

			cont.AppendChild(table);
			_dst.AppendChild(cont);
		}

		private void writeLoadCaseContainer(DefContainer _src, XmlElement _dst)
		{
			// Same layout as the group container: container, first table, and one object per load
			// case with 1-based ids.
			DBCCond.Require(_dst.Name == DefProgId.PROJECT, "invalid tag");

			XmlElement cont = m_doc.CreateElement(DefTag.CONTAINER);
			XmlElement table = m_doc.CreateElement(DefTag.TABLE);
			XmlElement obj = null;
			XmlElement prop = null;

			cont.SetAttribute(DefTag.ATTR_ID, _src.id.ToString("B"));
			cont.SetAttribute(DefTag.ATTR_TYPE, _src.clsId.ToString());

			DefTable t = _src.getTableByIndex(0);
			table.SetAttribute(DefTag.ATTR_ID, t.id.ToString());
			table.SetAttribute(DefTag.ATTR_TYPE, t.progId);

			for(int i=0; i < m_data.loadCases.Count; i++)
			{
				LoadCase tmpLc = m_data.loadCases[i];

				obj = m_doc.CreateElement(DefTag.OBJECT);
				int index = i + 1;
				obj.SetAttribute(DefTag.ATTR_ID, index.ToString());
				// The stored index is what load combinations and individual loads write as their
				// load case reference, so this method must run before their writers.
				tmpLc.index = index;
				obj.SetAttribute("nm", tmpLc.name);

				for(int j=0; j < t.getPropCount(); j++)
				{
					DefProperty p = t.getPropByIndex(j);
					String strId = String.Format("{0}{1:D}", DefTag.PROPERTY, j);
					prop = m_doc.CreateElement(strId);

					if(TortetraSymbolsDef.NAME_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpLc.name);
					}
					else if(TortetraSymbolsDef.P_DESCRIPTION_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpLc.description);
					}
					else if(TortetraSymbolsDef.P_ESA_ACTIONTYPE_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpLc.type)).ToString());
					}
					else if(TortetraSymbolsDef.P_ESA_LOADGROUPREF_PROP == p.id)
					{
						// The group reference is written as an index attribute plus the group name
						// in "n". The index is the one writeLoadGroupContainer assigned, so groups
						// must already have been written in this run.
						prop.SetAttribute(DefTag.ATTR_INDEX, tmpLc.loadGroup.index.ToString());
						prop.SetAttribute("n", tmpLc.loadGroup.name);
					}
					else if(TortetraSymbolsDef.P_ESA_LOADTYPE_PROP == p.id)
					{
						// How the load type is encoded depends on the action type. Permanent cases
						// write the raw byte value. Variable cases write it minus one, so a stored
						// value of 2 is written as 1.
						if(ActionType.Permanent == tmpLc.type)
						{
							prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpLc.loadType)).ToString());
						}
						else if(ActionType.Variable == tmpLc.type)
						{
							Byte uVal = (Byte) tmpLc.loadType;
							uVal--;
							DBCCond.Invariant(uVal > -1, "Incorrect load type for variable load case type");
							prop.SetAttribute(DefTag.ATTR_VALUE, uVal.ToString());
						}
						else
						{
							// For any other action type, the invariant check is raised and
							// continue leaves this property out of the object.
							DBCCond.Invariant(false, "Unsupported load case type");
							continue;
						}
					}
					else if(TortetraSymbolsDef.P_SPECIFICATIOIN_PROP == p.id)
					{
						// Specification and duration exist only for variable cases; for other
						// cases these positions are left out of the object.
						if(ActionType.Variable != tmpLc.type) continue;
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpLc.specification)).ToString());
					}
					else if(TortetraSymbolsDef.P_DURATION_PROP == p.id)
					{
						if(ActionType.Variable != tmpLc.type) continue;
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpLc.duration)).ToString());
					}
					else if(TortetraSymbolsDef.P_ESA_DIRECTION_PROP == p.id)
					{
						// Direction is written only when the load type is self weight; all other
						// load cases omit this element.
						if(LoadType.SelfWeight != tmpLc.loadType) continue;
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpLc.direction)).ToString());
					}
					obj.AppendChild(prop);
				}
				table.AppendChild(obj);
			}

			cont.AppendChild(table);
			_dst.AppendChild(cont);
		}

		private void writeLoadCombinationContainer(DefContainer _src, XmlElement _dst)
		{
			// Same layout as the other containers. Combinations do not store their index back,
			// because nothing written after them in this file refers to a combination.
			DBCCond.Require(_dst.Name == DefProgId.PROJECT, "invalid tag");

			XmlElement cont = m_doc.CreateElement(DefTag.CONTAINER);
			XmlElement table = m_doc.CreateElement(DefTag.TABLE);
			XmlElement obj = null;
			XmlElement prop = null;

			cont.SetAttribute(DefTag.ATTR_ID, _src.id.ToString("B"));
			cont.SetAttribute(DefTag.ATTR_TYPE, _src.clsId.ToString());

			DefTable t = _src.getTableByIndex(0);
			table.SetAttribute(DefTag.ATTR_ID, t.id.ToString());
			table.SetAttribute(DefTag.ATTR_TYPE, t.progId);

			for(int i=0; i < m_data.loadCombinations.Count; i++)
			{
				LoadCombination tmpLcmb = m_data.loadCombinations[i];

				obj = m_doc.CreateElement(DefTag.OBJECT);
				int index = i + 1;
				obj.SetAttribute(DefTag.ATTR_ID, index.ToString());
				obj.SetAttribute("nm", tmpLcmb.name);

				for(int j=0; j < t.getPropCount(); j++)
				{
					DefProperty p = t.getPropByIndex(j);
					String strId = String.Format("{0}{1:D}", DefTag.PROPERTY, j);
					prop = m_doc.CreateElement(strId);

					if(TortetraSymbolsDef.NAME_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpLcmb.name);
					}
					else if(TortetraSymbolsDef.P_LCOMDESCRIPT_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpLcmb.description);
					}
					else if(TortetraSymbolsDef.P_LDCOMBTYPE_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpLcmb.type)).ToString());
					}
					else if(TortetraSymbolsDef.P_LDCOMBLC_PROP == p.id)
					{
						// The load case list property holds nested rows, one per load case in the
						// combination, using the count and getLoadCaseComb accessors.
						XmlElement row = null;
						XmlElement item = null;
						String val = null;
						for(int n=0; n < tmpLcmb.count; n++)
						{
							row = m_doc.CreateElement(DefTag.ROW);
							// Row ids start at 0, unlike object ids, so a combination of two cases
							// gets rows 0 and 1.
							row.SetAttribute(DefTag.ATTR_ID, n.ToString());
							LoadCombination.LoadCaseComb tmpLccomb = tmpLcmb.getLoadCaseComb(n);

							// Each row always has three fixed sub-elements: position 0 is the case
							// name, 1 is the coefficient, and 2 is the case reference.
							val = String.Format("{0}{1:D}", DefTag.PROPERTY, 0);
							item = m_doc.CreateElement(val);
							item.SetAttribute(DefTag.ATTR_VALUE, tmpLccomb.loadCase.name);
							row.AppendChild(item);

							val = String.Format("{0}{1:D}", DefTag.PROPERTY, 1);
							item = m_doc.CreateElement(val);
							item.SetAttribute(DefTag.ATTR_VALUE, tmpLccomb.coefficient.ToString());
							row.AppendChild(item);

							val = String.Format("{0}{1:D}", DefTag.PROPERTY, 2);
							item = m_doc.CreateElement(val);
							// The reference uses the index that writeLoadCaseContainer stored on
							// the load case, together with the name in "n".
							item.SetAttribute(DefTag.ATTR_INDEX, tmpLccomb.loadCase.index.ToString());
							item.SetAttribute("n", tmpLccomb.loadCase.name);
							row.AppendChild(item);

							// Rows are appended to the property element, which the object receives
							// after the loop, including when the combination has no cases.
							prop.AppendChild(row);
						}
					}
					obj.AppendChild(prop);
				}
				table.AppendChild(obj);
			}

			cont.AppendChild(table);
			_dst.AppendChild(cont);
		}

		private void writeLineForceEdgeContainer(DefContainer _src, XmlElement _dst)
		{
			// Line forces on edges follow the same container pattern; each object also carries the
			// member it lies on and the edge index on that member.
			DBCCond.Require(_dst.Name == DefProgId.PROJECT, "invalid tag");

			XmlElement cont = m_doc.CreateElement(DefTag.CONTAINER);
			XmlElement table = m_doc.CreateElement(DefTag.TABLE);
			XmlElement obj = null;
			XmlElement prop = null;

			cont.SetAttribute(DefTag.ATTR_ID, _src.id.ToString("B"));
			cont.SetAttribute(DefTag.ATTR_TYPE, _src.clsId.ToString());

			DefTable t = _src.getTableByIndex(0);
			table.SetAttribute(DefTag.ATTR_ID, t.id.ToString());
			table.SetAttribute(DefTag.ATTR_TYPE, t.progId);

			for(int i=0; i < m_data.loadLFE.Count; i++)
			{
				LineForceEdge tmpObj = m_data.loadLFE[i];

				obj = m_doc.CreateElement(DefTag.OBJECT);
				int index = i + 1;
				obj.SetAttribute(DefTag.ATTR_ID, index.ToString());
				obj.SetAttribute("nm", tmpObj.name);

				for(int j=0; j < t.getPropCount(); j++)
				{
					DefProperty p = t.getPropByIndex(j);
					String strId = String.Format("{0}{1:D}", DefTag.PROPERTY, j);
					prop = m_doc.CreateElement(strId);

					if(TortetraSymbolsDef.NAME_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.name);
					}
					else if(TortetraSymbolsDef.P_REFTABLE_PROP == p.id)
					{
						// The referenced member is picked by the first flag that is set, checked
						// in the order slab, opening, subregion, internal edge. A load flagged for
						// more than one uses the earliest.
						CommonRef item = null;
						if(tmpObj.isOnSlab)
						{
							item = new CommonRef(tmpObj.refMemberSlab);
						}
						else if(tmpObj.isOnOpening)
						{
							item = new CommonRef(tmpObj.refMemberOpening);
						}
						else if(tmpObj.isOnSubRegion)
						{
							item = new CommonRef(tmpObj.refMemberSubRegion);
						}
						else if(tmpObj.isOnInternalEdge)
						{
							item = new CommonRef(tmpObj.refMemberInternalEdge);
						}
						else
						{
							// When no flag is set, the postcondition check is raised.
							DBCCond.Ensure(false, "Must exist reference to member");
						}
						// The single reference is wrapped in a one-item list because
						// writeReferenceTable takes a list and the property's sub-table
						// definition.
						List<CommonRef> refs = new List<CommonRef>();
						refs.Add(item);
						// prop is passed by ref, so writeReferenceTable writes its table into the
						// same element that is appended below.
						writeReferenceTable(ref prop, refs, p.subTable);
					}
					else if(TortetraSymbolsDef.P_EDGEIDX_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.edgeIdx.ToString());
					}
					else if(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == p.id)
					{
						// The load case reference is written as index plus name, read from the
						// index set by writeLoadCaseContainer.
						prop.SetAttribute(DefTag.ATTR_INDEX, tmpObj.loadCase.index.ToString());
						prop.SetAttribute("n",  tmpObj.loadCase.name);
					}
					else if(TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.direction)).ToString());
					}
					else if(TortetraSymbolsDef.P_LBDISTRIBUTION_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.distribution)).ToString());
					}
					else if(TortetraSymbolsDef.P_ESA_VALUEF_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.p1.ToString());
					}
					else if(TortetraSymbolsDef.P_ESA_VALUEF2_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.p2.ToString());
					}
					else if(TortetraSymbolsDef.P_ESA_SYSTEM_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.coordinateSystem)).ToString());
					}
					else if(TortetraSymbolsDef.P_LOCATION_PROP == p.id)
					{
					}
					else if(TortetraSymbolsDef.P_POSITIONX1_PROP == p.id)
					{
						// The location property just above has an empty branch, so for edge loads
						// its element is appended with no value attribute; the free-line writer
						// below fills it.
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.position1.ToString());
					}
					else if(TortetraSymbolsDef.P_POSITIONX2_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.position2.ToString());
					}
					else if(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == p.id)
					{
						// The coordinate definition and origin enums are written as byte values,
						// like the other enum properties.
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.coorDefinition)).ToString());
					}
					else if(TortetraSymbolsDef.P_ORIGIN_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.origin)).ToString());
					}
					// Unlike the load case writer, no branch here uses continue, so every property
					// position in the table definition appears on every object.
					obj.AppendChild(prop);
				}
				table.AppendChild(obj);
			}

			cont.AppendChild(table);
			_dst.AppendChild(cont);
		}

		private void writeLineForceFreeContainer(DefContainer _src, XmlElement _dst)
		{
			// Free line forces follow the same pattern, but instead of a single member reference
			// they carry a geometry table and a list of selected slabs.
			DBCCond.Require(_dst.Name == DefProgId.PROJECT, "invalid tag");

			XmlElement cont = m_doc.CreateElement(DefTag.CONTAINER);
			XmlElement table = m_doc.CreateElement(DefTag.TABLE);
			XmlElement obj = null;
			XmlElement prop = null;

			cont.SetAttribute(DefTag.ATTR_ID, _src.id.ToString("B"));
			cont.SetAttribute(DefTag.ATTR_TYPE, _src.clsId.ToString());

			DefTable t = _src.getTableByIndex(0);
			table.SetAttribute(DefTag.ATTR_ID, t.id.ToString());
			table.SetAttribute(DefTag.ATTR_TYPE, t.progId);

			for(int i=0; i < m_data.loadLFF.Count; i++)
			{
				LineForceFree tmpObj = m_data.loadLFF[i];

				obj = m_doc.CreateElement(DefTag.OBJECT);
				int index = i + 1;
				obj.SetAttribute(DefTag.ATTR_ID, index.ToString());
				obj.SetAttribute("nm", tmpObj.name);

				for(int j=0; j < t.getPropCount(); j++)
				{
					DefProperty p = t.getPropByIndex(j);
					String strId = String.Format("{0}{1:D}", DefTag.PROPERTY, j);
					prop = m_doc.CreateElement(strId);

					if(TortetraSymbolsDef.NAME_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.name);
					}
					else if(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == p.id)
					{
						// The load case reference uses the index stored by writeLoadCaseContainer,
						// so load cases must already have been written.
						prop.SetAttribute(DefTag.ATTR_INDEX, tmpObj.loadCase.index.ToString());
						prop.SetAttribute("n",  tmpObj.loadCase.name);
					}
					else if(TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.direction)).ToString());
					}
					else if(TortetraSymbolsDef.P_LBDISTRIBUTION_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.distribution)).ToString());
					}
					else if(TortetraSymbolsDef.P_ESA_VALUEF_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.p1.ToString());
					}
					else if(TortetraSymbolsDef.P_ESA_VALUEF2_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.p2.ToString());
					}
					else if(TortetraSymbolsDef.P_VALIDITY_PROP == p.id)
					{
						// Validity and its from and to bounds are written separately: the mode as
						// a byte and the two bounds with their default ToString.
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.validity)).ToString());
					}
					else if(TortetraSymbolsDef.P_VALIDITY_FROM_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.validityFrom.ToString());
					}
					else if(TortetraSymbolsDef.P_VALIDITY_TO_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, tmpObj.validityTo.ToString());
					}
					else if(TortetraSymbolsDef.P_LOAD_SELECT_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.selectType)).ToString());
					}
					else if(TortetraSymbolsDef.P_SYSTEM_LOAD_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.coordinateSystem)).ToString());
					}
					else if(TortetraSymbolsDef.P_LOCATION_PROP == p.id)
					{
						prop.SetAttribute(DefTag.ATTR_VALUE, ((Byte)(tmpObj.location)).ToString());
					}
					else if(TortetraSymbolsDef.P_LOAD_TBLGEO_PROP == p.id)
					{
						// The geometry table is built by writeTabelOfLoadGeometry from the load's
						// geometry and the whole property definition, and is written into prop by
						// ref.
						writeTabelOfLoadGeometry(ref prop, tmpObj.geometry, p);
					}
					else if(TortetraSymbolsDef.P_SELECTED_OBJ_PROP == p.id)
					{
						// The selected slabs are collected in index order, from 0 up to
						// getSlabCount, into CommonRef items. With no slabs, writeTableOfSelect
						// receives an empty list.
						List<CommonRef> tmp = new List<CommonRef>();
						for(int n=0; n < tmpObj.getSlabCount(); n++)
						{
							tmp.Add(new CommonRef(tmpObj.getSlabAt(n)));
						}
						writeTableOfSelect(ref prop, tmp, p.subTable);
					}
					obj.AppendChild(prop);
				}
				table.AppendChild(obj);
			}

			cont.AppendChild(table);
			// The finished container is appended to the project element only after all free line
			// loads have been written.
			_dst.AppendChild(cont);
		}

		#endregion


	} // class DataParser

} // WELBENEX.Export
