/*
 * Keeps a set of tests in two linked forms: as this XML document, whose Root element holds one
 * child per test, and as the Tests binding list of TTest objects built from those children. The
 * constructor reads a file that is either a zip archive holding "Tests.TestIO" or plain XML.
 * AddTest and RemoveTest each change both the XML and the list. SaveToFile always writes the zip
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Ionic.Zip;
using System.Collections;
using Equations4;

namespace CalcEditor
{
    public class TTestCollection : XmlDocument
    {
        internal BindingList<TTest> Tests = new BindingList<TTest>();

        public TTestCollection(string TestIOFile)
        {
            // The loop below reads Root, so a file that does not exist gets an empty Root and the
            // list stays empty.
            if (File.Exists(TestIOFile))
                LoadFromFile(TestIOFile);
            else
                AppendChild(CreateElement("Root"));
            //EndIf

            foreach (XmlNode N in this["Root"].ChildNodes)
            {
                // Each child node of Root becomes one TTest, in document order.
                TTest T = new TTest(N as XmlElement);
                Tests.Add(T);
            }//EndForeach
        }//TTestCollection

        public void SaveToFile(string TestIOFile)
        {
            // The temp name must match the entry name that LoadFromFile looks for after
            // extraction.
            string TempXMLFile = Path.Combine(Path.GetTempPath(), "Tests.TestIO");
            Save(TempXMLFile);

            using (ZipFile ZF = new ZipFile())
            {
                // The empty folder path puts the entry at the archive root, where LoadFromFile
                // expects it after ExtractAll.
                ZF.AddFile(TempXMLFile, "");
                ZF.Save(TestIOFile);
            }//EndUsing

            File.Delete(TempXMLFile);
        }//SaveToFile

        public void AddTest(int Index, TTest Test)
        {
            // The new element always goes at the end of Root, even when Index puts the list entry
            // earlier. Its reference is kept in Test.TestNode so RemoveTest can find it later.
            XmlElement TestNode = (Test.TestNode = this["Root"].AppendChild(this.CreateElement("Test")) as XmlElement);

            TestNode.SetAttribute("Description", Test.Description);
            TestNode.SetAttribute("Author", Test.Author);
            TestNode.SetAttribute("Active", Test.Active ? "1" : "0");
            TestNode.SetAttribute("Date", Test.Date.ToString("yyyy/MM/dd"));
            TestNode.SetAttribute("Collisions", Test.DetectCollisions ? "1" : "0");

            XmlNode DialogNode = TestNode.AppendChild(CreateElement("Dialog"));
            // The dialog content is copied by its inner XML. Test.DialogNode is then pointed at
            // the copy, so later changes through it land in this document.
            DialogNode.InnerXml = Test.DialogNode.InnerXml;
            Test.DialogNode = DialogNode;

            // Each input and each result is stored as its own element, and SaveValue fills in its
            // name, type and value.
            foreach (KeyValuePair<string, object> P in Test.Inputs)
                SaveValue(TestNode.AppendChild(this.CreateElement("Input")) as XmlElement, P.Key, P.Value);
            //EndForeach

            foreach (KeyValuePair<string, object> P in Test.Results)
                SaveValue(TestNode.AppendChild(this.CreateElement("Result")) as XmlElement, P.Key, P.Value);
            //EndForeach

            TestNode.AppendChild(CreateElement("Trace")).InnerText = Test.SampleTrace;
            TestNode.AppendChild(CreateElement("Log")).InnerText = Test.SampleLog;

            // Only graphical tests get layout, language code, metafile and XML output data.
            if (Test.IsGraphical)
            {
                TestNode.SetAttribute("Layout", Test.Layout.ToString());
                TestNode.SetAttribute("LangCode", Test.LangCode);
                TestNode.AppendChild(CreateElement("MF")).InnerText = MetaFiles.SaveToString(Test.SampleMF);
                TestNode.AppendChild(CreateElement("XML")).InnerText = Test.SampleXMLOutput;
            }//EndIf

            // A negative Index appends the test to the list. Any other Index inserts it at that
            // position.
            if (Index >= 0)
                Tests.Insert(Index, Test);
            else
                Tests.Add(Test);
        }//AddTest

        public void RemoveTest(TTest T)
        {
            // Both the XML element and the list entry are removed so they stay matched.
            this["Root"].RemoveChild(T.TestNode);
            Tests.Remove(T);
        }//RemoveTest

        private void LoadFromFile(string TestIOFile)
        {
            // If the file cannot be read as a zip, the ZipException handler loads the same file as
            // plain XML.
            try
            {
                // The fixed temp folder is wiped and recreated first, so no files from an earlier
                // extraction remain.
                string TempTestIOFolder = Path.Combine(Path.GetTempPath(), "SDF_TestIO");
                if (Directory.Exists(TempTestIOFolder))
                    Directory.Delete(TempTestIOFolder, true);
                //EndIf
                Directory.CreateDirectory(TempTestIOFolder);

                using (ZipFile ZF = new ZipFile(TestIOFile))
                {
                    ZF.ExtractAll(TempTestIOFolder, ExtractExistingFileAction.OverwriteSilently);
                }//EndUsing

                Load(Path.Combine(TempTestIOFolder, "Tests.TestIO"));
                Directory.Delete(TempTestIOFolder, true);
            }
            catch (ZipException)
            { Load(TestIOFile); }
        }//LoadFromFile

        /// <summary>
        /// Writes Name and Type attributes on ParentNode. Scalars also get a Value attribute.
        /// Structures and lists recurse into "N" children: a structure's children are named by its
        /// keys, and a list's by index, e.g. a two-item list gives N elements named "0" and "1".
        /// The number check comes first. Any other type throws with the type's name.
        /// </summary>
        private void SaveValue(XmlElement ParentNode, string Key, object Value)
        {
            ParentNode.SetAttribute("Name", Key);

            if (CF.IsNumber(Value))
            {
                ParentNode.SetAttribute("Type", "Numeric");
                ParentNode.SetAttribute("Value", CF.DoubleToStr(Convert.ToDouble(Value), 6));
            }
            else
            if (Value is string)
            {
                ParentNode.SetAttribute("Type", "String");
                ParentNode.SetAttribute("Value", (string)Value);
            }
            else
            if (Value is bool)
            {
                ParentNode.SetAttribute("Type", "Bool");
                ParentNode.SetAttribute("Value", CF.BoolToStr((bool)Value));
            }
            else
            if (Value is TStructure)
            {
                ParentNode.SetAttribute("Type", "Struct");
                foreach (KeyValuePair<string, object> P in Value as TStructure)
                    SaveValue(ParentNode.AppendChild(ParentNode.OwnerDocument.CreateElement("N")) as XmlElement, P.Key, P.Value);
                //EndForeach
            }
            else
            if (Value is IList)
            {
                ParentNode.SetAttribute("Type", "Array");
                for (int I = 0; I < (Value as IList).Count; I++)
                    SaveValue(ParentNode.AppendChild(ParentNode.OwnerDocument.CreateElement("N")) as XmlElement, I.ToString(), (Value as IList)[I]);
            }
            else
                throw new Exception("Unsupported type of property in value of result property! Type = " + Value.GetType().Name);
        }//SaveValue
    }//EndClass
}
