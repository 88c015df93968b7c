using System;
using System.Collections.Generic;
using System.Xml;

namespace Equations4
{
    /// <summary>A text style of the report.</summary>
    [Serializable]
    public class TStyle
    {
        public string Name = "%Def";
        public float Size = 10;
        public bool Bold;

        public TStyle Clone() { return (TStyle)MemberwiseClone(); }
    }

    /// <summary>The styles of a calculation by name, read from &lt;Style Name= Size= Bold=/&gt; nodes.</summary>
    [Serializable]
    public class TUserStyles : Dictionary<string, TStyle>
    {
        public TUserStyles() { }
        protected TUserStyles(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context) : base(Info, Context) { }

        public void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode S in Node.ChildNodes)
            {
                if (S.Attributes?["Name"] == null) continue;
                this[S.Attributes["Name"].Value] = new TStyle
                {
                    Name = S.Attributes["Name"].Value,
                    Size = S.Attributes["Size"] != null ? CF.StrToFloat(S.Attributes["Size"].Value) : 10,
                    Bold = S.Attributes["Bold"]?.Value == "1",
                };
            }
        }
    }

    /// <summary>How a visual component shows in one layout: shown or hidden, and its style.</summary>
    [Serializable]
    public class TVCSet
    {
        public static eDrawStyle DefaultDrawStyle = eDrawStyle.dsNormal;

        public bool Visible = true;
        public string StyleName = "";
        public TStyle Style;
    }

    /// <summary>The settings of a visual component, one set per layout.</summary>
    [Serializable]
    public class TVCSetting : List<TVCSet> { }

    /// <summary>
    /// A statement of the script that shows in the report (a text, a formula, a block), known by
    /// its id. Read from &lt;VC ID=".."&gt;&lt;Set Visible="0|1" Style=".."/&gt;...&lt;/VC&gt;, a Set per layout;
    /// the parser gives the settings read so to the statement of the same id, which then stands
    /// in the calculation's VisualComponents. Drawn, it has its place and size in the report.
    /// </summary>
    [Serializable]
    public class VisualComponent : TStatement
    {
        public string VC_ID = "";
        public TVCSetting Settings = new TVCSetting();
        /// <summary>Its place (top left) and size in the drawn report, in report units.</summary>
        public float X, Y;
        public System.Drawing.SizeF Size;
        /// <summary>The reference to the design code the component shows, if any.</summary>
        public object NormReference;

        public VisualComponent() { }

        /// <summary>The component alone has no run-time effect; a statement that is one does its own.</summary>
        public override object GetResult(TContext Context) { return null; }
        public override string CSStatement(TCSWriter W) { return ";"; }

        public VisualComponent(XmlNode Node, TUserStyles Styles)
        {
            VC_ID = Node.Attributes["ID"].Value;
            foreach (XmlNode S in Node.ChildNodes)
            {
                if (S.Name != "Set") continue;
                TVCSet Set = new TVCSet { Visible = S.Attributes["Visible"]?.Value != "0", StyleName = S.Attributes["Style"]?.Value ?? "" };
                if (Styles != null && Styles.TryGetValue(Set.StyleName, out TStyle Style)) Set.Style = Style;
                Settings.Add(Set);
            }
        }
    }

    [Serializable]
    public partial class TVCCollection : Dictionary<string, VisualComponent>
    {
        public TVCCollection() { }
        protected TVCCollection(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context) : base(Info, Context) { }
    }

    /// <summary>How references to design codes (norm references) are shown: their style.</summary>
    [Serializable]
    public class TNormRefSettings
    {
        public string StyleName = "";
        public TStyle Style;

        public TNormRefSettings() { }

        public TNormRefSettings(XmlNode Node, TUserStyles Styles)
        {
            StyleName = Node.Attributes?["Style"]?.Value ?? "";
            if (Styles != null) Styles.TryGetValue(StyleName, out Style);
        }
    }
}
