using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace Equations4
{
    /// <summary>A member of a structure column of a custom library: its symbol, kind and unit.</summary>
    public class TStructMember
    {
        public string Symbol;
        public eOpType Type;
        public TUnit Unit;

        public TStructMember(string Symbol, eOpType Type, TUnit Unit)
        {
            this.Symbol = Symbol;
            this.Type = Type;
            this.Unit = Unit;
        }
    }

    /// <summary>
    /// A column of a custom library: its descriptions by language code (ENU, DEU ..), its symbol,
    /// the IO path its values are written under (ESA_ID, e.g. "fck" or "Diagram.Point"), its kind
    /// and unit, and for a structure the members of each value. Kept in the library file as
    /// &lt;Property Symbol= ESA_ID= Type= &gt;&lt;Unit Text=/&gt;&lt;Description Lang=&gt;..&lt;/Description&gt;&lt;Member Symbol= Type=&gt;&lt;Unit/&gt;&lt;/Member&gt;&lt;/Property&gt;.
    /// </summary>
    public class TPropertySet
    {
        public Dictionary<string, string> Descriptions = new Dictionary<string, string>();
        public string Symbol = "";
        public string ESA_ID = "";
        public TUnit Unit = new TUnit(SIUnit.Empty, 1, "");
        public eOpType Type = eOpType.otNumeric;
        public List<TStructMember> StructMembers = new List<TStructMember>();

        public TPropertySet(string Description) { Descriptions["ENU"] = Description; }

        public TPropertySet(XmlNode N)
        {
            Symbol = N.Attributes["Symbol"]?.Value ?? "";
            ESA_ID = N.Attributes["ESA_ID"]?.Value ?? "";
            if (N.Attributes["Type"] != null) Type = (eOpType)Enum.Parse(typeof(eOpType), N.Attributes["Type"].Value);
            if (N["Unit"] != null) Unit = new TUnit(N["Unit"]);
            foreach (XmlNode C in N.ChildNodes)
            {
                if (C.Name == "Description") Descriptions[C.Attributes["Lang"].Value] = C.InnerText;
                if (C.Name == "Member")
                    StructMembers.Add(new TStructMember(C.Attributes["Symbol"].Value, (eOpType)Enum.Parse(typeof(eOpType), C.Attributes["Type"].Value),
                                                        C["Unit"] != null ? new TUnit(C["Unit"]) : new TUnit(SIUnit.Empty, 1, "")));
            }
            if (!Descriptions.ContainsKey("ENU")) Descriptions["ENU"] = Symbol;
        }

        /// <summary>The description in a language (three-letter code), else the English one.</summary>
        public string GetDescription(string LangCode)
        {
            return LangCode != null && Descriptions.TryGetValue(LangCode, out string D) && D != "" ? D : Descriptions.TryGetValue("ENU", out D) ? D : "";
        }

        /// <summary>Appends the column to a library's header; AllLanguages writes every description, else the English one.</summary>
        public void SaveToXML(XmlNode Header, bool AllLanguages)
        {
            XmlDocument Doc = Header.OwnerDocument;
            XmlElement E = (XmlElement)Header.AppendChild(Doc.CreateElement("Property"));
            E.SetAttribute("Symbol", Symbol);
            E.SetAttribute("ESA_ID", ESA_ID);
            E.SetAttribute("Type", Type.ToString());
            Unit.SaveToXml(E);
            foreach (var D in Descriptions.Where(D => AllLanguages || D.Key == "ENU"))
            {
                XmlElement DE = (XmlElement)E.AppendChild(Doc.CreateElement("Description"));
                DE.SetAttribute("Lang", D.Key);
                DE.InnerText = D.Value;
            }
            foreach (TStructMember M in StructMembers)
            {
                XmlElement ME = (XmlElement)E.AppendChild(Doc.CreateElement("Member"));
                ME.SetAttribute("Symbol", M.Symbol);
                ME.SetAttribute("Type", M.Type.ToString());
                M.Unit.SaveToXml(ME);
            }
        }

        static readonly Regex StructRegex = new Regex("\".*?\";|.*?;");

        /// <summary>
        /// The value of a cell as the IO takes it: a number in SI units, a text (quotes
        /// removed), a yes/no value, or for a structure a TStructure named after the column's last
        /// path step with one value per member ("1.5;"a;b";TRUE;").
        /// </summary>
        public object GetValue(string Cell)
        {
            switch (Type)
            {
                case eOpType.otNumeric: return CF.StrToDouble(Cell) * Unit.Coef;
                case eOpType.otBool: return CF.StrToBool(Cell);
                case eOpType.otObject:
                    TStructure S = new TStructure(ESA_ID.Split('.').Last());
                    MatchCollection V = StructRegex.Matches(Cell);
                    for (int i = 0; i < StructMembers.Count && i < V.Count; i++)
                        S[StructMembers[i].Symbol] = new TPropertySet("") { Type = StructMembers[i].Type, Unit = StructMembers[i].Unit }.GetValue(V[i].Value.Substring(0, V[i].Length - 1));
                    return S;
                default: return Cell.Length > 1 && Cell.StartsWith("\"") && Cell.EndsWith("\"") ? Cell.Substring(1, Cell.Length - 2) : Cell;
            }
        }
    }

    /// <summary>A column of a custom library table: its property set.</summary>
    public class TCustomLibraryDataColumn : DataColumn
    {
        public TPropertySet PropertySet;

        public TCustomLibraryDataColumn(TPropertySet PropertySet) : base(string.IsNullOrEmpty(PropertySet.ESA_ID) ? PropertySet.Symbol : PropertySet.ESA_ID, typeof(string))
        {
            this.PropertySet = PropertySet;
        }
    }

    /// <summary>
    /// A custom library (material, bolt, section tables ...) as a table: the columns Category and
    /// Item, then one TCustomLibraryDataColumn per property of the file's header. The file is
    /// &lt;Root&gt;&lt;Header&gt;&lt;Property ../&gt;..&lt;/Header&gt;&lt;Items&gt;&lt;Item&gt;&lt;Property&gt;category&lt;/Property&gt;&lt;Property&gt;item&lt;/Property&gt;values..&lt;/Item&gt;..&lt;/Items&gt;&lt;/Root&gt;
    /// (the values' element name is free).
    /// </summary>
    public class TCustomLibraryDataTable : DataTable
    {
        public XmlDocument XmlDoc = new XmlDocument();

        /// <param name="Source">The file name, or with IsFile false the XML itself.</param>
        public TCustomLibraryDataTable(string Source, bool IsFile)
        {
            if (IsFile) XmlDoc.Load(Source);
            else XmlDoc.LoadXml(Source);
            Columns.Add("Category", typeof(string));
            Columns.Add("Item", typeof(string));
            foreach (XmlNode P in XmlDoc["Root"]["Header"].ChildNodes)
                if (P is XmlElement)
                {
                    var C = new TCustomLibraryDataColumn(new TPropertySet(P));
                    while (Columns.Contains(C.ColumnName)) C.ColumnName += "'";
                    Columns.Add(C);
                }
            foreach (XmlNode I in XmlDoc["Root"]["Items"].ChildNodes)
                if (I is XmlElement)
                    Rows.Add(I.ChildNodes.OfType<XmlElement>().Take(Columns.Count).Select(E => (object)E.InnerText).ToArray());
        }

        /// <summary>The values of a row under their IO paths; columns with the same path give a list.</summary>
        public TStructure GetStructure(DataRow Row)
        {
            TStructure S = new TStructure("");
            if (Row == null) return S;
            S["Category"] = Row[0].ToString();
            S["Item"] = Row[1].ToString();
            for (int i = 2; i < Columns.Count; i++)
            {
                TPropertySet P = ((TCustomLibraryDataColumn)Columns[i]).PropertySet;
                string Path = string.IsNullOrEmpty(P.ESA_ID) ? P.Symbol : P.ESA_ID;
                int Dot = Path.LastIndexOf('.');
                TStructure Parent = Dot < 0 ? S : (TStructure)S[Path.Substring(0, Dot), true];
                Parent.AddChild(Path.Substring(Dot + 1), P.GetValue(Row[i].ToString()));
            }
            return S;
        }
    }
}
