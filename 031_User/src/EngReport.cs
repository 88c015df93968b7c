/*
 * Runs a calculation project in batch mode, driven by an XML parameter file, and writes the
 * results back into that same file. LoadIO reads the file and clears any Output, Errors and
 * Warnings left from an earlier run. Regen then opens or builds a project, GenerateMFs renders
 * each calculation's paragraphs to WMF files listed under Output, and SaveIO writes the document
 * back to the path held in XmlParams. The document and its section nodes are static and created
 * lazily by their properties, so errors and warnings can be appended at any time. The process exit
 * code only ever rises through SetExitCode, while DirectExportMFs exports images from one
 * calculation file using a parameter dictionary instead of the XML file.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Equations4;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using User.Properties;
using User.Strings;

namespace User
{
    static class EngReport
    {

        /// <summary>
        /// Cached nodes of the parameter document; each property below creates its node on first
        /// use, and LoadIO resets the caches to the nodes of the loaded file.
        /// </summary>
        private static XmlDocument _IO;
        private static XmlNode _Root;
        private static XmlNode _Output;
        private static XmlNode _Errors;
        private static XmlNode _Warnings;

        /// <summary>
        /// Path of the parameter file; SaveIO writes back to this same path.
        /// </summary>
        public static string XmlParams;

        /// <summary>
        /// Set when the last LoadIO threw, so Regen stops before working on a half-loaded document.
        /// </summary>
        private static bool _IOLoadFailed;

        public static bool IOExists
        {
            // True once the document has been created, whether by LoadIO or by any property getter
            // below.
            get { return _IO != null; }
        }

        public static XmlDocument IO
        {
            get
            {
                if (_IO == null) _IO = new XmlDocument();
                return _IO;
            }
        }

        public static XmlNode Root
        {
            get
            {
                if (_Root == null) _Root = IO.AppendChild(_IO.CreateElement("Root"));
                return _Root;
            }
        }

        public static XmlNode Output
        {
            get
            {
                if (_Output == null) _Output = Root.AppendChild(IO.CreateElement("Output"));
                return _Output;
            }
        }

        public static XmlNode Errors
        {
            get
            {
                if (_Errors == null) _Errors = Root.AppendChild(IO.CreateElement("Errors"));
                return _Errors;
            }
        }

        public static XmlNode Warnings
        {
            get
            {
                if (_Warnings == null) _Warnings = Root.AppendChild(IO.CreateElement("Warnings"));
                return _Warnings;
            }
        }

        public static void LoadIO(string _XmlParams)
        {
            try
            {
                _IOLoadFailed = false;
                XmlParams = _XmlParams;
                IO.Load(XmlParams);

                // Re-reads the cached nodes from the loaded file so they do not point into earlier
                // content; a section missing from the file stays null here and is created later by
                // its property.
                _Root = IO["Root"];
                _Output = _Root != null ? _Root["Output"] : null;
                // RemoveAll drops children and attributes, so results from a previous run never
                // mix with this run's output.
                if (_Output != null) _Output.RemoveAll();
                _Errors = _Root != null ? _Root["Errors"] : null;
                if (_Errors != null) _Errors.RemoveAll();
                _Warnings = _Root != null ? _Root["Warnings"] : null;
                if (_Warnings != null) _Warnings.RemoveAll();
            }
            catch (Exception e)
            {
                _IOLoadFailed = true;
                MessageBox.Show(Messages.ER_IOLoadError + " " + e.Message);
                // 99 is the highest code used here, and through SetExitCode it cannot be lowered
                // afterwards.
                SetExitCode(99);
            }
        }

        public static void SaveIO()
        {
            try
            {
                IO.Save(XmlParams);
            }
            catch (Exception e)
            {
                MessageBox.Show(Messages.ER_IOSaveError + " " + e.Message);
                SetExitCode(99);
            }
        }

        public static void Regen(string XmlParams)
        {
            try
            {
                LoadIO(XmlParams);
                // A failed load has already shown a message and set exit code 99.
                if (_IOLoadFailed) return;
                TUserProject Project = new TUserProject();
                // A non-empty CLP element names an existing project file; otherwise a new project
                // is built from the paths listed in CLCs.
                if (Root["CLP"] != null && !string.IsNullOrEmpty(Root["CLP"].InnerText)) //open project
                {
                    Project.OpenProject(Root["CLP"].InnerText);
                }
                else //create new project
                {
                    // Each child of CLCs holds the path of one calculation file; a missing CLCs or
                    // Directory element throws and ends in the catch block below with exit code
                    // 99.
                    foreach (XmlNode N in Root["CLCs"])
                        Project.Add(new TProjectItem(Project, N.InnerText));

                    //assign new filename if not exists
                    if (Root["CLP"] == null) CF.AddNode(Root, "CLP", null);
                    // The new project gets a unique name such as <Directory>\<guid>.CLP, which is
                    // stored back into CLP so the caller can find the project after SaveIO.
                    Root["CLP"].InnerText = Path.Combine(Root["Directory"].InnerText, Guid.NewGuid().ToString() + ".CLP");
                    Project.SaveProject(Root["CLP"].InnerText, null);
                }
                GenerateMFs(Project);
                SaveIO();
                // Raises the exit code to 1 or 2 from the logged warnings and errors; it never
                // lowers an earlier 99.
                SetExitCode(GetExitCode());
            }
            catch (Exception e)
            {
                SaveError(e);
                SetExitCode(99);
                // The error is recorded before saving, so the caller sees its message in the
                // Errors section of the written file.
                SaveIO();
            }
        }

        /// <summary>
        /// CLC and TARGET must be present, since reading a missing key throws and the method exits
        /// with 99; the other keys get the defaults below.
        /// </summary>
        public static void DirectExportMFs(Dictionary<string, string> Params)
        {
            try
            {
                //mandatory CMD params
                if (!Params.ContainsKey("DEFAULT")) Params["DEFAULT"] = "";
                if (!Params.ContainsKey("FORMAT")) Params["FORMAT"] = "PNG";
                if (!Params.ContainsKey("LAYOUT")) Params["LAYOUT"] = "0";
                if (!Params.ContainsKey("LANG")) Params["LANG"] = "ENU";
                if (!Params.ContainsKey("PAR")) Params["PAR"] = "0";

                TProjectItem Item = new TProjectItem(new TUserProject(), Params["CLC"]);
                // With a named default set, the matching value set supplies the inputs and LANG
                // and LAYOUT are not applied; without one, LANG and LAYOUT are set directly.
                if (Params["DEFAULT"] != "" && Item.SetupDoc != null)
                {
                    XmlNode DefaultNode = null;
                    // Takes the first value set whose Description equals DEFAULT exactly; if none
                    // matches, the calculation keeps its own inputs.
                    foreach (XmlNode N in Item.SetupDoc.SelectNodes("/Root/ValueSets/*[@Description]"))
                        if (N.Attributes["Description"].Value == Params["DEFAULT"])
                        {
                            DefaultNode = N;
                            break;
                        }
                    if (DefaultNode != null) Item.Dialog.LoadDefaultValues(DefaultNode);
                }
                else
                {
                    Item.LangCode = Params["LANG"];
                    Item.Layout = Convert.ToInt32(Params["LAYOUT"]);
                }

                // With PAR=1 each paragraph is saved separately, so TARGET C:\out\r with FORMAT
                // PNG gives r_0.PNG, r_1.PNG and so on; otherwise one image of the whole
                // calculation goes to r.PNG.
                if (Params["PAR"] == "1")
                    for (int i = 0; i < Item.Pars.Count; i++)
                        CF.SaveImageToFile(Item.Pars[i].GetMF(), Params["FORMAT"], Params["TARGET"] + "_" + i + "." + Params["FORMAT"]);
                else
                    CF.SaveImageToFile(Item.GetMF(), Params["FORMAT"], Params["TARGET"] + "." + Params["FORMAT"]);

                // Set directly rather than through SetExitCode, so this path reports only 0 or 99.
                Environment.ExitCode = 0;
            }
            catch
            {
                Environment.ExitCode = 99;
            }
        }

        internal static void GenerateMFs(TUserProject Project)
        {
            // Runs only when GenerateOutput is exactly TRUE, compared case-sensitively.
            if (Root["GenerateOutput"] != null && Root["GenerateOutput"].InnerText == "TRUE")
            {
                //get target folder
                string TargetDir = Root["Directory"] != null ? Root["Directory"].InnerText : Path.GetTempPath();

                //set language
                SetLanguage(Project, true);

                // Cleared again so that generating a project twice in one run lists each file only
                // once.
                Output.RemoveAll();
                for (int i = 0; i < Project.Count; i++)
                {
                    // One Calculation element per project item, in project order, holding the file
                    // paths of that item's paragraphs.
                    XmlElement ItemNode = Output.AppendChild(IO.CreateElement("Calculation")) as XmlElement;
                    ItemNode.SetAttribute("Caption", Project[i].Caption);

                    //Separate thread: we have static TMasterCLC in this code so generating MFs by multiple threads is not possible. There would be a copy for each thread needed.
                    Task ThreadMF = new Task(delegate()
                    {
                        Project[i].Dialog.UpdateIO(); //evaluate calculation
                        Project[i].MasterCLC.BuiltInObjects.Clear();
                        Project[i].Pars = null;

                        for (int ii = 0; ii < Project[i].Pars.Count; ii++)
                        {
                            // Names encode the item and paragraph with four digits each, so item
                            // 3, paragraph 12 gives 0003_0012.wmf in TargetDir.
                            string FileName = TargetDir + "\\" + i.ToString("0000") + "_" + ii.ToString("0000") + ".wmf";
                            MetaFiles.SaveToFile(Project[i].Pars[ii].GetMF(), FileName);
                            ItemNode.AppendChild(IO.CreateElement("MF")).InnerText = FileName;
                        }
                    });

                    ThreadMF.Start();
                    // Waiting before the next iteration keeps generation one item at a time and
                    // keeps the captured loop variable i at this item's value while the task runs;
                    // an exception inside the task is rethrown here and reaches Regen's catch.
                    ThreadMF.Wait();
                }
            }
        }

        internal static void SaveError(Exception e)
        {
            // Only the message is stored; for an exception rethrown by Task.Wait this is the
            // message of the wrapping AggregateException.
            Errors.AppendChild(IO.CreateElement("Error")).InnerText = e.Message;
        }

        internal static void AddWarning(int Code, params string[] MessageParams)
        {
            XmlElement Node = Warnings.AppendChild(IO.CreateElement("Warning")) as XmlElement;
            Node.SetAttribute("Code", Code.ToString());
            // Code 0 expects two parameters, the calculation caption and the language code; other
            // codes get only the Code attribute.
            if (Code == 0) Node.SetAttribute("Message", "Calculation '" + MessageParams[0] + "' is not defined in given language: " + MessageParams[1]);
        }

        internal static void SetExitCode(int EC)
        {
            // The exit code only rises: after 99, a later SetExitCode(1) leaves 99.
            Environment.ExitCode = Math.Max(Environment.ExitCode, EC);
        }

        /// <summary> Sets output language for all projet items </summary>
        internal static void SetLanguage(TUserProject Project, bool LogWarnings)
        {
            // Without an OutputLanguage element, every item keeps its current language.
            if (Root["OutputLanguage"] != null)
                foreach (TProjectItem Item in Project)
                {
                    Item.LangCode = Root["OutputLanguage"].InnerText;
                    // Warns when the code is not among the languages declared in the calculation
                    // header; the language code is still assigned.
                    if (LogWarnings && !Item.MasterCLC.ParentCalc.Header.Languages.Keys.Contains(Root["OutputLanguage"].InnerText))
                        AddWarning(0, Item.Caption, Root["OutputLanguage"].InnerText);
                }
        }

        internal static int GetExitCode()
        {
            // Warnings are checked first: any warning gives 1, otherwise any error gives 2,
            // otherwise 0.
            if (_Warnings != null && _Warnings.HasChildNodes)
                return 1;
            else if (_Errors != null && _Errors.HasChildNodes)
                return 2;
            else
                return 0;
        }
    }
}
