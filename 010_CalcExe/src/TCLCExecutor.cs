/*
 * Runs calculation files against structural members and formats their results. TMasterCLC
 * instances live in a BlockingCollection used as a pool: each public member takes one with Take,
 * which waits until one is free, and adds it back in a finally block, so concurrent callers never
 * share an instance. CalculateMember picks the compiled or the interpreted path and walks the
 * inclusive place and combination ranges of TCalcLimits. For each run it fills IO through a
 * generator chosen by member type, calculates, and builds one bracketed text record. GenerateMFs
 * instead draws one layout for a single place and combination.
 */
using Equations4;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CalcExe
{
   class TCLCExecutor
   {
      /// <summary>
      /// Replacement delimiters for the bracket, colon, semicolon and space of a result record,
      /// chosen when createFastParsingResults is true; the plain characters below are used
      /// otherwise.
      /// </summary>
      static string strLbracketF = "\uFDD0";
      static string strRbracketF = "\uFDD1";
      static string strCollonF = "\uFDD2";
      static string strSemiColonF = "\uFDD3";
      static string strSpaceF = "\uFDD4";

      static string strLbracketS = "(";
      static string strRbracketS = ")";
      static string strCollonS = ":";
      static string strSemiColonS = ";";
      static string strSpaceS = " ";

      private TSession Session;
      /// <summary>
      /// Only eMultidesign changes behaviour: UpdateLimits then limits each member to a single
      /// combination.
      /// </summary>
      public eCheckCalculationType CalcType;
      /// <summary>
      /// Pool of calculation instances; a caller owns the instance it took until it adds it back,
      /// and Take waits while the pool is empty.
      /// </summary>
      BlockingCollection<TMasterCLC> Calculations = new BlockingCollection<TMasterCLC>();

      /// <summary>
      /// Pool of one: every call through this executor waits for the same instance, so calls run
      /// one at a time.
      /// </summary>
      public TCLCExecutor(TSession _Session, TMasterCLC MasterCLC)
      {
         Session = _Session;
         MasterCLC.Context.IsExporting = true;
         Calculations.Add(MasterCLC);
      }

      /// <summary>
      /// Loads one instance per logical processor from the same file, so that many members can be
      /// calculated at once. With IsFile false the first iteration throws before anything is
      /// pooled.
      /// </summary>
      public TCLCExecutor(TSession _Session, string Data, bool IsFile)
      {
         Session = _Session;
         for (int i = 0; i < Environment.ProcessorCount; i++)
         {
            TMasterCLC clc;
            if (IsFile)
               clc = new TMasterCLC(Data);
            else
               throw new NotSupportedException("Only calculation files are supported.");

            clc.Context.IsExporting = true;
            Calculations.Add(clc);
         }
      }

      /// <summary>
      /// Every pooled instance is loaded from the same data, so any free one gives the file name.
      /// </summary>
      public string FullFileName { get { TMasterCLC Mclc = Calculations.Take(); try { return Mclc.FileName; } finally { Calculations.Add(Mclc); } } }

      /// <summary>
      /// All pooled instances come from the same data, so the header of whichever one is free is
      /// used.
      /// </summary>
      public List<TPrerequisite> Prerequisities
      {
         get
         {
            List<TPrerequisite> Result = null;
            TMasterCLC Mclc = null;
            try
            {
               Mclc = Calculations.Take();
               Result = Mclc.ParentCalc.Header.Prerequisities;
            }
            finally
            {
               Calculations.Add(Mclc);
            }

            return Result;
         }
      }

      public string[] GetLayoutNames(string LangCode)
      {
         // The instance is returned in finally even if the lookup throws.
         TMasterCLC Mclc = Calculations.Take();
         string[] Result = null;
         try
         {
            int LangIndex = Mclc.GetLanguageIndex(LangCode);
            // One name per layout, in layout order, taken at the language index resolved from
            // LangCode.
            Result = Mclc.ParentCalc.Layouts.Select(L => L.Name[LangIndex]).ToArray();
         }
         finally
         {
            Calculations.Add(Mclc);
         }
         return Result;
      }

      public IEnumerable<string> GetUsedEsaIDs()
      {
         TMasterCLC Mclc = Calculations.Take();
         IEnumerable<string> Result = null;
         try
         {
            Result = Mclc.ParentCalc.GetListOfESAIDs(Mclc);
         }
         finally
         {
            Calculations.Add(Mclc);
         }
         return Result;
      }



      /// <summary>
      /// Compiled instances skip the language lookup and the trace document. For interpreted ones,
      /// a non-null TraceDoc turns on extended context info before the run. The returned text is
      /// one record per place and combination, joined by CRLF, or "Cancelled".
      /// </summary>
      public string CalculateMember(TMember Member, string LangCode, TCalcLimits Limits, TTraceHolder TraceDoc, ConcurrentBag<string> Errors, bool createFastParsingResults = false)
      {
         TMasterCLC Mclc = Calculations.Take();
         string result = "";
         try
         {
            if (Mclc.IsCompiled)
            {
               result = CalculateMemberCompiled(Mclc, Member, Limits, Errors, createFastParsingResults);
            }
            else
            {
               Mclc.Context.ExtendedInfo = TraceDoc != null;
               int Language = Mclc.GetLanguageIndex(LangCode);
               result = CalculateMember(Mclc, Member, Language, Limits, TraceDoc, Errors, createFastParsingResults);
            }
         }
         finally
         {
            // The instance goes back to the pool only after its errors are read, so no other
            // thread uses it while they are copied.
            try
            {
               // ToList takes a snapshot of the context's errors. Each one becomes a block of file
               // name, line, message, VC_ID and trace description, using the file name of the last
               // entry in Context.CLCs. Errors are copied whether the calculation succeeded or
               // threw.
               foreach (TErrorHandler EW in Mclc.Context.Errors.ToList())
               {
                  string trace = EW.TraceDescription;
                  string message = EW.Message;
                  int lineNumb = EW.CodeLine;
                  string fileName = Mclc.Context.CLCs.Last().FileName;
                  string VC_ID = EW.VC_ID;
                  string scriptMesage = $"{fileName} Line: {lineNumb}\nMessage: {message}\nVC_ID: {VC_ID}\nDescription: {trace}";

                  Errors.Add(scriptMesage);
               }
            }
            finally
            {
               Calculations.Add(Mclc);
            }
         }
         return result;
      }


      /// <summary>
      /// Turns the int.MaxValue sentinels of Limits into real last indices; TCalcLimits is a class,
      /// so the caller's object is changed in place. For eMultidesign the load count passed is
      /// FirstCombi + 1, so an open LastCombi becomes FirstCombi: with FirstCombi 3, only
      /// combination 3 runs.
      /// </summary>
      private void UpdateLimits(ref TCalcLimits Limits, int PlacesCount, int CombiCount)
      {
         switch (CalcType)
         {
            case eCheckCalculationType.eMultidesign:
               Limits.UpdateLimits(PlacesCount, Limits.FirstCombi + 1);
               break;
            case eCheckCalculationType.eCalcCheck:
            case eCheckCalculationType.eMasterCalc:
            default:
               Limits.UpdateLimits(PlacesCount, CombiCount);
               break;
         }
      }

      /// <summary>
      /// Interpreted path: for each place and combination it sets the context's member, place and
      /// combination, fills IO, calls Calculate and appends one result record.
      /// </summary>
      private string CalculateMember(TMasterCLC MasterCLC, TMember Member, int Language, TCalcLimits Limits,
         TTraceHolder TraceDoc, ConcurrentBag<string> Errors, bool createFastParsingResults)
      {
         string lbracket;
         string rbracket;
         string collon;
         string semiColon;
         string space;
         if (createFastParsingResults)
         {
            lbracket = strLbracketF;
            rbracket = strRbracketF;
            collon = strCollonF;
            semiColon = strSemiColonF;
            space = strSpaceF;
         }
         else
         {
            lbracket = strLbracketS;
            rbracket = strRbracketS;
            collon = strCollonS;
            semiColon = strSemiColonS;
            space = strSpaceS;
         }

         // Chosen once per member; an unsupported member type throws here, before any run.
         Action<TStructure, TDataCache, TMember, TPlace, TInternalForces, eOrder, eOrder> GenerateIO = GetIOGenerator(Member);

         List<string> Results = new List<string>();

         MasterCLC.Context.Member = Member;
         // Combinations are the member's Load items; the ID stored in each, not its array index,
         // is what identifies the combination.
         TStructure[] Combis = Member.GetItems("Load").ToArray();
         UpdateLimits(ref Limits, Member.Places.Count, Combis.Length);

         // Both bounds are inclusive. With no places or no loads, an open last index becomes -1
         // and the loop does not run.
         for (int iPlace = Limits.FirstPlace; iPlace <= Limits.LastPlace; iPlace++)
         {
            eOrder placeOrder = SF.IndexToOrder(iPlace, Member.Places.Count);
            MasterCLC.Context.Place = Member.Places[iPlace];
            for (int iCombi = Limits.FirstCombi; iCombi <= Limits.LastCombi; iCombi++)
            {
               // Checked before every run; cancelling drops the records built so far and returns
               // the literal text.
               if (Session.IsCancelled)
                  return "Cancelled";

               eOrder combiOrder = SF.IndexToOrder(iCombi, Combis.Length);
               TInternalForces Combi = SF.GetCombi(Convert.ToInt32(Combis[iCombi]["ID"]), Member.Places[iPlace]);
               MasterCLC.Context.Combi = Combi;
               GenerateIO(MasterCLC.IO, Session.DataCache, Member, Member.Places[iPlace], Combi, placeOrder, combiOrder);
               MasterCLC.Calculate(Language);

               // The trace is recorded before the error check, so a failing run still appears in
               // TraceDoc.
               if (TraceDoc != null)
                  TraceDoc.AddRun(MasterCLC.Context.Trace.Root, MasterCLC.FileName, Member.Key, Member.Places[iPlace].Key, Combi.ID.ToString());
               // The first failing run stops the whole member: its report is added to Errors when
               // that bag is given, then thrown. Member.ClearResults below therefore runs only
               // after every run succeeds.
               if (MasterCLC.Context.Trace.HasErrors)
               {
                  string ErrorMessage = String.Format("MEMBER = {0}; PLACE = {1}; COMBI = {2} {{\r\n  {3}\r\n{4}\r\n}}\r\n",
                     Member.Key, Member.Places[iPlace].Key, Combi.ID.ToString(), MasterCLC.Context.Trace.CalcExeErrorReport, MasterCLC.Context.EWN.CalcExeReport);
                  if (Errors != null)
                     Errors.Add(ErrorMessage);
                  throw new Exception(ErrorMessage);
               }
               // Record layout with plain delimiters: (:Res :S <place key> :C <combination ID> :V
               // a;b; :VS s; :EWN <text>; ). Result variables whose value is not a string go to :V
               // and strings go to :VS, both in ResultVariables order, and each list ends with a
               // semicolon.
               Results.Add(lbracket + collon + "Res" + space + collon + "S" + space + Member.Places[iPlace].Key + space + collon + "C" + space + Combi.ID.ToString() + space + collon + "V" + space +
                  String.Join(semiColon, MasterCLC.ParentCalc.Results.ResultVariables.Where(res => !(MasterCLC[res] is string)).Select(res => ObjectToESAString(MasterCLC[res]))) + semiColon + space + collon + "VS" + space +
                  String.Join(semiColon, MasterCLC.ParentCalc.Results.ResultVariables.Where(res => MasterCLC[res] is string).Select(res => ObjectToESAString(MasterCLC[res]))) + semiColon + space + collon + "EWN" + space +
                  MasterCLC.Context.EWN.CalcExeEWN + semiColon + space + rbracket);
            }
         }
         Member.ClearResults();
         return String.Join("\r\n", Results);
      }

      /// <summary>
      /// Compiled path with the same loops. Each run's values come from the object array returned
      /// by the compiled CLC's Calculate; this path has no trace document, no trace error check and
      /// no ClearResults call. The EWN text in each record is read from MasterCLC.Context.
      /// </summary>
      private string CalculateMemberCompiled(TMasterCLC MasterCLC, TMember Member, TCalcLimits Limits, ConcurrentBag<string> Errors, bool createFastParsingResults)
      {
         string lbracket;
         string rbracket;
         string collon;
         string semiColon;
         string space;
         if (createFastParsingResults)
         {
            lbracket = strLbracketF;
            rbracket = strRbracketF;
            collon = strCollonF;
            semiColon = strSemiColonF;
            space = strSpaceF;
         }
         else
         {
            lbracket = strLbracketS;
            rbracket = strRbracketS;
            collon = strCollonS;
            semiColon = strSemiColonS;
            space = strSpaceS;
         }

         TCompiledCLC clc = MasterCLC.CompiledCLC;
         Action<TStructure, TDataCache, TMember, TPlace, TInternalForces, eOrder, eOrder> GenerateIO = GetIOGenerator(Member);

         List<string> Results = new List<string>();

         clc.Context.Member = Member;
         TStructure[] Combis = Member.GetItems("Load").ToArray();
         UpdateLimits(ref Limits, Member.Places.Count, Combis.Length);

         for (int iPlace = Limits.FirstPlace; iPlace <= Limits.LastPlace; iPlace++)
         {
            eOrder placeOrder = SF.IndexToOrder(iPlace, Member.Places.Count);
            clc.Context.Place = Member.Places[iPlace];
            for (int iCombi = Limits.FirstCombi; iCombi <= Limits.LastCombi; iCombi++)
            {
               if (Session.IsCancelled)
                  return "Cancelled";

               eOrder combiOrder = SF.IndexToOrder(iCombi, Combis.Length);
               TInternalForces Combi = SF.GetCombi(Convert.ToInt32(Combis[iCombi]["ID"]), Member.Places[iPlace]);
               clc.Context.Combi = Combi;
               // The compiled context's IO, cast to TStructure, is both what the generator
               // receives and what Calculate reads.
               GenerateIO(clc.Context.IO as TStructure, Session.DataCache, Member, Member.Places[iPlace], Combi, placeOrder, combiOrder);
               object[] ClcRes = clc.Calculate(clc.Context.IO as TStructure, true);

               Results.Add(lbracket + collon + "Res" + space + collon + "S" + space + Member.Places[iPlace].Key + space + collon + "C" + space + Combi.ID.ToString() + space + collon + "V" + space +
                  String.Join(semiColon,
                     ClcRes.Where(res => !(res is string)).Select(res => ObjectToESAString(res))) + semiColon + space + collon + "VS" + space +
                     String.Join(semiColon, ClcRes.Where(res => res is string).Select(res => ObjectToESAString(res))) + semiColon + space + collon + "EWN" + space +
                    MasterCLC.Context.EWN.CalcExeEWN + semiColon + space + rbracket);
            }
         }
         return String.Join("\r\n", Results);
      }


      /// <summary>
      /// Produces the paragraphs of one layout for a single place and combination. A non-null
      /// XmlOutput asks for XML as well: the context gets a fresh Root node to write into. The
      /// finally block copies Context.XmlOutput back and clears the node, so the instance returns
      /// to the pool without it.
      /// </summary>
      public List<TParagraph> GenerateMFs(TMember Member, int PlaceID, int CombiID, int Layout, string LangCode,
         TTraceHolder TraceDoc, ref string XmlOutput, ConcurrentBag<string> Errors)
      {
         TMasterCLC Mclc = Calculations.Take();
         List<TParagraph> Result = null;
         try
         {
            Mclc.Context.ExtendedInfo = TraceDoc != null;

            int LangIndex = Mclc.GetLanguageIndex(LangCode);

            if (XmlOutput != null)
            {
               XmlDocument doc = new XmlDocument();
               XmlNode node = doc.AppendChild(doc.CreateElement("Root"));
               Mclc.Context.XmlOutputNode = node;
            }

            // PlaceID is an index into Member.Places, while CombiID is passed on as a combination
            // ID.
            TPlace Place = Member.Places[PlaceID];
            TInternalForces Combi = SF.GetCombi(CombiID, Place);
            Result = GenerateMFs(Mclc, Member, Place, Combi, Layout, LangIndex, TraceDoc, Errors);
         }
         finally
         {
            if (XmlOutput != null)
            {
               XmlOutput = Mclc.Context.XmlOutput;
               Mclc.Context.XmlOutputNode = null;
            }
            Calculations.Add(Mclc);
         }

         return Result;
      }

      private List<TParagraph> GenerateMFs(TMasterCLC MasterCLC, TMember Member, TPlace Place, TInternalForces Combi, int Layout, int Language,
         TTraceHolder TraceDoc, ConcurrentBag<string> Errors)
      {
         MasterCLC.Context.Member = Member;
         MasterCLC.Context.Place = Place;
         MasterCLC.Context.Combi = Combi;

         // Unlike the calculation paths, IO here is filled by the single SF.GenerateIO whatever
         // the member type.
         SF.GenerateIO(MasterCLC.IO, Session.DataCache, Member, Place, Combi);

         MasterCLC.Draw(Layout, Language);

         if (TraceDoc != null)
            TraceDoc.AddRun(MasterCLC.Context.Trace.Root, MasterCLC.FileName, Member.Key, Place.Key, Combi.ID.ToString());
         if (MasterCLC.Context.Trace.HasErrors)
         {
            // Same report shape as in CalculateMember, but without the EWN section.
            string ErrorMessage = String.Format("MEMBER = {0}; PLACE = {1}; COMBI = {2} {{\r\n  {3}\r\n}}\r\n",
               Member.Key, Place.Key, Combi.ID.ToString(), MasterCLC.Context.Trace.CalcExeErrorReport);
            if (Errors != null)
               Errors.Add(ErrorMessage);
            throw new Exception(ErrorMessage);
         }

         return MasterCLC.Context.MF.Pars;
      }

      /// <summary>
      /// Maps each of the three member types to its IO generator; any other type throws.
      /// </summary>
      private static Action<TStructure, TDataCache, TMember, TPlace, TInternalForces, eOrder, eOrder> GetIOGenerator(TMember Member)
      {
         switch (Member.MemberType)
         {
            case eMemberType.Member0D:
               return SF.GenerateIO_Member0D;
            case eMemberType.Member1D:
               return SF.GenerateIO_Member1D;
            case eMemberType.Member2D:
               return SF.GenerateIO_Member2D;
            default:
               throw new Exception("Internal error in CalcMember1D2D - unsupported MemberType!");
         }
      }

      /// <summary>
      /// Formats one result value. Numbers go through CF.DoubleToStr with 6, and strings are quoted
      /// with inner quotes escaped, so a"b becomes "a\"b". Booleans become 1 or 0, null becomes
      /// null, and anything else uses ToString. The number test comes first, so only values it
      /// rejects reach the later cases.
      /// </summary>
      private string ObjectToESAString(object Value)
      {
         if (CF.IsNumber(Value))
            return CF.DoubleToStr(Convert.ToDouble(Value), 6);
         if (Value is string)
            return "\"" + ((string)Value).Replace("\"", "\\\"") + "\"";
         if (Value is bool)
            return ((bool)Value) ? "1" : "0";
         return (Value ?? "null").ToString();
      }
   }
}
