/*
 * Reads a beam's member folder, a cache folder of .emd files, an XML text and short .emd texts
 * into TMember and TDataCache objects, and checks the values they expose by index and by dotted
 * path. Most tests build the member through LoadBeam, which loads the materials library into the
 * cache before the member folder. The swap tests first set a combination key on every force and
 * sub-combination, since a null key makes the write fail. They then write the member to a fresh
 * temporary folder and bring it back. The remaining tests cover member keys, value markers, list
 * merging and linked member IDs.
 */
using System;
using System.Collections;
using System.IO;
using CalcExe;
using Equations4;
using Xunit;

namespace DesignForms.Tests
{
    public class EmdReaderTests
    {
        /// <summary>
        /// The Data/Cache folder beside the test assembly; ProtocolTests reads the same folder
        /// through this field.
        /// </summary>
        internal static string Cache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Cache");

        static TMember LoadBeam(TDataCache DataCache)
        {
            // The materials go into the cache's library before the member folder is loaded with
            // that same cache; the member's CrossSection.Material values asserted later come from
            // this library.
            DataCache.LoadLibItemFromEMD(Path.Combine(Cache, "Materials.emd"));
            TMember Member = new TMember("Beam.B1");
            Member.LoadFormDir(DataCache, new DirectoryInfo(Path.Combine(Cache, "Beam.B1")));
            return Member;
        }

        [Fact]
        public void MemberFolder_GivesPlacesForcesDeformationsAndData()
        {
            TMember Member = LoadBeam(new TDataCache());

            // A key starting with Beam gives a one-dimensional member; MemberKeys_DecideTheType
            // covers the other prefixes.
            Assert.Equal(eMemberType.Member1D, Member.MemberType);
            // Two Section entries match the two places read from the folder.
            Assert.Equal(2, (Member["Section"] as ICollection).Count);
            Assert.Equal(2.5f, Member.Places[1].X);
            Assert.Equal("mid", Member.Places[1]["Note"]);
            // Forces and deformations are looked up per place by the key 1; the first place's set
            // is marked critical and the second place's is not.
            var IF = Member.Places[0].InternalForces[1] as TInternalForces1D;
            Assert.Equal(35.25f, IF.My);
            Assert.True(IF.IsCritical);
            Assert.False(Member.Places[1].InternalForces[1].IsCritical);
            // A sub-combination is found by its name and holds its own set of forces.
            Assert.Equal(28f, (IF.SubCombi["LongTerm"] as TInternalForces1D).My);
            Assert.Equal(-0.004f, (Member.Places[0].Deformations[1] as TDeformation1D).uz);
            // Dotted paths reach into the linked cross section, its material and the loads;
            // Load[1] is the second Load entry, as MergeChilds_ListsOfOtherLength_Throw also
            // shows.
            Assert.Equal("RECT (300x500)", Member["CrossSection.Name", false]);
            Assert.Equal(30000000.0, Member["CrossSection.Material.EC.fck", false]);
            Assert.Equal("CO2", Member["Load[1].Name", false]);
        }

        [Fact]
        public void CacheFolder_GivesLibraryItemsAndCacheData()
        {
            TDataCache DataCache = new TDataCache();
            // LoadFromDirectory is given the folder with a trailing separator.
            DataCache.LoadFromDirectory(Cache + Path.DirectorySeparatorChar);

            Assert.Equal(2900000.0, DataCache.LibraryItems["1"]["EC.fctm", false]);
            Assert.Equal(2004.0, (DataCache["Setup"] as TStructure)["Year"]);
            // The material file ends up in LibraryItems under the key "1", not as a top-level
            // cache entry named Material.
            Assert.False(DataCache.ContainsKey("Material"));
        }

