/*
 * Turns member and library data into TStructure trees. The text reader moves a cursor kept in
 * TEMDReaderContext across bracketed records such as (:Beam :ID 5 :Name "x" ). The spaces before a
 * record's bracket give its nesting depth, and a stack of open structures receives single-value
 * lines. ReadValue types each value by key prefix and content. An XML reader builds the same kind
 * of tree, MergeChilds overlays one tree on another, and the GetLinkedMemberID helpers cut and tag
 * member IDs.
 */
using Equations4;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace CalcExe
{
   static public class EMDReader
   {
      public static string Member0DTag = "Member0D.";
      public static string SupportTag = "Support.";
      public static string Member1DTag = "Beam.";
      public static string Tendon1DTag = "Tendon.";
      public static string Member2DTag = "Member2D.";

      static NumberStyles NumberStyle =
         NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent;

      /// <summary>
      /// Overlays Source on Target: new keys are copied, nested structures merge recursively, and
      /// lists merge element by element, which requires equal lengths. A single-element target list
      /// also accepts a lone source structure. Existing keys whose target value is neither a
      /// TStructure nor an IList keep the target value.
      /// </summary>
      static public void MergeChilds(IStructure Target, TStructure Source)
      {
         foreach (var kvp in Source)
         {
            if (Target.ContainsKey(kvp.Key))
            {
               if (Target[kvp.Key] is TStructure)
               {
                  MergeChilds(Target[kvp.Key] as TStructure, Source[kvp.Key] as TStructure);
               }
               if (Target[kvp.Key] as IList is IList list)
               {
                  var tg = Target[kvp.Key] as IList;
                  var sr = Source[kvp.Key] as IList;
                  if (tg.Count == 1 && sr == null)
                  {
                     if (Source[kvp.Key] == null)
                     {
                        throw new Exception($"Merging error! Arrays are not the same length: {kvp.Key} !");
                     }
                     MergeChilds((TStructure)tg[0], Source[kvp.Key] as TStructure);
                  }
                  else
                  {
                     if (tg.Count != sr.Count)
                     {
                        throw new Exception($"Merging error! Arrays are not the same length: {kvp.Key} !");
                     }
                     for (int i = 0; i < sr.Count; i++)
                     {
                        MergeChilds(tg[i] as TStructure, sr[i] as TStructure);
                     }
                  }
               }
            }
            else
               Target[kvp.Key] = Source[kvp.Key];
         }
      }

      /// <summary>
      /// Reads every top-level structure with no member attached and stores it under its ID. An
      /// exception ends loading; it is reported through Program.ExceptionAdd and Trace, and the
      /// structures already stored stay in Target.
      /// </summary>
      static public void LoadLibrary(TDataCache DataCache, string Data, ConcurrentDictionary<string, TStructure> Target)
      {
         try
         {
            TEMDReaderContext ctx = new TEMDReaderContext(DataCache, null, Data);
            while (ctx.Indend() >= 0)
            {
               var tmp = ReadStruct(ctx);
               Target[tmp["ID"].ToString()] = tmp; // Force rewrite so that newer data could be provided in Session
            }
         }
         catch (Exception E)
         {
            Program.ExceptionAdd(E);
            Trace.TraceError(E.Message);
         }

      }

      /// <summary>
      /// Collects the top-level structures under an unnamed root; ReadStruct returns null for
      /// single-value lines, so those are not added here.
      /// </summary>
      static public TStructure ReadData(TDataCache DataCache, TMember Member, string Data)
      {
         TEMDReaderContext ctx = new TEMDReaderContext(DataCache, Member, Data);
         TStructure result = new TStructure("");
         while (ctx.Indend() >= 0)
         {
            TStructure tmp = ReadStruct(ctx);
            if (tmp != null)
               result.AddChild(tmp);
         }
         return result;
      }

      static public TStructure ReadDataXML(TDataCache DataCache, TMember Member, string Data)
      {
         XmlDocument xdoc = new XmlDocument();
         // A null resolver stops the document from loading external resources such as DTDs.
         xdoc.XmlResolver = null;
         xdoc.LoadXml(Data);

         TStructure result = new TStructure("");

         foreach (XmlNode xNode in xdoc.ChildNodes)
         {
            if (xNode.NodeType == XmlNodeType.XmlDeclaration)
            {
               continue;
            }

            if (xNode.NodeType == XmlNodeType.Text)
            {
               result.Add(xNode.Name, ParseValue(xNode.Value));
               continue;
            }

            ReadStructXml(xNode, result);
         }

         return result;
      }

      /// <summary>
      /// Each element becomes a TStructure named after it, holding its parsed attributes and child
      /// elements, and is attached to Parrent only if it got an entry. Text content is stored in
      /// Parrent under the element name, so &lt;Width&gt;0.3&lt;/Width&gt; becomes the value 0.3 on
      /// the parent rather than a child.
      /// </summary>
      static private void ReadStructXml(XmlNode node, TStructure Parrent)
      {
         if (node.Attributes?.Count == 0 && !node.HasChildNodes)
         {
            if (null == node.Value || node.Value.Length == 0)
            {
               return;
            }
         }

         TStructure result = new TStructure(node.Name);

         if (null != node.Value && node.Value.Length > 0)
         {
            Parrent.Add(node.Name, node.Value);
         }

         if (null != node.Attributes)
            foreach (XmlAttribute attr in node.Attributes)
            {
               result.Add(attr.Name, ParseValue(attr.Value));
            }
         if (null != node.ChildNodes)
            foreach (XmlNode xnode in node.ChildNodes)
            {
               if (xnode.NodeType == XmlNodeType.Text)
               {
                  Parrent.Add(node.Name, ParseValue(xnode.Value));
                  continue;
               }

               ReadStructXml(xnode, result);
            }

         if (result.Count > 0)
         {
            Parrent.AddChild(result);
         }
      }

      /// <summary>
      /// Integers, invariant decimals with an optional sign and exponent, and booleans all come
      /// back as double: "3" gives 3.0, "-1.5e2" gives -150.0 and "true" gives 1.0. Anything else
      /// stays a string.
      /// </summary>
      static private object ParseValue(string Value)
      {
         if (Int32.TryParse(Value, out int i))
            return Convert.ToDouble(i, CultureInfo.InvariantCulture);
         if (Double.TryParse(Value, NumberStyle, NumberFormatInfo.InvariantInfo, out double d))
            return d;
         if (Boolean.TryParse(Value, out bool b))
            return Convert.ToDouble(b, CultureInfo.InvariantCulture);
         return Value;
      }

      /// <summary>
      /// Reads the line at the cursor, then recursively every following line indented deeper than
      /// it. A structure line stays pushed on Context.Parent while its children are read, so
      /// single-value lines land in it. At the end of data the cursor moves past the end, so later
      /// Indend calls return -1.
      /// </summary>
      static private TStructure ReadStruct(TEMDReaderContext Context)
      {
         int indend = Context.Indend();
         if (indend < 0)
         {
            Context.Position = int.MaxValue;
            return null;
         }
         TStructure result = ReadLine(Context);
         if (result != null)
            Context.Parent.Push(result);
         while (Context.Indend() > indend)
         {
            var tmp = ReadStruct(Context);
            if (tmp != null)
               result.AddChild(tmp);
         }
         if (result != null)
            Context.Parent.Pop();
         return result;
      }

      /// <summary>
      /// Takes the key after the first colon up to the next space, then dispatches on the character
      /// after that space: ')' gives an empty structure, ':' a line of key-value pairs, and
      /// anything else a single value for the enclosing structure, with null returned.
      /// </summary>
      static private TStructure ReadLine(TEMDReaderContext Context)
      {
         while (Context.CurrChar != ':')
            Context.Position++;
         int from = Context.Position + 1;
         while (Context.CurrChar != ' ')
            Context.Position++;
         Context.Key = Context.Data.Substring(from, Context.Position - from);
         if (Context.Data[Context.Position + 1] == ')')
         {
            Context.Position++;
            return new TStructure(Context.Key);
         }
         if (Context.Data[Context.Position + 1] != ':')
         {
            AddPropertyToParent(Context);
            return null;
         }
         return ReadGeneralLine(Context);
      }

      /// <summary>
      /// Scans to the closing bracket, jumping over quoted text so that a ')' inside quotes does
      /// not end the value, then drops the space before the bracket. A structure must be on the
      /// stack, since Peek on an empty Stack throws.
      /// </summary>
      static private void AddPropertyToParent(TEMDReaderContext Context)
      {
         int from = Context.Position + 1;
         while (Context.CurrChar != ')')
         {
            Context.Position++;
            if (Context.CurrChar == '"')
            {
               while (Context.Data[++Context.Position] != '"')
               {
               }
            }
         }
         object value = ReadValue(Context, Context.Data.Substring(from, Context.Position - from - 1));
         Context.Parent.Peek().AddChild(Context.Key, value);
      }

      /// <summary>
      /// Walks pairs of the form :key value. At each ':' or ')' the previous pair is closed: the
      /// key runs from keyFrom to the space before valFrom, and the value runs to the space before
      /// the cursor. For (:Beam :ID 5 :Name "x" ) this yields ID = 5 and Name = x.
      /// </summary>
      static private TStructure ReadGeneralLine(TEMDReaderContext Context)
      {
         TStructure result = new TStructure(Context.Key);
         Context.Position += 2;
         object value;
         int keyFrom = Context.Position;
         while (Context.CurrChar != ' ')
            Context.Position++;
         int valFrom = Context.Position + 1;
         while (true)
         {
            switch (Context.CurrChar)
            {
               // A quoted value ends at the first quote followed by " :" or " )", so colons and
               // brackets inside the quotes are skipped; the cursor lands on that closing quote.
               case '"':
                  int nextQuote = Context.Data.IndexOf("\" :", Context.Position + 1);
                  int nextQuote2 = Context.Data.IndexOf("\" )", Context.Position + 1);
                  if (nextQuote == -1)
                  {
                     Context.Position = nextQuote2;
                     break;
                  }
                  if (nextQuote2 == -1)
                  {
                     Context.Position = nextQuote;
                     break;
                  }
                  Context.Position = Math.Min(nextQuote, nextQuote2);
                  break;
               case ':':
                  Context.Key = Context.Data.Substring(keyFrom, valFrom - keyFrom - 1);
                  value = ReadValue(Context, Context.Data.Substring(valFrom, Context.Position - valFrom - 1));
                  result[Context.Key] = value;
                  keyFrom = Context.Position + 1;
                  while (Context.CurrChar != ' ')
                     Context.Position++;
                  valFrom = Context.Position + 1;
                  break;
               case ')':
                  Context.Key = Context.Data.Substring(keyFrom, valFrom - keyFrom - 1);
                  value = ReadValue(Context, Context.Data.Substring(valFrom, Context.Position - valFrom - 1));
                  result[Context.Key] = value;
                  Context.Position++;
                  return result;
            }
            Context.Position++;
         }
      }


      static public string GetLinkedMemberID(string Value) => GetLinkedMemberID(Value, out _);
      /// <summary>
      /// Cuts a dotted ID after its second dot, or after the third when an underscore comes before
      /// the second dot; with no such dot the whole value is returned. Beam.B1.Sec gives Beam.B1,
      /// and Beam.B1_X.Y.Z gives Beam.B1_X.Y.
      /// </summary>
      static public string GetLinkedMemberID(string Value, out int SecondDotPos)
      {
         SecondDotPos = Value.IndexOf('.', Value.IndexOf('.') + 1);
         int firstscorepos = Value.IndexOf('_');
         if (firstscorepos > 0 && SecondDotPos > firstscorepos)
         {
            SecondDotPos = Value.IndexOf('.', SecondDotPos + 1);
         }
         if (SecondDotPos <= 0)
            return Value;
         return Value.Substring(0, SecondDotPos);
      }

      /// <summary>
      /// Cuts the linked ID at its first underscore, so Beam.B1_X.Y.Z gives Beam.B1.
      /// </summary>
      static public string GetLinkedMemberIDWithoutParrent(string Value)
      {
         var ID = GetLinkedMemberID(Value, out _);
         var uniquePos = ID.IndexOf('_');
         ID = uniquePos == -1 ? ID : ID.Substring(0, uniquePos);
         return ID;
      }
      /// <summary>
      /// Appends _Parrent unless Parrent is null or empty or already contained in the ID: with
      /// Parrent Beam.B9, Beam.B1 becomes Beam.B1_Beam.B9.
      /// </summary>
      static public string GetLinkedMemberIDWithParrent(string Value, string Parrent)
      {
         var ID = GetLinkedMemberID(Value, out _);
         if (Parrent?.Length>0 && ID != Parrent && !ID.Contains(Parrent))
         {
            ID += $"_{Parrent}";
         }
         return ID;
      }

      /// <summary>
      /// Types a value by the first character of its key, then by the value itself. '&amp;' makes a
      /// reference and '@' a library item looked up by the value. Otherwise a leading 'e' means an
      /// enum, quotes mean a string without them, and an invariant number becomes a double;
      /// anything else stays raw text. Prefix characters are removed from Context.Key.
      /// </summary>
      internal static object ReadValue(TEMDReaderContext Context, string Value)
      {
         switch (Context.Key[0])
         {
            case '&':
               Context.Key = Context.Key.Substring(1);
               TReference reference = new TReference(Context.DataCache, Value);
               
               // A reference to another member is linked to the current one. If none is recorded
               // yet, a member stored in DataCache.Members under the parent-suffixed ID is
               // removed, renamed to the ID without suffix and kept in RefMembers. Every
               // reference, even to the member itself, is listed in ReferencedMembers.
               if (reference.MemberName != Context.Member.Key)
               {
                  reference.ParrentMemberName = Context.Member.Key;
                  if (!Context.Member.RefMembers.ContainsKey(reference.MemberName))
                  {
                     string tempMemberKey = GetLinkedMemberIDWithParrent(reference.MemberName, reference.ParrentMemberName);
                     if (Context.DataCache.Members.TryRemove(tempMemberKey, out var tempMemberValue))
                     {
                        tempMemberValue.Key = GetLinkedMemberIDWithoutParrent(reference.MemberName);
                        Context.Member.RefMembers[reference.MemberName] = tempMemberValue;
                     }
                  }
               }


               Context.Member.ReferencedMembers.Add(reference.MemberName);
               return reference;
            case '%':
               throw new Exception("Sign '%' is no longer allowed in EMD key!");
            case '@':
               Context.Key = Context.Key.Substring(1);
               if (Context.DataCache.LibraryItems.TryGetValue(Value, out var item))
                  return item;
               throw new Exception($"Not defined library item '{Context.Key}' with ID = {Value} !");
         }
         if (Value[0] == 'e')
            return ParseEnum(Value);
         if (Value[0] == '\"')
            return Value.Substring(1, Value.Length - 2);
         double result = Double.NaN;
         if (Double.TryParse(Value, NumberStyle, CultureInfo.InvariantCulture, out result))
            return result;
         return Value;
      }

      /// <summary>
      /// Tries eFormCodes on the whole text, then eMaterial with the first character dropped, and
      /// returns the enum's integer value.
      /// </summary>
      private static int ParseEnum(string Value)
      {
         if (Enum.TryParse(Value, out eFormCodes fc))
            return (int)fc;
         if (Enum.TryParse(Value.Substring(1), out eMaterial fc1))
            return (int)fc1;
         throw new Exception($"Unable to parse enum: Value = {Value}");
      }
   }

   /// <summary>
   /// Cursor state shared by the reader methods: the text, the current position, the last key read
   /// and the stack of open structures.
   /// </summary>
   public class TEMDReaderContext
   {
      public TDataCache DataCache;
      public TMember Member;
      public Stack<TStructure> Parent;
      public string Data;
      public int Position;
      public string Key;
      public char CurrChar => Data[Position];
      public string Data_Rest => Data.Substring(Position);
      public string Data_Prev => Data.Substring(0, Position);
      public TEMDReaderContext(TDataCache _DataCache, TMember _Member, string _Data)
      {
         DataCache = _DataCache;
         Member = _Member;
         Parent = new Stack<TStructure>();
         Data = _Data;
         Position = 0;
         Key = "";
      }
      /// <summary>
      /// Depth of the next line: from the cursor it skips to the first space or '(' and counts the
      /// spaces after it, so "\r\n   (" gives 3. Position 0 counts as depth 0, and running off the
      /// end gives -1, which ends every reading loop.
      /// </summary>
      public int Indend()
      {
         if (Position == 0)
            return 0;
         int i = Position;
         while (i < Data.Length && Data[i] != ' ' && Data[i] != '(')
            i++;
         int result = 0;
         while (i < Data.Length && Data[i] == ' ')
         {
            result++;
            i++;
         }
         return i < Data.Length ? result : -1;
      }
   }
}
