/*
 * Loads a structural member from a folder of text files and moves it between memory and a binary
 * swap file. LoadFormDir reads library items first, then the places, then the force, reaction and
 * deformation records that attach to those places by index, and last the member's general data,
 * merged in from EMD or XML. StartUsing and StopUsing keep usage counts under a lock on the data
 * cache, and StartUsing reads a swapped member and its referenced members back in. SwapToDisk and
 * LoadFromDisk must write and read the same fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Equations4;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace CalcExe
{
    public partial class TMember : TStructure, IResultHolder
    {
        /// <summary>
        /// A member counts as swapped only while MemberFile holds a path; SwapToDisk sets it back
        /// to null when writing fails, so a failed swap leaves the member in memory, and
        /// LoadFromDisk once the member is read back.
        /// </summary>
        internal bool IsSwappedOnDisk { get { return !String.IsNullOrEmpty(MemberFile); } }

        /// <summary>
        /// Null while the member is in memory; while swapped it holds the swap file name, built as
        /// the cache folder plus the key plus ".Member".
        /// </summary>
        private string MemberFile = null;
        /// <summary>
        /// Undefined until MemberType is first read; LoadFromDisk overwrites it with the byte that
        /// SwapToDisk saved.
        /// </summary>
        private eMemberType _MemberType = eMemberType.Undefined;
        /// <summary>
        /// Derived on first read from the key prefix and cached in _MemberType: tendon keys count
        /// as 1D members and support keys as 0D members. A key matching none of the prefixes
        /// throws, and since the constructor reads this property, such a member can never be built.
        /// </summary>
        public eMemberType MemberType
        {
            get
            {
                if (_MemberType == eMemberType.Undefined)
                {
                    if (this.Key.StartsWith(EMDReader.Member1DTag)) _MemberType = eMemberType.Member1D;
                    else if (this.Key.StartsWith(EMDReader.Tendon1DTag)) _MemberType = eMemberType.Member1D;
                    else if (this.Key.StartsWith(EMDReader.Member2DTag)) _MemberType = eMemberType.Member2D;
                    else if (this.Key.StartsWith(EMDReader.Member0DTag)) _MemberType = eMemberType.Member0D;
                    else if (this.Key.StartsWith(EMDReader.SupportTag)) _MemberType = eMemberType.Member0D;
                    else throw new Exception($"Unknow type of member: '{this.Key}' !");
                }
                return (_MemberType);
            }
        }

        private TStructure _Results;
        public TStructure Results
        {
            get // for usage: Member.Results["Sola"]
            {
                // The null check and creation run inside a lock on the member, so two concurrent
                // first reads can't each create a separate Results structure.
                lock (this)
                {
                    if (_Results == null) _Results = new TStructure("Results");
                    return (_Results);
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller that adds keys changes which members
        /// StartUsing and StopUsing count.
        /// </summary>
        public List<string> GetReferencedMembers() { return (ReferencedMembers); }

        /// <summary>
        /// Keys that StartUsing and StopUsing look up in DataCache.Members; a key with no entry
        /// there is skipped without error.
        /// </summary>
        internal List<string> ReferencedMembers = new List<string>();
        /// <summary>
        /// -1 until the first StartUsing, which sets it to 1; each later StartUsing adds one and
        /// each StopUsing subtracts one. ClearMember resets it to 0, and LoadFromDisk puts back the
        /// value it had before clearing.
        /// </summary>
        internal int UsageCount = -1;
        /// <summary>
        /// The resolved member objects, apart from the key list above; ClearMember calls Clear on
        /// each of them and then empties this map.
        /// </summary>
        public System.Collections.Concurrent.ConcurrentDictionary<string, TMember> RefMembers = new System.Collections.Concurrent.ConcurrentDictionary<string, TMember>();
        /// <summary>
        /// Indexed by place ID: the force and deformation parsers look places up with Places[ID],
        /// which works only because LoadPlaces requires IDs 0, 1, 2 and so on in file order.
        /// </summary>
        public List<TPlace> Places = new List<TPlace>();

        /// <summary>
        /// Reading MemberType here makes a key with an unknown prefix throw before the member
        /// exists. 1D members register their places under the child name "Section", 0D and 2D
        /// members under "Point", the same headers their force files use.
        /// </summary>
        public TMember(string Key) : base(Key)
        {
            switch (this.MemberType)
            {
                case eMemberType.Member1D: this["Section"] = Places; break;
                case eMemberType.Member2D: this["Point"] = Places; break;
                case eMemberType.Member0D: this["Point"] = Places; break;
                default: throw new Exception("Internal error in Member constructor - unknown MemberType!");
            }
        }

        /// <summary>
        /// Runs under a lock on DataCache, the same lock StopUsing takes, so the count changes and
        /// reloads of this member and its referenced members happen as one step. Example: a member
        /// at -1 with one referenced member at 2 ends at 1, and the referenced member at 3.
        /// </summary>
        internal void StartUsing(TDataCache DataCache)
        {
            lock (DataCache)
            {
                if (this.UsageCount == -1) this.UsageCount = 1; else this.UsageCount++;

                // The count is raised before the reload; LoadFromDisk clears the member but puts
                // this count back.
                if (this.IsSwappedOnDisk) this.LoadFromDisk(DataCache);

                // start using all Referenced members;
                foreach (string MemberKey in this.ReferencedMembers)
                {
                  TMember RefMember;
                  if (DataCache.Members.TryGetValue(MemberKey, out RefMember))
                  {
                      RefMember.UsageCount++;
                      if (RefMember.IsSwappedOnDisk) RefMember.LoadFromDisk(DataCache);
                  }
                }
            }
        }

        /// <summary>
        /// Only lowers counts, its own and those of the referenced members found in the cache;
        /// nothing is swapped out here, so a member whose count reaches zero stays in memory until
        /// SwapToDisk is called on it.
        /// </summary>
        internal void StopUsing(TDataCache DataCache)
        {
            lock (DataCache)
            {
                this.UsageCount--;

                // stop using all Referenced members;
                foreach (string MemberKey in this.ReferencedMembers)
                {
                  TMember RefMember;
                  if (DataCache.Members.TryGetValue(MemberKey, out RefMember))
                  {
                        RefMember.UsageCount--;
                  }
                }
            }
        }
        /// <summary>
        /// Reads the swap file in the order SwapToDisk wrote it: place count, places, member type
        /// byte, results, then the rest of the structure.
        /// </summary>
        internal void LoadFromDisk(TDataCache DataCache)
        {
            // The member is cleared first so the places read from the file are not appended to
            // places already in memory. Its usage count is kept, as it counts the callers of
            // StartUsing and not what is in memory.
            int Count = this.UsageCount;
            this.ClearMember();
            this.UsageCount = Count;

            // If any read throws, MemberFile is still set, so IsSwappedOnDisk stays true and the
            // next StartUsing tries the reload again.
            BinaryReader Reader = new BinaryReader(File.OpenRead(this.MemberFile));
            int PlaceCount = Reader.ReadInt32();
            // Each TPlace reads its own fields from the stream and is given this member as its
            // owner.
            for (int i = 0; i < PlaceCount; i++) this.Places.Add(new TPlace(Reader, DataCache, this));
            this._MemberType = (eMemberType)Reader.ReadByte();
            // Results come back before the remaining structure, matching SwapToDisk, which saves
            // _Results ahead of SaveStructure.
            this._Results = DiskCache.LoadObjectFromStream(Reader, DataCache, this) as TStructure;         // this = TMember
            DiskCache.LoadStructure(Reader, DataCache, this, this);
            Reader.Close();
            this.MemberFile = null;
        }
        /// <summary>
        /// The path is plain concatenation, so CacheTempFolder needs a trailing separator: folder
        /// "Cache\" and key "M1" give "Cache\M1.Member". FileMode.Create overwrites any file left
        /// by an earlier swap of the same key.
        /// </summary>
        internal void SwapToDisk(string CacheTempFolder)
        {
            this.MemberFile = CacheTempFolder + this.Key + ".Member";
            BinaryWriter Writer = null;
            try
            {
                // If anything in the try fails, the catch deletes the partial file only when the
                // writer was created, since only then does an open stream exist to close.
                Writer = new BinaryWriter(File.Open(this.MemberFile, FileMode.Create));
                // The place count goes first so LoadFromDisk knows how many TPlace records follow.
                Writer.Write(this.Places.Count);
                foreach (TPlace Place in this.Places) Place.SaveToStream(Writer);
                Writer.Write((byte)this._MemberType);
                DiskCache.SaveObjectToStream(Writer, this._Results);
                DiskCache.SaveStructure(Writer, this, false);
                Writer.Close();
                // The member is cleared only after the writer is closed, so its data is on disk
                // before it is dropped; this also sets UsageCount to 0.
                this.ClearMember();
            }
            catch
            { if (Writer != null) { Writer.Close(); File.Delete(this.MemberFile); } this.MemberFile = null; }
        }

        /// <summary>
        /// Empties the member in a fixed order: results at every level first, then each place's
        /// force, deformation and shifted-force maps, then the referenced member objects, the place
        /// list and the base structure. Places is emptied in place rather than replaced, so the
        /// field keeps the list instance the constructor registered.
        /// </summary>
        public void ClearMember()
        {
            this.ClearResults();
            foreach (TPlace Place in this.Places)
            {
                Place.InternalForces.Clear();
                Place.Deformations.Clear();
                Place.ShiftedInternalForces.Clear();
            }

            // Calls Clear on each referenced member object before the map itself is emptied.
            foreach (TMember RefMember in RefMembers.Values) RefMember.Clear();

            this.RefMembers.Clear();
            this.Places.Clear();
            this.UsageCount = 0;
            this.Clear();
        }
        /// <summary>
        /// Clears the result structures on every place and on each of its force, deformation and
        /// shifted-force entries, then the member's own results; reading Results here creates an
        /// empty structure if none existed.
        /// </summary>
        public void ClearResults()
        {
            foreach (TPlace Place in Places)
            {
                Place.Results.Clear();
                foreach (TInternalForces IF in Place.InternalForces.Values) IF.Results.Clear();
                foreach (TDeformation Def in Place.Deformations.Values) Def.Results.Clear();
                foreach (TShiftedInternalForces ISIF in Place.ShiftedInternalForces.Values) ISIF.Results.Clear();
            }
            Results.Clear();
        }

        /// <summary>
        /// Places must be loaded before the force and deformation files, whose parsers index Places
        /// by ID. With LibItemList.txt present, each line names a library file in this folder;
        /// otherwise every top-level Material*.emd file is loaded.
        /// </summary>
        public void LoadFormDir(TDataCache DataCache, DirectoryInfo DI)
        {
            // nejprve nahraj knihovni polozky
            if (File.Exists(DI.FullName + "\\LibItemList.txt"))
            {
                foreach (string FileName in File.ReadAllLines(DI.FullName + "\\LibItemList.txt")) DataCache.LoadLibItemFromEMD(DI.FullName + "\\" + FileName);
            }
            else
            {
                foreach (FileInfo FI in DI.GetFiles("Material*.emd", SearchOption.TopDirectoryOnly)) DataCache.LoadLibItemFromEMD(FI.FullName);
            }
            // potom nahraj Places
            this.LoadPlaces(DataCache, DI);
            this.LoadInternalForces(DI);
            this.LoadDeformations(DI);
            // MemberItemList.txt, when present, names the general-data files one per line, each
            // read as EMD or XML by its extension; without it, every top-level .emd file not
            // handled by the loaders above is read.
            if (File.Exists(DI.FullName + "\\MemberItemList.txt"))
            {
                foreach (string FileName in File.ReadAllLines(DI.FullName + "\\MemberItemList.txt")) this.LoadGeneralFromFile(DataCache, DI.FullName + "\\" + FileName);
            }
            else LoadGeneralFromEMD(DataCache, DI);
        }
        /// <summary>
        /// Reads Places.emd from the folder; if that file is missing, File.ReadAllText throws.
        /// </summary>
        public void LoadPlaces(TDataCache DataCache, DirectoryInfo DI)
        {
            LoadPlaces(new TEMDReaderContext(DataCache, this, File.ReadAllText(DI.FullName + "\\Places.emd")));
        }
        /// <summary>
        /// Runs the same parser on text already in memory.
        /// </summary>
        public void LoadPlaces(TDataCache DataCache, string Data)
        {
            LoadPlaces(new TEMDReaderContext(DataCache, this, Data));
        }
        /// <summary>
        /// Records have the form ":Key value" separated by spaces; parsing starts at index 1 and
        /// the key begins one character later, so the first colon must sit at index 1. "Section"
        /// and "Point" carry no value, so the character right after them is taken as the next
        /// colon. Any other key reads its value up to the next space, then skips ahead to the next
        /// colon.
        /// </summary>
        private void LoadPlaces(TEMDReaderContext Context)
        {
            TPlace Place = null;  // zanedban kontrol o chybach
            Context.Position = 1;
            while (Context.Position < Context.Data.Length)
            {
                int P3 = Context.Position + 1;
                while (Context.CurrChar != ' ') Context.Position++;
                Context.Key = Context.Data.Substring(P3, Context.Position - P3);
                Context.Position++;
                if (Context.Key != "Section" && Context.Key != "Point")
                {
                    int P1, P2;
                    P1 = Context.Position;
                    while (Context.CurrChar != ' ') Context.Position++;
                    P2 = Context.Position;
                    string ValueStr = Context.Data.Substring(P1, P2 - P1);
                    switch (Context.Key)
                    {
                        case "ID":
                            // IDs must arrive as 0, 1, 2 and so on in file order: with two places
                            // already loaded, the next ID must be 2 or an exception is thrown.
                            // This keeps Places[ID] valid for the force parsers.
                            Place = new TPlace(ValueStr);
                            if (this.Places.Count == Place.ID) { this.Places.Add(Place); }
                            else { throw new Exception("Inconsistency in Place IDs!"); }
                            break;
                        // X, Y and Z attach to the place from the latest ID record, so an ID
                        // record must come first; a coordinate before any ID finds Place still
                        // null.
                        case "X": Place.X = CF.StrToFloat(ValueStr); break;
                        case "Y": Place.Y = CF.StrToFloat(ValueStr); break;
                        case "Z": Place.Z = CF.StrToFloat(ValueStr); break;
                        // Any other key is read by EMDReader.ReadValue, which receives the whole
                        // context along with the raw token, and the result is stored on the place
                        // under the key name.
                        default:
                            Object Value = EMDReader.ReadValue(Context, ValueStr);
                            Place[Context.Key] = Value;
                            break;
                    }
                    while (Context.Position < Context.Data.Length && Context.CurrChar != ':') Context.Position++;
                }
            }
        }         // LoadPlaces   

        /// <summary>
        /// Dispatches on member type: 0D members use the reaction record layout, 1D and 2D members
        /// their own field layouts.
        /// </summary>
        public void LoadInternalForces(string Data)
        {
            switch (this.MemberType)
            {
                case eMemberType.Member0D: this.LoadInternalForces0D(Data); break;
                case eMemberType.Member1D: this.LoadInternalForces1D(Data); break;
                case eMemberType.Member2D: this.LoadInternalForces2D(Data); break;
                default: throw new Exception("TMember.LoadInternalForces - unsupported member type + '" + this.MemberType.ToString() + "' !");
            }
        }
        /// <summary>
        /// The "InternalForcesSLS" child with Exist = true is added before parsing, so it is
        /// present even if the parse then throws; a 0D member gets the child and then throws.
        /// </summary>
        public void LoadInternalForces_SLS(string Data)
        {
            TStructure Section = new TStructure("");
            Section.AddChild("Exist", true);
            this.Add("InternalForcesSLS", Section);
            switch (this.MemberType)
            {
                case eMemberType.Member1D: this.LoadInternalForces1D_SLS(Data); break;
                case eMemberType.Member2D: this.LoadInternalForces2D_SLS(Data); break;
                default: throw new Exception("TMember.LoadInternalForces_SLS - unsupported member type + '" + this.MemberType.ToString() + "' !");
            }
        }
        /// <summary>
        /// Only 2D members have shifted forces; any other type throws.
        /// </summary>
        public void LoadShiftedInternalForces(string Data)
        {
            switch (this.MemberType)
            {
                case eMemberType.Member2D: this.LoadShiftedInternalForces2D(Data); break;
                default: throw new Exception("TMember.LoadInternalForces - unsupported member type + '" + this.MemberType.ToString() + "' !");
            }
        }

        /// <summary>
        /// File sets are read in a fixed order: plain internal forces before SLS files, because the
        /// SLS parsers add sub-combinations to combinations that must already exist. ReactionForces
        /// files go through the same dispatch as internal forces. The patterns match by prefix, so
        /// "InternalForces*" does not pick up "SLSInternalForces" or "ShiftedInternalForces" files.
        /// </summary>
        private void LoadInternalForces(DirectoryInfo DI)
        {
            foreach (FileInfo FI in DI.GetFiles("InternalForces*.emd", SearchOption.TopDirectoryOnly)) LoadInternalForces(File.ReadAllText(FI.FullName));
            foreach (FileInfo FI in DI.GetFiles("SLSInternalForces*.emd", SearchOption.TopDirectoryOnly)) LoadInternalForces_SLS(File.ReadAllText(FI.FullName)); // nove u SLS
            foreach (FileInfo FI in DI.GetFiles("ReactionForces*.emd", SearchOption.TopDirectoryOnly)) LoadInternalForces(File.ReadAllText(FI.FullName));
            foreach (FileInfo FI in DI.GetFiles("ShiftedInternalForces*.emd", SearchOption.TopDirectoryOnly)) LoadShiftedInternalForces(File.ReadAllText(FI.FullName));
        }
        /// <summary>
        /// Walks ":Header" records. "Point" sets the place index, "ReactionForces" starts
        /// combination CombiID on that place, and any other header becomes a named sub-combination
        /// of the current one. ID starts at -1, so a force record before the first Point fails on
        /// Places[-1].
        /// </summary>
        private void LoadInternalForces0D(string Data)
        {
            int ID = -1;
            int CombiID = 0;
            int Position, P1 = 0;
            Position = 1;
            while (Position < Data.Length)
            {
                P1 = Position + 1;
                while (Data[Position] != ' ') Position++;
                string Header = Data.Substring(P1, Position - P1);
                switch (Header)
                {
                    case "Point":
                        // Jumps five characters past the space that ends the header, then reads
                        // the integer up to the next space, so the text in between must keep its
                        // width.
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        ID = Convert.ToInt32(Data.Substring(P1, Position - P1)); break;
                    case "ReactionForces":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        CombiID = Convert.ToInt32(Data.Substring(P1, Position - P1));
                        this.Places[ID].InternalForces[CombiID] = this.LoadInternalForces0D(CombiID, Data, ref Position);
                        break;
                    default:
                        // A sub-combination needs its parent combination already read for the same
                        // place and CombiID; its dictionary is created on first use.
                        if (this.Places[ID].InternalForces[CombiID].SubCombi == null) this.Places[ID].InternalForces[CombiID].SubCombi = new Dictionary<string, TInternalForces>();
                        this.Places[ID].InternalForces[CombiID].SubCombi[Header] = this.LoadInternalForces0D(CombiID, Data, ref Position);
                        break;
                }
                while (Position < Data.Length && Data[Position] != ':') Position++;
            }
        }         // LoadInternalForces0D   
        /// <summary>
        /// Each value starts five characters past the space that ended the previous one, so labels
        /// in the file must keep their width; Position is left on the space after the last value.
        /// InvariantCulture makes "1.5" parse the same on any machine locale, and the result is a
        /// TInternalForces1D even for 0D points.
        /// </summary>
        private TInternalForces1D LoadInternalForces0D(int ID, string Data, ref int Position)
        {
            IFormatProvider FormatProvider = CultureInfo.InvariantCulture;
            int P1;

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float N = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Vx = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Vy = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Mx = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float My = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Mz = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            return (new TInternalForces1D(ID, N, Vx, Vy, Mx, My, Mz));
        }
        /// <summary>
        /// Same record walk as the 0D parser with "Section" headers; each "InternalForces" record
        /// is followed by a critical flag read 13 characters past the last force value, and only
        /// the exact text "1" marks it critical.
        /// </summary>
        private void LoadInternalForces1D(string Data)
        {
            int ID = -1;
            int CombiID = 0;
            int Position, P1 = 0;
            Position = 1;
            while (Position < Data.Length)
            {
                P1 = Position + 1;
                while (Data[Position] != ' ') Position++;
                string Header = Data.Substring(P1, Position - P1);
                switch (Header)
                {
                    case "Section":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        ID = Convert.ToInt32(Data.Substring(P1, Position - P1)); break;
                    case "InternalForces":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        CombiID = Convert.ToInt32(Data.Substring(P1, Position - P1));
                        TInternalForces1D IF = this.LoadInternalForces1D(CombiID, Data, ref Position);
                        Position += 13;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        string Critical = Data.Substring(P1, Position - P1);
                        IF.IsCritical = Critical == "1";
                        this.Places[ID].InternalForces[CombiID] = IF;
                        break;
                    default:
                        if (this.Places[ID].InternalForces[CombiID].SubCombi == null) this.Places[ID].InternalForces[CombiID].SubCombi = new Dictionary<string, TInternalForces>();
                        this.Places[ID].InternalForces[CombiID].SubCombi[Header] = this.LoadInternalForces1D(CombiID, Data, ref Position);
                        break;
                }
                while (Position < Data.Length && Data[Position] != ':') Position++;
            }
        }         // LoadInternalForces1D   
        /// <summary>
        /// SLS records create no combinations of their own: "InternalForcesSLS" only selects
        /// CombiID, and the "Quasi", "Char" and "Freq" blocks are stored as sub-combinations of the
        /// ULS combination already loaded for that section and CombiID.
        /// </summary>
        private void LoadInternalForces1D_SLS(string Data)
        {
            int ID = -1;
            int CombiID = 0;
            int Position, P1 = 0;
            Position = 1;
            while (Position < Data.Length)
            {
                P1 = Position + 1;
                while (Data[Position] != ' ') Position++;
                string Header = Data.Substring(P1, Position - P1);
                switch (Header)
                {
                    case "Section":
                        Position += 5;
                        P1 = Position;
                        // A Section header at the very end of the text ends parsing instead of
                        // reading past the end.
                        if (Position >= Data.Length) return;  
                        while (Data[Position] != ' ') Position++;
                        ID = Convert.ToInt32(Data.Substring(P1, Position - P1)); break;
                    case "InternalForcesSLS":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        CombiID = Convert.ToInt32(Data.Substring(P1, Position - P1));
                        break;
                    case "Quasi":
                    case "Char":
                    case "Freq":
                        if (this.Places[ID].InternalForces[CombiID].SubCombi == null) this.Places[ID].InternalForces[CombiID].SubCombi = new Dictionary<string, TInternalForces>();
                        TInternalForces1D IF = this.LoadInternalForces1D(CombiID, Data, ref Position);
                        // The combination key starts 12 characters past the last force value and
                        // runs up to the next double quote; it is stored as CombiKey on the
                        // sub-combination.
                        Position += 12;
                        P1 = Position;
                        while (Data[Position] != '\"') Position++;
                        string SLSCombiID = Data.Substring(P1, Position - P1);
                        IF.CombiKey = SLSCombiID;
                        this.Places[ID].InternalForces[CombiID].SubCombi[Header] = IF;
                        break;
                    default:
                        if (this.Places[ID].InternalForces[CombiID].SubCombi == null) this.Places[ID].InternalForces[CombiID].SubCombi = new Dictionary<string, TInternalForces>();
                        this.Places[ID].InternalForces[CombiID].SubCombi[Header] = this.LoadInternalForces1D(CombiID, Data, ref Position);
                        break;
                }
                while (Position < Data.Length && Data[Position] != ':') Position++;
            }
        }         // LoadInternalForces1D_SLS    
        /// <summary>
        /// The first value begins four characters past Position and each later one five characters
        /// past the space ending the previous value; both LoadInternalForces1D and its SLS variant
        /// rely on these offsets. Values use InvariantCulture.
        /// </summary>
        private TInternalForces1D LoadInternalForces1D(int ID, string Data, ref int Position)
        {
            IFormatProvider FormatProvider = CultureInfo.InvariantCulture;
            int P1;

            Position = Position + 4; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float N = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Vx = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Vy = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);
           
            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Mx = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float My = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Mz = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            return (new TInternalForces1D(ID, N, Vx, Vy, Mx, My, Mz));
        }
        /// <summary>
        /// Same record walk as the 1D parser with "Point" headers; forces are read as
        /// TInternalForces2D and the critical flag follows at the same 13-character offset.
        /// </summary>
        private void LoadInternalForces2D(string Data)
        {
            int ID = -1;
            int CombiID = 0;
            int Position, P1 = 0;
            Position = 1;
            while (Position < Data.Length)
            {
                P1 = Position + 1;
                while (Data[Position] != ' ') Position++;
                string Header = Data.Substring(P1, Position - P1);
                switch (Header)
                {
                    case "Point":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        ID = Convert.ToInt32(Data.Substring(P1, Position - P1)); break;
                    case "InternalForces":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        CombiID = Convert.ToInt32(Data.Substring(P1, Position - P1));
                        TInternalForces2D IF = this.LoadInternalForces2D(CombiID, Data, ref Position);
                        Position += 13;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        string Critical = Data.Substring(P1, Position - P1);
                        IF.IsCritical = Critical == "1";
                        this.Places[ID].InternalForces[CombiID] = IF;
                        break;
                    default:
                        if (this.Places[ID].InternalForces[CombiID].SubCombi == null) this.Places[ID].InternalForces[CombiID].SubCombi = new Dictionary<string, TInternalForces>();
                        this.Places[ID].InternalForces[CombiID].SubCombi[Header] = this.LoadInternalForces2D(CombiID, Data, ref Position);
                        break;
                }
                while (Position < Data.Length && Data[Position] != ':') Position++;
            }
        }         // LoadInternalForces2D   
        /// <summary>
        /// 2D counterpart of the 1D SLS walk: "Quasi", "Char" and "Freq" blocks become
        /// sub-combinations of the ULS combination for the same point and CombiID, which must
        /// already exist.
        /// </summary>
        private void LoadInternalForces2D_SLS(string Data)
        {
            int ID = -1;
            int CombiID = 0;
            int Position, P1 = 0;
            Position = 1;
            while (Position < Data.Length)
            {
                P1 = Position + 1;
                while (Data[Position] != ' ') Position++;
                string Header = Data.Substring(P1, Position - P1);
                switch (Header)
                {
                    case "Point":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        ID = Convert.ToInt32(Data.Substring(P1, Position - P1)); break;
                    case "InternalForcesSLS":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        CombiID = Convert.ToInt32(Data.Substring(P1, Position - P1));
                        break;
                    case "Quasi":
                    case "Char":
                    case "Freq":
                        if (this.Places[ID].InternalForces[CombiID].SubCombi == null) this.Places[ID].InternalForces[CombiID].SubCombi = new Dictionary<string, TInternalForces>();
                        TInternalForces2D IF = this.LoadInternalForces2D(CombiID, Data, ref Position);
                        Position += 12;
                        P1 = Position;
                        while (Data[Position] != '\"') Position++;
                        string SLSCombiID = Data.Substring(P1, Position - P1);
                        IF.CombiKey = SLSCombiID;
                        this.Places[ID].InternalForces[CombiID].SubCombi[Header] = IF;
                        break;
                    default:
                        if (this.Places[ID].InternalForces[CombiID].SubCombi == null) this.Places[ID].InternalForces[CombiID].SubCombi = new Dictionary<string, TInternalForces>();
                        this.Places[ID].InternalForces[CombiID].SubCombi[Header] = this.LoadInternalForces2D(CombiID, Data, ref Position);
                        break;
                }
                while (Position < Data.Length && Data[Position] != ':') Position++;
            }
        }         // LoadInternalForces2D_SLS    
        /// <summary>
        /// Reads eight values; the offsets are five characters except six before the third and
        /// sixth values, so labels in 2D force files must keep those widths. Constructor arguments
        /// follow the file order.
        /// </summary>
        private TInternalForces2D LoadInternalForces2D(int ID, string Data, ref int Position)
        {
            IFormatProvider FormatProvider = CultureInfo.InvariantCulture;
            int P1;

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float NEd = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float NEdSE = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 6; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float MEdxx = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float MEdyx = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float MEdxy = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 6; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float MEdyy = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float VEdx = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float VEdy = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            return (new TInternalForces2D(ID, NEd, NEdSE, MEdxx, MEdyx, MEdxy, MEdyy, VEdx, VEdy));
        }
        /// <summary>
        /// Shifted forces go into Places[ID].ShiftedInternalForces, a map separate from
        /// InternalForces, so they need no ULS forces loaded first, only the
        /// "ShiftedInternalForces" record for the same point before its sub-combinations.
        /// </summary>
        private void LoadShiftedInternalForces2D(string Data)
        {
            int ID = -1;
            int CombiID = 0;
            int Position, P1 = 0;
            Position = 1;
            while (Position < Data.Length)
            {
                P1 = Position + 1;
                while (Data[Position] != ' ') Position++;
                string Header = Data.Substring(P1, Position - P1);
                switch (Header)
                {
                    case "Point":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        ID = Convert.ToInt32(Data.Substring(P1, Position - P1)); break;
                    case "ShiftedInternalForces":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        CombiID = Convert.ToInt32(Data.Substring(P1, Position - P1));
                        TShiftedInternalForces2D IF = this.LoadShiftedInternalForces2D(CombiID, Data, ref Position);
                        this.Places[ID].ShiftedInternalForces[CombiID] = IF;
                        break;
                    default:
                        if (this.Places[ID].ShiftedInternalForces[CombiID].SubCombi == null) this.Places[ID].ShiftedInternalForces[CombiID].SubCombi = new Dictionary<string, TShiftedInternalForces>();
                        this.Places[ID].ShiftedInternalForces[CombiID].SubCombi[Header] = this.LoadShiftedInternalForces2D(CombiID, Data, ref Position);
                        break;
                }
                while (Position < Data.Length && Data[Position] != ':') Position++;
            }
        }         // LoadShiftedInternalForces2D   
        /// <summary>
        /// Six values: the four moments at nine-character offsets and the two forces at ten.
        /// </summary>
        private TShiftedInternalForces2D LoadShiftedInternalForces2D(int ID, string Data, ref int Position)
        {
            IFormatProvider FormatProvider = CultureInfo.InvariantCulture;
            int P1;

            Position = Position + 9; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float MEdxx = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 9; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float MEdyx = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 9; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float MEdxy = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 9; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float MEdyy = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 10; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float NEdA = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 10; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float NEdB = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            return (new TShiftedInternalForces2D(ID, MEdxx, MEdyx, MEdxy, MEdyy, NEdA, NEdB));
        }

        /// <summary>
        /// Only 1D members parse deformations; 2D throws NotSupportedException and 0D a plain
        /// Exception. Since LoadFormDir reads every Deformations*.emd in the folder, such a file in
        /// a 0D or 2D member's folder stops the load.
        /// </summary>
        public void LoadDeformations(string Data)
        {
            switch (this.MemberType)
            {
                case eMemberType.Member1D: this.LoadDeformations1D(Data); break;
                case eMemberType.Member2D: this.LoadDeformations2D(Data); break;
                default: throw new Exception("TMember.LoadDeformations - unsupported member type + '" + this.MemberType.ToString() + "' !");
            }
        }

        private void LoadDeformations2D(string Data)
        {
            throw new NotSupportedException("Deformation2D is not supported yet.");
        }

        private void LoadDeformations(DirectoryInfo DI)
        {
            foreach (FileInfo FI in DI.GetFiles("Deformations*.emd", SearchOption.TopDirectoryOnly)) LoadDeformations(File.ReadAllText(FI.FullName));
        }
        /// <summary>
        /// Same record walk as the force parsers with "Section" and "Deformations" headers; any
        /// other header becomes a named entry in SubDefs of the current combination.
        /// </summary>
        private void LoadDeformations1D(string Data)
        {
            int ID = -1;
            int CombiID = 0;
            int Position, P1 = 0;
            Position = 1;
            while (Position < Data.Length)
            {
                P1 = Position + 1;
                while (Data[Position] != ' ') Position++;
                string Header = Data.Substring(P1, Position - P1);
                switch (Header)
                {
                    case "Section":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        ID = Convert.ToInt32(Data.Substring(P1, Position - P1)); break;
                    case "Deformations":
                        Position += 5;
                        P1 = Position;
                        while (Data[Position] != ' ') Position++;
                        CombiID = Convert.ToInt32(Data.Substring(P1, Position - P1));
                        this.Places[ID].Deformations[CombiID] = this.LoadDeformations1D(CombiID, Data, ref Position);
                        break;
                    default:
                        if (this.Places[ID].Deformations[CombiID].SubDefs == null) this.Places[ID].Deformations[CombiID].SubDefs = new Dictionary<string, TDeformation>();
                        this.Places[ID].Deformations[CombiID].SubDefs[Header] = this.LoadDeformations1D(CombiID, Data, ref Position);
                        break;
                }
                while (Position < Data.Length && Data[Position] != ':') Position++;
            }
        }         // LoadDeformations1D   
        /// <summary>
        /// Six values: three displacements at five-character offsets and three rotations at six,
        /// all with InvariantCulture.
        /// </summary>
        private TDeformation1D LoadDeformations1D(int ID, string Data, ref int Position)
        {
            IFormatProvider FormatProvider = CultureInfo.InvariantCulture;
            int P1;

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float u = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Uy = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 5; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float Uz = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 6; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float fi_x = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 6; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float fi_y = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            Position = Position + 6; P1 = Position;
            while (Data[Position] != ' ') Position++;
            float fi_z = Convert.ToSingle(Data.Substring(P1, Position - P1), FormatProvider);

            return (new TDeformation1D(ID, u, Uy, Uz, fi_x, fi_y, fi_z));
        }

        /// <summary>
        /// Parses an EMD text block with EMDReader.ReadData and merges the resulting children into
        /// this member; the XML variant below does the same through ReadDataXML.
        /// </summary>
        public void LoadGeneralFromStream(TDataCache DataCache, string DataBlock)
        {
            EMDReader.MergeChilds(this, EMDReader.ReadData(DataCache, this, DataBlock));        // this = TMember
        }

        public void LoadGeneralXMLFromStream(TDataCache DataCache, string DataBlock)
        {
            EMDReader.MergeChilds(this, EMDReader.ReadDataXML(DataCache, this, DataBlock));        // this = TMember
        }
        /// <summary>
        /// Returns quietly when the path is not an existing file, picks the reader by extension
        /// regardless of case, so ".EMD" and ".emd" both work, and throws for any other extension.
        /// </summary>
        public void LoadGeneralFromFile(TDataCache DataCache, string FileName)
        {
            FileInfo FI = new FileInfo(FileName);
            if (!FI.Exists || FI.Attributes == FileAttributes.Directory) return; // atb je navic k Exist, a kombinuje se pomoci OR v "==" vs. "!="
            if (FI.Extension.ToLower() == ".emd") LoadGeneralFromEMD(DataCache, FileName);
            else if (FI.Extension.ToLower() == ".xml") LoadGeneralFromXML(DataCache, FileName);
            else throw new NotSupportedException("not supported file type: " + FI.Extension + "   file: " + FileName);
        }
        public void LoadGeneralFromEMD(TDataCache DataCache, string FileName)
        {
            EMDReader.MergeChilds(this, EMDReader.ReadData(DataCache, this, File.ReadAllText(FileName)));        // this = TMember
        }
        public void LoadGeneralFromXML(TDataCache DataCache, string FileName)
        {
            EMDReader.MergeChilds(this, EMDReader.ReadDataXML(DataCache, this, File.ReadAllText(FileName)));        // this = TMember
        }
        /// <summary>
        /// Reads each top-level .emd file not handled by the other loaders, comparing upper-cased
        /// names so letter case doesn't matter; files are merged onto this member in the order
        /// GetFiles returns them.
        /// </summary>
        private void LoadGeneralFromEMD(TDataCache DataCache, DirectoryInfo DI)
        {
            foreach (FileInfo FI in DI.GetFiles("*.emd", SearchOption.TopDirectoryOnly))
            {
                string FileName = FI.Name.ToUpper();
                if (FileName != "PLACES.EMD" && FileName != "MATERIALS.EMD" &&
                !FileName.StartsWith("INTERNALFORCES") && !FileName.StartsWith("DEFORMATIONS") && !FileName.StartsWith("REACTIONFORCES") && !FileName.StartsWith("SHIFTEDINTERNALFORCES") && !FileName.StartsWith("SLSINTERNALFORCES"))       // LibItems, Places and Results are not here
                {
                    EMDReader.MergeChilds(this, EMDReader.ReadData(DataCache, this, File.ReadAllText(FI.FullName)));        // this = TMember
                }
            }
        }
        /// <summary>
        /// For example, key "M1" with three places gives "{M1; Places=3}".
        /// </summary>
        public override string ToString()
        {
            string X = "{" + this.Key + "; Places=" + this.Places.Count.ToString() + "}";
            return (X);
        }
    }
}