        [Fact]
        public void XmlData_MergesIntoMember()
        {
            TMember Member = new TMember("Beam.B2");
            // Each element becomes a structure named after it, with its attributes and children
            // inside: ID="4" reads back as 4.0, fy="2.35e8" as 2.35e8, Steel="true" as 1.0, while
            // the text of Note stays the string "first".
            Member.LoadGeneralXMLFromStream(new TDataCache(), "<?xml version=\"1.0\"?><Beam ID=\"4\"><CrossSection Name=\"IPE200\"><Material fy=\"2.35e8\" Steel=\"true\"/></CrossSection><Note>first</Note></Beam>");

            Assert.Equal(4.0, Member["Beam.ID", false]);
            Assert.Equal(2.35e8, Member["Beam.CrossSection.Material.fy", false]);
            Assert.Equal(1.0, Member["Beam.CrossSection.Material.Steel", false]);
            Assert.Equal("first", Member["Beam.Note", false]);
        }

        [Fact]
        public void SwapToDisk_AndBack_KeepsForcesDeformationsAndData()
        {
            TDataCache DataCache = new TDataCache();
            TMember Member = LoadBeam(DataCache);
            foreach (TPlace Place in Member.Places)
                foreach (TInternalForces IF1 in Place.InternalForces.Values)
                {
                    IF1.CombiKey = "CO1";
                    if (IF1.SubCombi != null) foreach (TInternalForces Sub in IF1.SubCombi.Values) Sub.CombiKey = "CO1";
                }
            // A GUID-named folder per run, ending in a separator, keeps runs from sharing files.
            string Folder = Path.Combine(Path.GetTempPath(), "calcexe-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Folder);

            Member.SwapToDisk(Folder);
            Assert.True(Member.IsSwappedOnDisk);
            // Swapping empties Places in memory; LoadFromDisk then rebuilds them from the folder.
            Assert.Empty(Member.Places);
            Member.LoadFromDisk(DataCache);

            var IF = Member.Places[0].InternalForces[1] as TInternalForces1D;
            Assert.Equal(-100.5f, IF.N);
            // The key set before the swap is written and comes back with the forces.
            Assert.Equal("CO1", IF.CombiKey);
            Assert.Equal(9f, (IF.SubCombi["LongTerm"] as TInternalForces1D).Vz);
            Assert.Equal(0.0002f, (Member.Places[0].Deformations[1] as TDeformation1D).fiy);
            Assert.Equal(2.5f, Member.Places[1].X);
            Assert.Equal(30000000.0, Member["CrossSection.Material.EC.fck", false]);
            Assert.Equal(2, (Member["Load"] as IList).Count);
        }

        /// <summary>The beam of LoadBeam, with its combination keys set so that it can be written, swapped to disk.</summary>
        static TMember SwappedBeam(TDataCache DataCache)
        {
            TMember Member = LoadBeam(DataCache);
            foreach (TPlace Place in Member.Places)
                foreach (TInternalForces IF in Place.InternalForces.Values)
                {
                    IF.CombiKey = "CO1";
                    if (IF.SubCombi != null) foreach (TInternalForces Sub in IF.SubCombi.Values) Sub.CombiKey = "CO1";
                }
            string Folder = Path.Combine(Path.GetTempPath(), "calcexe-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Folder);
            Member.SwapToDisk(Folder);
            return Member;
        }

        [Fact]
        public void StartUsing_OfASwappedMember_CountsTheUse()
        {
            TDataCache DataCache = new TDataCache();
            TMember Member = SwappedBeam(DataCache);

            // StartUsing on a swapped member loads it back, as the two places show, and counts one
            // use.
            Member.StartUsing(DataCache);

            Assert.Equal(1, Member.UsageCount);
            Assert.Equal(2, Member.Places.Count);
        }

        [Fact]
        public void StartUsing_Again_KeepsTheResultsOfTheReloadedMember()
        {
            TDataCache DataCache = new TDataCache();
            TMember Member = SwappedBeam(DataCache);
            Member.StartUsing(DataCache);
            Member.Results["Done"] = 1.0;

            // A second StartUsing does not replace Results: the value set after the first reload
            // survives.
            Member.StartUsing(DataCache);

            Assert.True(Member.Results.ContainsKey("Done"));
        }

        [Fact]
        public void SwapToDisk_FailedWrite_KeepsMemberInMemory()
        {
            TMember Member = LoadBeam(new TDataCache());   // CombiKey is null, which BinaryWriter refuses
            string Folder = Path.Combine(Path.GetTempPath(), "calcexe-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Folder);

            Member.SwapToDisk(Folder);

            // The failed write leaves the member in memory with its places and leaves no file in
            // the folder.
            Assert.False(Member.IsSwappedOnDisk);
            Assert.Equal(2, Member.Places.Count);
            Assert.Empty(Directory.GetFiles(Folder));
        }

        [Fact]
        public void PlaceIDs_OutOfOrder_Throw()
        {
            // A single place whose ID is 1 rather than 0 is refused.
            var E = Assert.Throws<Exception>(() => new TMember("Beam.B3").LoadPlaces(null, "(:Section :ID 1 :X 0 )\n"));
            Assert.Equal("Inconsistency in Place IDs!", E.Message);
        }

        [Fact]
        public void MemberKeys_DecideTheType()
        {
            // The part of the key before the first dot picks the type, and a Node key is refused.
            Assert.Equal(eMemberType.Member2D, new TMember("Member2D.S1").MemberType);
            Assert.Equal(eMemberType.Member0D, new TMember("Support.N1").MemberType);
            Assert.Equal(eMemberType.Member1D, new TMember("Tendon.T1").MemberType);
            Assert.Throws<Exception>(() => new TMember("Node.1"));
        }

        [Fact]
        public void ValueKinds_AreReadByKeyAndValueMarkers()
        {
            // A bare number becomes a double, a quoted text keeps the colon inside its quotes, and
            // a bare word stays a string.
            TStructure S = EMDReader.ReadData(new TDataCache(), new TMember("Beam.B4"), "(:Data :Count 3 :Text \"a : b\" :Plain abc )\n");

            Assert.Equal(3.0, S["Data.Count", false]);
            Assert.Equal("a : b", S["Data.Text", false]);
            Assert.Equal("abc", S["Data.Plain", false]);
            // An unknown code value, a key marked with %, and an indented @Material line linking
            // library item 9 of an empty cache each throw.
            Assert.Throws<Exception>(() => EMDReader.ReadData(new TDataCache(), null, "(:Data :Code eNoSuchCode )\n"));
            Assert.Throws<Exception>(() => EMDReader.ReadData(new TDataCache(), null, "(:Data :%Old 1 )\n"));
            Assert.Throws<Exception>(() => EMDReader.ReadData(new TDataCache(), null, "(:Data :ID 1 )\n  (:@Material 9 )\n"));
        }

        [Fact]
        public void MergeChilds_ListsOfOtherLength_Throw()
        {
            TMember Member = LoadBeam(new TDataCache());
            // The member already has two Load entries, so three cannot merge and throw; two merge
            // entry by entry, adding Extra to each, so Load[1], the second, reads 2.0.
            var E = Assert.Throws<Exception>(() => Member.LoadGeneralFromStream(new TDataCache(), "(:Load :ID 1 )\n(:Load :ID 2 )\n(:Load :ID 3 )\n"));
            Assert.Contains("Arrays are not the same length: Load", E.Message);
            Member.LoadGeneralFromStream(new TDataCache(), "(:Load :ID 1 :Extra 1 )\n(:Load :ID 2 :Extra 2 )\n");
            Assert.Equal(2.0, Member["Load[1].Extra", false]);
        }

        [Fact]
        public void LinkedMemberIDs()
        {
            // The linked member ID keeps the member key: the Beam.B1 path drops both trailing
            // parts, while the Support path drops only y.
            Assert.Equal("Beam.B1", EMDReader.GetLinkedMemberID("Beam.B1.CrossSection.Material"));
            Assert.Equal("Support.S_1.x", EMDReader.GetLinkedMemberID("Support.S_1.x.y"));
            // A parent is joined after an underscore, and the without-parent form cuts the key
            // there: Support.S_1.x gives Support.S.
            Assert.Equal("Support.S", EMDReader.GetLinkedMemberIDWithoutParrent("Support.S_1.x"));
            Assert.Equal("Support.S_Beam.B1", EMDReader.GetLinkedMemberIDWithParrent("Support.S", "Beam.B1"));
        }
    }
}
