using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Equations4
{
    /// <summary>
    /// Common functions: number parsing and formatting with the invariant culture, and method
    /// calls by name.
    /// </summary>
    public static partial class CF
    {
        static List<TSectionCategory> _SteelSectionsDB;

        /// <summary>The steel section catalogue (SteelSections.xml of the public data), read on first use.</summary>
        public static List<TSectionCategory> SteelSectionsDB
        {
            get { return _SteelSectionsDB ?? (_SteelSectionsDB = TSectionCategory.Load(Constants.PublicDataFolder + "SteelSections.xml")); }
        }

        public static float StrToFloat(this string Value)
        {
            return Convert.ToSingle(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>Rounds to Digits decimal places, e.g. (1.23456, 2) gives "1.23".</summary>
        public static string DoubleToStr(this double Value, int Digits = 6)
        {
            return Math.Round(Value, Digits).ToString(CultureInfo.InvariantCulture);
        }

        public static bool IsNumber(this object Value)
        {
            return Value is double || Value is float || Value is int || Value is long || Value is short || Value is byte ||
                   Value is decimal || Value is uint || Value is ulong || Value is ushort || Value is sbyte;
        }

        public static bool IsNumericType(Type T)
        {
            return T == typeof(double) || T == typeof(float) || T == typeof(int) || T == typeof(long) || T == typeof(short) || T == typeof(decimal);
        }

        public static bool IsStringType(Type T) { return T == typeof(string); }

        /// <summary>A new variable of the kind: double, string, bool or object.</summary>
        public static TVariable CreateVariable(string Name, eOpType VariableType)
        {
            switch (VariableType)
            {
                case eOpType.otNumeric: return new TDouble(Name);
                case eOpType.otString: return new TString(Name);
                case eOpType.otBool: return new TBoolean(Name);
                default: return new TObject(Name);
            }
        }

        /// <summary>
        /// Compares two values: numbers to Digits significant digits, points by their
        /// coordinates, lists item by item, anything else by Equals. Gives 0 when equal, -1 or 1
        /// for the order of numbers and 1 for other differences.
        /// </summary>
        public static int Compare(this object V1, object V2, double Digits = 6)
        {
            if (IsNumber(V1) && IsNumber(V2))
            {
                double D1 = Convert.ToDouble(V1), D2 = Convert.ToDouble(V2);
                if (D1.Equals(D2)) return 0;
                double Scale = Math.Max(Math.Abs(D1), Math.Abs(D2));
                if (Math.Abs(D1 - D2) <= Scale * Math.Pow(10, -Digits)) return 0;
                return D1 < D2 ? -1 : 1;
            }
            if (V1 is PointD P1 && V2 is PointD P2)
                return Compare(P1.X, P2.X, Digits) != 0 ? Compare(P1.X, P2.X, Digits) : Compare(P1.Y, P2.Y, Digits);
            if (V1 is IList L1 && V2 is IList L2)
            {
                if (L1.Count != L2.Count) return 1;
                for (int i = 0; i < L1.Count; i++)
                    if (Compare(L1[i], L2[i], Digits) != 0) return 1;
                return 0;
            }
            if (V1 is IDictionary D1s && V2 is IDictionary D2s)
            {
                if (D1s.Count != D2s.Count) return 1;
                foreach (DictionaryEntry E in D1s)
                    if (!D2s.Contains(E.Key) || Compare(E.Value, D2s[E.Key], Digits) != 0) return 1;
                return 0;
            }
            return Equals(V1, V2) ? 0 : 1;
        }

        public static int StrToInt(this string Value) { return Convert.ToInt32(Value, CultureInfo.InvariantCulture); }
        public static string IntToStr(this int Value) { return Value.ToString(CultureInfo.InvariantCulture); }
        /// <summary>A number with '.' as decimal point; NaN when the text is none.</summary>
        public static double StrToDouble(this string Value) { return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double D) ? D : double.NaN; }

        /// <summary>"1", "True" (any case) and "-1" are true; "0", "False" and "" are false.</summary>
        public static bool StrToBool(this string Value)
        {
            string V = (Value ?? "").Trim();
            if (V == "1" || V == "-1" || V.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
            if (V == "0" || V == "" || V.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
            throw new FormatException("'" + Value + "' is no yes/no value !");
        }

        public static string BoolToStr(this bool Value) { return Value ? "1" : "0"; }

        public static DateTime StrToDateTime(string Value, bool Invariant)
        {
            return DateTime.Parse(Value, Invariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture);
        }

        /// <summary>The kind of a value: number, text, yes/no or object.</summary>
        public static eOpType GetOpType(object Value)
        {
            if (IsNumber(Value)) return eOpType.otNumeric;
            if (Value is string) return eOpType.otString;
            if (Value is bool) return eOpType.otBool;
            return eOpType.otObject;
        }

        /// <summary>
        /// A value as text that StrToDouble, StrToBool and the structure reader read back: numbers
        /// with all their digits, yes/no as 1/0, points as [X; Y], lists as {a; b}.
        /// </summary>
        public static string ObjectToString(object Value, eOpType Type = eOpType.otNone)
        {
            if (Value == null) return "";
            if (IsNumber(Value)) return Convert.ToDouble(Value).ToString("R", CultureInfo.InvariantCulture);
            if (Value is bool B) return BoolToStr(B);
            if (Value is IList L && !(Value is string)) return "{" + string.Join("; ", L.Cast<object>().Select(O => ObjectToString(O))) + "}";
            return Value.ToString();
        }

        public static double Min(params double[] Values) { return Values.Min(); }
        public static double Max(params double[] Values) { return Values.Max(); }

        public static double Dist(Point P1, Point P2) { return Math.Sqrt(Math.Pow(P1.X - P2.X, 2) + Math.Pow(P1.Y - P2.Y, 2)); }
        public static double Dist(this PointD P1, PointD P2) { return Math.Sqrt(Math.Pow(P1.X - P2.X, 2) + Math.Pow(P1.Y - P2.Y, 2)); }

        /// <summary>The signed distance of (X, Y) from the line through (X1, Y1) and (X2, Y2); positive on its left.</summary>
        public static double DistPointFromLine(double X, double Y, double X1, double Y1, double X2, double Y2)
        {
            double L = Math.Sqrt((X2 - X1) * (X2 - X1) + (Y2 - Y1) * (Y2 - Y1));
            return ((X2 - X1) * (Y - Y1) - (Y2 - Y1) * (X - X1)) / L;
        }

        /// <summary>Whether the foot of the perpendicular from (X, Y) falls between the line's end points.</summary>
        public static bool IsPointInsideLine(double X, double Y, double X1, double Y1, double X2, double Y2)
        {
            double T = ((X - X1) * (X2 - X1) + (Y - Y1) * (Y2 - Y1)) / ((X2 - X1) * (X2 - X1) + (Y2 - Y1) * (Y2 - Y1));
            return T >= 0 && T <= 1;
        }

        /// <summary>An old variable name with its lower index after '_' (M_Ed) in the present form (M↓Ed←).</summary>
        public static string TransferLowerIndex(string Name)
        {
            int i = Name.IndexOf('_');
            return i <= 0 || i == Name.Length - 1 ? Name : Name.Substring(0, i) + "↓" + Name.Substring(i + 1) + "←";
        }

        public const BindingFlags BindingFlags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly;

        public static GraphicsUnit GrUnit = GraphicsUnit.Pixel;
        public static readonly ThreadLocal<Brush> BlackBrush = new ThreadLocal<Brush>(() => new SolidBrush(Color.Black));
        public static readonly ThreadLocal<Brush> RedBrush = new ThreadLocal<Brush>(() => new SolidBrush(Color.Red));

        #region Fonts, texts and images
        /// <summary>A font as "Name;Size;Style" (style as its number).</summary>
        public static string FontToStr(Font F)
        {
            return F.Name + ";" + F.Size.ToString(CultureInfo.InvariantCulture) + ";" + ((int)F.Style).ToString();
        }

        public static Font StrToFont(string S)
        {
            string[] P = S.Split(';');
            return new Font(P[0], StrToFloat(P[1]), P.Length > 2 ? (FontStyle)StrToInt(P[2]) : FontStyle.Regular);
        }

        /// <summary>A font of an old binary dialog: its name, size and style.</summary>
        public static Font LoadFontFromStream(System.IO.BinaryReader BR, int Version)
        {
            string Name = BR.ReadString();
            float Size = BR.ReadSingle();
            return new Font(Name, Size, (FontStyle)BR.ReadInt32());
        }

        static readonly Bitmap MeasureBitmap = new Bitmap(1, 1);

        public static SizeF MeasureText(this string Text, Font Font)
        {
            lock (MeasureBitmap)
                using (Graphics G = Graphics.FromImage(MeasureBitmap)) return G.MeasureString(Text, Font);
        }

        /// <summary>The size of a text with its sub- and superscripts (↓..←, ↑..←): the part above the base line (Up) and below it (Down).</summary>
        public static VCSize GetTextSize(Font Font, string Text)
        {
            SizeF S = MeasureText(StripIndexes(Text), Font);
            float Up = S.Height * (Text.Contains("↑") ? 0.75f : 0.5f), Down = S.Height * (Text.Contains("↓") ? 0.75f : 0.5f);
            return new VCSize(S.Width, Up, Down);
        }

        static string StripIndexes(string Text) { return (Text ?? "").Replace("↑", "").Replace("↓", "").Replace("←", ""); }

        /// <summary>
        /// Draws a text with its sub- and superscripts: (X, Y) is the start of its base line. A
        /// ↓..← part is drawn smaller and lower, an ↑..← part smaller and higher.
        /// </summary>
        public static void DrawText(Graphics G, Font Font, string Text, float X, float Y, Brush Brush)
        {
            using (Font Small = new Font(Font.FontFamily, Font.Size * 0.7f, Font.Style))
            {
                float H = MeasureText("X", Font).Height;
                int Level = 0;
                foreach (string Part in System.Text.RegularExpressions.Regex.Split(Text ?? "", "([↑↓←])"))
                {
                    if (Part == "↑") { Level = 1; continue; }
                    if (Part == "↓") { Level = -1; continue; }
                    if (Part == "←") { Level = 0; continue; }
                    if (Part == "") continue;
                    Font F = Level == 0 ? Font : Small;
                    float Top = Y - H / 2 - (Level > 0 ? H / 3 : Level < 0 ? -H / 3 : 0);
                    G.DrawString(Part, F, Brush, X, Top, StringFormat.GenericTypographic);
                    X += G.MeasureString(Part, F, PointF.Empty, StringFormat.GenericTypographic).Width;
                }
            }
        }

        /// <summary>The outline of a rectangle with rounded corners of radius R, as a closed polyline.</summary>
        public static PointF[] GetRoundedRectangle(float X, float Y, float W, float H, float R)
        {
            var P = new List<PointF>();
            void Arc(float CX, float CY, double From)
            {
                for (int i = 0; i <= 4; i++)
                {
                    double A = (From + i * 22.5) * Math.PI / 180;
                    P.Add(new PointF(CX + R * (float)Math.Cos(A), CY + R * (float)Math.Sin(A)));
                }
            }
            Arc(X + W - R, Y + R, 270);
            Arc(X + W - R, Y + H - R, 0);
            Arc(X + R, Y + H - R, 90);
            Arc(X + R, Y + R, 180);
            P.Add(P[0]);
            return P.ToArray();
        }

        public static string ImageToStr(Image Image)
        {
            if (Image == null) return "";
            using (var MS = new System.IO.MemoryStream())
            {
                new Bitmap(Image).Save(MS, System.Drawing.Imaging.ImageFormat.Png);
                return Convert.ToBase64String(MS.ToArray());
            }
        }

        public static Image StrToImage(string S)
        {
            if (string.IsNullOrEmpty(S)) return null;
            return Image.FromStream(new System.IO.MemoryStream(Convert.FromBase64String(S)));
        }

        /// <summary>Saves an image in the format its extension names (.PNG, .BMP, .JPG, .GIF; .EMF and .WMF as PNG).</summary>
        public static void SaveImageToFile(Image Image, string Extension, string FileName)
        {
            var Format = Extension == ".BMP" ? System.Drawing.Imaging.ImageFormat.Bmp : Extension == ".JPG" || Extension == ".JPEG" ? System.Drawing.Imaging.ImageFormat.Jpeg :
                         Extension == ".GIF" ? System.Drawing.Imaging.ImageFormat.Gif : System.Drawing.Imaging.ImageFormat.Png;
            if (Image is System.Drawing.Imaging.Metafile MF) MetaFiles.SaveToFile(MF, FileName);
            else Image.Save(FileName, Format);
        }

        /// <summary>The culture of an IETF tag (en-US); an unknown tag gives the invariant culture.</summary>
        public static CultureInfo GetCulture_Ietf(string Tag)
        {
            try { return string.IsNullOrEmpty(Tag) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(Tag); }
            catch (CultureNotFoundException) { return CultureInfo.InvariantCulture; }
        }

        /// <summary>Appends an element of the name to the node, with the text when one is given.</summary>
        public static XmlElement AddNode(XmlNode Parent, string Name, string Text)
        {
            XmlElement E = (Parent.OwnerDocument ?? (XmlDocument)Parent).CreateElement(Name);
            if (Text != null) E.InnerText = Text;
            Parent.AppendChild(E);
            return E;
        }

        /// <summary>The report pages one below the other as one metafile.</summary>
        public static System.Drawing.Imaging.Metafile GetMF(List<TParagraph> Pars)
        {
            TParagraph All = new TParagraph { Bounds = new RectangleF(0, 0, TReport.PageWidth, Math.Max(1, Pars.Count) * TReport.PageHeight) };
            foreach (TParagraph P in Pars) All.Lines.AddRange(P.Lines);
            return All.GetMF();
        }

        /// <summary>The mark drawn over the pages of a program run without a full licence.</summary>
        public enum eWatermarkType { Professional, Demo, Student }

        /// <summary>Writes the mark's name across the area in light grey, Step apart from the top, from X on.</summary>
        public static void DrawWaterMarks(Graphics G, float X, float Step, RectangleF Area, eWatermarkType Type)
        {
            if (Step <= 0) return;
            GraphicsState State = G.Save();
            G.SetClip(Area);
            using (Font F = new Font(FontFamily.GenericSansSerif, Math.Max(1, Step / 4), FontStyle.Bold, GraphicsUnit.Pixel))
            using (Brush B = new SolidBrush(Color.FromArgb(60, Color.Gray)))
                for (float Y = Area.Top; Y < Area.Bottom; Y += Step) G.DrawString(Type.ToString().ToUpper(), F, B, X, Y);
            G.Restore(State);
        }

        public static string GetTempFileName(bool Delete)
        {
            string F = System.IO.Path.GetTempFileName();
            if (Delete) System.IO.File.Delete(F);
            return F;
        }

        const int WM_SETREDRAW = 11;

        /// <summary>Stops a control from drawing while it changes (ResumeDrawing draws it again).</summary>
        public static void SuspendDrawing(Control C) { C.SuspendLayout(); }

        public static void ResumeDrawing(Control C)
        {
            C.ResumeLayout();
            C.Refresh();
        }

        /// <summary>Lets the control draw again, redrawing it at once where Redraw.</summary>
        public static void ResumeDrawing(Control C, bool Redraw)
        {
            C.ResumeLayout();
            if (Redraw) C.Refresh();
        }
        #endregion

        #region Translations
        /// <summary>
        /// The texts of a node, one per language: the node's &lt;Text&gt; children in the order of
        /// the languages. With a TranslateID, the translation document's Root/NODE of that id
        /// gives them instead, where it has them.
        /// </summary>
        public static string[] LoadTranslatesFromXml(this XmlNode Node, XmlDocument TransDoc)
        {
            if (Node == null) return new[] { "" };
            string ID = Node.Attributes?["TranslateID"]?.Value;
            XmlNode Source = Node;
            if (ID != null && TransDoc?.DocumentElement != null)
                foreach (XmlNode N in TransDoc.DocumentElement.ChildNodes)
                    if (N.Attributes?["TranslateID"]?.Value == ID) { Source = N; break; }
            string[] Texts = Source.ChildNodes.OfType<XmlElement>().Select(E => E.InnerText).ToArray();
            return Texts.Length > 0 ? Texts : new[] { "" };
        }

        /// <summary>Writes the texts as LoadTranslatesFromXml reads them; Translate marks them with their id for translation.</summary>
        public static void SaveTranslatesToXml(this XmlNode Node, bool Translate, string ID, string[] Texts)
        {
            if (Translate) ((XmlElement)Node).SetAttribute("TranslateID", ID);
            foreach (string T in Texts ?? new string[0])
                Node.AppendChild(Node.OwnerDocument.CreateElement("Text")).InnerText = T ?? "";
        }
        #endregion

        /// <summary>
        /// Calls the public method of Target whose parameter types match the evaluated parameters.
        /// </summary>
        public static object CallMethod(TContext Context, string MethodName, object Target, ExpressionList Params)
        {
            var MI = Target.GetType().GetMethod(MethodName, Params.ResultTypes);
            if (MI == null)
                throw new Exception($"No method '{MethodName}' of '{Target.GetType().Name}' accepts parameters ({string.Join(", ", Params.ResultTypes.Select(T => T.Name))}) !");
            return MI.Invoke(Target, Params.Results);
        }
    }

    /// <summary>
    /// The parameters of a call: their expressions and, once evaluated, their values.
    /// </summary>
    [Serializable]
    public class ExpressionList : List<TSDFExpression>
    {
        [NonSerialized] object[] _Results;

        public ExpressionList() { }
        public ExpressionList(IEnumerable<TSDFExpression> Items) : base(Items) { }

        public void AddExpression(TSDFExpression E) { Add(E); }

        /// <summary>Evaluates every parameter; Results then holds the values.</summary>
        public object[] Evaluate(TContext Context)
        {
            return _Results = this.Select(E => E.GetResult(Context)).ToArray();
        }

        public object[] Results { get { return _Results ?? new object[0]; } set { _Results = value; } }
        public Type[] ResultTypes { get { return Results.Select(R => R?.GetType() ?? typeof(object)).ToArray(); } }
    }

    public static class Constants
    {
        /// <summary>Folder of the user's Design Forms data, e.g. the CalcExe error reports; created when missing, so the files kept there can be saved.</summary>
        public static string UserDataFolder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DesignForms")).FullName + Path.DirectorySeparatorChar;

        /// <summary>The data shipped with the programs (custom libraries, section tables, EWN files, members), beside them.</summary>
        public static string PublicDataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DesignFormsData") + Path.DirectorySeparatorChar;
        public static string CustomLibraryFolder = PublicDataFolder + "CustomLibrary" + Path.DirectorySeparatorChar;
        public static string EMD_PredefinedMembers = PublicDataFolder + "Members" + Path.DirectorySeparatorChar;
        public static string EWNFilesFolder = PublicDataFolder + "EWN" + Path.DirectorySeparatorChar;
        public static string PluginNameFilesFolder = PublicDataFolder + "ExtPlugins" + Path.DirectorySeparatorChar;

        /// <summary>The folder of the EWN files of a kind of check (the EWN folder itself for none).</summary>
        public static string GetEWNFilesFolder(eCheckType CheckType)
        {
            return CheckType == eCheckType.None ? EWNFilesFolder : EWNFilesFolder + CheckType + Path.DirectorySeparatorChar;
        }
        public static string CalcEditorLayoutFile = UserDataFolder + "CalcEditorLayout.xml";
        public static string UserCodeSnippets = UserDataFolder + "CodeSnippets.xml";
        public static string DefaultStylesFile = UserDataFolder + "DefaultStyles.xml";
        /// <summary>The shipped forms (CLC) the menus offer, and the form packages a user adds.</summary>
        public static string TemplatesFolder = PublicDataFolder + "Templates" + Path.DirectorySeparatorChar;
        public static string PackagesFolder = PublicDataFolder + "Packages" + Path.DirectorySeparatorChar;
        /// <summary>The menu of forms: the user's own, else the shipped one.</summary>
        public static string UserMenuDefinition = UserDataFolder + "MenuDefinition.xml";
        public static string PublicMenuDefinition = PublicDataFolder + "MenuDefinition.xml";
        /// <summary>The national annexes of the Eurocodes by code (the NAD of a dialog's value set), with their names.</summary>
        public static Dictionary<string, string> NAD_Codes = new Dictionary<string, string>
        {
            { "EN", "Standard EN" }, { "DIN", "German NA" }, { "NF", "French NA" }, { "NBN", "Belgian NA" }, { "NEN", "Dutch NA" },
            { "CSN", "Czech NA" }, { "STN", "Slovak NA" }, { "BS", "British NA" }, { "ONORM", "Austrian NA" }, { "PN", "Polish NA" },
        };

        /// <summary>The program that runs the components (the editor lets dialogs be edited).</summary>
        public static eApplication App = eApplication.None;
        public static string ApplicationVersion = typeof(Constants).Assembly.GetName().Version.ToString();
        /// <summary>The languages the programs' own texts are given in (culture names).</summary>
        public static string[] DefinedLanguages = { "en-US" };
        /// <summary>The languages a calculation may be translated to (culture names).</summary>
        public static string[] KnownLanguages = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures).Select(C => C.Name).OrderBy(N => N).ToArray();
        /// <summary>Whether the user develops for the host program (its settings are then shown).</summary>
        public static bool IsTortetraDeveloper;

        /// <summary>Iterations a WHILE loop may run before the calculation stops with an error.</summary>
        public static int WhileLimit = 100000;

        /// <summary>
        /// The built-in names in the case the editor writes them, by their text in upper case (a
        /// function name with "(" after it).
        /// </summary>
        public static readonly Dictionary<string, string> FunctionList = CreateFunctionList();

        static Dictionary<string, string> CreateFunctionList()
        {
            var List = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string F in new[] { "ABS", "ARCCOS", "ARCSIN", "ARCTG", "AVERAGE", "BOOKMARK", "BREAK", "CEILING", "CLEARRESULTS", "COMPARE", "CONTINUE", "COS", "COSH", "COTG", "CUNIT",
                                         "DESCRIPTION", "DIV", "EXIT", "FLOOR", "GETBOUNDS", "GETLENGTH", "ISINFINITY", "ISNAN", "ISNEGATIVEINFINITY", "ISNULLOREMPTY", "ISNULLORWHITESPACE",
                                         "ISPOSITIVEINFINITY", "LINEXTRAP", "LININTERP", "LN", "LOADDLL", "LOADEXTERNCLC", "LOG", "LOWINDEX", "MAX", "MIN", "MOD", "ODM", "PARMAX", "PARMIN",
                                         "PHYSCONST", "POINTFROMLINE", "POWER", "READRESULTS", "RENAMEVAR", "RESTART", "ROUND", "ROUNDDOWN", "ROUNDPOLYLINE", "ROUNDUP", "SAVERESULTS", "SIN",
                                         "SINH", "SORT", "SQRT", "SUM", "TG", "TGH", "TR", "TRYREADRESULTS", "UPINDEX", "VAL" })
                List[F + "("] = F;
            foreach (string T in new[] { "double", "string", "bool", "object", "void", "double[]", "string[]", "bool[]", "object[]" })
                List[T] = T;
            return List;
        }
    }
}
