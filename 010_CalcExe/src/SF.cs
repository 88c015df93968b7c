/*
 * Shared helpers for the calculation process: delimiter strings, a Win32 window-hiding import, the
 * disk cache folder, and assembly of the IO structure for one member at one place under one load
 * combination. The public GenerateIO overloads look up the member, place and combination,
 * substituting zero forces when the combination is absent. They then dispatch on member type to a
 * builder that clears IO, sets first/last flags, copies every DataCache entry and adds keys
 * specific to that member type. GetValueByID, GetCombi and GetDeformation select data by
 * combination ID, and CreateREINF flattens reinforcement data into a REINF structure.
 */
using Equations4;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace CalcExe
{
    public static class SF
    {
        /// <summary>
        /// CmdDelimiter ends with a CR LF pair after its marker character.
        /// </summary>
        public static string ParamsDelimiter = "║";
        public static string CmdDelimiter = "╢\r\n";
        /// <summary>
        /// Matches leading whitespace or any double-quote character.
        /// </summary>
        public static Regex ParamRegex = new Regex("^\\s+|\"", RegexOptions.Compiled);


        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
        /// <summary>
        /// Value passed as nCmdShow to ShowWindow to hide a window.
        /// </summary>
        public static int SW_HIDE = 0;

        static string _CalcExeDiskCache;
        /// <summary>
        /// Computed on first read and fixed from then on. It uses Program.TempDir when set, which
        /// ReadParams already ends with a backslash, and otherwise Temp\CalcExeDiskCache under the
        /// executable's folder. A read before ReadParams runs would lock in the default path.
        /// </summary>
        public static string CalcExeDiskCache
        {
            get
            {
                if (string.IsNullOrEmpty(_CalcExeDiskCache))
                {
                    if (string.IsNullOrEmpty(Program.TempDir))
                        _CalcExeDiskCache =
                            Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\Temp\CalcExeDiskCache\";
                    else
                        _CalcExeDiskCache =
                            Program.TempDir + @"CalcExeDiskCache\";
                }
                return _CalcExeDiskCache;
            }
        }
        
        /// <summary>
        /// An unknown member ID leaves IO empty instead of throwing; the place is then taken from
        /// the member's Places by PlaceID.
        /// </summary>
        public static void GenerateIO(TStructure IO, TDataCache DC, string MemberID, int PlaceID, int CombiID)
        {
            if (!DC.Members.ContainsKey(MemberID))
            {
                IO.Clear();
                return;
            }
            TMember Member = DC.Members[MemberID];
            TPlace Place = Member.Places[PlaceID];
            // A combination missing at this place yields zero forces instead of an error.
            TInternalForces Combi = GetCombi(CombiID, Place);
            GenerateIO(IO, DC, Member, Place, Combi);
        }


        /// <summary>
        /// Both orders are passed as First, so IsNewMember, IsFirstPlace and IsFirstCombi come out
        /// true and both Last flags false.
        /// </summary>
        public static void GenerateIO(TStructure IO, TDataCache DC, TMember Member, TPlace Place, TInternalForces Combi)
        {
            switch (Member.MemberType)
            {
                case eMemberType.Member0D:
                    GenerateIO_Member0D(IO, DC, Member, Place, Combi, eOrder.First, eOrder.First);
                    break;
                case eMemberType.Member1D:
                    GenerateIO_Member1D(IO, DC, Member, Place, Combi, eOrder.First, eOrder.First);
                    break;
                case eMemberType.Member2D:
                    GenerateIO_Member2D(IO, DC, Member, Place, Combi, eOrder.First, eOrder.First);
                    break;
                default:
                    throw new Exception("Unknown member type '" + Member.MemberType.ToString() + "' !");
            }

        }
        
        internal static void GenerateIO_Member0D(TStructure IO, TDataCache DataCache, TMember Member, TPlace Place, TInternalForces Combi, eOrder PlaceOrder, eOrder CombiOrder)
        {
            IO.Clear();
            IO["IsStandalone"] = false;
            // A member counts as new only when both the place and the combination are the first of
            // their loops.
            IO["IsNewMember"] = (PlaceOrder == eOrder.First) && (CombiOrder == eOrder.First);
            IO["IsFirstPlace"] = PlaceOrder == eOrder.First;
            IO["IsLastPlace"] = PlaceOrder == eOrder.Last;
            IO["IsFirstCombi"] = CombiOrder == eOrder.First;
            IO["IsLastCombi"] = CombiOrder == eOrder.Last;

            // The cache is copied before the member keys, so keys set below overwrite DataCache
            // entries of the same name.
            foreach (var kvp in DataCache)
                IO[kvp.Key] = kvp.Value;

            // Load is the member's Load entry whose ID equals the combination ID, or null when
            // none matches.
            if (Member.ContainsKey("Load"))
                IO["Load"] = GetValueByID(Member, "Load", Combi.ID);

            if (Member.ContainsKey("MemberData"))
                IO["MemberData"] = Member["MemberData"];
            if (Member.ContainsKey("LinkedMembers"))
                IO["LinkedMembers"] = Member["LinkedMembers"];

            IO["Member0D"] = Member;
            IO["Point"] = Place;
            IO["InternalForces"] = Combi;
        }


        /// <summary>
        /// Builds IO for a beam section. Besides the common keys, it resolves the cross-section and
        /// local coordinate system, with place values taking priority over member values. It also
        /// adds deformations for the combination and several material aliases.
        /// </summary>
        internal static void GenerateIO_Member1D(TStructure IO, TDataCache DataCache, TMember Member, TPlace Place, TInternalForces Combi, eOrder PlaceOrder, eOrder CombiOrder)
        {
            IO.Clear();
            IO["IsStandalone"] = false;
            IO["IsNewMember"] = (PlaceOrder == eOrder.First) && (CombiOrder == eOrder.First);
            IO["IsFirstPlace"] = PlaceOrder == eOrder.First;
            IO["IsLastPlace"] = PlaceOrder == eOrder.Last;
            IO["IsFirstCombi"] = CombiOrder == eOrder.First;
            IO["IsLastCombi"] = CombiOrder == eOrder.Last;

            foreach (var kvp in DataCache)
                IO[kvp.Key] = kvp.Value;

            if (Member.ContainsKey("Load"))
                IO["Load"] = GetValueByID(Member, "Load", Combi.ID);

            if (Member.ContainsKey("MemberData"))
                IO["MemberData"] = Member["MemberData"];

            IO["Beam"] = Member;
            IO["Section"] = Place;
            IO["CS"] = Place.ContainsKey("CrossSection") ? Place["CrossSection"] : Member["CrossSection"];
            // LCS falls back from place to member, and to null when neither has one.
            IO["LCS"] = Place.ContainsKey("LCS") ? Place["LCS"] : (Member.ContainsKey("LCS") ? Member["LCS"] : null);
            
            IO["InternalForces"] = Combi;
            IO["Deformations"] = GetDeformation(Combi.ID, Place);

            // Writes into the Place itself, not into IO: the BucklingData entry whose ID matches
            // the current combination is stored as BucklingData.EndForces, so each call overwrites
            // it for its own combination.
            if (Place.ContainsKey("BucklingData"))
                Place["BucklingData.EndForces", true] = GetValueByID(Place["BucklingData"] as TStructure, "EndForcesArray", Combi.ID);

            CreateREINF(IO, Member, Place);


            // Material, Concrete and CONCRETE all hold the same value, read from the
            // cross-section's Material.
            IO["Material"] = IO["Concrete"] = IO["CONCRETE"] = IO["CS.Material", false];

            // Reinf takes the material of the member's first bar.
            if (Member.ContainsPath("Reinforcement.Bar"))
                IO["Reinf"] = Member["Reinforcement.Bar[0].Material", false];
        }

        /// <summary>
        /// Follows the same steps as the 1D builder, minus the cross-section, buckling and material
        /// keys; the place is exposed as Point.
        /// </summary>
        internal static void GenerateIO_Member2D(TStructure IO, TDataCache DataCache, TMember Member, TPlace Place, TInternalForces Combi, eOrder PlaceOrder, eOrder CombiOrder)
        {
            IO.Clear();
            IO["IsStandalone"] = false;
            IO["IsNewMember"] = (PlaceOrder == eOrder.First) && (CombiOrder == eOrder.First);
            IO["IsFirstPlace"] = PlaceOrder == eOrder.First;
            IO["IsLastPlace"] = PlaceOrder == eOrder.Last;
            IO["IsFirstCombi"] = CombiOrder == eOrder.First;
            IO["IsLastCombi"] = CombiOrder == eOrder.Last;

            foreach (var kvp in DataCache)
                IO[kvp.Key] = kvp.Value;

            if (Member.ContainsKey("Load"))
                IO["Load"] = GetValueByID(Member, "Load", Combi.ID);

            if (Member.ContainsKey("MemberData"))
                IO["MemberData"] = Member["MemberData"];

            IO["Member2D"] = Member;
            IO["Point"] = Place;
            IO["LCS"] = Place.ContainsKey("LCS") ? Place["LCS"] : (Member.ContainsKey("LCS") ? Member["LCS"] : null);

            IO["InternalForces"] = Combi;
            IO["Deformations"] = GetDeformation(Combi.ID, Place);

            CreateREINF(IO, Member, Place);
        }

        /// <summary>
        /// Lets callers treat a child that is either a list or a single structure the same way; a
        /// non-list child yields exactly one item, which is null when it is not a TStructure.
        /// </summary>
        public static IEnumerable<TStructure> GetItems(this TMember Member, string ChildName)
        {
            if (Member[ChildName] is IList)
            {
                foreach (TStructure S in Member[ChildName] as IList)
                    yield return S;
            }
            else
                yield return Member[ChildName] as TStructure;
        }

        /// <summary>
        /// Stored forces win. Otherwise a zero record is built, 2D when the place carries
        /// MeshElemID and 1D otherwise, marked not critical and not stored in the place.
        /// </summary>
        public static TInternalForces GetCombi(int CombiID, TPlace Place)
        {
            if (Place.InternalForces.TryGetValue(CombiID, out TInternalForces R))
                return R;
            if (Place.Contains("MeshElemID"))
            {
                // 2D
                R = new TInternalForces2D(CombiID, 0, 0, 0, 0, 0, 0, 0, 0);
            }
            else
            {   // 1D
                R = new TInternalForces1D(CombiID, 0, 0, 0, 0, 0, 0);
            }
            R.IsCritical = false;
            return R;
        }

        /// <summary>
        /// With Length 3, index 0 gives First, 1 gives Mid and 2 gives Last. With Length 1 the only
        /// index gives First, because that test comes first, so a lone item is never reported as
        /// Last.
        /// </summary>
        public static eOrder IndexToOrder(int Index, int Length)
        {
            return Index == 0 ? eOrder.First : Index == Length - 1 ? eOrder.Last : eOrder.Mid;
        }

        /// <summary>
        /// Time-of-day prefix such as 14:05:09: for log lines.
        /// </summary>
        public static string TimeStamp => DateTime.Now.ToString("HH:mm:ss") + ": ";

        /// <summary>
        /// REINF exists only when the member or the place has Reinforcement. The member's entries
        /// are copied first, and a place-level Bar then replaces the member's. Last, the material
        /// of the first bar, or of the first stirrup zone when there is no bar, is flattened into
        /// REINF, overwriting keys of the same name.
        /// </summary>
        private static void CreateREINF(TStructure IO, TStructure Member, TStructure Place)
        {
            if (Member.Contains("Reinforcement") || Place.Contains("Reinforcement"))
            {
                TStructure REINF = new TStructure("REINF");
                IO["REINF"] = REINF;
                if (Member.Contains("Reinforcement"))
                {
                    foreach (KeyValuePair<string, object> kvp in Member["Reinforcement"] as TStructure)
                        REINF[kvp.Key] = kvp.Value;
                }
                if (Place.ContainsPath("Reinforcement.Bar"))
                    REINF["Bar"] = Place["Reinforcement.Bar", false];

                if (REINF.Contains("Bar"))
                {
                    foreach (KeyValuePair<string, object> kvp in REINF["Bar[0].Material", false] as TStructure)
                        REINF[kvp.Key] = kvp.Value;
                }
                else if (REINF.Contains("StirrupZone"))
                {
                    foreach (KeyValuePair<string, object> kvp in REINF["StirrupZone[0].Material", false] as TStructure)
                        REINF[kvp.Key] = kvp.Value;
                }
            }
        }

        /// <summary>
        /// Missing deformations give a zero TDeformation1D, for 2D places as well.
        /// </summary>
        private static TDeformation GetDeformation(int CombiID, TPlace Place)
        {
            if (Place.Deformations.TryGetValue(CombiID, out TDeformation Res))
                return Res;
            return new TDeformation1D(CombiID, 0, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Returns the child if it is a structure with a matching ID, otherwise the first list
        /// element with that ID, otherwise null. IDs go through Convert.ToInt32, so a stored "7" or
        /// 7.0 matches 7.
        /// </summary>
        static TStructure GetValueByID(TStructure Parent, String ChildName, int ID)
        {
            if (Parent == null || !Parent.ContainsKey(ChildName))
                return null;

            if (Parent[ChildName] is TStructure)
            {
                TStructure S = Parent[ChildName] as TStructure;
                if (S.ContainsKey("ID") && Convert.ToInt32(S["ID"]) == ID)
                    return S;
            }

            if (Parent[ChildName] is IList)
            {
                foreach (TStructure S in Parent[ChildName] as IList)
                    if (S.ContainsKey("ID") && Convert.ToInt32(S["ID"]) == ID)
                        return S;
            }
            return null;
        }



    }
}
#pragma warning restore CS0168 // Promenná je deklarovaná, ale nikdy sa nepoužije
