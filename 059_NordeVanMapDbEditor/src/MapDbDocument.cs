/*
 * Holds a mapping database in memory for editing. It keeps a master list of cross sections and one
 * of materials, a filtered subset of each, and per-application view lists (Tekla, SDNF, ETABS)
 * that are rebuilt from the filtered subset for binding to grids. initData fills the master lists,
 * applies the stored filter and calls refreshData. After that, rows added or deleted in a view
 * list reach the master and filtered lists through changeCssList and changeMaterialList. New
 * records copy a few fields from the last record added. An optional FileStream stays open on the
 * backing file and is replaced by savedTo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;

using WELBENEX.Mapping;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;


namespace NordeVanMapDbEditor
{
	namespace data
	{
		
		public class MapDbDocument
		{
			/// <summary>
			/// Stands as the file name until savedTo runs or the file constructor supplies a real
			/// path.
			/// </summary>
			public const string UNSAVED_FILE_NAME = "!file not saved!";

			/// <summary>
			/// Creates an empty document with no file stream but with a new MapDbDetail, whereas
			/// the file constructor leaves m_detail null until initData or the dbDetail setter
			/// provides one.
			/// </summary>
			public MapDbDocument()
			{
				m_fileName = UNSAVED_FILE_NAME;
				m_detail = new MapDbDetail();
			}

			public MapDbDocument( string _fileName )
			{
				m_fileName = _fileName;
				// Opens for reading and writing while letting other handles read and write the
				// same file; a missing file makes the FileStream constructor throw
				// FileNotFoundException.
				m_fileAccess = new FileStream( _fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
			}

			public string fileName
			{
				get { return m_fileName; }
			}

			/// <summary>
			/// The file must already exist. The earlier stream is closed and a new one is opened.
			/// </summary>
			public void savedTo(string _fileName)
			{
				DBCCond.Require(File.Exists(_fileName), "File must exists.");

				// Closing before the field is overwritten releases the old handle; otherwise the
				// old stream would stay open with nothing left referring to it.
				close();
				m_fileName = _fileName;
				m_fileAccess = new FileStream( _fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
			}

			public void close()
			{
				// A document built with the default constructor has no stream, so nothing is
				// closed then; the field is not cleared, so stream still returns the closed object
				// afterwards.
				if (m_fileAccess != null)
				{
					m_fileAccess.Close();
				}
			}

			public MapDbDetail dbDetail
			{
				get { return m_detail; }
				set { m_detail = value; }
			}

			public FileStream stream
			{
				get { return m_fileAccess; }
			}

			/// <summary>
			/// Returns a new list over the unfiltered master items, so adding to or removing from
			/// it does not change the document, though the items themselves are shared.
			/// </summary>
			public List<CrossSectionMapImpl> getCrossSections()
			{
				List<CrossSectionMapImpl> crossSections = new List<CrossSectionMapImpl>();
				foreach (CrossSectionMapImpl css in m_allCss)
				{
					crossSections.Add(css);
				}

				return crossSections;
			}

			public List<MaterialMapImpl> getMaterials()
			{
				List<MaterialMapImpl> materials = new List<MaterialMapImpl>();
				foreach (MaterialMapImpl mtrl in m_allMaterial)
				{
					materials.Add(mtrl);
				}
				return materials;
			}

			/// <summary>
			/// The filtered subset that refreshData turns into view rows in the same order, which
			/// the delete branches of the change handlers rely on when they treat a view index as
			/// an index here.
			/// </summary>
			public BindingList<CrossSectionMapImpl> crossSectionsFilter
			{
				get { return m_filterCss; }
			}

			public BindingList<MaterialMapImpl> materialsFilter
			{
				get { return m_filterMaterial; }
			}

			public BindingList<TeklaCssProp> teklaCrossSections
			{
				get { return m_allTeklaCss; }
			}

			public BindingList<TeklaMaterialProp> teklaMaterials
			{
				get { return m_allTeklaMaterial; }
			}

			/// <summary>
			/// Raw Tekla objects exposed beside the Prop wrappers; refreshData fills both lists
			/// from the same filtered items in the same order.
			/// </summary>
			public BindingList<TeklaCrossSection> teklaCrossSectionsDbg
			{
				get { return m_allTeklaCssDbg; }
			}

			public BindingList<TeklaMaterialMap> teklaMaterialsDbg
			{
				get { return m_allTeklaMaterialDbg; }
			}

			public BindingList<SdnfCssProp> sdnfCrossSections
			{
				get { return m_allSdnfCss; }
			}

			public BindingList<SdnfMaterialProp> sdnfMaterials
			{
				get { return m_allSdnfMaterial; }
			}

			public BindingList<EtabsCssProp> etabsCrossSections
			{
				get { return m_allEtabsCss; }
			}

			/// <summary>
			/// Keeps the master and filtered material lists in step with edits made through a bound
			/// view list. On ItemAdded it takes the new row from the sender, unwrapping Prop rows
			/// with getMapObj, copies nationalCode and materialType from the last added material,
			/// and appends it to both lists. On ItemDeleted the row is already gone from the
			/// sender, so e.NewIndex is read as a position in m_filterMaterial. Other change types
			/// are ignored.
			/// </summary>
			public void changeMaterialList(Object sender, ListChangedEventArgs e)
			{
				if (!m_refresh)
				{
					MaterialMapImpl newMtrl = null;
					if (e.ListChangedType == ListChangedType.ItemAdded)
					{
						if (sender is BindingList<TeklaMaterialMap>)
						{
							BindingList<TeklaMaterialMap> mtrlList = sender as BindingList<TeklaMaterialMap>;
							// The row is read only when e.NewIndex falls inside the sender;
							// otherwise newMtrl stays null and nothing is added.
							if (mtrlList.Count > e.NewIndex)
							{
								newMtrl = mtrlList[e.NewIndex];
							}
						}
						else if (sender is BindingList<TeklaMaterialProp>)
						{
							BindingList<TeklaMaterialProp> mtrlPropList = sender as BindingList<TeklaMaterialProp>;
							if (mtrlPropList.Count > e.NewIndex)
							{
								newMtrl = mtrlPropList[e.NewIndex].getMapObj();
							}
						}
						else if (sender is BindingList<SdnfMaterialMap>)
						{
							BindingList<SdnfMaterialMap> mtrlList = sender as BindingList<SdnfMaterialMap>;
							if (mtrlList.Count > e.NewIndex)
							{
								newMtrl = mtrlList[e.NewIndex];
							}
						}
						else if (sender is BindingList<SdnfMaterialProp>)
						{
							BindingList<SdnfMaterialProp> mtrlPropList = sender as BindingList<SdnfMaterialProp>;
							if (mtrlPropList.Count > e.NewIndex)
							{
								newMtrl = mtrlPropList[e.NewIndex].getMapObj();
							}
						}
						else
						{
							newMtrl = null;
							// An unrecognised sender is only logged, and the lists stay unchanged.
							LogDefs.logger.Error("Can't Addn new material from sender:" + sender.ToString());
						}

						if (null != newMtrl)
						{
							if (null != m_defaultMtrl)
							{
								newMtrl.nationalCode = m_defaultMtrl.nationalCode;
								newMtrl.materialType = m_defaultMtrl.materialType;
							}
							m_allMaterial.Add(newMtrl);
							m_filterMaterial.Add(newMtrl);

							// The new item becomes the source of defaults for the next one, so
							// consecutive new rows inherit from each other.
							m_defaultMtrl = newMtrl;
						}
					}
					else if (e.ListChangedType == ListChangedType.ItemDeleted)
					{
						//Complexed mapping
						if (m_filterMaterial.Count > e.NewIndex)
						{
							// Example: with filtered materials A, B and C shown in a grid,
							// deleting row 1 gives NewIndex 1, so B is removed from both the
							// filtered and the master list.
							newMtrl = m_filterMaterial[e.NewIndex];
							m_allMaterial.Remove(newMtrl);
							m_filterMaterial.Remove(newMtrl);
						}
					}
				}
			}

			/// <summary>
			/// Follows the same steps as changeMaterialList for cross sections, also accepting
			/// ETABS senders and copying esaCatalogId, materialType and esaCatalogItem as defaults.
			/// </summary>
			public void changeCssList(Object sender, ListChangedEventArgs e)
			{
				if (!m_refresh)
				{
					CrossSectionMapImpl css = null;
					if (e.ListChangedType == ListChangedType.ItemAdded)
					{
						if (sender is BindingList<TeklaCrossSection>)
						{
							BindingList<TeklaCrossSection> cssList = sender as BindingList<TeklaCrossSection>;
							if (cssList.Count > e.NewIndex)
							{
								css = cssList[e.NewIndex];
							}
						}
						else if (sender is BindingList<TeklaCssProp>)
						{
							BindingList<TeklaCssProp> cssPropList = sender as BindingList<TeklaCssProp>;
							if (cssPropList.Count > e.NewIndex)
							{
								css = cssPropList[e.NewIndex].getMapObj();
							}
						}
						else if (sender is BindingList<SdnfCrossSection>)
						{
							BindingList<SdnfCrossSection> cssList = sender as BindingList<SdnfCrossSection>;
							if (cssList.Count > e.NewIndex)
							{
								css = cssList[e.NewIndex];
							}
						}
						else if (sender is BindingList<SdnfCssProp>)
						{
							BindingList<SdnfCssProp> cssPropList = sender as BindingList<SdnfCssProp>;
							if (cssPropList.Count > e.NewIndex)
							{
								css = cssPropList[e.NewIndex].getMapObj();
							}
						}
						else if (sender is BindingList<EtabsCrossSection>)
						{
							BindingList<EtabsCrossSection> cssList = sender as BindingList<EtabsCrossSection>;
							if (cssList.Count > e.NewIndex)
							{
								css = cssList[e.NewIndex];
							}
						}
						else if (sender is BindingList<EtabsCssProp>)
						{
							BindingList<EtabsCssProp> cssPropList = sender as BindingList<EtabsCssProp>;
							if (cssPropList.Count > e.NewIndex)
							{
								css = cssPropList[e.NewIndex].getMapObj();
							}
						}
						else
						{
							css = null;
							LogDefs.logger.Error("Can't Addn new material from sender:" + sender.ToString());
						}

						if (null != css)
						{
							if (null != m_defaultCss)
							{
								css.esaCatalogId = m_defaultCss.esaCatalogId;
								css.materialType = m_defaultCss.materialType;
								css.esaCatalogItem = m_defaultCss.esaCatalogItem;
							}
							m_allCss.Add(css);
							m_filterCss.Add(css);

							m_defaultCss = css;
						}
					}
					else if (e.ListChangedType == ListChangedType.ItemDeleted)
					{
						//Complexed mapping
						if (m_filterCss.Count > e.NewIndex)
						{
							css = m_filterCss[e.NewIndex];
							m_allCss.Remove(css);
							m_filterCss.Remove(css);
						}
					}
				}
			}

			/// <summary>
			/// Replaces the whole content: the master lists are rebuilt from the given lists, every
			/// view list is recreated with fresh ListChanged handlers, the stored filter is applied
			/// again and the views are rebuilt. Because the view properties then return new list
			/// objects, grids bound to the old ones have to be bound again.
			/// </summary>
			public void initData(MapDbDetail _detail,
								 List<CrossSectionMapImpl> _css,
								 List<MaterialMapImpl> _mtrl)
			{
				//DBC Contracts
				DBCCond.Require(null != _detail, "Incorrect parameter");
				DBCCond.Require(null != _css, "Incorrect parameter");
				DBCCond.Require(null != _mtrl, "Incorrect parameter");

				m_detail = _detail;

				m_allCss = new BindingList<CrossSectionMapImpl>();
				m_allMaterial = new BindingList<MaterialMapImpl>();

				m_allTeklaCss = new BindingList<TeklaCssProp>();
				m_allTeklaMaterial = new BindingList<TeklaMaterialProp>();
				m_allTeklaCssDbg = new BindingList<TeklaCrossSection>();
				m_allTeklaMaterialDbg = new BindingList<TeklaMaterialMap>();
				m_allSdnfCss = new BindingList<SdnfCssProp>();
				m_allSdnfMaterial = new BindingList<SdnfMaterialProp>();
				m_allEtabsCss = new BindingList<EtabsCssProp>();

				// Handlers are attached before the views are filled; the flag set in refreshData
				// keeps this first fill from feeding back into the master lists.
				m_allTeklaCssDbg.ListChanged += new ListChangedEventHandler(changeCssList);
				m_allTeklaCss.ListChanged += new ListChangedEventHandler(changeCssList);
				m_allSdnfCss.ListChanged += new ListChangedEventHandler(changeCssList);
				m_allEtabsCss.ListChanged += new ListChangedEventHandler(changeCssList);

				m_allTeklaMaterialDbg.ListChanged += new ListChangedEventHandler(changeMaterialList);
				m_allTeklaMaterial.ListChanged += new ListChangedEventHandler(changeMaterialList);
				m_allSdnfMaterial.ListChanged += new ListChangedEventHandler(changeMaterialList);

				foreach (CrossSectionMapImpl item in _css)
				{
					m_allCss.Add(item);
				}

				foreach (MaterialMapImpl item in _mtrl)
				{
					m_allMaterial.Add(item);
				}

				// m_filter may still be null here, in which case every item passes.
				applyFilter(m_filter);

				refreshData();
			}

			/// <summary>
			/// Rebuilds the view lists from the filtered items for the application that m_detail
			/// reports, so the view lists of other applications stay empty. For ETABS only cross
			/// sections are listed, because the material switch has no ETABS case.
			/// </summary>
			public void refreshData()
			{
				// Set before the lists change, because each Add below raises ItemAdded, which
				// without the flag would append the item to the master and filtered lists a second
				// time.
				m_refresh = true;
				m_allTeklaCss.Clear();
				m_allTeklaMaterial.Clear();
				m_allTeklaCssDbg.Clear();
				m_allTeklaMaterialDbg.Clear();
				m_allSdnfCss.Clear();
				m_allEtabsCss.Clear();
				m_allSdnfMaterial.Clear();

				for (int i = 0; i < m_filterCss.Count; ++i)
				{
					CrossSectionMapImpl css = m_filterCss[i];
					switch (m_detail.appType())
					{
						case MappingDbAppType.TEKLA:
							m_allTeklaCss.Add(new TeklaCssProp(css as TeklaCrossSection));
							m_allTeklaCssDbg.Add(css as TeklaCrossSection);
							break;
						case MappingDbAppType.SDNF:
							m_allSdnfCss.Add(new SdnfCssProp(css as SdnfCrossSection));
							break;
						case MappingDbAppType.ETABS:
							m_allEtabsCss.Add(new EtabsCssProp(css as EtabsCrossSection));
							break;
					}
				}

				for (int i = 0; i < m_filterMaterial.Count; ++i)
				{
					MaterialMapImpl material = m_filterMaterial[i];
					switch (m_detail.appType())
					{
						case MappingDbAppType.TEKLA:
							m_allTeklaMaterial.Add(new TeklaMaterialProp(material as TeklaMaterialMap));
							m_allTeklaMaterialDbg.Add(material as TeklaMaterialMap);
							break;
						case MappingDbAppType.SDNF:
							m_allSdnfMaterial.Add(new SdnfMaterialProp(material as SdnfMaterialMap));
							break;
					}
				}

				m_refresh = false;
			}

			/// <summary>
			/// Stores the filter and rebuilds both filtered lists from the master lists in master
			/// order; a null filter copies everything. The view lists are left untouched, so
			/// refreshData must follow before a grid shows the result.
			/// </summary>
			public void applyFilter(MapFilter _filter)
			{
				m_filter = _filter;

				m_filterMaterial.Clear();
				m_filterCss.Clear();

				if (null != _filter)
				{
					foreach (MaterialMapImpl mtrl in m_allMaterial)
					{
						if (isValidFilterItem(_filter, mtrl))
						{
							m_filterMaterial.Add(mtrl);
						}
					}

					foreach (CrossSectionMapImpl css in m_allCss)
					{
						if (isValidFilterItem(_filter, css))
						{
							m_filterCss.Add(css);
						}
					}
				}
				else
				{
					foreach (MaterialMapImpl item in m_allMaterial)
					{
						m_filterMaterial.Add(item);
					}

					foreach (CrossSectionMapImpl item in m_allCss)
					{
						m_filterCss.Add(item);
					}
				}
			}

			/// <summary>
			/// An item passes only when it has a public property whose name equals the filter's
			/// property name and whose ToString() value matches valueExp as a regular expression.
			/// An item without that property fails. A null value is tested as an empty string. An
			/// unanchored expression matches anywhere, so for example "HE" accepts "IPE HE200".
			/// </summary>
			private static bool isValidFilterItem(MapFilter _filter, Object _obj)
			{
				PropertyInfo[] properties = _obj.GetType().GetProperties();
				for(int index=0; index < properties.GetLength(0); ++index)
				{
					PropertyInfo item = properties[index];
					if (item.Name.CompareTo(_filter.m_propertieName) == 0)
					{
						Object propObj = item.GetValue(_obj, null);
						string filterValue = "";
						if (null != propObj)
						{
							filterValue = propObj.ToString();
						}
						if (Regex.IsMatch(filterValue, _filter.valueExp))
						{
							return true;
						}

						// The search stops at the first property with that name, whether or not
						// its value matched.
						break;
					}
				}

				return false;
			}

			/// <summary>
			/// Creates a material of the document's application type, copies defaults from the last
			/// added material, assigns the next id and adds it to the master and filtered lists.
			/// ETABS and unknown types only log a warning and return null. No view list changes
			/// here, so refreshData is needed to show the row.
			/// </summary>
			public MaterialMapImpl addNewMaterial()
			{
				MaterialMapImpl newMtrl = null;
				switch (m_detail.appType())
				{
					case MappingDbAppType.TEKLA:
						newMtrl = new TeklaMaterialMap();
						break;
					case MappingDbAppType.SDNF:
						newMtrl = new SdnfMaterialMap();
						break;
					case MappingDbAppType.ETABS:
					default:
						LogDefs.logger.Warn("Unsupported material type");
						break;
				}

				if (null != newMtrl)
				{
					if (null != m_defaultMtrl)
					{
						newMtrl.nationalCode = m_defaultMtrl.nationalCode;
						newMtrl.materialType = m_defaultMtrl.materialType;
					}
					// The id is one past the highest id in use, so it stays unique after deletes.
					uint nextMtrlId = 0;
					foreach (MaterialMapImpl mtrl in m_allMaterial)
					{
						// Example: ids 0, 3 and 1 give 4; an empty list gives 0.
						if ((uint)mtrl.id >= nextMtrlId) nextMtrlId = (uint)mtrl.id + 1;
					}
					newMtrl.id = nextMtrlId;
					m_allMaterial.Add(newMtrl);
					m_filterMaterial.Add(newMtrl);

					m_defaultMtrl = newMtrl;
				}
				return newMtrl;
			}

			/// <summary>
			/// Follows the same steps as addNewMaterial but for cross sections, with ETABS
			/// supported. The item goes into the master list only, so it reaches m_filterCss and
			/// the views after applyFilter and refreshData.
			/// </summary>
			public CrossSectionMapImpl addNewCrossSection()
			{
				CrossSectionMapImpl newCss = null;
				switch (m_detail.appType())
				{
					case MappingDbAppType.ETABS:
						newCss = new EtabsCrossSection();
						break;
					case MappingDbAppType.SDNF:
						newCss = new SdnfCrossSection();
						break;
					case MappingDbAppType.TEKLA:
						newCss = new TeklaCrossSection();
						break;
					default:
						LogDefs.logger.Warn("Unsupport new crossection type");
						break;
				}

				if (null != newCss)
				{
					if (null != m_defaultCss)
					{
						newCss.esaCatalogId = m_defaultCss.esaCatalogId;
						newCss.materialType = m_defaultCss.materialType;
						newCss.esaCatalogItem = m_defaultCss.esaCatalogItem;
					}
					// The id follows the same highest-id-plus-one rule as materials.
					uint nextCssId = 0;
					foreach (CrossSectionMapImpl css in m_allCss)
					{
						if ((uint)css.id >= nextCssId) nextCssId = (uint)css.id + 1;
					}
					newCss.id = nextCssId;
					// Assigned after the defaults are copied, so this catalog id replaces the one
					// taken from the previous cross section.
					newCss.esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1";
					m_allCss.Add(newCss);

					m_defaultCss = newCss;
				}

				return newCss;
			}

			/// <summary>
			/// Removes the item from the master list only, so the filtered and view lists keep it
			/// until applyFilter and refreshData run; returns false when the item is not present.
			/// </summary>
			public Boolean delMaterial(MaterialMapImpl _material)
			{
				return m_allMaterial.Remove(_material);
			}

			public Boolean delCrossSecton(CrossSectionMapImpl _crossSection)
			{
				return m_allCss.Remove(_crossSection);
			}

			/// <summary>
			/// Converts every record to another application type by building new objects from the
			/// old ones through createCss and createMaterial, and drops records that have no
			/// converter for the target. The filtered and view lists are left as they were.
			/// Example: converting to "ETABS" keeps the cross sections but drops every material,
			/// because createMaterial has no ETABS case.
			/// </summary>
			public void coverData(String _newType)
			{
				BindingList<CrossSectionMapImpl> oldCss = m_allCss;
				BindingList<MaterialMapImpl> oldMaterials = m_allMaterial;

				m_allCss = new BindingList<CrossSectionMapImpl>();
				m_allMaterial = new BindingList<MaterialMapImpl>();

				foreach (CrossSectionMapImpl css in oldCss)
				{
					CrossSectionMapImpl newCss = createCss(css, _newType);
					if (null != newCss)
					{
						m_allCss.Add(newCss);
					}
				}

				foreach (MaterialMapImpl mtrl in oldMaterials)
				{
					MaterialMapImpl newMtrl = createMaterial(mtrl, _newType);
					if (null != newMtrl)
					{
						m_allMaterial.Add(newMtrl);
					}
				}
				m_detail.application = _newType;
			}

			/// <summary>
			/// The type name must match exactly, including case; any other string yields null, and
			/// coverData then drops the record.
			/// </summary>
			private MaterialMapImpl createMaterial(MaterialMapImpl _material, String _newType)
			{
				MaterialMapImpl newMtrl;
				if (_newType == "Tekla Structures")
				{
					newMtrl = new TeklaMaterialMap(_material);
				}
				else if (_newType == "SDNF")
				{
					newMtrl = new SdnfMaterialMap(_material);
				}
				else
				{
					//for now, disable etabs
					newMtrl = null;
				}
				return newMtrl;
			}

			private CrossSectionMapImpl createCss(CrossSectionMapImpl _crossSection, String _newType)
			{
				CrossSectionMapImpl newCss;
				if (_newType == "Tekla Structures")
				{
					newCss = new TeklaCrossSection(_crossSection);
				}
				else if (_newType == "ETABS")
				{
					newCss = new EtabsCrossSection(_crossSection);
				}
				else if (_newType == "SDNF")
				{
					newCss = new SdnfCrossSection(_crossSection);
				}
				else
				{
					newCss = null;
				}

				return newCss;
			}

			public MapFilter filter
			{
				get { return m_filter; }
			}

			private FileStream m_fileAccess;
			private String m_fileName;
			/// <summary>
			/// Master lists holding every record of the database, regardless of the filter.
			/// </summary>
			private BindingList<CrossSectionMapImpl> m_allCss = new BindingList<CrossSectionMapImpl>();
			private BindingList<MaterialMapImpl> m_allMaterial = new BindingList<MaterialMapImpl>();
			private MapDbDetail m_detail;
			private Boolean m_refresh;	//Avoid notify when inner refreshing data.
			/// <summary>
			/// Last filter passed to applyFilter; null means every item is shown.
			/// </summary>
			private MapFilter m_filter;
			/// <summary>
			/// Last item added, whose fields seed the next new item; both fields stay null until
			/// something is added.
			/// </summary>
			private CrossSectionMapImpl m_defaultCss;
			private MaterialMapImpl m_defaultMtrl;

			//Exp 2：Filterd materials & crossSections
			private BindingList<CrossSectionMapImpl> m_filterCss = new BindingList<CrossSectionMapImpl>();
			private BindingList<MaterialMapImpl> m_filterMaterial = new BindingList<MaterialMapImpl>();

			//不同的映射数据库类型，下面只有一种类型有数据
			private BindingList<TeklaCssProp> m_allTeklaCss = new BindingList<TeklaCssProp>();
			private BindingList<TeklaMaterialProp> m_allTeklaMaterial = new BindingList<TeklaMaterialProp>();
			private BindingList<TeklaCrossSection> m_allTeklaCssDbg = new BindingList<TeklaCrossSection>();
			private BindingList<TeklaMaterialMap> m_allTeklaMaterialDbg = new BindingList<TeklaMaterialMap>();

			private BindingList<SdnfCssProp> m_allSdnfCss = new BindingList<SdnfCssProp>();
			private BindingList<SdnfMaterialProp> m_allSdnfMaterial = new BindingList<SdnfMaterialProp>();

			private BindingList<EtabsCssProp> m_allEtabsCss = new BindingList<EtabsCssProp>();
		}
	}
	
}
