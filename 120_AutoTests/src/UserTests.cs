/*
 * Exercises the User layer with a round trip that saves a project, swaps the custom library file
 * under it and reopens it, plus loading stored .clp project and .hf files. UserTest1 relies on
 * call order: the original library is copied before NewForm and SaveProject, the changed one only
 * after saving, and the asserted values are read after OpenProject. The OpenCLP tests check page
 * captions by index. The OpenHF tests have no assertions, so they pass as long as loading does not
 * throw.
 */
using System.IO;
using System.Xml;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Equations4;
using User;

namespace AutoTests
{
    [TestClass]
    public class UserTests
    {
        [TestMethod]
        public void UserTest1()
        {
            //Define path and file names
            string TempLibName = Constants.CustomLibraryFolder + @"AutoTest.xml";
            string TestSourceFilePath = SF.DataDir + @"\UserTests\";
            string TestSourceLibName = TestSourceFilePath + @"AutoTestCustomLibrary - Original.xml";
            string TestChangedLibName = TestSourceFilePath + @"AutoTestCustomLibrary - Changed.xml";
            string ClpPath = Path.GetTempPath() + @"AutoTestProject.clp";
            MainForm M = new MainForm();


            //Copy lin file from custom library
            File.Copy(TestSourceLibName, TempLibName, true);

            //New form                                                              
            M.NewForm("CustomLibrary", SF.DataDir + @"\UserTests\CustomLibrary.clc");

            //SaveProject as
            M.SaveProject(ClpPath);

            //Chane library file name instead of TestSourceLibName
            File.Copy(TestChangedLibName, TempLibName, true);

            //Open Project
            M.OpenProject(ClpPath);

            //Reads results
            TProjectItem item = M.Project[0];
            // MasterCLC values come back as objects, so the string and boolean values are compared
            // through Equals. Numbers are cast to double and checked within 1e-6; for example fyd1
            // is expected to be 2500e6 / 5.75, about 434.78e6.
            Assert.AreEqual(item.MasterCLC["Class"], "C");
            Assert.AreEqual(item.MasterCLC["Inclined"], true);
            Assert.AreEqual((double)item.MasterCLC["eps_lim"], 0.07, 1e-6);
            Assert.AreEqual((double)item.MasterCLC["eps_uk"], 0.075, 1e-6);
            Assert.AreEqual((double)item.MasterCLC["fyd1"], 2500e6 / 5.75, 1e-6);
            Assert.AreEqual((double)item.MasterCLC["fyd2"], 5000e6 / 10, 1e-6);
            Assert.AreEqual((double)item.MasterCLC["fyk"], 5000e6 / 10, 1e-6);
            Assert.AreEqual((double)item.MasterCLC["k"], 1.1, 1e-6);
            
            
        }


        [TestMethod]
        public void OpenCLP_40()
        {
            var P = new TUserProject();
            P.OpenProject(SF.DataDir + @"\UserTests\40.clp");
            // P[i] is the project item at index i, so the captions also pin down page order.
            Assert.AreEqual(P[0].Caption, "TestPage1");
            Assert.AreEqual(P[1].Caption, "TestPage2");
            Assert.AreEqual(P[2].Caption, "TestPage3");
        }

        [TestMethod]
        public void OpenCLP_50()
        {
            var P = new TUserProject();
            P.OpenProject(SF.DataDir + @"\UserTests\50.clp");
            Assert.AreEqual(P[0].Caption, "TortetraConcreteSection");
            Assert.AreEqual(P[1].Caption, "Concrete cover");
            Assert.AreEqual(P[2].Caption, "Check N+My+Mz");
            Assert.AreEqual(P[3].Caption, "Tension check");
        }

        [TestMethod]
        public void OpenCLP_51()
        {
            var P = new TUserProject();
            P.OpenProject(SF.DataDir + @"\UserTests\51.clp");
            Assert.AreEqual(P[0].Caption, "Concrete cover");
            Assert.AreEqual(P[1].Caption, "Geostatic stress");
            Assert.AreEqual(P[2].Caption, "Check of masonry in compression");
            Assert.AreEqual(P[3].Caption, "Check N+My+Mz");
            Assert.AreEqual(P[4].Caption, "Connection timber-timber");
        }

        [TestMethod]
        public void OpenCLP_52()
        {
            var P = new TUserProject();
            P.OpenProject(SF.DataDir + @"\UserTests\52.clp");
            // These captions contain non-ASCII characters, so the check also covers how text in
            // the file is decoded.
            Assert.AreEqual(P[0].Caption, "Krytí výztuže");
            Assert.AreEqual(P[1].Caption, "Posouzení ohybu včetně klopení");
            Assert.AreEqual(P[2].Caption, "Návrh a posudek pod. výztuže - obdélník");
            Assert.AreEqual(P[3].Caption, "Posudek obdélníku na N+My+Mz");
        }

        [TestMethod]
        public void OpenHF_50()
        {
            new TProjectSettings().HF.LoadFromFile_HF(SF.DataDir + @"\UserTests\HF 5_0_64.hf");
        }

        [TestMethod]
        public void OpenHF_51()
        {
            new TProjectSettings().HF.LoadFromFile_HF(SF.DataDir + @"\UserTests\HF 5_1_35.hf");
        }

        [TestMethod]
        public void OpenHF_52()
        {
            new TProjectSettings().HF.LoadFromFile_HF(SF.DataDir + @"\UserTests\HF 5_2_33.hf");
        }

        [TestMethod]
        public void OpenHF_60()
        {
            XmlDocument D = new XmlDocument();
            D.Load(SF.DataDir + @"\UserTests\HF 6_0_0.hf");

            // The XML is loaded here and the HF element under Root is passed on. If either element
            // is missing, the indexer yields null.
            new TProjectSettings().HF.LoadFromXML(D["Root"]["HF"]);
        }
    }
}
