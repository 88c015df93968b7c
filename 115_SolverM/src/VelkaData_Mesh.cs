/*
 * Loads the mesh tables of one model from files named after the model in a folder: the macro list
 * (.MTO), 1D, 2D and 3D element connectivity (.E1D, .E2D, .E3D) with their orientation data
 * (.E2DL, .E3DL), release links (.RELMACR) and 0D records (.E1DC), and answers lookups on them.
 * Each loader returns an empty object when its main file is missing, or is zero length while
 * Mlink.IsSymbolic reports false, and rewraps any read failure as an Exception that names the
 * file. Text files are split into whitespace-separated columns per line. Binary files are read as
 * fixed-size records, with the record count taken from the file size. Element ids are 1-based, so
 * element n sits in row n-1, and each macro covers the inclusive id range firstElem..lastElem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM;

using SolverMc;

public partial class VelkaData {
    public partial class Mesh {
        /// <summary>
        /// Macros parsed from the MTO file, one dictionary per dimension, each keyed by the macro
        /// number in column 0.
        /// </summary>
        [Serializable]
        public class Mto {
            public Dictionary<int, Macro1d> macro1d { get; set; } = new Dictionary<int, Macro1d>();
            public Dictionary<int, Macro2d> macro2d { get; set; } = new Dictionary<int, Macro2d>();
            public Dictionary<int, Macro3d> macro3d { get; set; } = new Dictionary<int, Macro3d>();

            // List of 1D elements with hinge (0d) at the beginning or end of element.
            // Only 1D generated macro
            public List<int> elem1dWith0d { get; set; } = new List<int>();

            /// <summary>
            /// Reads the file line by line and chooses a target by the letter in column 5. B or T
            /// builds a Macro1d, C, G or Q builds a Macro2d, D builds a Macro3d, S is skipped, and
            /// any other letter throws. A line with fewer than six columns throws
            /// IndexOutOfRangeException at that lookup, and so does a blank line. Every one of
            /// these exceptions is caught and rewrapped at the end.
            /// </summary>
            public static Mto LoadMto(string folder, string name) {
                var ret = new Mto();
                var f = Path.Combine(folder, name + ".MTO");
                // && binds tighter than ||, so the test reads as missing OR (not symbolic AND zero
                // length); a symbolic link is never treated as empty here.
                if (!File.Exists(f) ||
                    !Mlink.IsSymbolic(f) && new FileInfo(f).Length == 0) {
                    return ret;
                }
                try {
                    using (StreamReader sr = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read))) {
                        string[] stroka;
                        int counter = 0;
                        while (!sr.EndOfStream) {
                            // An empty separator array makes Split break on whitespace, and
                            // RemoveEmptyEntries folds runs of spaces, so column positions count
                            // tokens, not character offsets.
                            stroka = sr.ReadLine().Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                            // 1-based line number, used only in the error message for an unknown
                            // type letter.
                            counter++;
                            // The when true guards are always met, so these labels act as plain
                            // case labels; default may sit before case S because C# does not
                            // depend on case order.
                            switch (stroka[5]) {
                                // 1D
                                case "B" when true:
                                case "T" when true: {
                                    Macro1d m = new Macro1d(stroka);
                                    // For 1D only, a repeated macro number is silently skipped,
                                    // and its hinge elements are not recorded either; the first
                                    // line for a macro wins.
                                    if (!ret.macro1d.ContainsKey(m.macro)) {
                                        ret.macro1d.Add(m.macro, m);
                                        // A hinge at an end of the macro marks the element at that
                                        // end of the range: macro elements 10..15 with both hinge
                                        // ids set add 10 and 15 to elem1dWith0d.
                                        if (m.first0dElem != 0) {
                                            ret.elem1dWith0d.Add(m.firstElem);
                                        }
                                        if (m.last0dElem != 0) {
                                            ret.elem1dWith0d.Add(m.lastElem);
                                        }
                                    }
                                    break;
                                }
                                // 2D
                                case "C" when true:
                                case "G" when true:
                                case "Q" when true: {
                                    Macro2d m = new Macro2d(stroka);
                                    // Dictionary.Add throws on a repeated 2D macro number; the
                                    // catch below turns that into the file error, so the whole
                                    // load fails.
                                    ret.macro2d.Add(m.macro, m);
                                    break;
                                }
                                // 3D
                                case "D" when true: {
                                    Macro3d m = new Macro3d(stroka);
                                    ret.macro3d.Add(m.macro, m);
                                    break;
                                }
                                default:
                                    throw new Exception("Wrong line \"" + counter.ToString() + "\" in file" + f + "!");
                                case "S" when true:
                                    break;
                            } // END SWITCH                        
                        } // END WHILE
                    } // USING STREAM READER
                } catch (Exception e) {
                    // The original exception text is kept in the message, so a format error, a
                    // missing column or a duplicate key still shows its cause together with the
                    // path.
                    throw new Exception("Unable to read file " + f + "\n" + e.ToString() + "\n");
                }
                return ret;
            }

            [Serializable()]
            public class Macro1d {
                public int macro { get; set; }
                public int member { get; set; }
                public int line { get; set; }
                public int firstElem { get; set; }
                public int lastElem { get; set; }
                public bool pipfas { get; set; }
                public int first0dElem { get; set; }
                public int last0dElem { get; set; }

                private Macro1d() {
                }

                /// <summary>
                /// Columns 0 to 4 must parse as integers; Convert.ToInt32 throws FormatException
                /// otherwise. Columns 6, 7 and 8 are read only when present, so a six-column line
                /// leaves pipfas false and both hinge ids 0.
                /// </summary>
                public Macro1d(string[] inputMtoLine) {
                    int noOfItems = inputMtoLine.Length;
                    if (noOfItems < 6 || (inputMtoLine[5] != "B" && inputMtoLine[5] != "T")) {
                        throw new Exception("Wrong MTO file format " + inputMtoLine.ToString());
                    }

                    this.macro = Convert.ToInt32(inputMtoLine[0]);
                    this.member = Convert.ToInt32(inputMtoLine[1]);
                    this.line = Convert.ToInt32(inputMtoLine[2]);
                    this.firstElem = Convert.ToInt32(inputMtoLine[3]);
                    this.lastElem = Convert.ToInt32(inputMtoLine[4]);

                    if (noOfItems > 6) {
                        // Only the exact token "1" sets the flag; "0", "true" or any other text
                        // leaves it false.
                        this.pipfas = inputMtoLine[6] == "1" ;
                    }

                    if (noOfItems > 7) {
                        // A negative first hinge id is clamped to 0, which means no hinge at the
                        // start.
                        this.first0dElem = Convert.ToInt32(inputMtoLine[7]);
                        if(this.first0dElem < 0) this.first0dElem = 0;
                    }
                    if (noOfItems > 8) {
                        this.last0dElem = Convert.ToInt32(inputMtoLine[8]);
                        // The end hinge is normalised to the same hinge ids as the start when the
                        // first is read: "5 5" gives first 5 and last 0, while "-3 -3" gives first
                        // 0 and then last 3, because the equality test needs a positive value and
                        // the negation follows it.
                        if (this.last0dElem > 0 && this.first0dElem == this.last0dElem) {
                            this.last0dElem = 0;
                        }
                        if (this.last0dElem < 0) {
                            this.last0dElem = -this.last0dElem;
                        }
                    }
                }

                /// <summary>
                /// Lists the inclusive range: firstElem 4, lastElem 7 gives 4, 5, 6, 7. When
                /// lastElem is firstElem-1 the list is empty; a lower lastElem gives a negative
                /// capacity, which makes the List constructor throw ArgumentOutOfRangeException.
                /// </summary>
                public List<int> GetElements() {
                    int noOfElements = this.lastElem - this.firstElem + 1;
                    List<int> ret = new List<int>(noOfElements);
                    for (int i = 0; i < noOfElements; i++) {
                        ret.Add(this.firstElem + i);
                    }
                    return ret;
                }

                /// <summary>
                /// After the constructor both hinge ids are zero or positive, so this matches the
                /// != 0 tests in LoadMto and GetMacro1dElems unless a setter stores a negative
                /// value.
                /// </summary>
                public bool Has0dElems() {
                    return first0dElem > 0 || last0dElem > 0;
                }
            }

            [Serializable]
            public class Macro2d {
                /// <summary>
                /// Set from the letter in column 5: C gives column, G gives planar, Q gives
                /// non_planar.
                /// </summary>
                public enum GeometryType {
                    planar,
                    non_planar,
                    column
                }

                public int macro { get; set; }
                public int start_member { get; set; }
                public int end_member { get; set; }
                public int firstElem { get; set; }
                public int lastElem { get; set; }
                /// <summary>
                /// Stays null for any letter other than C, G or Q.
                /// </summary>
                public GeometryType? geometry_type { get; private set; }
                public int angle { get; set; }
                public int first1dElem { get; set; }
                public int last1dElem { get; set; }

                private Macro2d() {
                }
                public Macro2d(string[] inputMtoLine) {
                    int noOfItems = inputMtoLine.Length;
                    this.macro = Convert.ToInt32(inputMtoLine[0]);
                    this.start_member = Convert.ToInt32(inputMtoLine[1]);
                    this.end_member = Convert.ToInt32(inputMtoLine[2]);
                    this.firstElem = Convert.ToInt32(inputMtoLine[3]);
                    this.lastElem = Convert.ToInt32(inputMtoLine[4]);

                    switch (inputMtoLine[5]) {
                        case "C":
                            geometry_type = Macro2d.GeometryType.column;
                            break;
                        case "G":
                            geometry_type = Macro2d.GeometryType.planar;
                            break;
                        case "Q":
                            geometry_type = Macro2d.GeometryType.non_planar;
                            break;
                        default:
                            break;
                    }

                    // The angle in column 6 is required here, so a 2D line with only six columns
                    // throws IndexOutOfRangeException; Macro3d reads the same column only when it
                    // is present.
                    this.angle = Convert.ToInt32(inputMtoLine[6]);

                    if (noOfItems > 7) {
                        this.first1dElem = Convert.ToInt32(inputMtoLine[7]);
                    }
                    if (noOfItems > 8) {
                        this.last1dElem = Convert.ToInt32(inputMtoLine[8]);
                    }
                }


                public List<int> GetElements() {
                    int noOfElements = this.lastElem - this.firstElem + 1;
                    List<int> ret = new List<int>(noOfElements);
                    for (int i = 0; i < noOfElements; i++) {
                        ret.Add(this.firstElem + i);
                    }
                    return ret;
                }

                /// <summary>
                /// Size of the inclusive range without building the list: 20..29 gives 10.
                /// </summary>
                public int GetElementsCount() {
                    return this.lastElem - this.firstElem + 1;
                }
            }

            [Serializable]
            public class Macro3d {
                public int macro { get; set; }
                public int start_member { get; set; }
                public int end_member { get; set; }
                public int firstElem { get; set; }
                public int lastElem { get; set; }
                public int angle { get; set; }
                public int first1dElem { get; set; }
                public int last1dElem { get; set; }

                private Macro3d() {
                }
                public Macro3d(string[] inputMtoLine) {
                    int noOfItems = inputMtoLine.Length;
                    this.macro = Convert.ToInt32(inputMtoLine[0]);
                    this.start_member = Convert.ToInt32(inputMtoLine[1]);
                    this.end_member = Convert.ToInt32(inputMtoLine[2]);
                    this.firstElem = Convert.ToInt32(inputMtoLine[3]);
                    this.lastElem = Convert.ToInt32(inputMtoLine[4]);

                    if (noOfItems > 6) {
                        this.angle = Convert.ToInt32(inputMtoLine[6]);
                    }
                    if (noOfItems > 7) {
                        this.first1dElem = Convert.ToInt32(inputMtoLine[7]);
                    }
                    if (noOfItems > 8) {
                        this.last1dElem = Convert.ToInt32(inputMtoLine[8]);
                    }
                }

                public List<int> GetElements() {
                    int noOfElements = this.lastElem - this.firstElem + 1;
                    List<int> ret = new List<int>(noOfElements);
                    for (int i = 0; i < noOfElements; i++) {
                        ret.Add(this.firstElem + i);
                    }
                    return ret;
                }

                public int GetElementsCount() {
                    return this.lastElem - this.firstElem + 1;
                }
            }

            /// <summary>
            /// Returns null when no macro has that number.
            /// </summary>
            public Macro1d GetMacro1d(int i) {
                Macro1d ret_val = null;
                this.macro1d.TryGetValue(i, out ret_val);
                return ret_val;
            }


            /// <summary>Ziskej pocet elementu z 1D makra</summary>
            /// <param name="i">cislo makra</param>
            /// <param name="withoutHinges">pokud je true, tak do poctu prvku se nezapocitavaji prvky s hingem</param>
            /// <returns>
            /// Item1 od prvku
            /// Item2 pocet prvku
            /// </returns>
            public (int, int) GetMacro1dElems(int i, bool withoutHinges = false) {
                // A missing macro makes m null, and reading firstElem then throws
                // NullReferenceException. Example: range 10..15 with both hinge ids set returns
                // (10, 6), or (11, 4) when withoutHinges is true.
                Macro1d m = GetMacro1d(i);
                int firstE = m.firstElem;
                int count = m.lastElem - firstE + 1;
                // Hinge elements occupy the first and/or last position of the range, the same ones
                // LoadMto puts in elem1dWith0d, so removing them shifts the start by one and/or
                // shortens the count.
                if (withoutHinges) {
                    if (m.first0dElem != 0) {
                        firstE++;
                        count--;
                    }
                    if (m.last0dElem != 0) {
                        count--;
                    }
                }
                return (firstE, count);
            }

            /// <summary>
            /// Ziska makro pro element
            /// </summary>
            /// <param name="elem">1D element</param>
            /// <returns>NULL pokud element neexistuje</returns>
            public Macro1d GetMacro1dBy1dElem(int elem) {
                // Linear scan over all 1D macros, stopping at the first whose inclusive range
                // holds elem; returns null when none does.
                Macro1d ret = null;
                foreach (KeyValuePair<int, Macro1d> m in this.macro1d) {
                    if (m.Value.firstElem <= elem && elem <= m.Value.lastElem) {
                        ret = m.Value;
                        break;
                    }
                }
                return ret;
            }

            /// <summary>
            /// Ziskej mnid s radkem v mto souboru
            /// </summary>
            /// <param name="line"></param>
            /// <returns>NULL pro neexistujici line</returns>
            public Macro1d GetMacro1dByLine(int line) {
                // Matches on the line number from column 2 of the MTO line, not on the macro key;
                // the first match is returned, or null.
                Macro1d ret = null;
                foreach (KeyValuePair<int, Macro1d> m in this.macro1d) {
                    if (m.Value.line == line) {
                        ret = m.Value;
                        break;
                    }
                }
                return ret;
            }

            /// <summary>
            /// Returns null when no 2D macro has that number.
            /// </summary>
            public Macro2d GetMacro2d(int i) {
                Macro2d ret_val = null;
                macro2d.TryGetValue(i, out ret_val);
                return ret_val;
            }

            /// <summary>
            /// The same inclusive range scan as GetMacro1dBy1dElem, over the 2D macros.
            /// </summary>
            public Macro2d GetMacro2dBy2dElem(int elem) {
                Macro2d ret = null;
                foreach (KeyValuePair<int, Macro2d> m in this.macro2d) {
                    if (m.Value.firstElem <= elem && elem <= m.Value.lastElem) {
                        ret = m.Value;
                        break;
                    }
                }
                return ret;
            }

            /// <summary>
            /// Returns null when no 3D macro has that number.
            /// </summary>
            public Macro3d GetMacro3d(int i) {
                Macro3d ret_val = null;
                this.macro3d.TryGetValue(i, out ret_val);
                return ret_val;
            }
        }

        [Serializable]
        public class Beams {
            /// <summary>
            /// Number of rows in beam; the lookups below treat element id n as row n-1.
            /// </summary>
            public int count { get; set; }
            // -- [Row, index]  where Row is element no and second index is 0 or 1
            public int[,] beam { get; set; } = new int[0, 0];

            /// <summary>
            /// The file size sets the record count and the loop reads exactly that many pairs.
            /// </summary>
            public static Beams LoadBeams(string folder, string name) {
                var ret = new Beams();
                var f = Path.Combine(folder, name + ".E1D");
                if (!File.Exists(f) ||
                    !Mlink.IsSymbolic(f) && new FileInfo(f).Length == 0) {
                    return ret;
                }

                // For a symbolic link the size comes from Mlink.GetFileSize; otherwise from
                // FileInfo.
                long f_size = Mlink.IsSymbolic(f) ? Mlink.GetFileSize(f) : new FileInfo(f).Length;
                try {
                    using (BinaryReader fs = new BinaryReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read))) {
                        // Integer division drops a trailing partial record: 100 bytes give 12
                        // records, and the last 4 bytes are not read.
                        long noOfElems = f_size / 8;
                        // Convert.ToInt32 throws OverflowException above int.MaxValue records,
                        // which the catch rewraps.
                        ret.count = Convert.ToInt32(noOfElems);
                        ret.beam = new int[noOfElems, 2];
                        for (long i = 0; i < noOfElems; i++) {
                            // BinaryReader reads little-endian Int32 values in file order: the
                            // first node, then the second.
                            ret.beam[i, 0] = fs.ReadInt32();
                            ret.beam[i, 1] = fs.ReadInt32();
                        }
                    }
                } catch (Exception e) {
                    throw new Exception("Unable to read file " + f + "\n" + e.ToString() + "\n");
                }
                return ret;
            }

            /// <summary>
            /// Element 3 reads row 2. An id above count returns an empty list rather than failing;
            /// an id of 0 or less gives a negative row and throws IndexOutOfRangeException.
            /// </summary>
            public List<int> GetNodes(int elemId) {
                List<int> ret = null;
                int i = elemId - 1;
                if (i < count) {
                    ret = new List<int>(2){
                        beam[i, 0],
                        beam[i, 1]
                    };
                } else {
                    ret = new List<int>(0);
                }
                return ret;
            }

            /// <summary>Get directly node ID from an element. Element counts from 1.</summary>
            /// <param name="elemId">Element Id, counted from 1</param>
            public int GetNode(int elemId, bool second) {
                // Unlike GetNodes there is no bound test, so an id outside 1..count throws
                // IndexOutOfRangeException; second selects column 1 instead of column 0.
                if (!second) {
                    return beam[elemId - 1, 0];
                } else {
                    return beam[elemId - 1, 1];
                }
            }

            /// <summary>
            /// Linear scan over all rows, stopping at the first element that holds the node at
            /// either end.
            /// </summary>
            public bool ContainsNode(int nodeId) {
                bool fnd = false;
                for (int i = 0; i < this.count; i++) {
                    if (this.beam[i, 1] == nodeId || this.beam[i, 0] == nodeId) {
                        fnd = true;
                        break;
                    }
                }
                return fnd;
            }
        }

        [Serializable]
        public class Planes {
            public int count { get; set; }
            public int[,] plane { get; set; } = new int[0, 0];

            /// <summary>
            /// Consecutive doubles from the optional .E2DL file; stays empty when that file is
            /// missing or empty.
            /// </summary>
            public double[] rotation_axis_x { get; set; } = new double[0];

            /// <summary>
            /// Reads the .E2D records first and then the optional .E2DL file. An absent .E2D
            /// returns before the .E2DL is ever looked at.
            /// </summary>
            public static Planes LoadPlanes(string folder, string name) {
                var ret = new Planes();
                var f = Path.Combine(folder, name + ".E2D");
                if (!File.Exists(f) ||
                    !Mlink.IsSymbolic(f) && new FileInfo(f).Length == 0) {
                    return ret;
                }

                long f_size = Mlink.IsSymbolic(f) ? Mlink.GetFileSize(f) : new FileInfo(f).Length;
                try {
                    using (BinaryReader fs = new BinaryReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read))) {
                        long noOfElems = f_size / 16;
                        ret.count = Convert.ToInt32(noOfElems);
                        ret.plane = new int[noOfElems, 4];
                        for (long i = 0; i < noOfElems; i++) {
                            ret.plane[i, 0] = fs.ReadInt32();
                            ret.plane[i, 1] = fs.ReadInt32();
                            ret.plane[i, 2] = fs.ReadInt32();
                            ret.plane[i, 3] = fs.ReadInt32();
                        }
                    }
                } catch (Exception e) {
                    throw new Exception("Unable to read file " + f + "\n" + e.ToString() + "\n");
                }
                
                // SOUBOR normal k rovinam
                f = Path.Combine(folder, name + ".E2DL");
                // For the .E2DL file there is no symbolic-link case: the size always comes from
                // FileInfo, and a zero length skips the read.
                if (!File.Exists(f) || new FileInfo(f).Length == 0) {
                    return ret;
                }

                f_size = new System.IO.FileInfo(f).Length;
                try {
                    using (BinaryReader fs = new BinaryReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read))) {
                        // 8 bytes per double, so 24 bytes give three values.
                        long noOfElems = f_size / 8;
                        ret.rotation_axis_x = new double[noOfElems];
                        for (long i = 0; i < noOfElems; i++) {
                            ret.rotation_axis_x[i] = fs.ReadDouble();
                        }
                    }
                } catch (Exception e) {
                    throw new Exception("Unable to read file " + f + "\n" + e.ToString() + "\n");
                }
                return ret;
            }

            /// <summary>
            /// Nodes [5, 6, 7, 7] return [5, 6, 7], because equal third and fourth nodes mark a
            /// triangle; otherwise all four are returned. An id above count gives an empty list.
            /// </summary>
            public List<int> GetNodes(int elemId) {
                List<int> ret;
                int i = elemId - 1;
                if (i < count) {
                    if (plane[i, 2] == plane[i, 3]) {
                        ret = new List<int>(){
                            plane[i, 0],
                            plane[i, 1],
                            plane[i, 2]
                        };
                    } else {
                        ret = new List<int>(){
                            plane[i, 0],
                            plane[i, 1],
                            plane[i, 2],
                            plane[i, 3]
                        };
                    }
                } else {
                    ret = new List<int>();
                }
                return ret;
            }

            /// <summary>
            /// Returns 3 for a triangle and 4 otherwise; there is no bound test, so an id outside
            /// 1..count throws IndexOutOfRangeException.
            /// </summary>
            public int NumberNodeElement(int elem_id) {
                int numNode = 4;
                int i = elem_id - 1;
                if (plane[i, 2] == plane[i, 3]) {
                    numNode = 3;
                }
                return numNode;
            }

            /// <summary>
            /// Linear scan, stopping at the first element that uses the node in any of its four
            /// columns.
            /// </summary>
            public bool ContainsNode(int nodeId) {
                bool fnd = false;
                for (int i = 0; i < this.count; i++) {
                    if (plane[i, 0] == nodeId || plane[i, 1] == nodeId ||
                        plane[i, 2] == nodeId || plane[i, 3] == nodeId) {
                        fnd = true;
                        break;
                    }
                }
                return fnd;
            }

            /// <summary>
            /// from and to are 1-based and inclusive, and to 0 means up to count. With the defaults
            /// only element 1 is examined. Example: from 3, to 5 checks rows 2 to 4 and returns the
            /// matching ids out of 3, 4, 5. A from of 0 or less indexes a negative row and throws.
            /// </summary>
            public List<int> ElementsContainsNode(int nodeId, int from = 1, int to = 1) {
                if (to == 0) to = this.count;
                List<int> ret = new List<int>();
                for (int i = from - 1; i < to; i++) {
                    if (plane[i, 0] == nodeId || plane[i, 1] == nodeId ||
                        plane[i, 2] == nodeId || plane[i, 3] == nodeId)
                        ret.Add(i + 1);
                }
                return ret;
            }
        }

        [Serializable]
        public class Solids {
            public int count { get; set; }
            public int[,] solid { get; set; } = new int[0, 0];

            // Natoceni hran elementu
            public double[,] cos_axis_x { get; set; } = new double[0, 0];
            /// <summary>
            /// Filled together with cos_axis_x from each 48-byte .E3DL record; both have three
            /// columns per row.
            /// </summary>
            public double[,] cos_axis_y { get; set; } = new double[0, 0];

            /// <summary>
            /// Reads the .E3D records first and then the optional .E3DL file, in the same way as
            /// LoadPlanes.
            /// </summary>
            public static Solids LoadSolids(string folder, string name) {
                var ret = new Solids();
                var f = Path.Combine(folder, name + ".E3D");
                if (!File.Exists(f) ||
                    !Mlink.IsSymbolic(f) && new FileInfo(f).Length == 0) {
                    return ret;
                }

                long f_size = Mlink.IsSymbolic(f) ? Mlink.GetFileSize(f) : new System.IO.FileInfo(f).Length;
                try {
                    using (BinaryReader fs = new BinaryReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read))) {
                        // 8 Int32 values of 4 bytes each make 32 bytes per element; a trailing
                        // partial record is ignored.
                        long noOfElems = f_size / 32;
                        ret.count = Convert.ToInt32(noOfElems);
                        ret.solid = new int[noOfElems, 8];
                        for (long i = 0; i < noOfElems; i++) {
                            ret.solid[i, 0] = fs.ReadInt32();
                            ret.solid[i, 1] = fs.ReadInt32();
                            ret.solid[i, 2] = fs.ReadInt32();
                            ret.solid[i, 3] = fs.ReadInt32();
                            ret.solid[i, 4] = fs.ReadInt32();
                            ret.solid[i, 5] = fs.ReadInt32();
                            ret.solid[i, 6] = fs.ReadInt32();
                            ret.solid[i, 7] = fs.ReadInt32();
                        }
                    }
                } catch (Exception e) {
                    throw new Exception("Unable to read file " + f + "\n" + e.ToString() + "\n");
                }

                // SOUBOR normal k rovinam
                f = Path.Combine(folder, name + ".E3DL");
                // As with .E2DL, this file is sized by FileInfo only, and a missing or empty file
                // leaves both cosine arrays empty.
                if (!File.Exists(f) || new FileInfo(f).Length == 0) {
                    return ret;
                }

                f_size = new System.IO.FileInfo(f).Length;
                try {
                    using (BinaryReader fs = new BinaryReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read))) {
                        // Each 48-byte record holds six doubles: three x-axis values followed by
                        // three y-axis values.
                        long noOfElems = f_size / 48;
                        ret.cos_axis_x = new double[noOfElems, 3];
                        ret.cos_axis_y = new double[noOfElems, 3];
                        for (long i = 0; i < noOfElems; i++) {
                            ret.cos_axis_x[i, 0] = fs.ReadDouble();
                            ret.cos_axis_x[i, 1] = fs.ReadDouble();
                            ret.cos_axis_x[i, 2] = fs.ReadDouble();

                            ret.cos_axis_y[i, 0] = fs.ReadDouble();
                            ret.cos_axis_y[i, 1] = fs.ReadDouble();
                            ret.cos_axis_y[i, 2] = fs.ReadDouble();
                        }
                    }
                } catch (Exception e) {
                    throw new Exception("Unable to read file " + f + "\n" + e.ToString() + "\n");
                }
                return ret;
            }

            /// <summary>
            /// The node count is set by the first equal neighbouring pair from column 3 onward.
            /// [1,2,3,4,4,4,4,4] returns 4 nodes, [1,2,3,4,5,5,5,5] returns 5, a match at columns 5
            /// and 6 returns 6, one at 6 and 7 returns 7, and no match returns all 8. An id above
            /// count gives an empty list.
            /// </summary>
            public List<int> GetNodes(int elemId) {
                List<int> ret;
                int i = elemId - 1;
                if (i < count) {
                    if (solid[i, 3] == solid[i, 4]) {
                        ret = new List<int>(){
                            solid[i, 0],
                            solid[i, 1],
                            solid[i, 2],
                            solid[i, 3]
                        };
                    } else if (solid[i, 4] == solid[i, 5]) {
                        ret = new List<int>(){
                            solid[i, 0],
                            solid[i, 1],
                            solid[i, 2],
                            solid[i, 3],
                            solid[i, 4]
                        };
                    } else if (solid[i, 5] == solid[i, 6]) {
                        ret = new List<int>(){
                            solid[i, 0],
                            solid[i, 1],
                            solid[i, 2],
                            solid[i, 3],
                            solid[i, 4],
                            solid[i, 5]
                        };
                    } else if (solid[i, 6] == solid[i, 7]) {
                        ret = new List<int>(){
                            solid[i, 0],
                            solid[i, 1],
                            solid[i, 2],
                            solid[i, 3],
                            solid[i, 4],
                            solid[i, 5],
                            solid[i, 6]
                        };
                    } else {
                        ret = new List<int>(){
                            solid[i, 0],
                            solid[i, 1],
                            solid[i, 2],
                            solid[i, 3],
                            solid[i, 4],
                            solid[i, 5],
                            solid[i, 6],
                            solid[i, 7]
                        };
                    }
                } else {
                    ret = new List<int>();
                }
                return ret;
            }

            /// <summary>
            /// Linear scan over all eight columns of each row, stopping at the first match.
            /// </summary>
            public bool ContainsNode(int nodeId) {
                bool fnd = false;
                for (int i = 0; i < this.count; i++) {
                    if (solid[i, 0] == nodeId || solid[i, 1] == nodeId ||
                        solid[i, 2] == nodeId || solid[i, 3] == nodeId ||
                        solid[i, 4] == nodeId || solid[i, 5] == nodeId ||
                        solid[i, 6] == nodeId || solid[i, 7] == nodeId) {
                        fnd = true;
                        break;
                    }
                }
                return fnd;
            }

            /// <summary>
            /// Scans every element, unlike ElementsContainsNode on Planes which takes a range, and
            /// returns 1-based ids in ascending order.
            /// </summary>
            public List<int> ElementsContainsNode(int nodeId) {
                List<int> ret = new List<int>();
                for (int i = 0; i < this.count; i++) {
                    if (solid[i, 0] == nodeId || solid[i, 1] == nodeId ||
                        solid[i, 2] == nodeId || solid[i, 3] == nodeId ||
                        solid[i, 4] == nodeId || solid[i, 5] == nodeId ||
                        solid[i, 6] == nodeId || solid[i, 7] == nodeId) {
                        ret.Add(i + 1);
                    }
                }
                return ret;
            }
        }
        

        [Serializable]
        public class RelmacrTable {
            // 0 master line, 1 macro, 2 member
            // jen k 1d vybranym z SPS
            public Dictionary<int, int> release_0d { get; private set; } = new Dictionary<int, int>();
            // key = cislo makra, value = cislo prvku s hinge
            public Dictionary<int, int> release_0d_macro { get; private set; } = new Dictionary<int, int>();
            /// <summary>
            /// Filled from type-2 lines, with column 1 as the key and column 2 as the value.
            /// </summary>
            public Dictionary<int, int> release_1d { get; private set; } = new Dictionary<int, int>();
            public Dictionary<int, int> release_2d { get; private set; } = new Dictionary<int, int>();

            /// <summary>
            /// Each line needs at least three integer columns: a type, then cs and cm. Type 1 fills
            /// release_0d and also its inverse release_0d_macro, type 2 fills release_1d and type 3
            /// fills release_2d. Any other type, including the 4 written by AddDataToRelMacr, is
            /// skipped. A repeated key throws, and the catch rewraps it.
            /// </summary>
            public static RelmacrTable LoadRelmacr(string folder, string name) {
                var ret = new RelmacrTable();
                var f = Path.Combine(folder, name + ".RELMACR");
                if (!File.Exists(f) ||
                    !Mlink.IsSymbolic(f) && new FileInfo(f).Length == 0) {
                    return ret;
                }
                try {
                    using (StreamReader sr = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read))) {
                        while (!sr.EndOfStream) {
                            string[] stroka = sr.ReadLine().Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                            int typ = Convert.ToInt32(stroka[0]);
                            int cs = Convert.ToInt32(stroka[1]);
                            int cm = Convert.ToInt32(stroka[2]);
                            switch (typ) {
                                // 0d
                                case 1: ret.release_0d.Add(cs, cm); ret.release_0d_macro.Add(cm, cs); break;
                                // 1d
                                case 2: ret.release_1d.Add(cs, cm); break;
                                // 2d
                                case 3: ret.release_2d.Add(cs, cm); break;
                            }
                        }
                    }
                } catch (Exception e) {
                    throw new Exception("Unable to read file " + f + "\n" + e.ToString() + "\n");
                }
                return ret;
            }

            /// <summary>
            /// Doplní údaje o 2D typu typu 'kontakt = solid mezi sebou'.
            /// z paru 'kontakt=solid mezi sebou' udělá tři záznamy, tzn. musí se zvětšit počet záznamů.
            /// Pro MHK - knihovna hned načže tyto data z datového modelu, kde se udělaji tři jeden pred zuknutim
            /// MDL - RELMACR se musí upravit, aby tam bylo co je v ND modelu.
            /// </summary>
            /// <param name="folder"></param>
            /// <param name="name"></param>
            /// <param name="vd"></param>
            public static void AddDataToRelMacr(string folder, string name, VelkaData vd) {
                // Does nothing unless at least one contact is a ContactSolidBySurfaces. For each
                // one it appends a line of type 4, the contact id and its solid's id, each
                // right-aligned in 10 characters; id 12 with solid 3 writes "         4        12
                // 3".
                if (vd.contacts.contact_solid.Any(x => x is ContactSolidBySurfaces)) {
                    string f = Path.Combine(folder, name + ".RELMACR");
                    // An existing non-empty file is opened as it is; a missing or empty one uses
                    // OpenOrCreate, so a missing file gets created.
                    FileMode fm = FileMode.Open;
                    if (!File.Exists(f) ||
                        !Mlink.IsSymbolic(f) && new FileInfo(f).Length == 0) {
                        fm = FileMode.OpenOrCreate;
                    }

                    try {
                        using (StreamWriter sw = new StreamWriter(new FileStream(f, fm, FileAccess.Write, FileShare.Read))) {
                            int begWithOffset = 4;
                            // The writer moves to the end before writing; without this,
                            // FileMode.Open starts at offset 0 and would overwrite the existing
                            // lines.
                            sw.BaseStream.Seek(0, SeekOrigin.End);
                            foreach (Contact_solid c in vd.contacts.contact_solid) {
                                if (c is ContactSolidBySurfaces cc) {
                                    int masterMacro = cc.id;
                                    int slaveMacro = cc.solid.id;
                                    sw.WriteLine($"{begWithOffset, 10}{masterMacro, 10}{slaveMacro, 10}");
                                }
                            }
                        }
                    } catch (Exception e) {
                        throw new Exception("Unable to work with file " + f + "\n" + e.ToString() + "\n");
                    }
                }
            }

        }

        [Serializable]
        public partial class E1dc {
            /// <summary>
            /// Each dictionary maps the 1-based record number in the .E1DC file to its record;
            /// which dictionary receives a record depends on the type in its first Int32.
            /// </summary>
            public Dictionary<int, E1dcData> elements_0d_member = new Dictionary<int, E1dcData>();
            public Dictionary<int, E1dcData> elements_0d_surface = new Dictionary<int, E1dcData>();
            public Dictionary<int, E1dcData> elements_0d_solid = new Dictionary<int, E1dcData>();
            public Dictionary<int, E1dcData> elements_0d_solid_contactr = new Dictionary<int, E1dcData>();

            [Serializable]
            public partial class E1dcData {
                public int id { get; private set; }
                public int type { get; private set; }
                public int from { get; private set; }
                public int to { get; private set; }
                public double sberna { get; private set; }
            }

            /// <summary>
            /// The whole file is read into memory by Functions.ReadBinaryFile and cut into 68-byte
            /// records. The first Int32 of each record picks the dictionary, and E1dcData is built
            /// from a pointer to that record's bytes. An unknown type throws and is rewrapped with
            /// the file name.
            /// </summary>
            public unsafe static E1dc LoadE1dc(string folder, string name) {
                var ret = new E1dc();
                var f = Path.Combine(folder, name + ".E1DC");
                if (!File.Exists(f) ||
                    !Mlink.IsSymbolic(f) && new FileInfo(f).Length == 0) {
                    return ret;
                }

                // Determine number of 0d and its types with master mesh node id
                try {
                    using(StreamReader sr = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read))) {
                        // Whole file to byte array and process as structure
                        byte[] data = Functions.ReadBinaryFile(f);
                        if (data.Length > 0) {
                            int size = 68;
                            // A trailing partial record is dropped: 140 bytes give 2 records, with
                            // 4 bytes left over.
                            int N = data.Length / size;
                            // fixed pins the array so that p + i * size stays valid while each
                            // E1dcData constructor reads its record.
                            fixed(byte* p = &data[0]) {
                                for (int i = 0; i < N; i++) {
                                    int no = i + 1;  // 1 based element number
                                    // BitConverter reads in the machine's byte order, at offset i
                                    // * 68, the start of record i.
                                    int typ = BitConverter.ToInt32(data, i * size);
                                    switch (typ) {
                                        //typ
                                        // prvek 0D, nahrazen 1D elementem
                                        case (int)EHingeType._1D:   // 1
                                            // Keys come from the loop index, so they are unique
                                            // and Add cannot hit a duplicate.
                                            ret.elements_0d_member.Add(no, new E1dcData(no, p + i * size));
                                            break;
                                        // prvek 0D, reprezentace vázanosti mezi plocích
                                        case (int)EHingeType._2D:
                                        case (int)EHingeType._2D_3D: // -2
                                            ret.elements_0d_surface.Add(no, new E1dcData(no, p + i * size));
                                            break;

                                        case (int)EHingeType._3D:
                                        case (int)EHingeType._2D_3D_3D: // -3
                                            ret.elements_0d_solid.Add(no, new E1dcData(no, p + i * size));
                                            break;

                                        case (int)EHingeType.CONTACTR: // 4
                                            ret.elements_0d_solid_contactr.Add(no, new E1dcData(no, p + i * size));
                                            break;

                                        default:
                                            throw new Exception("Unknown 0d type: " + typ.ToString() + "\n in file E1DC\n");
                                    } // zkoumej typ 0d
                                } // projdi vsechny elementy 0d v poli
                            } // unsafe fixed pin
                        }
                    }
                } catch (Exception e) {
                    throw new Exception("Unable to read file " + f + "\n" + e.ToString() + "\n");
                }
                return ret;
            }

            /// <summary>
            /// Total 0D records across the four dictionaries, which equals the number of records
            /// loaded, since each record goes to exactly one of them.
            /// </summary>
            public long GetTotalCount() {
                return elements_0d_member.Count + elements_0d_surface.Count + elements_0d_solid.Count +
                    elements_0d_solid_contactr.Count;
            }

        }

    }
}
