using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;

namespace Equations4
{
    /// <summary>
    /// Where a component stands across the page: at FixX (Fix), at the left of its block
    /// (OnBlock), in the middle of the page (Center), at its right margin (Right), or right of the
    /// component before it (OnRow); SpacingX moves it from there.
    /// </summary>
    public enum eHAlignment : byte { Fix, OnBlock, Center, Right, OnRow }

    /// <summary>
    /// Where a component stands down the page: at FixY of its page (Fix), its top, middle or
    /// bottom on those of the component before it (Top, Center, Bottom), or below all that stands
    /// above it (OnBlock); SpacingY moves it from there.
    /// </summary>
    public enum eVAlignment : byte { Fix, Top, Center, Bottom, OnBlock }

    /// <summary>
    /// A style of report components: its place (alignments, fixed coordinates and spacings, in
    /// report pixels) and its fonts. Font1 draws formulas and values, Font2 texts and titles.
    /// </summary>
    [Serializable]
    public class TStyle
    {
        public eHAlignment HAlignment = eHAlignment.OnBlock;
        public eVAlignment VAlignment = eVAlignment.OnBlock;
        public int FixX, FixY, SpacingX, SpacingY = 5;
        public Font Font1 = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Regular, GraphicsUnit.Pixel);
        public Font Font2 = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Regular, GraphicsUnit.Pixel);

        public TStyle Clone() { return (TStyle)MemberwiseClone(); }

        /// <summary>Takes the look of another style, keeping this instance (and so whoever shares it).</summary>
        public void TakeFrom(TStyle S)
        {
            HAlignment = S.HAlignment; VAlignment = S.VAlignment;
            FixX = S.FixX; FixY = S.FixY; SpacingX = S.SpacingX; SpacingY = S.SpacingY;
            Font1 = S.Font1; Font2 = S.Font2;
        }

        /// <summary>The style from the attributes SaveToXml writes (a font may also be given as Size= and Bold=).</summary>
        public static TStyle FromXml(XmlNode N)
        {
            TStyle S = new TStyle();
            string A(string Name) { return N.Attributes?[Name]?.Value; }
            if (A("Size") != null || A("Bold") != null)
                S.Font1 = S.Font2 = new Font(FontFamily.GenericSansSerif, A("Size") != null ? CF.StrToFloat(A("Size")) : 13, A("Bold") == "1" ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
            if (A("Font1") != null) S.Font1 = Pixels(CF.StrToFont(A("Font1")));
            if (A("Font2") != null) S.Font2 = Pixels(CF.StrToFont(A("Font2")));
            if (A("HAlign") != null) S.HAlignment = (eHAlignment)Enum.Parse(typeof(eHAlignment), A("HAlign"));
            if (A("VAlign") != null) S.VAlignment = (eVAlignment)Enum.Parse(typeof(eVAlignment), A("VAlign"));
            if (A("FixX") != null) S.FixX = CF.StrToInt(A("FixX"));
            if (A("FixY") != null) S.FixY = CF.StrToInt(A("FixY"));
            if (A("SpacingX") != null) S.SpacingX = CF.StrToInt(A("SpacingX"));
            if (A("SpacingY") != null) S.SpacingY = CF.StrToInt(A("SpacingY"));
            return S;
        }

        static Font Pixels(Font F) { return new Font(F.FontFamily, F.Size, F.Style, GraphicsUnit.Pixel); }

        public void SaveToXml(XmlElement E)
        {
            E.SetAttribute("HAlign", HAlignment.ToString());
            E.SetAttribute("VAlign", VAlignment.ToString());
            E.SetAttribute("FixX", FixX.ToString());
            E.SetAttribute("FixY", FixY.ToString());
            E.SetAttribute("SpacingX", SpacingX.ToString());
            E.SetAttribute("SpacingY", SpacingY.ToString());
            E.SetAttribute("Font1", CF.FontToStr(Font1));
            E.SetAttribute("Font2", CF.FontToStr(Font2));
        }
    }

    /// <summary>The styles of a calculation by name, read from and written to &lt;Styles&gt;&lt;Style Name=.. /&gt;...&lt;/Styles&gt;.</summary>
    [Serializable]
    public class TUserStyles : Dictionary<string, TStyle>
    {
        public TUserStyles() { }
        protected TUserStyles(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context) : base(Info, Context) { }

        public void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode S in Node.ChildNodes)
                if (S.Attributes?["Name"] != null) this[S.Attributes["Name"].Value] = TStyle.FromXml(S);
        }

        /// <summary>Writes the styles as a &lt;Styles&gt; node under the node.</summary>
        public void SaveToXml(XmlNode Parent)
        {
            XmlElement Styles = (XmlElement)Parent.AppendChild(Parent.OwnerDocument.CreateElement("Styles"));
            foreach (var S in this)
            {
                XmlElement E = (XmlElement)Styles.AppendChild(Parent.OwnerDocument.CreateElement("Style"));
                E.SetAttribute("Name", S.Key);
                S.Value.SaveToXml(E);
            }
        }
    }

    /// <summary>Which parts of an assignment the report shows: the formula, the substituted values, the result, the norm reference; Wrap lets a long one go on on the next line.</summary>
    [Serializable]
    public class TEqStyle
    {
        public bool DrawFormula = true, DrawSubst, DrawResult = true, DrawNormRef = true, Wrap;

        public TEqStyle Clone() { return (TEqStyle)MemberwiseClone(); }
    }

    /// <summary>
    /// How a visual component shows in one layout: shown or hidden, its style (a named style of the
    /// calculation, shared, or its own), how assignments and the background are drawn, and the
    /// component that OnRow/Top/Center/Bottom alignments refer to instead of the one drawn before it.
    /// </summary>
    [Serializable]
    public class TVCSet
    {
        public static eDrawStyle DefaultDrawStyle = eDrawStyle.dsNormal;

        public bool Visible = true;
        public string StyleName = "";
        public TStyle Style = new TStyle();
        public TEqStyle EqStyle = new TEqStyle();
        public eDrawStyle DrawStyle = DefaultDrawStyle;
        public VisualComponent Previous;
        public string Previous_ID = "";

        /// <summary>Unlinks the set from its named style: it keeps the look in a style of its own.</summary>
        public void RemovePredefStyle()
        {
            if (StyleName == "") return;
            StyleName = "";
            Style = Style.Clone();
        }

        /// <summary>A copy; a named style stays shared, an own style is copied.</summary>
        public TVCSet Clone()
        {
            TVCSet S = (TVCSet)MemberwiseClone();
            if (StyleName == "") S.Style = Style.Clone();
            S.EqStyle = EqStyle.Clone();
            return S;
        }

        public TVCSet(XmlNode S, TUserStyles Styles)
        {
            Visible = S.Attributes["Visible"]?.Value != "0";
            StyleName = S.Attributes["Style"]?.Value ?? "";
            if (Styles != null && Styles.TryGetValue(StyleName, out TStyle Named)) Style = Named;
            else { StyleName = ""; Style = TStyle.FromXml(S); }
            Previous_ID = S.Attributes["Previous"]?.Value ?? "";
        }

        public TVCSet() { }
    }

    /// <summary>The settings of a visual component, one set per layout; a layout without a set of its own gets a default one.</summary>
    [Serializable]
    public class TVCSetting : List<TVCSet>
    {
        public new TVCSet this[int Layout]
        {
            get { while (Count <= Layout) Add(new TVCSet()); return base[Layout]; }
            set { while (Count <= Layout) Add(new TVCSet()); base[Layout] = value; }
        }
    }

    /// <summary>A reference to a design code drawn beside an assignment, and where it is drawn.</summary>
    [Serializable]
    public class TNormReference
    {
        public string Text = "";
        public RectangleF Bounds;

        public bool Contains(float X, float Y) { return Bounds.Contains(X, Y); }
    }

    /// <summary>
    /// A statement of the script that shows in the report (a text, a formula, a block), known by
    /// its id. Read from &lt;VC ID=".."&gt;&lt;Set Visible="0|1" Style=".."/&gt;...&lt;/VC&gt;, a Set per layout;
    /// the parser gives the settings read so to the statement of the same id, which then stands
    /// in the calculation's VisualComponents. Drawn, it has its place (X, its middle line Y) and
    /// size in the report.
    /// </summary>
    [Serializable]
    public class VisualComponent : Instruction
    {
        public TVCSetting Settings = new TVCSetting();
        public float X, Y;
        public VCSize Size;
        /// <summary>The reference to the design code the component shows, if any.</summary>
        public TNormReference NormReference;
        /// <summary>What the component last drew, and in which kind of font (Font1 for formulas).</summary>
        [NonSerialized] internal string DrawnText;
        [NonSerialized] internal bool DrawnInFont1;

        public VisualComponent() { }

        /// <summary>The component alone has no run-time effect; a statement that is one does its own.</summary>
        public override object GetResult(TContext Context) { return null; }
        public override IEnumerable<TOperation> Children { get { return Enumerable.Empty<TOperation>(); } }
        public virtual string CSStatement(TCSWriter W) { return ";"; }
        public override string CS(TCSWriter W) { return CSStatement(W); }

        public VisualComponent(XmlNode Node, TUserStyles Styles)
        {
            VC_ID = Node.Attributes["ID"].Value;
            foreach (XmlNode S in Node.ChildNodes)
                if (S.Name == "Set") Settings.Add(new TVCSet(S, Styles));
        }

        /// <summary>Measures again what the component last drew, in the style it has in the layout.</summary>
        public VCSize GetSize(TContext Context, int Layout, int Language)
        {
            TStyle S = Settings[Layout].Style;
            return Size = CF.GetTextSize(DrawnInFont1 ? S.Font1 : S.Font2, DrawnText ?? "");
        }
    }

    /// <summary>An error of a run: its message, the script line and visual component, and the trace text; the report shows it where the run stopped.</summary>
    [Serializable]
    public class TErrorHandler : VisualComponent
    {
        public string Message;
        public string TraceDescription;
    }

    [Serializable]
    public partial class TVCCollection : Dictionary<string, VisualComponent>
    {
        public TVCCollection() { }
        protected TVCCollection(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context) : base(Info, Context) { }
    }

    /// <summary>How references to design codes are shown, per layout (the &lt;Set&gt; children of the node).</summary>
    [Serializable]
    public class TNormRefSettings : TVCSetting
    {
        public TNormRefSettings() { }

        public TNormRefSettings(XmlNode Node, TUserStyles Styles)
        {
            foreach (XmlNode S in Node.ChildNodes)
                if (S.Name == "Set") Add(new TVCSet(S, Styles));
            if (Count == 0) Add(new TVCSet(Node, Styles));
        }
    }
}
