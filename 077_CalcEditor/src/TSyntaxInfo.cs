/*
 * Shows a borderless, always-on-top tooltip form with the signatures of the method being called at
 * the editor cursor. MyShow picks the object that owns the call, GetSyntax uses reflection and
 * user-function tables to collect overloads that fit the arguments typed so far, and setting Index
 * redraws the chosen overload through UpdateInfo. The parameter at ParamIndex is drawn in bold,
 * and its description is read from XML documentation merged into Doc by the constructor. The arrow
 * buttons step through overloads, and any child control can be dragged to move the form.
 */
using Equations4;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;
using TextBox = System.Windows.Controls.TextBox;
using System.Text.RegularExpressions;

namespace CalcEditor
{
   public partial class TSyntaxInfo : Form
   {
      /// <summary>
      /// Editor whose MasterCLC supplies the context and function table used when looking up calls.
      /// </summary>
      TCalcEditor CalcEditor;
      /// <summary>
      /// Zero-based position of the argument being typed, set by GetSyntax and used for bold text
      /// and parameter help.
      /// </summary>
      int ParamIndex;
      int _Index;
      /// <summary>
      /// Overloads that match the current call; null until MyShow runs, and possibly empty.
      /// </summary>
      List<TMethodInfo> Methods;
      object ParentObject;

      /// <summary>
      /// Merged documentation: one "doc" root holding the top-level nodes of every XML file that
      /// loaded.
      /// </summary>
      XmlDocument Doc;

      private System.Drawing.Font StdFont = new Font("Microsoft Sans Serif", 9f);
      private System.Drawing.Font BldFont = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold);

      /// <summary>
      /// Graphics of this form, used only to measure the width of syntax text pieces.
      /// </summary>
      System.Drawing.Graphics G;
      /// <summary>
      /// Matches a CRLF together with the whitespace around it, so multi-line XML text collapses to
      /// one line.
      /// </summary>
      Regex R = new Regex(@"\s*\r\n\s*");
      /// <summary>
      /// Running pixel width of the text appended to RTB_Syntax since the last Clear.
      /// </summary>
      private float RTBWidth;

      public int Index
      {
         get { return _Index; }
         // Wraps around: with 3 methods, setting 3 gives 0 and setting -1 gives 2. With 0 methods,
         // any value gives 0, and UpdateInfo then clears the labels.
         set
         {
            if (value < 0) _Index = Methods.Count - 1;
            else if (value >= Methods.Count) _Index = 0;
            else _Index = value;
            UpdateInfo();
         }
      }

      System.Drawing.Point MouseClickLocation = Point.Empty;

      public TSyntaxInfo(TCalcEditor CalcEditor)
      {
         InitializeComponent();
         this.CalcEditor = CalcEditor;
         // Created once and kept for the form's lifetime so AppendText can measure without
         // creating a Graphics each time.
         G = this.CreateGraphics();
         Doc = new XmlDocument();
         Doc.AppendChild(Doc.CreateElement("doc"));
         // A file that fails to load or parse is skipped, so the form works with whatever
         // documentation is available.
         foreach (string URL in new[] { "MimeVik.XML", "IxriRel_Equations4.XML" })
         try
         {
         XmlDocument Doc1 = new XmlDocument();
         Doc1.Load(URL);
         foreach (XmlNode N1 in Doc1.DocumentElement.ChildNodes)
         Doc.DocumentElement.AppendChild(Doc.ImportNode(N1, true));
         }
         catch { }
      }

      /// <summary>
      /// Shows overloads for a method call, a call on the master calculator, or a system function;
      /// any other operation hides the form.
      /// </summary>
      public void MyShow(TOperation Op, Point _Location)
      {
         Methods = null;
         if (Op is GetMethod) Methods = GetSyntax(((Op as GetMethod).Base.GetResult(CalcEditor.MasterCLC.Context)), (Op as GetMethod).TargetName.ToUpper(), (Op as GetMethod).Params);
         if (Op is CallFunction) Methods = GetSyntax(CalcEditor.MasterCLC, (Op as CallFunction).Name.ToUpper(), (Op as CallFunction).Params);
         if (Op is TFunctionOp) Methods = GetSyntax(new SystemFunctions(), (Op as TFunctionOp).FunctionName.ToUpper(), (Op as TFunctionOp).Params);
         if (Methods == null)
         {
            Visible = false;
            return;
         }
         // Setting Index runs UpdateInfo, which sizes the form before it is moved and shown.
         Index = 0;
         Location = _Location;
         Show();
      }

