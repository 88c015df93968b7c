using System;
using System.IO;
using System.Xml;
using ControlsLibrary;
using Equations4;
using Parser;

namespace Compiler
{
    /// <summary>
    /// Compiles a calculation script: Compiler -cls:file.cls -dir:output [-CS:1]. The CLS is the
    /// editor's XML (Root/CodeEditor/SourceCode holds the script, Root/Calculation its languages,
    /// texts, layouts and variables); the CLC is written to the output folder under the script's
    /// name. -CS:1 also compiles the calculation to C# and keeps that form in the CLC.
    /// Exit codes: 0 compiled, 1 script errors, 2 C# errors, 3 wrong arguments, 4 other failure.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string CLS = null, Dir = null;
            bool CompileToCS = false;
            foreach (string Arg in args)
            {
                int Colon = Arg.IndexOf(':');
                if (Colon < 0) continue;
                string Value = Arg.Substring(Colon + 1);
                switch (Arg.Substring(0, Colon).ToUpperInvariant())
                {
                    case "-CLS": CLS = LocalPath(Value); break;
                    case "-DIR": Dir = LocalPath(Value); break;
                    case "-CS": CompileToCS = Value.Trim() != "0"; break;
                }
            }
            if (CLS == null || Dir == null)
            {
                Console.Error.WriteLine("Usage: Compiler -cls:<script.cls> -dir:<output folder> [-CS:0|1]");
                return 3;
            }
            try
            {
                XmlDocument Doc = new XmlDocument();
                Doc.Load(CLS);
                XmlNode Root = Doc["Root"];
                string CLC = Path.Combine(Dir, Path.GetFileNameWithoutExtension(CLS) + ".CLC");

                TMasterCLC MasterCLC = new TMasterCLC { FileName = CLC };
                MasterCLC.ParentCalc.Header.GUID = Root.Attributes["GUID"]?.Value ?? "";
                MasterCLC.ParentCalc.LoadFromXml(Root["Calculation"], null, Convert.ToInt32(Root.Attributes["Version"]?.Value ?? "0"));
                ExtendedTextBox Code = new ExtendedTextBox { Text = VCID.UpdateCodeIDs(Root["CodeEditor"]["SourceCode"].InnerText) };

                TParser Parser = new TParser(new TLexer());
                if (!Parser.Parse(Code, MasterCLC, true, true))
                {
                    foreach (TError E in Parser.Errors)
                        Console.Error.WriteLine(CLS + "(" + (E.Line + 1) + "," + (E.Col + 1) + "): error: " + E.Message);
                    return 1;
                }
                MasterCLC.ParentCalc.Results.Refresh();
                ParserFunctions.ProcessBrackets(MasterCLC.ParentCalc);
                if (CompileToCS)
                {
                    TCompileResult Result = MasterCLC.ParentCalc.Compile();
                    if (!Result.Succeded)
                    {
                        foreach (System.CodeDom.Compiler.CompilerError E in Result.Errors) Console.Error.WriteLine(CLS + ": error: C# line " + E.Line + ": " + E.ErrorText);
                        return 2;
                    }
                }
                Directory.CreateDirectory(Dir);
                MasterCLC.SaveCLC(CLC, new TSaveContext(eExternCLCReferenceType.ID));
                Console.WriteLine(CLS + " -> " + CLC);
                return 0;
            }
            catch (Exception E)
            {
                Console.Error.WriteLine(CLS + ": " + E.Message);
                return 4;
            }
        }

        /// <summary>Paths may come with Windows separators; they are read with this system's.</summary>
        static string LocalPath(string P) { return P.Replace('\\', Path.DirectorySeparatorChar); }
    }
}
