/*
 * Checks the values that library controls write into a calculation's IO tree. Each test creates a
 * TDialog and a TMasterCLC, links them through Dialog.MasterCLC, adds one library control to the
 * dialog's Controls, calls Dialog.UpdateIO with MasterCLC.IO, and reads the values back by dotted
 * path. Generic TCustomLibrary instances load an XML file and write under the path given in
 * TargetNodeIO. The steel section and bolt libraries are dedicated controls whose values appear
 * under their own roots, CS and Bolt. No entry is selected in any test, so the asserted numbers
 * are what UpdateIO writes straight after construction.
 */
using ControlsLibrary;
using Equations4;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutoTests
{
    [TestClass]
    public class ESA_IDsTests
    {
        [TestMethod]
        public void ESA_IDs_ConcreteEC()
        {
            // A fresh dialog and calculation per test keeps values written by one library out of
            // another test's assertions.
            TDialog Dialog = new TDialog();
            TMasterCLC MasterCLC = new TMasterCLC();
            Dialog.MasterCLC = MasterCLC;
            var A = Dialog.Controls;
            var Lib = new TCustomLibrary(Dialog, "EC_Concrete.xml");
            // Every key read below starts with this prefix, followed by the name of the value.
            Lib.TargetNodeIO = "CONCRETE.EC";
            A.Add(Lib);

            // The assertions below rely on this call having filled MasterCLC.IO from the library
            // control.
            Dialog.UpdateIO(MasterCLC.IO);

            // Strengths and the modulus are compared with an absolute delta of 1 on values of
            // order 1e6 to 1e10, while strains and n use 1e-6.
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.fck", false]), 12e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.fckcube", false]), 15e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.fcm", false]), 20e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.fctm", false]), 1.6e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.fctk_05", false]), 1.1e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.fctk_95", false]), 2.0e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.Ecm", false]), 27000e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.eps_c1", false]), 0.0018, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.eps_cu1", false]), 0.0035, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.eps_c2", false]), 0.0020, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.eps_cu2", false]), 0.0035, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.eps_c3", false]), 0.00175, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.eps_cu3", false]), 0.0035, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CONCRETE.EC.n", false]), 2.0, 1e-6);

            // The stress–strain diagram is read as a list of TStructure points with eps and sig
            // fields. The three points rise from the origin to (-0.00175, -8e6) and then stay flat
            // to (-0.0035, -8e6); these two strains equal eps_c3 and eps_cu3 above with a negative
            // sign.
            var PointList = MasterCLC.IO["CONCRETE.EC.Diagram.Point", false] as IList;
            Assert.AreEqual((double)(PointList[0] as TStructure)["eps"], 0.0, 1e-6);
            Assert.AreEqual((double)(PointList[0] as TStructure)["sig"], 0.0, 1);
            Assert.AreEqual((double)(PointList[1] as TStructure)["eps"], -0.00175, 1e-6);
            Assert.AreEqual((double)(PointList[1] as TStructure)["sig"], -8e6, 1);
            Assert.AreEqual((double)(PointList[2] as TStructure)["eps"], -0.0035, 1e-6);
            Assert.AreEqual((double)(PointList[2] as TStructure)["sig"], -8e6, 1);
        }

        [TestMethod]
        public void ESA_IDs_SteelEC()
        {
            TDialog Dialog = new TDialog();
            TMasterCLC MasterCLC = new TMasterCLC();
            Dialog.MasterCLC = MasterCLC;
            var A = Dialog.Controls;
            var Lib = new TCustomLibrary(Dialog, "EC_Steel.xml");
            // Steel values from EC_Steel.xml are written under STEEL.EC.
            Lib.TargetNodeIO = "STEEL.EC";
            A.Add(Lib);

            Dialog.UpdateIO(MasterCLC.IO);

            Assert.AreEqual((double)(MasterCLC.IO["STEEL.EC.fy", false]), 235e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["STEEL.EC.fu", false]), 360e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["STEEL.EC.E", false]), 210e9, 1);
            // G agrees with E / (2 * (1 + ν)) for the values asserted here: 210e9 / 2.6 ≈ 80.77e9.
            Assert.AreEqual((double)(MasterCLC.IO["STEEL.EC.G", false]), 80.77e9, 1);
            Assert.AreEqual((double)(MasterCLC.IO["STEEL.EC.ν", false]), 0.3, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["STEEL.EC.γ", false]), 7850, 1e-6);
            // α gets a delta of 1e-12 because its value, 1.2e-5, is far below the delta of 1 used
            // for strengths.
            Assert.AreEqual((double)(MasterCLC.IO["STEEL.EC.α", false]), 1.2e-5, 1e-12);
        }

        [TestMethod]
        public void ESA_IDs_SteelSection()
        {
            TDialog Dialog = new TDialog();
            TMasterCLC MasterCLC = new TMasterCLC();
            Dialog.MasterCLC = MasterCLC;
            // This library is added without a TargetNodeIO; its values appear under CS and match
            // the section named "I 80".
            Dialog.Controls.Add(new TSteelSectionLibrary(Dialog));

            Dialog.UpdateIO(MasterCLC.IO);

            Assert.AreEqual(MasterCLC.IO["CS.SectionName", false], "I 80");
            Assert.AreEqual(MasterCLC.IO["CS.SectionImage", false], "SSL_I");
            // FormCode is cast to int before being compared with 1.0.
            Assert.AreEqual((int)(MasterCLC.IO["CS.Geometry.FormCode", false]), 1.0, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.g", false]), 5.94245, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.H", false]), 0.08, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.B", false]), 0.042, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.tw", false]), 0.0039, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.tf", false]), 0.0059, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.r1", false]), 0.0039, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.r2", false]), 0.0023, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.d", false]), 0.059, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.A", false]), 0.000757, 1e-9);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.Avz", false]), 0.000341, 1e-9);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.Iy", false]), 0.000000778, 1e-9);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.Wy", false]), 0.0000195, 1e-9);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.Wply", false]), 0.0000228, 1e-9);
            // The radii follow from the other values: iy = sqrt(Iy / A) = sqrt(7.78e-7 / 7.57e-4)
            // ≈ 0.032 and iz = sqrt(6.3e-8 / 7.57e-4) ≈ 0.0091.
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.iy", false]), 0.032, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.Iz", false]), 0.00000006300, 1e-9);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.Wz", false]), 0.000003, 1e-9);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.Wplz", false]), 0.000005, 1e-9);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.iz", false]), 0.0091, 1e-6);
            // IT and Iw get a delta of 1e-12 because their values are below the 1e-9 used for the
            // other section constants.
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.IT", false]), 0.0000000087, 1e-12);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.Iw", false]), 0.00000000009, 1e-12);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.ss", false]), 0, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.ay", false]), 0.21, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["CS.Geometry.az", false]), 0.34, 1e-6);
        }

        [TestMethod]
        public void ESA_IDs_TimberEC()
        {
            TDialog Dialog = new TDialog();
            TMasterCLC MasterCLC = new TMasterCLC();
            Dialog.MasterCLC = MasterCLC;
            var A = Dialog.Controls;
            var Lib = new TCustomLibrary(Dialog, "EC_Timber.xml");
            // Timber values from EC_Timber.xml are written under TIMBER.EC.
            Lib.TargetNodeIO = "TIMBER.EC";
            A.Add(Lib);

            Dialog.UpdateIO(MasterCLC.IO);

            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.fmk", false]), 14e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.ft0k", false]), 8e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.ft90k", false]), 0.3e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.fc0k", false]), 16e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.fc90k", false]), 4.3e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.fvk", false]), 1.7e6, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.E0", false]), 7e9, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.E005", false]), 4.7e9, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.E90", false]), 0.23e9, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.G", false]), 0.44e9, 1);
            Assert.AreEqual((double)(MasterCLC.IO["TIMBER.EC.ρ", false]), 290, 1);
        }

        [TestMethod]
        public void ESA_IDs_Bolts()
        {
            TDialog Dialog = new TDialog();
            TMasterCLC MasterCLC = new TMasterCLC();
            Dialog.MasterCLC = MasterCLC;
            // The bolt library also needs no TargetNodeIO; its values appear under Bolt.
            Dialog.Controls.Add(new TBoltsLibrary(Dialog));

            Dialog.UpdateIO(MasterCLC.IO);

            Assert.AreEqual((double)(MasterCLC.IO["Bolt.Bolt_D", false]), 0.02, 1e-6);
            // Bolt_A is the gross area for Bolt_D: π * 0.02² / 4 ≈ 0.00031416, and Bolt_Anet,
            // 0.000245, is smaller.
            Assert.AreEqual((double)(MasterCLC.IO["Bolt.Bolt_A", false]), 0.00031416, 1e-6);
            Assert.AreEqual((double)(MasterCLC.IO["Bolt.Bolt_Anet", false]), 0.000245, 1e-6);
            // Both strengths are cast to int before comparison; 640e6 and 800e6 both fit in an
            // int.
            Assert.AreEqual((int)(MasterCLC.IO["Bolt.Bolt_fyb", false]), 640e6, 1);
            Assert.AreEqual((int)(MasterCLC.IO["Bolt.Bolt_fub", false]), 800e6, 1);
            // The strengths above fit the grade digits: 800e6 = 8 × 100e6 and 640e6 = 0.8 × 800e6.
            Assert.AreEqual(MasterCLC.IO["Bolt.Bolt_Material", false], "8.8");
        }

        [TestMethod]
        public void CustomLibExport()
        {
        }
    }
}