      /// <summary>
      /// The last expression in EL is the argument being typed, so only the earlier ones are
      /// type-checked. With three expressions, ParamIndex is 2 and entries 0 and 1 must fit; a null
      /// result fits any parameter.
      /// </summary>
      List<TMethodInfo> GetSyntax(object ParentObject, string MethodName, ExpressionList EL)
      {
         this.ParentObject = ParentObject;
         List<TMethodInfo> Result = new List<TMethodInfo>();
         ParamIndex = EL.Count - 1;
         foreach (MethodInfo MI in ParentObject.GetType().GetMethods(CF.BindingFlags).Where(MI => MI.Name.ToUpper() == MethodName))
         {
            System.Reflection.ParameterInfo[] Params = MI.GetParameters();
            // A method is kept if it has at least as many parameters as there are expressions, or
            // it has none and the list holds one entry.
            if ((Params.Length >= EL.Count) || ((Params.Length == 0) && (EL.Count == 1)))
            {
               bool OK = true;
               for (int i = 0; i < EL.Count - 1; i++)
                  OK &= (EL[i].Result == null) || (EL[i].Result.GetType() == Params[i].ParameterType) ||
                  EL[i].Result.GetType().IsSubclassOf(Params[i].ParameterType) ||
                  (CF.IsNumber(EL[i].Result) && (IsNumericType(Params[i].ParameterType)));
               if (OK) Result.Add(new TMethodInfo(MI));
            }
         }
         // Also searches the user functions of the owning calculator, comparing operand types
         // rather than CLR types.
         if (ParentObject is TExternCLC)
            foreach (TFunction Func in (ParentObject as TExternCLC).ParentCalc.UserFunctions.Values.Where(F => F.Name.ToUpper() == MethodName))
            {
               if ((Func.ParamsDefinition.Count >= EL.Count) || ((Func.ParamsDefinition.Count == 0) && (EL.Count == 1)))
               {
                  bool OK = true;
                  for (int i = 0; i < EL.Count - 1; i++)
                     OK &= (EL[i].Result == null) || ((CF.GetOpType(EL[i].Result)) == (Func.ParamsDefinition[i].ParamType));
                  if (OK) Result.Add(new TMethodInfo(Func));
               }
            }
         // Classes keep their own user functions, which are checked with the same rules.
         if (ParentObject is TClass)
            foreach (TFunction Func in (ParentObject as TClass).UserFunctions.Values.Where(F => F.Name.ToUpper() == MethodName))
            {
               if ((Func.ParamsDefinition.Count >= EL.Count) || ((Func.ParamsDefinition.Count == 0) && (EL.Count == 1)))
               {
                  bool OK = true;
                  for (int i = 0; i < EL.Count - 1; i++)
                     OK &= (EL[i].Result == null) || ((CF.GetOpType(EL[i].Result)) == (Func.ParamsDefinition[i].ParamType));
                  if (OK) Result.Add(new TMethodInfo(Func));
               }
            }
         return Result;
      }

