/*
 * Compiles an extern and a master calculation source with the command-line compiler, loads the
 * compiled master and draws it five times with different language indices, checking the XML
 * produced each time against expected text. The same loaded TMasterCLC is reused for every draw.
 * Before each draw the Root element is emptied and set again as the output target, so every
 * assertion sees only the latest Output element. The compiled CLC files are deleted at the end,
 * which only happens when every assertion before has passed.
 */
using System.IO;
using System.Xml;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Equations4;

namespace AutoTests
{
    [TestClass]
    public class TranslationTests
    {
        [TestMethod]
        public void Translation_Scopes()
        {
            //Build
            string CLSExtern = SF.DataDir + @"\CompositeTests\Composite_Scopes_Extern.CLS";
            string CLCExtern = SF.TargetDir + @"Composite_Scopes_Extern.CLC";
            // Main returns an int that must be 0 for each compile. The -dir argument is TargetDir
            // with its last character dropped, while the CLC paths append the file name straight
            // onto TargetDir. The extern is compiled before the master.
            Assert.AreEqual(Compiler.Program.Main(new string[] { "-CS:1", "-cls:" + CLSExtern, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) }), 0);
            string CLSMaster = SF.DataDir + @"\CompositeTests\Composite_Scopes_Master.CLS";
            string CLCMaster = SF.TargetDir + @"Composite_Scopes_Master.CLC";
            Assert.AreEqual(Compiler.Program.Main(new string[] { "-CS:1", "-cls:" + CLSMaster, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) }), 0);

            //Draw (Execute and CalcTree)
            XmlDocument docOutput = new XmlDocument();
            // The empty document gets a Root element first so that docOutput["Root"] returns an
            // element to hand to the context.
            docOutput.AppendChild(docOutput.CreateElement("Root"));
            var C = new TMasterCLC(CLCMaster);
            C.Context.XmlOutputNode = docOutput["Root"];

            // The second Draw argument changes the language of the drawn text. English and US
            // English give identical output, while the Austrian variant differs from the German
            // one only by the "(Austria)" suffix.
            C.Draw(0, 0); //U_EN
            Assert.AreEqual(docOutput["Root"]["Output"].InnerXml, "<VC Type=\"TText\" Style=\"%Def\">Translation test</VC>" +
                                                                  "<VC Type=\"TAssignment\" Style=\"%Def\">S = Numeric variable = Numeric variable</VC>" +
                                                                  "<VC Type=\"TContainer\" Style=\"%Def\" ContentType=\"ExternCLC\" />");
            // RemoveAll clears Root's children. The next ["Output"] lookup returns the first
            // matching child, so without this it would still find this draw's Output element.
            docOutput["Root"].RemoveAll();
            C.Context.XmlOutputNode = docOutput["Root"];

            C.Draw(0, 1); //U_EN-US
            Assert.AreEqual(docOutput["Root"]["Output"].InnerXml, "<VC Type=\"TText\" Style=\"%Def\">Translation test</VC>" +
                                                                  "<VC Type=\"TAssignment\" Style=\"%Def\">S = Numeric variable = Numeric variable</VC>" +
                                                                  "<VC Type=\"TContainer\" Style=\"%Def\" ContentType=\"ExternCLC\" />");
            docOutput["Root"].RemoveAll();
            C.Context.XmlOutputNode = docOutput["Root"];

            C.Draw(0, 2); //U_DE-AT
            Assert.AreEqual(docOutput["Root"]["Output"].InnerXml, "<VC Type=\"TText\" Style=\"%Def\">Probeübersetzung (Austria)</VC>" +
                                                                  "<VC Type=\"TAssignment\" Style=\"%Def\">S = numerische Variable (Austria) = numerische Variable (Austria)</VC>" +
                                                                  "<VC Type=\"TContainer\" Style=\"%Def\" ContentType=\"ExternCLC\" />");
            docOutput["Root"].RemoveAll();
            C.Context.XmlOutputNode = docOutput["Root"];

            C.Draw(0, 3); //U_DE-DE
            Assert.AreEqual(docOutput["Root"]["Output"].InnerXml, "<VC Type=\"TText\" Style=\"%Def\">Probeübersetzung</VC>" +
                                                                  "<VC Type=\"TAssignment\" Style=\"%Def\">S = numerische Variable = numerische Variable</VC>" +
                                                                  "<VC Type=\"TContainer\" Style=\"%Def\" ContentType=\"ExternCLC\" />");
            docOutput["Root"].RemoveAll();
            C.Context.XmlOutputNode = docOutput["Root"];

            C.Draw(0, 4); //U_CS-CZ
            Assert.AreEqual(docOutput["Root"]["Output"].InnerXml, "<VC Type=\"TText\" Style=\"%Def\">Test překladů</VC>" +
                                                                  "<VC Type=\"TAssignment\" Style=\"%Def\">S = Číselná proměnná = Číselná proměnná</VC>" +
                                                                  "<VC Type=\"TContainer\" Style=\"%Def\" ContentType=\"ExternCLC\" />");

            //Cleanup
            File.Delete(CLCMaster);
            // The asserts throw on failure, so a failed draw leaves both compiled files in the
            // target directory.
            File.Delete(CLCExtern);

        }
    }
}
