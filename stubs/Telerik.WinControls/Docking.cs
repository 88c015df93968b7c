// Stand-in for Telerik UI for WinForms (Telerik.WinControls.UI.Docking): a docking panel (RadDock) whose panes
// (HostWindow) sit as tab pages in tab strips: the document strip fills the dock, tool strips are docked to
// its sides with splitters. The layout (strips, their place and size, their windows) is saved to and read
// from an XML file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }

    /// <summary>The look properties of a control's root element, kept as set.</summary>
    public class RootRadElement
    {
        public string AccessibleDescription, AccessibleName, Text;
        public ContentAlignment Alignment;
        public float AngleTransform;
        public Rectangle ControlBounds;
        public bool FlipText;
        public Padding Margin;
        public Size MinSize;
        public Orientation TextOrientation;
    }

    public class RadElement
    {
        public ElementVisibility Visibility = ElementVisibility.Visible;
        public Padding Padding;
    }
}

namespace Telerik.WinControls.UI
{
    public enum TabStripAlignment { Default, Top, Bottom, Left, Right }

    public class TabStripElement { public RadElement ContentArea = new RadElement(); }

    /// <summary>The size of a strip across the dock side it sits on.</summary>
    public class SplitPanelSizeInfo
    {
        internal Action<Size> Changed;
        Size _AbsoluteSize = new Size(200, 200);
        public Size AbsoluteSize { get { return _AbsoluteSize; } set { _AbsoluteSize = value; Changed?.Invoke(value); } }
        public Docking.SplitPanelSizeMode SizeMode { get; set; }
    }

    /// <summary>A strip of tabs (TabPanel pages).</summary>
    public class TabStripPanel : TabControl
    {
        public TabStripElement TabStripElement { get; } = new TabStripElement();
        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
    }

    /// <summary>A page of a tab strip.</summary>
    public class TabPanel : TabPage
    {
        public TabStripPanel TabStrip { get { return Parent as TabStripPanel; } }
    }
}