      /// <summary>
      /// Rebuilds the syntax line piece by piece so each part can have its own font, then sizes the
      /// form to fit. If the syntax text is 500 pixels wide, Width becomes 575 and the labels may
      /// be up to 485 wide.
      /// </summary>
      void UpdateInfo()
      {
         if (Methods.Count == 0) L_Index.Text = "0 of " + Methods.Count.ToString();
         if ((Index < 0) || (Index >= Methods.Count))
         {
            L_Description.Text = "";
            L_Param.Text = "";
            L_Help.Visible = false;
            return;
         }
         L_Index.Text = (Index + 1).ToString() + " of " + Methods.Count.ToString();
         RTB_Syntax.Clear();
         RTBWidth = 0;
         AppendText("  " + Methods[Index].ReturnType + " " + Methods[Index].Name + "(", StdFont);
         // Params is a FunctionParamList for user functions and a ParameterInfo array for
         // reflected methods, matching the two TMethodInfo constructors.
         if (Methods[Index].Params is FunctionParamList)
         {
            FunctionParamList FPL = Methods[Index].Params as FunctionParamList;
            for (int i = 0; i < FPL.Count; i++)
            {
               AppendText(FPL[i].ParamType.ToString() + " " + FPL[i].ParamName, i == ParamIndex ? BldFont : StdFont);
               if (i < FPL.Count - 1) AppendText(", ", StdFont);
            }
         }
         else
         {
            System.Reflection.ParameterInfo[] Params = Methods[Index].Params as System.Reflection.ParameterInfo[];
            for (int i = 0; i < Params.Length; i++)
            {
               AppendText(TypeName(Params[i].ParameterType) + " "+ Params[i].Name, i == ParamIndex ? BldFont : StdFont);
               if (i < Params.Length - 1) AppendText(", ", StdFont);
            }
         }
         AppendText(")", StdFont);
         Width = Math.Max(400, (int)RTBWidth + 75);
         L_Description.MaximumSize = new Size(Width - 90, 100);
         L_Param.MaximumSize = new Size(Width - 90, 100);
         // Help is shown only for members whose declaring namespace starts with "System"; user
         // functions have an empty namespace and never show it.
         L_Help.Visible = Methods[Index].Namespace.StartsWith("System");
         L_Help.Links.Clear();
         // The link spans the whole label text and is built from the namespace and method name.
         L_Help.Links.Add(0, 9999, @"http://msdn.microsoft.com/en-us/library/" + Methods[Index].Namespace + "." + Methods[Index].Name + ".aspx");
         L_Description.Text = GetDescription();
         L_Param.Text = GetParam();
         // Height is top spacing plus the syntax row, then the description (or the help link when
         // there is no description), then the parameter text when present.
         Height = 10 + 20 + (L_Description.Text != "" ? L_Description.Height : L_Help.Height) + (L_Param.Text != "" ? L_Param.Height : 0);
      }

      string GetDescription()
      {
         // Finds the member element whose name attribute equals the documentation ID built by
         // TMethodInfo.
         XmlNode N = Doc.SelectSingleNode("/doc/members/member[@name='" + Methods[Index].XmlName + "']");
         if (N == null) return "";
         return R.Replace(N["summary"].InnerText, "");
      }

      string GetParam()
      {
         XmlNodeList N = Doc.SelectNodes("/doc/members/member[@name='" + Methods[Index].XmlName + "']/param");
         // Returns nothing when the documentation lists no param element at the bold position.
         if (N.Count <= ParamIndex) return "";
         return N[ParamIndex].Attributes["name"].Value + ": " + R.Replace(N[ParamIndex].InnerText, "");
      }

      private void AppendText(string S, Font F)
      {
         // The font is set before appending so the new text takes it; the width is added
         // afterwards for the form size.
         RTB_Syntax.SelectionFont = F;
         RTB_Syntax.AppendText(S);
         RTBWidth += G.MeasureString(S, F).Width;
      }

      private bool IsNumericType(Type T)
      {
         return ((T == typeof(double))
                 || (T == typeof(float))
                 || (T == typeof(int))
                 || (T == typeof(UInt16))
                 || (T == typeof(UInt32))
                 || (T == typeof(UInt64))
                 || (T == typeof(Int16))
                 || (T == typeof(Int32))
                 || (T == typeof(Int64))
                 || (T == typeof(SByte))
                 || (T == typeof(Byte))
                 || (T == typeof(Decimal)));
      }

      private void BTN_Up_Paint(object sender, PaintEventArgs e)
      {
         e.Graphics.FillPolygon(new SolidBrush(Color.Black), new[] { new Point(5, 15), new Point(15, 15), new Point(10, 5) });
      }

      private void BTN_Down_Paint(object sender, PaintEventArgs e)
      {
         e.Graphics.FillPolygon(new SolidBrush(Color.Black), new[] { new Point(5, 5), new Point(15, 5), new Point(10, 15) });
      }

      /// <summary>
      /// Each button changes Index by one, and the Index setter wraps it at either end.
      /// </summary>
      private void BTN_Up_Click(object sender, EventArgs e) { Index++; }

      private void BTN_Down_Click(object sender, EventArgs e) { Index--; }

