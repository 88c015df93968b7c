/*
 * Tests the .emd text format library against the shared test data and small inline documents. Text
 * is parsed into elements by XEP_EmdDocument, and the factory's data objects fill themselves from
 * an element and write themselves back to one. Most tests read an element, write it out and read
 * it into a fresh object, then compare. One test does this for a whole member folder, saving each
 * file and the directory before loading a new directory object from the copy. Others cover member
 * setup data lookups and the raw parser's quoting, positional values, nesting and output.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using JalteRex.EmdData.Interface;
using JalteRex.General.Impl;
using JalteRex.General.Interface;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.Infrastructure;
using Xunit;

namespace SectionCheck.Tests
{
    /// <summary>
    /// A copy of Data/Emd (setups, and the member folder B1) in a new temporary folder.
    /// </summary>
    internal static class EmdTestData
    {
        /// <summary>
        /// Copies every file under Data/Emd beside the test assembly into a new GUID-named temp
        /// folder at the same relative paths; the caller deletes the returned root.
        /// </summary>
        public static string CopyEmdRoot()
        {
            string target = Path.Combine(Path.GetTempPath(), "emd_" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Emd");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return target;
        }
    }

    public class EmdTests
    {
        [Fact]
        public void EmdDirectory_WrittenByTheLibrary_ReadsBackEqual()
        {
            string root = EmdTestData.CopyEmdRoot();
            string source = Path.Combine(root, "B1");
            string target = Path.Combine(root, "B1copy");
            // The target folder must exist before files are created in it.
            Directory.CreateDirectory(target);

            try
            {
                WriteAndReadBack(source, target);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        /// <summary>
        /// Loads source, writes eight files one by one through their own Save(stream), then calls
        /// emd.Save(target), and reads everything back into a new directory object. The
        /// cross-section file is not among the eight, so the cross-section checks below read what
        /// emd.Save wrote.
        /// </summary>
        private static void WriteAndReadBack(string source, string target)
        {
            IXEP_EmdDirectory emd = XEP_EmdFactory.CreateEmdDirectory();
            emd.Load(source);
            var files = new (string Name, IXEP_BaseEmdFile File)[]
            {
                ("MemberInfo.emd", emd.MemberInfoFile), ("1DMemberInfo.emd", emd.MemberInfo1DFile),
                ("Places.emd", emd.PlaceFile), ("Materials.emd", emd.MaterialEmdFile), ("Load.emd", emd.LoadFile),
                ("InternalForces.emd", emd.InternalForcesFile), ("SLSInternalForces.emd", emd.SLSInternalForcesFile),
                ("Tendons.emd", emd.TendonFile)
            };
            foreach (var file in files)
            {
                using (Stream stream = File.Create(Path.Combine(target, file.Name)))
                {
                    file.File.Save(stream);
                }
            }
            emd.Save(target);

            IXEP_EmdDirectory back = XEP_EmdFactory.CreateEmdDirectory();
            back.Load(target);

            Assert.Equal("B1", back.MemberInfoFile.GetMemberName());
            Assert.Equal(5.0, back.MemberInfo1DFile.GetMemberLength());
            // Section IDs 0, 1 and 2 must survive in order.
            Assert.Equal(new long[] { 0, 1, 2 }, back.PlaceFile.GetSectionsData().Select(s => s.ID));
            // 2.5 is half of the 5.0 member length.
            Assert.Equal(2.5, back.PlaceFile.GetSectionPos(1));

            // Forces of section 1: two combinations, with sub-combination data attached.
            var forces = back.InternalForcesFile.GetInternalForces(1);
            Assert.Equal(new[] { 1, 2 }, forces.Select(f => f.ID));
            Assert.Equal(-100500.0, forces[0].N);
            Assert.Equal(35250.0, forces[0].My);
            Assert.Equal(1, forces[0].IsCritical);
            // The LongTerm sub-combination's N must come back under its name.
            Assert.Equal(-80000.0, forces[0].InternalForceSubCombiData.Single(s => s.Name == "LongTerm").N);

            var loads = back.LoadFile.GetLoad();
            Assert.Equal(new[] { 1, 2 }, loads.Select(l => l.ID));
            Assert.Equal(2, loads[1].CombiType);
            Assert.Equal(new[] { 1.35, 1.5 }, loads[0].LoadCombiSubData.Select(s => s.Factor));

            // The document for section 1 is prepared before its form code and shape are read.
            back.CrossSectionFile.PrepareDocument(1);
            Assert.Equal(2003, back.CrossSectionFile.GetFormCode());
            Assert.Equal(4, back.CrossSectionFile.GetShape().Count);
            // The base material of kind "eRsteel" is resolved to its name.
            Assert.Equal("B500B", back.MaterialEmdFile.GetMaterialName4MaterialIDOrName(back.MaterialEmdFile.GetBaseMaterial("eRsteel")));
        }

        [Fact]
        public void InternalForces_WrittenAsElements_KeepTheirSubCombinations()
        {
            var document = new XEP_EmdDocument();
            // Two top-level elements: ULS forces with a LongTerm child, and Char forces with their
            // own LongTerm child.
            document.Load(new MemoryStream(Encoding.UTF8.GetBytes(
                "(:InternalForces :ID 1 :N -100 :Vy 0 :Vz 12 :Mx 0 :My 35 :Mz 0 )\n  (:LongTerm :N -80 :My 28 :Mz 0 :Mx 0 :Vy 0 :Vz 9 )\n"
                + "(:Char :N -90 :My 30 :Mz 0 :Mx 0 :Vy 0 :Vz 10 :CombiKey \"C1\" )\n  (:LongTerm :N -70 :My 25 :Mz 0 :Mx 0 :Vy 0 :Vz 8 )\n")));
            // Element i is read by the object of matching kind: index 0 for ULS forces, index 1
            // for SLS forces.
            IXEP_EmdInternalForcesData[] read = { XEP_EmdFactory.CreateEmdInternalForcesData(), XEP_EmdFactory.CreateEmdSLSInternalForcesData(0) };
            IXEP_EmdInternalForcesData[] back = { XEP_EmdFactory.CreateEmdInternalForcesData(), XEP_EmdFactory.CreateEmdSLSInternalForcesData(0) };
            for (int i = 0; i < read.Length; i++)
            {
                read[i].CreateFromEmdElement(document.Root.Elements[i]);
                // The written element is read into a fresh object, so only what CreateEmdElement
                // wrote is seen.
                back[i].CreateFromEmdElement(read[i].CreateEmdElement());
            }

            // Each object must hold exactly one valid sub-combination, with its name and N kept.
            Assert.Equal(new[] { "LongTerm -80", "LongTerm -70" },
                back.Select(f => f.InternalForceSubCombiData.Single(s => s.IsValid)).Select(s => s.Name + " " + s.N));
        }

        [Fact]
        public void Deformations_WrittenAsElements_KeepTheirSubCombinations()
        {
            var document = new XEP_EmdDocument();
            // OnlyPermanent belongs to the ULS deformations and LongtermPart to the Char
            // deformations; both carry rel_uz.
            document.Load(new MemoryStream(Encoding.UTF8.GetBytes(
                "(:Deformations :ID 1 :ux 0 :uy 0 :uz -0.02 :fix 0 :fiy 0 :fiz 0 )\n  (:OnlyPermanent :ux 0 :uy 0 :uz -0.01 :fix 0 :fiy 0 :fiz 0 :rel_uz -0.004 )\n"
                + "(:Char :ux 0 :uy 0 :uz -0.03 :fix 0 :fiy 0 :fiz 0 :CombiKey \"C1\" )\n  (:LongtermPart :ux 0 :uy 0 :uz -0.015 :fix 0 :fiy 0 :fiz 0 :rel_uz -0.005 )\n")));
            IXEP_EmdDeformationsData uls = XEP_EmdFactory.CreateEmdDeformationsData();
            IXEP_EmdSLSDeformationsData sls = XEP_EmdFactory.CreateEmdSLSDeformationsData();
            uls.CreateFromEmdElement(document.Root.Elements[0]);
            sls.CreateFromEmdElement(document.Root.Elements[1]);
            IXEP_EmdDeformationsData ulsBack = XEP_EmdFactory.CreateEmdDeformationsData();
            IXEP_EmdSLSDeformationsData slsBack = XEP_EmdFactory.CreateEmdSLSDeformationsData();
            ulsBack.CreateFromEmdElement(uls.CreateEmdElement());
            slsBack.CreateFromEmdElement(sls.CreateEmdElement());

            // Name, uz and rel_uz of the one valid sub-combination must survive the round trip.
            Assert.Equal(new[] { "OnlyPermanent -0.01 -0.004", "LongtermPart -0.015 -0.005" },
                new[] { ulsBack.DeformationSubCombiData, slsBack.DeformationSubCombiData }
                    .Select(list => list.Single(s => s.IsValid)).Select(s => s.Name + " " + s.uz + " " + s.rel_uz));
        }

        [Fact]
        public void SectionCharacteristics_WrittenAsElement_ReadBackEqual()
        {
            var document = new XEP_EmdDocument();
            // The document holds a single Chars element, read straight from Root.
            document.Load(new MemoryStream(Encoding.UTF8.GetBytes("(:Chars :dy 0.01 :dz -0.02 :cYUCS 0.15 :cZUCS 0.25 :alpha 30 )\n")));
            IXEP_EmdCharsData chars = XEP_EmdFactory.CreateEmdCharsData();
            chars.CreateFromEmdElement(document.Root);
            IXEP_EmdCharsData back = XEP_EmdFactory.CreateEmdCharsData();
            back.CreateFromEmdElement(chars.CreateEmdElement());

            Assert.Equal(new[] { 0.01, -0.02, 0.15, 0.25, 30 }, new[] { back.dy, back.dz, back.cYUCS, back.cZUCS, back.alpha });
        }

        [Fact]
        public void MemberDataFromSetup_FindsTheConcreteDataUnderEachOfItsNames()
        {
            IXEP_MemberDataFromSetupEmdFile file = XEP_EmdFactory.CreateMemberDataFromSetupEmdFile();
            // Nesting follows indentation: MemberType 2 sits under ConcreteSIA, one of the names
            // the concrete data is looked up under.
            file.Load(new MemoryStream(Encoding.UTF8.GetBytes("(:MemberData )\n  (:ConcreteSIA )\n    (:MemberType 2 )\n")));
            Assert.Equal(2, file.GetMemberType());
        }

        [Fact]
        public void MemberDataFromSetup_ReadsTheSolverDataOfASiaSetup()
        {
            IXEP_MemberDataFromSetupEmdFile file = XEP_EmdFactory.CreateMemberDataFromSetupEmdFile();
            // The θ element name is non-ASCII, so the text must be read as UTF-8 to find the shear
            // angle.
            file.Load(new MemoryStream(Encoding.UTF8.GetBytes("(:MemberData )\n  (:ConcreteSIA )\n    (:Solver )\n"
                + "      (:Shear )\n        (:θ 45 )\n        (:ShearBetweenWebAndFlanges )\n          (:AngleOfCompressionStrut 40 )\n"
                + "      (:IntDiagram )\n        (:Method 1 )\n      (:CrackingForces )\n        (:TypeStrengthForCrackingForces 2 )\n"
                + "      (:Deflections )\n        (:MaxTotalDeflection1D 250 )\n        (:MaxAdditionalDeflection1D 500 )\n")));
            Assert.Equal(45, file.GetMemberDataFromSetupData().Theta);
        }

        [Fact]
        public void EmdDocument_ReadsQuotedTextPositionalValuesAndNesting_AndWritesThemBack()
        {
            // The quoted name holds parentheses and ":a", which must stay text and not be parsed
            // as structure.
            string text = "(:Section :ID 1 :Name \"RECT (300x500) :a\" )\n"
                + "  (:Length 5.2 )\n"
                + "  (:Grid 1 2 )\n"
                + "    (:Point :X -0.15 :Y 0.25 )\n"
                + "(:Section :ID 2 )\n";
            var document = new XEP_EmdDocument();
            document.Load(new MemoryStream(Encoding.UTF8.GetBytes(text)));

            // Top-level elements hang under a root element named "Root".
            Assert.Equal("Root", document.Root.Name);
            IXEP_EmdElement first = document.Root.Elements[0];
            Assert.Equal("RECT (300x500) :a", first.GetAttribute("Name").Value);
            Assert.True(first.GetAttribute("Name").IsStringValue());
            // A value with no attribute name is stored under NoNameAttribut.
            Assert.Equal(5.2, first.Elements[0].GetAttribute("NoNameAttribut").GetDoubleValue());
            IXEP_EmdElement grid = first.Elements[1];
            // "(:Grid 1 2 )" holds two positional values, kept in order in AttHelp.
            Assert.Equal(new[] { "1", "2" }, grid.AttHelp.Select(a => a.Value));
            Assert.Equal(0.25, grid.Elements.Single().GetAttribute("Y").GetDoubleValue());
            // A quoted string attribute throws when read as a double.
            Assert.Throws<InvalidOperationException>(() => first.GetAttribute("Name").GetDoubleValue());

            var written = new MemoryStream();
            document.Save(written);
            // Save writes the platform's newline and may start with a UTF-8 byte order mark, which
            // is trimmed before comparing with the input.
            Assert.Equal(text.Replace("\n", Environment.NewLine), Encoding.UTF8.GetString(written.ToArray()).TrimStart('\uFEFF'));
        }
    }
}
