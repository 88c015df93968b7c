using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using static SolverM.VelkaData;
using SolverMc;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class FilPXDS
    {
        /// <summary>
        /// do souboru pro zadani PXDS
        /// </summary>
        public partial class Elements_1D
        {
            /// <summary>
            /// konstruktor
            /// </summary>
            public Elements_1D() { }

            /// <summary>
            /// Ulozi county záznamy body změny vlastností ve sloupy
            /// </summary>
            /// <param name="bw">BinaryWriter</param>
            /// <param name="section_change">Body změny vlastností ve sloupy</param>
            /// <param name="header_array">Pole, které jde vkládat do hlavičky souboru</param>
            public static void Write(BinaryWriter bw, ref int[] header_array, List<((double, double, double, double, double, int), (double, double, double, double, double, int))> section_change )
            {
                // Nothing is written and header slots 244 and 245 stay unchanged when the list is
                // null or empty.
                if (section_change != null && section_change.Count() > 0)
                {
                    // Item5 of each point is held in radians and is written in degrees, e.g. π/2
                    // becomes 90.
                    double rad2fi = 180.0 / Math.PI;

                    long startpos = bw.BaseStream.Position;
                    int count = section_change.Count();
                    // Two zero doubles written as placeholders after each angle. The array is
                    // never filled, so these bytes are always zero.
                    double[] N = new double[2];
                    // Each change point is two halves of the same layout: five doubles, two zero
                    // doubles, the int Item6, then a zero int.
                    for (int i = 0; i < count; i++)
                    {
                        bw.Write(section_change[i].Item1.Item1);
                        bw.Write(section_change[i].Item1.Item2);
                        bw.Write(section_change[i].Item1.Item3);
                        bw.Write(section_change[i].Item1.Item4);
                        bw.Write(section_change[i].Item1.Item5 * rad2fi); // Zadavaji se ve stupnich
                        Functions.Write(bw, N); // Zadavaji se ve stupnich
                        bw.Write(section_change[i].Item1.Item6);
                        bw.Write(0);
                        bw.Write(section_change[i].Item2.Item1);
                        bw.Write(section_change[i].Item2.Item2);
                        bw.Write(section_change[i].Item2.Item3);
                        bw.Write(section_change[i].Item2.Item4);
                        bw.Write(section_change[i].Item2.Item5 * rad2fi);  // Zadavaji se ve stupnich
                        Functions.Write(bw, N); // ve stupnich
                        bw.Write(section_change[i].Item2.Item6);
                        bw.Write(0);
                    }

                    // Fixed header slots receive the absolute start offset and the number of
                    // change-point pairs.
                    header_array[244] = (int)startpos;
                    header_array[245] = count;
                }

            }
            
            /// <summary>
            /// Da ID z tabulky Stiffness na zaklade hodnoty (ziskane z GetHashCode())
            /// </summary>
            /// <param name="element_1D_stiffness"></param>
            /// <param name="value_id">hodnoty (ziskane z GetHashCode()) Stiffnes</param>
            /// <returns></returns>
            public static Stiffness GetStiffnesByValue(Dictionary<Stiffness, int> element_1D_stiffness, int value_id)
            {
                // Reverse lookup by id is a linear scan; when no entry has the id, the default key
                // is null.
                return element_1D_stiffness.FirstOrDefault(x => x.Value == value_id).Key;
            }
            /// <summary>
            /// Da ID z tabulky Eccentricity na zaklade hodnoty (ziskane z GetHashCode())
            /// </summary>
            /// <param name="element_1D_eccentricity"></param>
            /// <param name="value_id">Ziskane z GetHashCode() Eccentricity</param>
            /// <returns></returns>
            public static Eccentricity GetEccentricityByValue(Dictionary<Eccentricity, int> element_1D_eccentricity, int value_id)
            {
                // Linear scan by id; returns null when the id is not present.
                return element_1D_eccentricity.FirstOrDefault(x => x.Value == value_id).Key;
            }
            /// <summary>
            /// Prida excentricity 1d prvku makroprvku podle excentricit ulozenych ve FileTR
            /// </summary>
            /// <param name="parts"></param>
            /// <param name="elem">makroprvek</param>
            /// <param name="element_1D_eccentricity">tabulka excentricit</param>
            /// <param name="element_1D_eccentricity_type_id">prirazeni cisla prvku k ID excentricity</param>
            /// <param name="element_lenghts"></param>
            /// <param name="rotation"></param>
            /// <param name="fileTR"></param>
            /// <param name="mesh"></param>
            public static void AddEccentricities(List<VelkaData.MemberPart> parts, VelkaData.Mesh.Mto.Macro1d elem, Dictionary<Eccentricity, int> element_1D_eccentricity, Dictionary<int, int> element_1D_eccentricity_type_id, double[] element_lenghts, Rotation1d rotation, FileTR fileTR, VelkaData.Mesh mesh)
            {
                if (parts != null && elem != null)
                {
                    int first_elem_id = elem.firstElem;
                    // Element ids of the macro element are consecutive, so the count is inclusive;
                    // e.g. first 5 and last 8 gives 4 elements.
                    int n = elem.lastElem - first_elem_id + 1;
                    for (int i = 0; i < n; i++)
                    {
                        int elem_id = first_elem_id + i;
                        var ecc_points = fileTR.GetEccOf1dElement(elem_id);
                        if (ecc_points.Item1 != null || ecc_points.Item2 != null)
                        {
                            // A missing end is treated as zero offset, so an eccentricity given at
                            // only one end still forms a full record.
                            if (ecc_points.Item1 == null)
                                ecc_points.Item1 = new double[3];
                            if (ecc_points.Item2 == null)
                                ecc_points.Item2 = new double[3];
                            var ecc = new Eccentricity(ecc_points.Item1, ecc_points.Item2);
                            // All-zero eccentricities are not stored, so elements without an
                            // offset get no table entry.
                            if (ecc.x_1 != 0 || ecc.x_2 != 0 || ecc.y_1 != 0 || ecc.y_2 != 0 || ecc.z_1 != 0 || ecc.z_2 != 0)
                            {
                                int tmp_ecc_id;
                                if (!element_1D_eccentricity.TryGetValue(ecc, out tmp_ecc_id))
                                {
                                    // Ids are one-based and follow insertion order; identical
                                    // eccentricities share an id through the dictionary lookup.
                                    tmp_ecc_id = element_1D_eccentricity.Count + 1;
                                    element_1D_eccentricity.Add(ecc, tmp_ecc_id);
                                }
                                // Add throws if the element id is already assigned, so each
                                // element may be processed only once.
                                element_1D_eccentricity_type_id.Add(elem_id, tmp_ecc_id);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Prida excentricity 1d prvku makroprvku interpolaci excentricit jednotlivych casti prutu
            /// </summary>
            /// <param name="parts">casti prutu</param>
            /// <param name="elem">makroprvek</param>
            /// <param name="e1dc"></param>
            /// <param name="element_1D_eccentricity">tabulka excentricit</param>
            /// <param name="element_1D_eccentricity_type_id">prirazeni cisla prvku k ID excentricity</param>
            /// <param name="element_lenghts">delky 1d prvku makroprvku</param>
            /// <param name="rotation"></param>
            /// <param name="fileTR"></param>
            /// <param name="mesh"></param>
            public static void AddEccentricitiesOld(List<VelkaData.MemberPart> parts, VelkaData.Mesh.Mto.Macro1d elem, List<VelkaData.Mesh.E1dc.E1dcData> e1dc, Dictionary<Eccentricity, int> element_1D_eccentricity, Dictionary<int, int> element_1D_eccentricity_type_id, double[] element_lenghts, Rotation1d rotation, FileTR fileTR, VelkaData.Mesh mesh)
            {
                MacroEccentricities data;
                data.elem = elem;
                data.element_1D_eccentricity = element_1D_eccentricity;
                data.element_1D_eccentricity_type_id = element_1D_eccentricity_type_id;
                if (parts != null && data.elem != null)
                {
                    int count = parts.Count;
                    int j = 0;
                    // Part distances are fractions of the member, scaled by the summed element
                    // lengths; e.g. 0.25 to 0.75 of 8.0 gives 4.0.
                    double total_lenght = element_lenghts.Sum();
                    for (int i = 0; i < count; i++)
                    {
                        double part_lenght = (parts[i].end_distance - parts[i].start_distance) * total_lenght;
                        if (parts[i].start_ecc != null && parts[i].end_ecc != null)
                        {
                            double[] start_ecc = Functions.CopyArray(parts[i].start_ecc.ecc);
                            double[] end_ecc = Functions.CopyArray(parts[i].end_ecc.ecc);
                            // For a local system, the stored eccentricity of the element starting
                            // at the part's start node replaces the part value, when one exists.
                            if (parts[i].start_ecc.coordinateSystem == MemberEccentricity.CoordinateSystem.Local)
                            {
                                for (int k = data.elem.firstElem; k < data.elem.lastElem + 1; k++)
                                {
                                    if (mesh.elem1d.beam[k - 1, 0] == parts[i].start_node)
                                    {
                                        double[] ecc = fileTR.GetEccOf1dElement(k).Item1;
                                        if (ecc != null)
                                            start_ecc = ecc;
                                        break;
                                    }
                                }
                            }
                            // Same for the end, matched by the element's second node and taking
                            // the end eccentricity.
                            if (parts[i].end_ecc.coordinateSystem == MemberEccentricity.CoordinateSystem.Local)
                            {
                                for (int k = data.elem.firstElem; k < data.elem.lastElem + 1; k++)
                                {
                                    if (mesh.elem1d.beam[k - 1, 1] == parts[i].end_node)
                                    {
                                        double[] ecc = fileTR.GetEccOf1dElement(k).Item2;
                                        if (ecc != null)
                                            end_ecc = ecc;
                                        break;
                                    }
                                }
                            }
                            // The element counter j is shared across parts, so each part continues
                            // from where the previous one stopped; parts must be in order along
                            // the member.
                            AddPartEccentricities(ref j, start_ecc, end_ecc, part_lenght, element_lenghts, data.elem.firstElem, parts[i].start_ecc.hingeLocation, parts[i].end_ecc.hingeLocation, ref data);
                        }
                    }
                }
            }
            /// <summary>
            /// struktura 1d prvku
            /// </summary>
            public partial class Stiffness
            {
                /// <summary>
                /// typ prvku:
                ///     1 - Obecný prostorový prut.
                ///     2 - Prutový prvek typu pruh.
                ///     3 - Prutový prvek typu sloup.
                ///     4 - Prutový prvek typu hurda.
                ///     5 - Prutový prvek typu difuzni_tyc.
                /// </summary>
                public int member_type { get; private set; }
                /// <summary>
                /// fyzikalni nelinearita:
                /// hodnota 0 → pruzny materiál (v kazdem (i nelinearním) kroku se jedná o lineární problém),
                /// hodnota 2 → ideálně elastická materiálová charakteristika v tahu (tlakové síly nos
                /// ník nepřenáší),
                /// hodnota 5 → plastický pracovní diagram. 
                /// </summary>
                public int physical_nonlinearity { get; private set; }
                /// <summary>
                /// Cislo nelinearniho ulozeni prurezu:
                /// hodnota 0 → žádné nelineární uložení prurezu
                /// </summary>
                public int nonlinear_section_number { get; private set; }
                /// <summary>
                /// reserve_int
                /// </summary>
                public int reserve_int{ get; private set; }
                /// <summary>
                /// plocha prurezu
                /// </summary>
                public double A{ get; private set; }
                /// <summary>
                /// tuhost prvku v osovem tahu
                /// </summary>
                public double EAx{ get; private set; }
                /// <summary>
                /// smykova tuhost prusezu v rovine xz
                /// </summary>
                public double GAy{ get; private set; }
                /// <summary>
                /// smykova tuhost prusezu v rovine xy
                /// </summary>
                public double GAz{ get; private set; }
                /// <summary>
                /// tuhost prvku v krouceni
                /// </summary>
                public double GIx{ get; private set; }
                /// <summary>
                /// tuhost prvku v ohybu okolo osy y
                /// </summary>
                public double EIy{ get; private set; }
                /// <summary>
                ///  tuhost prvku v ohybu okolo osy z
                /// </summary>
                public double EIz{ get; private set; }
                /// <summary>
                /// Documented only by name; copied unchanged by the copying constructor.
                /// </summary>
                public double EIOmega{ get; private set; }
                public double ESy { get; private set; }
                public double ESz{ get; private set; }
                public double EDyz { get; private set; }
                /// <summary>
                /// parameter ovlivnujici vzpěrnou pevnost Alfa,min<Alfa<1
                /// </summary>
                public double Alfa12 { get; private set; }
                /// <summary>
                /// konstanty vzpěrné pevnosti c1<c2 
                /// </summary>
                public double Coef1 { get; private set; }
                /// <summary>
                /// konstanty vzpěrné pevnosti c1<c2 
                /// </summary>
                public double Coef2 { get; private set; }
                /// <summary>
                /// modul pružnosti v tahu
                /// </summary>
                public double E { get; private set; }
                /// <summary>
                /// Poissonovo číslo
                /// </summary>
                public double Mi { get; private set; }
                /// <summary>
                /// modul pružnosti ve smyku
                /// </summary>
                public double G { get; private set; }
                /// <summary>
                /// souciniter teplotni roztaznosti
                /// </summary>
                public double AlfaT { get; private set; }
                /// <summary>
                /// rozdil teplot
                /// </summary>
                public double T { get; private set; }
                /// <summary>
                /// NaN is the default, so an unset temperature difference can be told apart from
                /// zero.
                /// </summary>
                public double delta_T_y { get; private set; } = double.NaN;
                public double delta_T_z { get; private set; } = double.NaN;
                /// <summary>
                /// redukce tloušťky
                /// </summary>
                public double Reduct { get; private set; }
                /// <summary>
                /// pomer momentu setrvacnosti
                /// </summary>
                public double PomerI { get; private set; }
                /// <summary>
                /// smyková konstanta - daná tvarem průřezu
                /// </summary>
                public double ys { get; private set; }
                /// <summary>
                /// smyková konstanta - daná tvarem průřezu
                /// </summary>
                public double zs { get; private set; }
                /// <summary>
                /// Copied unchanged by the copying constructor.
                /// </summary>
                public double Iyr { get; private set; }
                public double Izr { get; private set; }
                public double Ior { get; private set; }
                public double reserve_double { get; private set; }
                public double Kxx_heat { get; private set; }
                public double Kxx_fluid { get; private set; }
                public double diffusion_coefficient { get; private set; }
                /// <summary>
                /// A 32-bit flag set that the copying constructor does not copy; copies start with
                /// all bits cleared.
                /// </summary>
                public System.Collections.BitArray set { get; private set; } = new System.Collections.BitArray(32);

                /// <summary>
                /// VelkaData.Sections.VSectionOnLine
                /// </summary>
                public List<(int, int, int, VelkaData.Sections.PhysicalProperties)> physical_properties { get; private set; } = new();
                /// <summary>
                /// konstruktor
                /// </summary>
                public Stiffness() { }
                /// <summary>
                /// konstruktor
                /// </summary>
                public Stiffness(bool empty_stiff)
                {
                    // Placeholder stiffness with fixed nonzero values; the bool argument is not
                    // read.
                    this.E = 1000000;
                    this.Mi = 0.2;
                    this.G = 100000;
                    this.AlfaT = 0.000001;
                    this.T = 0;
                    this.A = 100000;
                    this.EAx = 1000000;
                    this.GAy = 1000000;
                    this.GAz = 1000000;
                    this.GIx = 1000000;
                    this.EIy = 1000000;
                    this.EIz = 1000000;
                }

                public static Stiffness GetRelease0dStiffness()
                {
                    // Record for 0D releases: only type 8 and nonlinearity 5 are set, all
                    // stiffness values stay zero.
                    return new Stiffness { member_type = 8, physical_nonlinearity = 5 };
                }

                /// <summary>
                /// konstruktor
                /// </summary>
                /// <param name="member_type"></param>
                /// <param name="physical_nonlinearity"></param>
                /// <param name="nonlinear_section_number"></param>
                /// <param name="stiff"></param>
                public Stiffness(int member_type, int physical_nonlinearity, int nonlinear_section_number, Stiffness stiff)
                {
                    this.member_type = member_type;
                    this.physical_nonlinearity = physical_nonlinearity;
                    this.nonlinear_section_number = nonlinear_section_number;
                    this.reserve_int = 0;
                    this.A = stiff.A;
                    this.EAx = stiff.EAx;
                    this.GAy = stiff.GAy;
                    this.GAz = stiff.GAz;
                    this.GIx = stiff.GIx;
                    this.EIy = stiff.EIy;
                    this.EIz = stiff.EIz;
                    this.EIOmega = stiff.EIOmega;
                    this.ESy = stiff.ESy;
                    this.ESz = stiff.ESz;
                    this.EDyz = stiff.EDyz;
                    this.Alfa12 = stiff.Alfa12;
                    this.Coef1 = stiff.Coef1;
                    this.Coef2 = stiff.Coef2;
                    this.E = stiff.E;
                    this.Mi = stiff.Mi;
                    this.G = stiff.G;
                    this.AlfaT = stiff.AlfaT;
                    this.T = stiff.T;
                    this.Reduct = stiff.Reduct;
                    this.PomerI = stiff.PomerI;
                    this.ys = stiff.ys;
                    this.zs = stiff.zs;
                    this.Iyr = stiff.Iyr;
                    this.Izr = stiff.Izr;
                    this.Ior = stiff.Ior;
                    this.delta_T_y = stiff.delta_T_y;
                    this.delta_T_z = stiff.delta_T_z;
                    // The list of physical properties is shared with the source, not duplicated,
                    // so changes to one affect both.
                    this.physical_properties = stiff.physical_properties;
                    // Reserve fields are always written as zero, whatever the source holds.
                    this.reserve_double = 0.0;
                    this.Kxx_heat = stiff.Kxx_heat;
                    this.Kxx_fluid = stiff.Kxx_fluid;
                    this.diffusion_coefficient = stiff.diffusion_coefficient;
                }

            }

            /// <summary>
            /// Zda se ma u excentricity uvazovat kloub v puvodni poloze
            /// </summary>
            internal static bool IsHingeAtOriginal(VelkaData.MemberEccentricity.HingeLocation hingeLocation)
            {
                // Only Original, or any unlisted value, returns true; None and OnEccentricity
                // return false.
                bool result = true;
                switch (hingeLocation)
                {
                    case VelkaData.MemberEccentricity.HingeLocation.None:
                        result = false;
                        break;
                    case VelkaData.MemberEccentricity.HingeLocation.OnEccentricity:
                        result = false;
                        break;
                    case VelkaData.MemberEccentricity.HingeLocation.Original:
                        break;
                    default:
                        break;
                }
                return result;
            }
            /// <summary>
            /// Get rotace prvku
            /// </summary>
            /// <param name="rotation">Smer rotace</param>
            /// <param name="elem_id">preferuji zachovat z duvodu debugovani pri chybe neuspeje ziskani bodu excentricyty</param>
            /// <param name="mesh"></param>
            /// <returns></returns>
            public static Rotation GetRotation(Rotation1d rotation, int elem_id, VelkaData.Mesh mesh)
            {
                Rotation x = null;
                if (rotation is RotationByAngle)
                {
                    x = new Rotation(Rotation.rotation_type.ALFA, (rotation as RotationByAngle).angle);

                }
                else if (rotation is RotationByNode)
                {
                    // The reference point is the first node of the element.
                    double[] points1 = mesh.GetNodeCoordinate(mesh.GetElem1dNodes(elem_id).Item1, true);
                    Rotation.rotation_type rt;
                    switch ((rotation as RotationByNode).axis)
                    {
                        case VelkaData.direction.y:
                            rt = Rotation.rotation_type.AXIS_Y;
                            break;
                        case VelkaData.direction.z:
                            rt = Rotation.rotation_type.AXIS_Z;
                            break;
                        default:
                            // Only y and z axes are accepted; any other direction throws.
                            throw new Exception("Unposible direction \"" + (rotation as RotationByNode).axis.GetType().ToString() + "\".");
                    }
                    double[] point2 = Functions.CreateVectorAB(points1, (rotation as RotationByNode).coordinates);
                    // dodelano pro specialni pripad, kdy rotace nemiri stejnym smerem jako u rotace x zadaneho uzlu
                    if ((rotation as RotationByNode).rotation_angle.HasValue)
                    {
                        point2 = Functions.RodriguesRotateVector(point2, mesh.CalcVector(mesh.GetElem1dNodes(elem_id).Item1, mesh.GetElem1dNodes(elem_id).Item2, true), (rotation as RotationByNode).rotation_angle.Value);
                    }
                    // The orientation vector passed here is point2, rotated above when an angle
                    // is set.
                    x = new Rotation(rt, point2);
                }
                else if (rotation is RotationByVectors)
                {
                    // Vector-based rotation yields a default Rotation; any other subtype returns
                    // null.
                    x = new Rotation();
                }

                return x;
            }

            internal static void AddPartEccentricities(ref int j, double[] start_ecc, double[] end_ecc, double part_lenght, double[] element_lenghts,int first_elem_id, MemberEccentricity.HingeLocation hingeLocation_start, MemberEccentricity.HingeLocation hingeLocation_end, ref MacroEccentricities data)
            {
                double actualDistance = 0;
                int n = element_lenghts.Length;
                int reliz_start = 0;
                int reliz_end = 0;
                bool nacten = false;
                double tolerance = 0.0000001;
                // With releases at an end, the end element is excluded from interpolation when the
                // hinge stays at the original position.
                if (data.elem.first0dElem != 0)//pokud existuji prutové releasy
                {
                    if(IsHingeAtOriginal(hingeLocation_start))
                        reliz_start = 1;
                }
                if (data.elem.last0dElem != 0)
                {
                    if (IsHingeAtOriginal(hingeLocation_end))
                        reliz_end = 1;
                }
                // Stops at the excluded end elements or when the next element would run past the
                // part length.
                while (j + reliz_start < n - reliz_end && !nacten)
                {
                    actualDistance += element_lenghts[j];
                    // The tolerance lets an element ending exactly at the part boundary count
                    // despite rounding.
                    if (actualDistance <= part_lenght + tolerance)
                    {
                        // The element's two ends are interpolated at their distance fractions;
                        // e.g. with part length 4.0, element 1.0 to 2.0 uses 0.25 and 0.5.
                        var ecc = new Eccentricity(Functions.LinearInterpolation(start_ecc, end_ecc, (actualDistance - element_lenghts[j]) / part_lenght), Functions.LinearInterpolation(start_ecc, end_ecc, (actualDistance) / part_lenght));
                        if (ecc.x_1 != 0 || ecc.x_2 != 0 || ecc.y_1 != 0 || ecc.y_2 != 0 || ecc.z_1 != 0 || ecc.z_2 != 0)
                        {
                            int tmp_stiff_id;
                            if (!data.element_1D_eccentricity.TryGetValue(ecc, out tmp_stiff_id))
                            {
                                tmp_stiff_id = data.element_1D_eccentricity.Count + 1;
                                data.element_1D_eccentricity.Add(ecc, tmp_stiff_id);
                            }
                            data.element_1D_eccentricity_type_id.Add(first_elem_id + j, tmp_stiff_id);
                        }
                        j++;//generuji dalsi tak, aby actualDistance a j nebyli krivé
                    }
                    else
                    {
                        nacten = true;
                    }

                }
            }
        }
    }
}