      private void L_Help_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         Process.Start(e.Link.LinkData.ToString());
         Visible = false;
      }

      /// <summary>
      /// Stores the press point in the pressed control's coordinates for dragging.
      /// </summary>
      private void Control_MouseDown(object sender, MouseEventArgs e)
      {
         MouseClickLocation = e.Location;
      }

      /// <summary>
      /// While the left button is held, the form moves by the distance the pointer has moved since
      /// the press. If the pointer moves 10 pixels right, e.Location.X rises by 10 and Left rises
      /// by 10.
      /// </summary>
      private void Control_MouseMove(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Left)
         {
            Point P = PointToScreen(e.Location);
            Left = P.X - MouseClickLocation.X;
            Top = P.Y - MouseClickLocation.Y;
         }
      }

      /// <summary>
      /// Short type name with generic arguments in angle brackets. List&lt;Int32&gt; becomes
      /// "List`1&lt;Int32&gt;" and then "List&lt;Int32&gt;"; other generic names keep their
      /// backtick suffix.
      /// </summary>
      public string TypeName(Type T)
      {
         string S = T.Name;
         if (T.IsGenericType)
         {
            S += "<" + string.Join(", ", T.GetGenericArguments().Select(x => TypeName(x))) + ">";
         }
         S = S.Replace("List`1", "List");
         return S;
      }

   }

   /// <summary>
   /// Display data for one overload, built either from a user function or from a reflected method;
   /// XmlName is set only for the reflected case.
   /// </summary>
   class TMethodInfo
   {
      public string ReturnType, Name, Namespace;
      public object Params;
      public string XmlName;

      public TMethodInfo(TFunction F)
      {
         ReturnType = F.ResultType.ToString();
         Name = F.Name;
         Params = F.ParamsDefinition;
         Namespace = "";
      }

      public TMethodInfo(MethodInfo MI)
      {
         ReturnType = MI.ReturnType.Name;
         Name = MI.Name;
         Namespace = MI.DeclaringType.FullName;
         Params = MI.GetParameters();
         XmlName = GetMemberName(MI);
      }

      /// <summary>
      /// Builds the XML documentation ID, a kind letter and a colon before the qualified name. A
      /// method Foo(int) on Ns.T gives "M:Ns.T.Foo(System.Int32)"; a parameterless method gets no
      /// parentheses, and "&amp;" in by-reference parameter types becomes "@".
      /// </summary>
      private string GetMemberName(MemberInfo member)
      {
         char nodeType;

         string name = (member is Type)
            ? ((Type)member).FullName
            : member.DeclaringType.FullName + "." + member.Name;

         switch (member.MemberType)
         {
            case MemberTypes.Constructor:
               name = name.Replace(".ctor", "#ctor");
               goto case MemberTypes.Method;
            case MemberTypes.Method:
               nodeType = 'M';

               string methodArgs = String.Join(",", ((MethodBase)member).GetParameters().Select(x => TypeName(x.ParameterType)).ToArray()).Replace("&", "@");
               if (!string.IsNullOrEmpty(methodArgs))
                  name += "(" + methodArgs + ")";
               break;
            case MemberTypes.Event:
               nodeType = 'E';
               break;
            case MemberTypes.Field:
               nodeType = 'F';
               break;
            case MemberTypes.NestedType:
               name = name.Replace('+', '.');
               goto case MemberTypes.TypeInfo;
            case MemberTypes.TypeInfo:
               nodeType = 'T';
               break;
            case MemberTypes.Property:
               nodeType = 'P';
               break;
            default:
               // Member kinds not listed above raise ArgumentException.
               throw new ArgumentException("Unknown member type", "member");
         }
         return String.Format("{0}:{1}", nodeType, name);
      }

      static Regex GenericParamRegex = new Regex(@"`\d");
      /// <summary>
      /// Namespace-qualified name with generic arguments in braces and the backtick and one digit
      /// removed. List&lt;int&gt; gives "System.Collections.Generic.List`1{System.Int32}" and then
      /// "System.Collections.Generic.List{System.Int32}".
      /// </summary>
      public string TypeName(Type T)
      {
         string S = T.Namespace + "." + T.Name;
         if (T.IsGenericType)
         {
            S += "{" + string.Join(",", T.GetGenericArguments().Select(x => TypeName(x))) + "}";
            S = GenericParamRegex.Replace(S, "");
         }
         return S;
      }



   }
}
