/*
 * Builds the controls of a `TDialog` from a stored dialog description, either an XML node tree or
 * a versioned binary stream. Both entry points create a single fill-docked container first, pick
 * the panel or panels to fill, and turn each stored record into a `TDialogComponent` through a
 * reader method of the same name (`VR_*`, `DR_Text` or a library builder). Every built component
 * goes through `AddComponent`, which docks it to the top and gives it an ID from `RowID` if it has
 * none. The binary readers must run in exactly the stored field order, because each one advances
 * the shared `BinaryReader`, and many fields exist only from a given file version on.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml;
using Equations4;
using System.Linq;

namespace ControlsLibrary
{
    /// <summary>
    /// Loader for the older dialog formats. Call one of `LoadFromXML` or `LoadFromStream` once on a
    /// dialog whose `Controls` collection is still empty, because both read back the container at
    /// `Controls[0]`.
    /// </summary>
    internal class TOldDialog
    {
        /// <summary>
        /// Target dialog: receives the controls, owns the calculation whose `Variables` the inputs
        /// bind to, and sets the display language.
        /// </summary>
        private TDialog Dialog;
        public TOldDialog(TDialog Dialog)
        {            
            this.Dialog = Dialog;
        }

        #region Variables
        /// <summary>
        /// Last automatically assigned component ID. It is shared by every `AddComponent` call on
        /// this instance and is never reset, so automatically assigned IDs count 1, 2, 3… across
        /// both panels.
        /// </summary>
        private int RowID;
        /// <summary>
        /// Split container created by the loaders. It stays null when the XML form uses a single
        /// panel.
        /// </summary>
        private SplitContainer SplitCont;        
        #endregion

        #region XML load
        /// <summary>
        /// Reads child nodes of `Panel1` and `Panel2` under `DialogNode`; both elements must exist.
        /// `TransDoc` is passed to the readers of translatable texts.
        /// </summary>
        public void LoadFromXML(XmlNode DialogNode, XmlDocument TransDoc)
        {
            Control MainPanel;
            // A non-empty `Panel2` needs two panes. Otherwise a plain `TPanel` is used, and
            // `MainPanel` keeps pointing at it for both passes of the loop below; the second pass
            // then reads no rows, because `Panel2` is empty.
            if (DialogNode["Panel2"].ChildNodes.Count > 0)
            {
                Dialog.Controls.Add(new TSplitContainer(Dialog) { Dock = DockStyle.Fill });
                SplitCont = (Dialog.Controls[0] as TSplitContainer).SplitCont;
                MainPanel = null;
            }
            else
            {
                Dialog.Controls.Add(new TPanel(Dialog) { Dock = DockStyle.Fill });
                MainPanel = (Dialog.Controls[0] as TPanel).MainPanel;
                SplitCont = null;
            }

            for (int P = 1; P <= 2; P++)
            {
                if (SplitCont != null)
                {
                    // With a split container, pass 1 fills `Panel1` and pass 2 fills `Panel2`.
                    MainPanel = P==1?(Control)SplitCont.Panel1:SplitCont.Panel2;
                }
                foreach (XmlNode RowNode in DialogNode["Panel" + P].ChildNodes)
                {                   
                    switch (RowNode.Name)
                    {                        
                        // A `DialogGrid` groups variable rows. They are added at child index 0,
                        // while top-level components use 999999, so the two kinds end up at
                        // opposite ends of the panel's child order, which the top docking follows.
                        case "DialogGrid":
                            foreach (XmlNode VariableNode in RowNode.ChildNodes)
                                switch (VariableNode.Name)
                                {                                    
                                    case "BooleanInput": AddComponent(MainPanel, VR_Bool(VariableNode), 0); break;
                                    case "ComboBox": AddComponent(MainPanel, VR_ComboBox(VariableNode, TransDoc), 0); break;
                                    case "DoubleInput": AddComponent(MainPanel, VR_Double(VariableNode), 0); break;
                                    case "Separator": break;
                                    case "StringInput": AddComponent(MainPanel, VR_String(VariableNode), 0); break;
                                    case "TextRow": AddComponent(MainPanel, DR_Text(VariableNode, TransDoc), 0); break;
                                    // Inside a grid, an unknown row name aborts the whole load. At
                                    // the top level, an unknown name falls to `default` and is
                                    // skipped.
                                    default:
                                        throw new Exception("DialogGrid.LoadFromXml - Unknown row type!");
                                }
                            break;
                        case "BoltsLibrary": AddComponent(MainPanel, BoltsLibrary(RowNode), 999999); break;
                        case "ConcreteMaterialLibrary": AddComponent(MainPanel, ConcreteMaterialLibrary(RowNode), 999999); break;
                        case "ConcreteSectionLibrary": AddComponent(MainPanel, ConcreteSectionLibrary(RowNode), 999999); break;
                        case "SteelMaterialLibrary": AddComponent(MainPanel, SteelMaterialLibrary(RowNode), 999999); break;
                        case "SteelSectionLibrary": AddComponent(MainPanel, SteelSectionLibrary(RowNode), 999999); break;
                        case "TimberMaterialLibrary": AddComponent(MainPanel, TimberMaterialLibrary(RowNode), 999999); break;
                        case "CustomLibrary": AddComponent(MainPanel, CustomLibrary(RowNode), 999999); break;
                        case "BooleanInput": AddComponent(MainPanel, VR_Bool(RowNode), 999999); break;
                        case "ComboBox": AddComponent(MainPanel, VR_ComboBox(RowNode, TransDoc), 999999); break;
                        case "DoubleInput": AddComponent(MainPanel, VR_Double(RowNode), 999999); break;
                        case "StringInput": AddComponent(MainPanel, VR_String(RowNode), 999999); break;
                        case "Separator": break;
                        case "TextRow": AddComponent(MainPanel, DR_Text(RowNode, TransDoc), 999999); break;                                                                                                                        
                        default: break;
                    }
                }
            }
            // XML dialogs always start in language 0.
            Dialog.SetLanguage(0);
        }
        #endregion

        #region Stream load
        /// <summary>
        /// Binary layout: for each of the two panes, an Int32 record count follows, then for each
        /// record an Int32 type ID and that type's payload. `LoadContext.Version` selects which
        /// optional fields are present in the payloads.
        /// </summary>
        public void LoadFromStream(TLoadContext LoadContext)
        {           
            // The stream format always uses a split container; panes left empty are collapsed at
            // the end.
            Dialog.Controls.Add(new TSplitContainer(Dialog) { Dock = DockStyle.Fill });
            SplitCont = (Dialog.Controls[0] as TSplitContainer).SplitCont;            
            for (int S = 1; S <= 2; S++)
            {                
                Control Panel = S==1?SplitCont.Panel1:(Control)SplitCont.Panel2;

                int Count = LoadContext.BR.ReadInt32();
                for (int i = 0; i < Count; i++)
                {
                    switch (LoadContext.BR.ReadInt32())
                    {
                        // Type 1 is a nested grid with its own count and IDs (see
                        // `LoadGridFromStream`). Type 8 has no case here, so it throws like any
                        // other unknown ID.
                        case 1: LoadGridFromStream(Panel, LoadContext.BR, LoadContext.Version); break;
                        case 2: AddComponent(Panel, SteelMaterialLibrary(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 3: AddComponent(Panel, SteelSectionLibrary(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 4: AddComponent(Panel, ConcreteMaterialLibrary(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 5: AddComponent(Panel, TimberMaterialLibrary(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 6: AddComponent(Panel, BoltsLibrary(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 7: AddComponent(Panel, ConcreteSectionLibrary(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 9: AddComponent(Panel, CustomLibrary(LoadContext), 999999); break;
                        case 10: AddComponent(Panel, VR_Double(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 11: AddComponent(Panel, VR_String(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 12: AddComponent(Panel, VR_Bool(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 13: AddComponent(Panel, VR_ComboBox(LoadContext.BR, LoadContext.Version), 999999); break;
                        case 14: AddComponent(Panel, DR_Text(LoadContext.BR, LoadContext.Version), 999999); break;
                        // Type 15 carries no control. From version 30 it has one Int32 payload,
                        // which is read only to keep the stream aligned.
                        case 15: if (LoadContext.Version >= 30) {LoadContext.BR.ReadInt32(); } break;
                        default:
                            // An unknown ID cannot be skipped, because its payload length is
                            // unknown, so the load stops here.
                            throw new Exception("Unknow DialogComponent ID!");
                    }
                }
            }
            // Hides a pane that received no components, e.g. a file whose second pane count was 0
            // shows only `Panel1`.
            SplitCont.Panel1Collapsed = SplitCont.Panel1.Controls.Count == 0;
            SplitCont.Panel2Collapsed = SplitCont.Panel2.Controls.Count == 0;
        }
        #endregion

        #region Loading old dialogs

        /// <summary>
        /// Grid payload. Version 23 and later store typed rows plus a language index; earlier files
        /// store three fixed-type grids and no language.
        /// </summary>
        private void LoadGridFromStream(Control Parent, BinaryReader BR, int FileVersion)
        {
            if (FileVersion >= 23)
            {                
                int Count = BR.ReadInt32();
                for (int r = 0; r < Count; r++)
                    switch (BR.ReadInt32())
                    {
                        case 0: AddComponent(Parent, DR_Text(BR, FileVersion), 0); break;
                        case 1: AddComponent(Parent, VR_Bool(BR, FileVersion), 0); break;
                        case 2: AddComponent(Parent, VR_String(BR, FileVersion), 0); break;
                        case 3: AddComponent(Parent, VR_Double(BR, FileVersion), 0); break;
                        // Row type 4 adds no control; from version 30 it carries one Int32, which
                        // is skipped.
                        case 4: if (FileVersion >= 30) {BR.ReadInt32(); } break;
                        case 5: AddComponent(Parent, VR_ComboBox(BR, FileVersion), 0); break;
                        default:
                            throw new Exception("DialogGrid.LoadFromStream - Unknown component ID!");
                    }
                // The language index follows the rows, so it can only be read after every row has
                // been consumed.
                Dialog.SetLanguage(BR.ReadInt32());
            }
            else
            {
                // Pre-23 grids come in a fixed order: 1 = check boxes, 2 = string inputs, 3 =
                // double inputs, each passed as `Grid` to `LoadGrid`.
                LoadGrid(Parent, 1, BR, FileVersion);
                LoadGrid(Parent, 2, BR, FileVersion);
                LoadGrid(Parent, 3, BR, FileVersion);
                Dialog.SetLanguage(0);
            }
        }
        /// <summary>
        /// Reads one pre-23 grid: an Int32 row count, then per row a Boolean flag telling a
        /// variable row from a label, the row data, and a font. `Grid` picks the input control type
        /// for variable rows.
        /// </summary>
        private void LoadGrid(Control Parent, int Grid, BinaryReader BR, int Version)
        {
            string VariableName = "";
            TDialogComponent C = null;
            int Count = BR.ReadInt32();
            for (int r = 0; r < Count; r++)
            {
                if (BR.ReadBoolean())
                {
                    // Variable names in these old files go through `CF.TransferLowerIndex` before
                    // the lookup in the calculation's `Variables`.
                    VariableName = CF.TransferLowerIndex(BR.ReadString());
                    if (Grid == 3) C = new TDoubleInput(Dialog) { Variable = Dialog.MasterCLC.ParentCalc.Variables[VariableName] };
                    if (Grid == 2) C = new TStringInput(Dialog) { Variable = Dialog.MasterCLC.ParentCalc.Variables[VariableName] };
                    if (Grid == 1) C = new TCheckBox(Dialog) { Variable = Dialog.MasterCLC.ParentCalc.Variables[VariableName] };
                }
                else
                {
                    // A label row stores its text, one Int32 that is read and not used, then a
                    // count-prefixed array of texts.
                    C = new TLabel(Dialog) { Text = BR.ReadString() };
                    BR.ReadInt32();
                    int tCount = BR.ReadInt32();
                    string[] Texts = new string[tCount];
                    for (int T = 0; T < tCount; T++) Texts[T] = BR.ReadString();
                    (C as TLabel).Texts = Texts;
                }
                // Every row, variable or label, ends with a font record, read with the same file
                // version.
                C.Font = CF.LoadFontFromStream(BR, Version);
                AddComponent(Parent, C, 0);
            }
        }

        #endregion

        #region Adding new dialog component
        /// <summary>
        /// Docks `C` to the top of `Panel` and moves it to `Index` in the child collection. A
        /// negative `ComponentID` (the old stream readers set -1) is replaced by the next `RowID`;
        /// IDs that are zero or positive, such as those read from XML or newer streams, are kept as
        /// they are.
        /// </summary>
        private void AddComponent(Control Panel, TDialogComponent C, int Index)
        {            
            if (C.ComponentID < 0) C.ComponentID = ++RowID;
            C.Dock = DockStyle.Top;
            Panel.Controls.Add(C);            
            // Must follow `Add`, because `SetChildIndex` works only on a control that is already
            // in the collection.
            Panel.Controls.SetChildIndex(C, Index);
        }
        #endregion

        #region Variable rows
        /// <summary>
        /// XML readers for variable rows require the `ID`, `Variable` and `Font` attributes (plus
        /// `Max` and `Min` here). The `Variable` value is used as stored, without the lower-index
        /// conversion the old binary readers apply.
        /// </summary>
        private TDoubleInput VR_Double(XmlNode N)
        {
            return new TDoubleInput(Dialog)
            {
                ComponentID = CF.StrToInt(N.Attributes["ID"].Value),
                Variable = Dialog.MasterCLC.ParentCalc.Variables[N.Attributes["Variable"].Value],
                Font = CF.StrToFont(N.Attributes["Font"].Value),
                MaxValue = CF.StrToDouble(N.Attributes["Max"].Value),
                MinValue = CF.StrToDouble(N.Attributes["Min"].Value)
            };
        }
        private TStringInput VR_String(XmlNode N)
        {
            return new TStringInput(Dialog)
            {
                ComponentID = CF.StrToInt(N.Attributes["ID"].Value),
                Variable = Dialog.MasterCLC.ParentCalc.Variables[N.Attributes["Variable"].Value],
                Font = CF.StrToFont(N.Attributes["Font"].Value),
            };
        }
        private TCheckBox VR_Bool(XmlNode N)
        {
            return new TCheckBox(Dialog)
            {
                ComponentID = CF.StrToInt(N.Attributes["ID"].Value),
                Variable = Dialog.MasterCLC.ParentCalc.Variables[N.Attributes["Variable"].Value],
                Font = CF.StrToFont(N.Attributes["Font"].Value)
            };
        }
        /// <summary>
        /// Builds a combo box whose items pair display texts with double values. The first
        /// translation string holds all item texts joined by `|`.
        /// </summary>
        private TComboBox VR_ComboBox(XmlNode N, XmlDocument TransDoc)
        {
            TComboBox C = new TComboBox(Dialog)
            {
                ComponentID = CF.StrToInt(N.Attributes["ID"].Value),
                Variable = Dialog.MasterCLC.ParentCalc.Variables[N.Attributes["Variable"].Value],
                Font = CF.StrToFont(N.Attributes["Font"].Value),
                Texts = CF.LoadTranslatesFromXml(N["Texts"], TransDoc),
                Translate = N["Texts"].Attributes["TranslateID"] != null
            };

            // Splitting with `None` keeps empty segments, so "A||C" yields three texts.
            string[] Texts = C.Texts[0].Split(new string[] { "|" }, StringSplitOptions.None);
            double[] Values;
            // Explicit values such as "10|20" are parsed from the `Values` attribute, and empty
            // segments are dropped. Without the attribute, item i gets value i, e.g. "Low|High"
            // gives 0 and 1.
            if (N.Attributes["Values"] != null)
            {
                Values = N.Attributes["Values"].Value.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).Select(V => CF.StrToDouble(V)).ToArray();
            }
            else
            {
                Values = new double[Texts.Length];
                for (int V = 0; V < Values.Length; V++)
                {
                    Values[V] = V;
                }
            }
            // The item count follows `Values`, and texts are taken by the same index, so `Texts`
            // needs at least as many entries as `Values`.
            TComboDoubleItem[] I = new TComboDoubleItem[Values.Length];            
            for (int i = 0; i < Values.Length; i++)
            {
                I[i] = new TComboDoubleItem()
                {
                    Text = Texts[i],                    
                    Value = Values[i]
                };
            }
            C.Items = I;                
            return C;
        }
        /// <summary>
        /// Text row read from XML. It requires `ID`, `Font` and a `Texts` child, and marks itself
        /// translatable when `Texts` has a `TranslateID` attribute.
        /// </summary>
        private TLabel DR_Text(XmlNode N, XmlDocument TransDoc)
        {            
            return new TLabel(Dialog)
            {
                ComponentID = CF.StrToInt(N.Attributes["ID"].Value),            
                Font = CF.StrToFont(N.Attributes["Font"].Value),
                Texts = CF.LoadTranslatesFromXml(N["Texts"], TransDoc),
                Translate = N["Texts"].Attributes["TranslateID"] != null
            };
        }
        #endregion

        #region BoltsLibrary
        private TBoltsLibrary BoltsLibrary(XmlNode N)
        {
            TBoltsLibrary L = new TBoltsLibrary(Dialog);
            if (N.Attributes["ID"] != null) L.ComponentID = CF.StrToInt(N.Attributes["ID"].Value);
            // The target node comes from `TargetNodeURL` when that attribute is present, otherwise
            // "TIMBER.EC"; the same rule is used by the material and custom library readers below.
            if (N.Attributes["TargetNodeURL"] != null) L.TargetNodeIO = N.Attributes["TargetNodeURL"].Value; else L.TargetNodeIO = "TIMBER.EC";
            L.SelectedDiameter = CF.StrToInt(N.Attributes["Diameter"].Value);
            L.SelectedMaterial = CF.StrToInt(N.Attributes["Material"].Value);
            return L;
        }
        #endregion

        #region ConcreteMaterialLibrary
        /// <summary>
        /// Concrete materials are a `TCustomLibrary` over "EC_Concrete.xml" with group 0 and the
        /// item index stored in `SelIndex`; steel and timber below follow the same pattern with
        /// their own files.
        /// </summary>
        private TCustomLibrary ConcreteMaterialLibrary(XmlNode N)
        {
            TCustomLibrary L = new TCustomLibrary(Dialog, "EC_Concrete.xml");
            if (N.Attributes["ID"] != null) L.ComponentID = CF.StrToInt(N.Attributes["ID"].Value);
            if (N.Attributes["TargetNodeURL"] != null) L.TargetNodeIO = N.Attributes["TargetNodeURL"].Value; else L.TargetNodeIO = "TIMBER.EC";
            L.SelectedGroup = 0;
            L.SelectedItem = CF.StrToInt(N.Attributes["SelIndex"].Value);
            L.Collapsed = CF.StrToBool(N.Attributes["Collapsed"].Value);
            return L;
        }
        #endregion

        #region ConcreteSectionLibrary
        /// <summary>
        /// Concrete section editor. `SelIndex` chooses the section type before anything else,
        /// because that choice decides whether numeric fields or point lists are read.
        /// </summary>
        private TOldConcreteSectionLibrary ConcreteSectionLibrary(XmlNode N)
        {
            TOldConcreteSectionLibrary L = new TOldConcreteSectionLibrary(Dialog);
            L.Combo_CSType.SelectedIndex = CF.StrToInt(N.Attributes["SelIndex"].Value);
            if (N.Attributes["ID"] != null) L.ComponentID = CF.StrToInt(N.Attributes["ID"].Value);
            // This reader uses the attribute name `TargetNURL` and falls back to an empty target.
            if (N.Attributes["TargetNURL"] != null) L.TargetNodeIO = N.Attributes["TargetNURL"].Value; else L.TargetNodeIO = "";
            // Types 0 and 1 are described by numeric fields. The rectangle and T-section share
            // height and width, so each value is written to both controls.
            if (L.Combo_CSType.SelectedIndex <= 1)
            {
                L.Num_Rect_H.Value = L.Num_T_H.Value = (decimal)CF.StrToDouble(N.Attributes["Num_Rect_H"].Value);
                L.Num_Rect_B.Value = L.Num_T_B.Value = (decimal)CF.StrToDouble(N.Attributes["Num_Rect_B"].Value);
                L.Num_T_th.Value = (decimal)CF.StrToDouble(N.Attributes["Num_T_th"].Value);
                L.Num_T_sh.Value = (decimal)CF.StrToDouble(N.Attributes["Num_T_sh"].Value);
                L.Num_CR_Count.Value = (decimal)CF.StrToDouble(N.Attributes["Num_CR_Count"].Value);
                L.Num_CR_Diam.Value = (decimal)CF.StrToDouble(N.Attributes["Num_CR_Diam"].Value);
                L.Num_CR_Cover.Value = (decimal)CF.StrToDouble(N.Attributes["Num_CR_Cover"].Value);
                L.Num_TR_Count.Value = (decimal)CF.StrToDouble(N.Attributes["Num_TR_Count"].Value);
                L.Num_TR_Diam.Value = (decimal)CF.StrToDouble(N.Attributes["Num_TR_Diam"].Value);
                L.Num_TR_Cover.Value = (decimal)CF.StrToDouble(N.Attributes["Num_TR_Cover"].Value);
            }
            else
            {
                // Other types list `Point` outline nodes and `Reinf` bar nodes. Child nodes with
                // any other name are skipped.
                foreach (XmlNode C in N.ChildNodes)
                    switch (C.Name)
                    {
                        // The first grid cell is left empty in rows added from XML; the stream
                        // reader writes a running row number there instead.
                        case "Point": L.Grid_CS.Rows.Add("", C.Attributes["X"].Value, C.Attributes["Y"].Value); break;
                        case "Reinf": L.Grid_Reinf.Rows.Add("", C.Attributes["X"].Value, C.Attributes["Y"].Value, C.Attributes["D"].Value); break;
                    }
            }
            return L;
        }
        #endregion

        #region SteelMaterialLibrary
        private TCustomLibrary SteelMaterialLibrary(XmlNode N)
        {
            TCustomLibrary L = new TCustomLibrary(Dialog, "EC_Steel.xml");
            if (N.Attributes["ID"] != null) L.ComponentID = CF.StrToInt(N.Attributes["ID"].Value);
            if (N.Attributes["TargetNodeURL"] != null) L.TargetNodeIO = N.Attributes["TargetNodeURL"].Value; else L.TargetNodeIO = "TIMBER.EC";            
            L.SelectedGroup = 0;
            L.SelectedItem = CF.StrToInt(N.Attributes["SelIndex"].Value);
            L.Collapsed = CF.StrToBool(N.Attributes["Collapsed"].Value);
            return L;
        }
        #endregion

        #region SteelSectionLibrary
        private TSteelSectionLibrary SteelSectionLibrary(XmlNode N)
        {
            TSteelSectionLibrary L = new TSteelSectionLibrary(Dialog);
            if (N.Attributes["ID"] != null) L.ComponentID = CF.StrToInt(N.Attributes["ID"].Value);
            if (N.Attributes["TargetNodeURL"] != null) L.TargetNodeIO = N.Attributes["TargetNodeURL"].Value; else L.TargetNodeIO = "TIMBER.EC";
            L.SelectedGroup = CF.StrToInt(N.Attributes["Group"].Value);
            L.SelectedSection = CF.StrToInt(N.Attributes["Section"].Value);
            L.Collapsed = CF.StrToBool(N.Attributes["Collapsed"].Value);
            return L;
        }
        #endregion

        #region TimberMaterialLibrary
        private TCustomLibrary TimberMaterialLibrary(XmlNode N)
        {
            TCustomLibrary L = new TCustomLibrary(Dialog, "EC_Timber.xml");
            if (N.Attributes["ID"] != null) L.ComponentID = CF.StrToInt(N.Attributes["ID"].Value);
            if (N.Attributes["TargetNodeURL"] != null) L.TargetNodeIO = N.Attributes["TargetNodeURL"].Value; else L.TargetNodeIO = "TIMBER.EC";
            L.SelectedGroup = 0;
            L.SelectedItem = CF.StrToInt(N.Attributes["SelIndex"].Value);
            L.Collapsed = CF.StrToBool(N.Attributes["Collapsed"].Value);
            return L;
        }
        #endregion

        #region CustomLibrary
        /// <summary>
        /// Custom library over the data file named in `DataFile`. It selects entries by their text,
        /// not by index.
        /// </summary>
        private TCustomLibrary CustomLibrary(XmlNode N)
        {
            TCustomLibrary L = new TCustomLibrary(Dialog, N.Attributes["DataFile"].Value);
            if (N.Attributes["ID"] != null) L.ComponentID = CF.StrToInt(N.Attributes["ID"].Value);
            if (N.Attributes["TargetNodeURL"] != null) L.TargetNodeIO = N.Attributes["TargetNodeURL"].Value; else L.TargetNodeIO = "TIMBER.EC";            
            // `Category` is preferred and `Group` is the fallback; one of the two must be present.
            // `FindString` returns -1 when no entry matches, which leaves nothing selected.
            L.GroupList.SelectedIndex = L.GroupList.FindString((N.Attributes["Category"] ?? N.Attributes["Group"]).Value);
            L.ItemList.SelectedIndex = L.ItemList.FindString(N.Attributes["Item"].Value);
            // `Collapsed` is optional here, unlike in the other library readers.
            if (N.Attributes["Collapsed"] != null) L.Collapsed = CF.StrToBool(N.Attributes["Collapsed"].Value);
            return L;
        }
        #endregion







        /// <summary>
        /// Binary double input: an ID (from version 30), the variable name, the text, then max and
        /// min (from version 30), then the font.
        /// </summary>
        private TDoubleInput VR_Double(BinaryReader BR, int FileVersion)
        {
            TDoubleInput D = new TDoubleInput(Dialog);
            // Files older than version 30 store no ID; -1 makes `AddComponent` assign one.
            if (FileVersion >= 30) D.ComponentID = BR.ReadInt32(); else D.ComponentID = -1;
            string V = BR.ReadString();
            // Names from files before version 100 get the same lower-index conversion as the
            // pre-23 grids.
            if (FileVersion < 100) V = CF.TransferLowerIndex(V);
            D.Variable = Dialog.MasterCLC.ParentCalc.Variables[V];
            D.Text = BR.ReadString();
            if (FileVersion >= 30)
            {
                D.MaxValue = BR.ReadDouble();
                D.MinValue = BR.ReadDouble();
            }
            D.Font = CF.LoadFontFromStream(BR, FileVersion);
            return D;
        }
        private TStringInput VR_String(BinaryReader BR, int FileVersion)
        {
            TStringInput S = new TStringInput(Dialog);
            if (FileVersion >= 30) S.ComponentID = BR.ReadInt32(); else S.ComponentID = -1;
            string V = BR.ReadString();
            if (FileVersion < 100) V = CF.TransferLowerIndex(V);
            S.Variable = Dialog.MasterCLC.ParentCalc.Variables[V];
            // The stored string value is applied after `Variable`, so it takes effect over the
            // value the variable binding brought.
            S.VariableValue = BR.ReadString();
            S.Font = CF.LoadFontFromStream(BR, FileVersion);
            return S;
        }
        private TCheckBox VR_Bool(BinaryReader BR, int FileVersion)
        {
            TCheckBox B = new TCheckBox(Dialog);
            if (FileVersion >= 30) B.ComponentID = BR.ReadInt32(); else B.ComponentID = -1;
            string V = BR.ReadString();
            if (FileVersion < 100) V = CF.TransferLowerIndex(V);
            B.Variable = Dialog.MasterCLC.ParentCalc.Variables[V];
            B.VariableValue = BR.ReadBoolean();
            B.Font = CF.LoadFontFromStream(BR, FileVersion);
            return B;
        }
        /// <summary>
        /// Binary combo box: ID, variable name, a count-prefixed text array, a values array (from
        /// version 41004), the selected index and the font.
        /// </summary>
        private TComboBox VR_ComboBox(BinaryReader BR, int FileVersion)
        {
            TComboBox C = new TComboBox(Dialog);
            if (FileVersion >= 30) C.ComponentID = BR.ReadInt32(); else C.ComponentID = -1;
            string V = BR.ReadString();
            if (FileVersion < 100) V = CF.TransferLowerIndex(V);
            C.Variable = Dialog.MasterCLC.ParentCalc.Variables[V];
            int Count = BR.ReadInt32();
            C.Texts = new string[Count];
            for (int i = 0; i < Count; i++)
                C.Texts[i] = BR.ReadString();
            // Unlike the XML reader, empty segments are dropped here, so "A||C" yields two texts.
            string[] Texts = C.Texts[0].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            double[] Values;
            // Version 41004 and later store values explicitly. For older files, item i gets value
            // i, e.g. three texts give 0, 1, 2.
            if (FileVersion >= 41004)
            {
                Count = BR.ReadInt32();
                Values = new double[Count];
                for (int i = 0; i < Count; i++)
                {
                    Values[i] = BR.ReadDouble();
                }
            }
            else
            {
                Values = new double[Texts.Length];
                for (int V2 = 0; V2 < Values.Length; V2++)
                {
                    Values[V2] = V2;
                }
            }
            TComboDoubleItem[] I = new TComboDoubleItem[Values.Length];
            for (int i = 0; i < Values.Length; i++)
            {
                I[i] = new TComboDoubleItem()
                {
                    Text = Texts[i],
                    Value = Values[i]
                };
            }
            C.Items = I;
            // The selected index is read only after `Items` is set, matching the order of the
            // stored fields.
            C.SelectedIndex = BR.ReadInt32();
            C.Font = CF.LoadFontFromStream(BR, FileVersion);
            return C;
        }
        private TLabel DR_Text(BinaryReader BR, int FileVersion)
        {
            TLabel D = new TLabel(Dialog);
            // The text-row ID exists from version 25 on, earlier than the version-30 threshold the
            // input rows use.
            if (FileVersion >= 25) D.ComponentID = BR.ReadInt32(); else D.ComponentID = -1;
            int Count = BR.ReadInt32();
            D.Texts = new string[Count];
            for (int i = 0; i < Count; i++)
                D.Texts[i] = BR.ReadString();
            D.Font = CF.LoadFontFromStream(BR, FileVersion);
            return D;
        }

        /// <summary>
        /// Library records store the target node only from version 41001. Older files get a default
        /// target that is fixed per library type.
        /// </summary>
        private TBoltsLibrary BoltsLibrary(BinaryReader BR, int FileVersion)
        {
            TBoltsLibrary L = new TBoltsLibrary(Dialog);
            if (FileVersion >= 41001) L.TargetNodeIO = BR.ReadString(); else L.TargetNodeIO = "Bolt";
            L.SelectedDiameter = BR.ReadInt32();
            L.SelectedMaterial = BR.ReadInt32();
            return L;
        }

        private TCustomLibrary ConcreteMaterialLibrary(BinaryReader BR, int FileVersion)
        {
            TCustomLibrary L = new TCustomLibrary(Dialog, "EC_Concrete.xml");            
            if (FileVersion >= 41001) L.TargetNodeIO = BR.ReadString(); else L.TargetNodeIO = "CONCRETE.EC";
            L.SelectedGroup = 0;
            L.SelectedItem = BR.ReadInt32();
            L.Collapsed = BR.ReadBoolean();
            return L;
        }
        /// <summary>
        /// Binary concrete section: optional target node, type index, then either ten decimals or
        /// two count-prefixed lists of floats.
        /// </summary>
        private TOldConcreteSectionLibrary ConcreteSectionLibrary(BinaryReader BR, int FileVersion)
        {
            TOldConcreteSectionLibrary L = new TOldConcreteSectionLibrary(Dialog);
            if (FileVersion >= 41001) L.TargetNodeIO = BR.ReadString(); else L.TargetNodeIO = "";
            L.Combo_CSType.SelectedIndex = BR.ReadInt32();
            if (L.Combo_CSType.SelectedIndex <= 1)
            {
                L.Num_Rect_H.Value = L.Num_T_H.Value = BR.ReadDecimal();
                L.Num_Rect_B.Value = L.Num_T_B.Value = BR.ReadDecimal();
                L.Num_T_th.Value = BR.ReadDecimal();
                L.Num_T_sh.Value = BR.ReadDecimal();             
                // A negative stored bar count hides the reinforcement. The real count is recovered
                // by adding 1000000, e.g. -999996 gives `ReinfVisible` false and a count of 4.
                decimal CR_Count = BR.ReadDecimal();
                L.ReinfVisible = CR_Count >= 0;
                L.Num_CR_Count.Value = CR_Count >= 0 ? (decimal)CR_Count: CR_Count + 1000000;
                L.Num_CR_Diam.Value = BR.ReadDecimal();
                L.Num_CR_Cover.Value = BR.ReadDecimal();
                L.Num_TR_Count.Value = BR.ReadDecimal();
                L.Num_TR_Diam.Value = BR.ReadDecimal();
                L.Num_TR_Cover.Value = BR.ReadDecimal();
            }
            else
            {
                // Outline points are read as X,Y pairs and bars as X,Y,D triples of singles; rows
                // are numbered from 1.
                int Count = BR.ReadInt32();
                for (int i = 0; i < Count; i++)
                    L.Grid_CS.Rows.Add(i + 1, BR.ReadSingle(), BR.ReadSingle());
                Count = BR.ReadInt32();
                for (int i = 0; i < Count; i++)
                    L.Grid_Reinf.Rows.Add(i + 1, BR.ReadSingle(), BR.ReadSingle(), BR.ReadSingle());
            }
            return L;
        }

        private TCustomLibrary SteelMaterialLibrary(BinaryReader BR, int FileVersion)
        {
            TCustomLibrary L = new TCustomLibrary(Dialog, "EC_Steel.xml");
            if (FileVersion >= 41001) L.TargetNodeIO = BR.ReadString(); else L.TargetNodeIO = "STEEL.EC";            
            L.SelectedGroup = 0;
            L.SelectedItem = BR.ReadInt32();
            L.Collapsed = BR.ReadBoolean();
            return L;
        }

        /// <summary>
        /// Steel sections store both a group and a section index, where the material libraries
        /// store only an item index.
        /// </summary>
        private TSteelSectionLibrary SteelSectionLibrary(BinaryReader BR, int FileVersion)
        {
            TSteelSectionLibrary L = new TSteelSectionLibrary(Dialog);         
            if (FileVersion >= 41001) L.TargetNodeIO = BR.ReadString(); else L.TargetNodeIO = "CS";            
            L.SelectedGroup = BR.ReadInt32();
            L.SelectedSection = BR.ReadInt32();
            L.Collapsed = BR.ReadBoolean();
            return L;
        }

        private TCustomLibrary TimberMaterialLibrary(BinaryReader BR, int FileVersion)
        {
            TCustomLibrary L = new TCustomLibrary(Dialog, "EC_Timber.xml");
            if (FileVersion >= 41001) L.TargetNodeIO = BR.ReadString(); else L.TargetNodeIO = "TIMBER.EC";
            L.SelectedGroup = 0;
            L.SelectedItem = BR.ReadInt32();
            L.Collapsed = BR.ReadBoolean();
            return L;
        }

        /// <summary>
        /// Reads the data file name first, because the library is constructed from it, then the
        /// target (from version 41001), the collapsed flag, and the group and item names.
        /// </summary>
        private TCustomLibrary CustomLibrary(TLoadContext LoadContext)
        {
            TCustomLibrary L = new TCustomLibrary(Dialog, LoadContext.BR.ReadString());
            if (LoadContext.Version >= 41001) L.TargetNodeIO = LoadContext.BR.ReadString(); else L.TargetNodeIO = "";
            L.Collapsed = LoadContext.BR.ReadBoolean();
            string GroupName = LoadContext.BR.ReadString();
            string ItemName = LoadContext.BR.ReadString();
            // The stored variable collection is loaded into a fresh object so that the reader
            // moves past it; the collection itself is not kept.
            new TVariableCollection().LoadFromStream(LoadContext);
            L.GroupList.SelectedIndex = L.GroupList.FindString(GroupName);
            // A library with exactly one group always has that group selected, even when the
            // stored group name found no match.
            if (L.GroupList.Items.Count == 1) L.GroupList.SelectedIndex = 0;
            L.ItemList.SelectedIndex = L.ItemList.FindString(ItemName);
            return L;
        }
    }
}