namespace Telerik.WinControls.UI.Docking
{
    public enum DockPosition { Left, Top, Right, Bottom, Fill }
    public enum DockState { Docked, TabbedDocument, Floating, AutoHide, Hidden }
    public enum DockType { ToolWindow, Document }
    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }
    [Flags] public enum ToolStripCaptionButtons { None = 0, Close = 1, AutoHide = 2, SystemMenu = 4, All = 7 }
    [Flags] public enum DocumentStripButtons { None = 0, Close = 1, SystemMenu = 2, All = 3 }

    /// <summary>The dock's own context menu: whether it is shown now.</summary>
    public class ContextMenuService { public bool IsMenuDisplayed { get; internal set; } }

    public class DockTabStrip : TabStripPanel { }
    public class DocumentTabStrip : DockTabStrip { }
    public class ToolTabStrip : DockTabStrip { }

    /// <summary>A pane of the dock.</summary>
    public class DockWindow : TabPanel
    {
        public DockState DockState { get; set; } = DockState.Docked;
    }

    /// <summary>A pane that hosts one control, filling it.</summary>
    public class HostWindow : DockWindow
    {
        internal RadDock OwnerDock;

        /// <summary>The caption and document buttons the pane shows (kept as set; the tab strip draws none).</summary>
        public ToolStripCaptionButtons ToolCaptionButtons { get; set; } = ToolStripCaptionButtons.All;
        public DocumentStripButtons DocumentButtons { get; set; } = DocumentStripButtons.All;

        public void LoadContent(Control C)
        {
            Controls.Clear();
            C.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(C);
        }

        /// <summary>Closes the pane (unless DockWindowClosing cancels): it leaves its strip.</summary>
        public void Close() { OwnerDock?.CloseWindow(this); }

        /// <summary>Shows the pane's tab.</summary>
        public void EnsureVisible()
        {
            if (TabStrip != null) TabStrip.SelectedTab = this;
        }

        public new void BringToFront() { EnsureVisible(); }
    }

    public class DockTabStripNeededEventArgs : EventArgs
    {
        public DockType DockType;
        public DockTabStrip Strip;
        public DockTabStripNeededEventArgs(DockType DockType) { this.DockType = DockType; }
    }

    public delegate void DockTabStripNeededEventHandler(object sender, DockTabStripNeededEventArgs e);

    public class DockWindowCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        public DockWindow NewWindow;
        public DockWindowCancelEventArgs(DockWindow NewWindow) { this.NewWindow = NewWindow; }
    }

    public delegate void DockWindowCancelEventHandler(object sender, DockWindowCancelEventArgs e);

    public class SplitPanelElement { public RadElement Fill = new RadElement(); }

    /// <summary>The part of the dock that holds the document strip.</summary>
    public class DocumentContainer : Panel, System.ComponentModel.ISupportInitialize
    {
        public RootRadElement RootElement { get; } = new RootRadElement();
        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
        public int SplitterWidth { get; set; } = 2;
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// The docking panel. Documents go to the document strip in the main document container;
    /// other panes to tool strips docked on the sides of the dock, sized by their SizeInfo.
    /// </summary>
    public class RadDock : UserControl, System.ComponentModel.ISupportInitialize
    {
        DocumentContainer _Main;
        readonly List<DockTabStrip> Strips = new List<DockTabStrip>();
        readonly Dictionary<DockTabStrip, DockPosition> Positions = new Dictionary<DockTabStrip, DockPosition>();

        public RootRadElement RootElement { get; } = new RootRadElement();
        public SplitPanelElement SplitPanelElement { get; } = new SplitPanelElement();
        public TabStripAlignment DocumentTabsAlignment { get; set; }
        public bool IsCleanUpTarget { get; set; }
        public int SplitterWidth { get; set; } = 2;
        public void BeginInit() { }
        public void EndInit() { }

        public event DockTabStripNeededEventHandler DockTabStripNeeded;
        public event DockWindowCancelEventHandler DockWindowClosing;

        public DocumentContainer MainDocumentContainer
        {
            get { return _Main; }
            set { _Main = value; _Main.Dock = System.Windows.Forms.DockStyle.Fill; if (_Main.Parent != this) Controls.Add(_Main); }
        }

        /// <summary>The windows of all strips.</summary>
        public List<HostWindow> DockWindows { get { return Strips.SelectMany(S => S.TabPages.OfType<HostWindow>()).ToList(); } }

        DockTabStrip NewStrip(DockType Type)
        {
            var E = new DockTabStripNeededEventArgs(Type);
            DockTabStripNeeded?.Invoke(this, E);
            DockTabStrip S = E.Strip ?? (Type == DockType.Document ? new DocumentTabStrip() : (DockTabStrip)new ToolTabStrip());
            if (Type == DockType.Document && DocumentTabsAlignment == TabStripAlignment.Bottom) S.Alignment = TabAlignment.Bottom;
            Strips.Add(S);
            return S;
        }

        /// <summary>The strip of the main document container (made when Create and there is none).</summary>
        public DockTabStrip GetDefaultDocumentTabStrip(bool Create)
        {
            DockTabStrip S = Strips.FirstOrDefault(T => Positions.TryGetValue(T, out DockPosition P) && P == DockPosition.Fill);
            if (S == null && Create)
            {
                if (_Main == null) MainDocumentContainer = new DocumentContainer();
                S = NewStrip(DockType.Document);
                S.Dock = System.Windows.Forms.DockStyle.Fill;
                _Main.Controls.Add(S);
                Positions[S] = DockPosition.Fill;
            }
            return S;
        }

        /// <summary>Places a strip on a side of the dock, with a splitter between it and the documents.</summary>
        void PlaceStrip(DockTabStrip S, DockPosition Position)
        {
            Positions[S] = Position;
            if (Position == DockPosition.Fill) return;
            var Side = Position == DockPosition.Left ? System.Windows.Forms.DockStyle.Left : Position == DockPosition.Right ? System.Windows.Forms.DockStyle.Right :
                       Position == DockPosition.Top ? System.Windows.Forms.DockStyle.Top : System.Windows.Forms.DockStyle.Bottom;
            S.Dock = Side;
            void Resize(Size Z) { if (Side == System.Windows.Forms.DockStyle.Left || Side == System.Windows.Forms.DockStyle.Right) S.Width = Z.Width; else S.Height = Z.Height; }
            S.SizeInfo.Changed = Resize;
            Resize(S.SizeInfo.AbsoluteSize);
            Splitter Sp = new Splitter { Dock = Side, Width = SplitterWidth, Height = SplitterWidth };
            Controls.Add(Sp);
            Controls.Add(S);
            if (_Main != null) _Main.SendToBack();
            S.BringToFront();
            Sp.BringToFront();
            if (_Main != null) _Main.BringToFront();
        }

        /// <summary>Puts the control in a new window: into the strip when given (and Position is Fill), else into a new strip on that side.</summary>
        public HostWindow DockControl(Control C, DockPosition Position) { return DockControl(C, null, Position); }

        public HostWindow DockControl(Control C, DockTabStrip Strip, DockPosition Position)
        {
            HostWindow W = new HostWindow { Name = NewWindowName(C), Text = C.Text, OwnerDock = this };
            W.LoadContent(C);
            if (Strip == null || Position != DockPosition.Fill)
            {
                Strip = NewStrip(DockType.ToolWindow);
                PlaceStrip(Strip, Position);
            }
            Strip.TabPages.Add(W);
            Strip.SelectedTab = W;
            return W;
        }

        /// <summary>A new window's name: its control's type with a running number (TOutput1, TOutput2 ..), the first that no window of the dock has.</summary>
        string NewWindowName(Control C)
        {
            int i = 1;
            while (DockWindows.Any(W => W.Name == C.GetType().Name + i)) i++;
            return C.GetType().Name + i;
        }

        public void ActivateWindow(DockWindow W)
        {
            if (W?.TabStrip != null) W.TabStrip.SelectedTab = W;
            W?.Focus();
        }

        internal void CloseWindow(HostWindow W)
        {
            var E = new DockWindowCancelEventArgs(W);
            DockWindowClosing?.Invoke(this, E);
            if (!E.Cancel) RemoveWindow(W);
        }

        /// <summary>Takes the window out of its strip; an empty tool strip goes too.</summary>
        public void RemoveWindow(DockWindow W)
        {
            DockTabStrip S = W.TabStrip as DockTabStrip;
            if (S == null) return;
            S.TabPages.Remove(W);
            if (S.TabCount == 0 && Positions.TryGetValue(S, out DockPosition P) && P != DockPosition.Fill)
            {
                int i = Controls.IndexOf(S);
                Controls.Remove(S);
                if (i >= 0 && i < Controls.Count && Controls[i] is Splitter Sp) Controls.Remove(Sp);
                Strips.Remove(S);
                Positions.Remove(S);
            }
        }

        public void RemoveAllWindows()
        {
            foreach (HostWindow W in DockWindows) RemoveWindow(W);
        }

        /// <summary>The layout: &lt;RadDock&gt;&lt;Strip Position= Width= Height=&gt;&lt;Window Name= Text= DockState=/&gt;..&lt;/Strip&gt;..&lt;/RadDock&gt;.</summary>
        public void SaveToXml(string FileName) { using (var W = new System.IO.StreamWriter(FileName)) SaveToXml(W); }

        readonly ContextMenuService MenuService = new ContextMenuService();

        /// <summary>The dock's services: its context menu.</summary>
        public T GetService<T>() where T : class { return MenuService as T; }

        public void SaveToXml(System.IO.TextWriter Writer)
        {
            XmlDocument Doc = new XmlDocument();
            XmlElement Root = (XmlElement)Doc.AppendChild(Doc.CreateElement("RadDock"));
            foreach (DockTabStrip S in Strips.Where(S => S.TabCount > 0))
            {
                XmlElement SE = (XmlElement)Root.AppendChild(Doc.CreateElement("Strip"));
                SE.SetAttribute("Position", Positions[S].ToString());
                SE.SetAttribute("Width", S.Width.ToString());
                SE.SetAttribute("Height", S.Height.ToString());
                foreach (HostWindow W in S.TabPages.OfType<HostWindow>())
                {
                    XmlElement WE = (XmlElement)SE.AppendChild(Doc.CreateElement("Window"));
                    WE.SetAttribute("Name", W.Name);
                    WE.SetAttribute("Text", W.Text);
                    WE.SetAttribute("DockState", W.DockState.ToString());
                }
            }
            Doc.Save(Writer);
        }

        /// <summary>Makes the strips and (empty) windows of a saved layout again; the program loads their content.</summary>
        public void LoadFromXml(string FileName) { using (var R = new System.IO.StreamReader(FileName)) LoadFromXml(R); }

        public void LoadFromXml(System.IO.TextReader Reader)
        {
            RemoveAllWindows();
            XmlDocument Doc = new XmlDocument();
            Doc.Load(Reader);
            foreach (XmlElement SE in Doc.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                DockPosition P = (DockPosition)Enum.Parse(typeof(DockPosition), SE.GetAttribute("Position"));
                DockTabStrip S;
                if (P == DockPosition.Fill) S = GetDefaultDocumentTabStrip(true);
                else
                {
                    S = NewStrip(DockType.ToolWindow);
                    S.SizeInfo.AbsoluteSize = new Size(int.Parse(SE.GetAttribute("Width")), int.Parse(SE.GetAttribute("Height")));
                    PlaceStrip(S, P);
                }
                foreach (XmlElement WE in SE.ChildNodes.OfType<XmlElement>())
                    S.TabPages.Add(new HostWindow { Name = WE.GetAttribute("Name"), Text = WE.GetAttribute("Text"), OwnerDock = this, DockState = (DockState)Enum.Parse(typeof(DockState), WE.GetAttribute("DockState")) });
            }
        }
    }
}
