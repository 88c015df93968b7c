/*
 * Holds the in-memory model of a binary input file and the static helpers that write material
 * records into it. HeaderINB parses a fixed-order header of block offsets, and the section objects
 * hold the parsed or collected data. Materials keeps a material list with id-to-index maps and a
 * registry of (material, viscosity) ids, while the MaterialBase hierarchy carries per-type
 * properties with tolerance-based Equals. The Uloz* and Save* helpers all write through one
 * MaterialRecordWriter passed by ref, so the file layout is simply the order in which they are
 * called.
 */
using SolverM;
using SolverMc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using static SolverM.FilePNL_INB.TensionStiffening;
using static SolverMc.Functions;
using System.Security.Cryptography;
using static SolverM.FilePNL_INB.Relaxations;

namespace SolverM
{
    public partial class FilePNL_INB
    {
        /// <summary>
        /// The section objects start as empty instances and have private setters, so code outside
        /// FilePNL_INB can fill them but cannot replace them, and none of them is null after
        /// construction.
        /// </summary>
        public HeaderINB header_inb { get; private set; } = new HeaderINB();
        public CalculationParameters calculation_parameters { get; private set; } = new CalculationParameters();
        public Materials materials { get; private set; } = new Materials();
        public InitialStrains strains { get; private set; } = new InitialStrains();
        public Relaxations relaxations { get; private set; } = new Relaxations();
        public Sections sections { get; private set; } = new Sections();

        public Dictionary<(int, int), int> solid_section = new Dictionary<(int, int), int>();
        public OtherData other_data { get; private set; } = new OtherData();
        /// <summary>
        /// Default values describe a header as written by this code. The byte[] constructor
        /// overwrites only the fields it reads, and everything else keeps its default.
        /// </summary>
        public class HeaderINB
        {
            /// <summary>
            /// Equals the number of bytes the parser reads when the relaxation offset is present: 8
            /// for file_type, 4 for file_version, nine 8-byte offsets (72) and 8 for the relaxation
            /// offset, 8+4+72+8 = 92. The parser never updates it, so it stays 92 even when an
            /// older file yields only 84 bytes.
            /// </summary>
            public int size_header { get; private set; } = 92;
            public long file_type { get; private set; } = 2909858615480212281;
            public int file_version { get; private set; } = 20260615;
            public long offset_header_data_block { get; private set; } = 20;
            /// <summary>
            /// Offsets without an initializer are zero until they are assigned or parsed.
            /// offset_header_relaxations stays zero for files below the version threshold.
            /// </summary>
            public long offset_header_calculation_parameters { get; set; }
            public long offset_header_materials { get; set; }
            public long offset_header_initial_strains { get; set; }
            public long offset_header_cross_sections { get; set; }
            public long offset_header_macro_table_summary { get; set; }
            public long offset_header_macro_data_block { get; set; }
            public long offset_header_finite_element_data_block { get; set; }
            public long offset_header_convert_table_id_block { get; set; }
            public long offset_header_relaxations { get; set; }
            /// <summary>
            /// These four section versions are not read by the byte[] constructor, so a parsed
            /// header reports these defaults whatever the file contains.
            /// </summary>
            public int header_calculation_version { get; private set; } = 20260226;
            public int header_materials_version { get; private set; } = 20251001;
            public int header_macro_data_block_version { get; private set; } = 1;
            public int header_finete_data_version { get; private set; } = 2;
            public HeaderINB()
            {

            }
            /// <summary>
            /// Reads fields back to back from index 0, advancing offset by each field's size, in
            /// the machine's byte order used by BitConverter. data must hold at least 84 bytes, or
            /// 92 once the version check passes; otherwise BitConverter throws an
            /// ArgumentException.
            /// </summary>
            public HeaderINB(byte[] data)
            {
                int offset = 0;
                file_type = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                file_version = BitConverter.ToInt32(data, offset);
                offset += sizeof(int);
                offset_header_data_block = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                offset_header_calculation_parameters = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                offset_header_materials = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                offset_header_initial_strains = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                offset_header_cross_sections = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                offset_header_macro_table_summary = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                offset_header_macro_data_block = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                offset_header_finite_element_data_block = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                offset_header_convert_table_id_block = BitConverter.ToInt64(data, offset);
                offset += sizeof(long);
                // The relaxation offset exists only from this format version on. For an older file
                // the eight bytes after the conversion table offset are left unread, and
                // offset_header_relaxations keeps its default of zero.
                if (file_version >= 20260615)
                {
                    offset_header_relaxations = BitConverter.ToInt64(data, offset);
                    offset += sizeof(long);
                }
            }
        }

        public class Relaxations
        {
            public int header_relaxations_version { get; private set; } = 20260615;
            public List<Relaxation> relaxation { get; private set; } = new List<Relaxation>();
            public class Relaxation
            {
                public int relaxation_version { get; private set; } = 20260615;
                public int relaxation_id;
                public int type_library;
                public List<int> integer_values = new List<int>();
                public List<double> real_values = new List<double>();
                /// <summary>
                /// Both diagram lists have no initializer and stay null until assigned, unlike
                /// integer_values and real_values, which start as empty lists.
                /// </summary>
                public List<(double stress, double loss_of_stress)> relaxation_loss_diagram;
                public List<(double stress, double loss_of_stress)> relative_decrease_of_stress_diagram;
            }
        }

        public class CalculationParameters
        {
            /// <summary>
            /// calc_number_int8 and calc_number_double8 are never assigned in this class, so they
            /// stay zero, while calc_number_int4 stays 5.
            /// </summary>
            public int calc_number_int4 { get; private set; } = 5;
            public int calc_number_int8 { get; private set; }
            public int calc_number_double8 { get; private set; }

            /// <summary>
            /// The settable defaults are nine integration points, quadrature type 1 and a reset
            /// flag of 0; both bool options start false.
            /// </summary>
            public int number_of_integration_points_in_layers { get; set; } = 9;
            public int quadrature_type { get; set; } = 1;
            public int reset_small_strain_state_variebles { get; set; } = 0;
            public bool results_at_all_integration_points_of_the_layers { get; set; }
            public bool vacatko { get; set; }
        }

        public class Diagram
        {
            /// <summary>
            /// Start and end both default to 4, the same pair UlozDiagram writes ahead of the node
            /// count.
            /// </summary>
            public int diagram_start { get; private set; } = 4;
            public int diagram_end { get; private set; } = 4;
            public List<(double strain, double stress)> nodes { get; private set; } = new List<(double strain, double stress)>();

            /// <summary>
            /// Stores the caller's list itself, not a copy, so later changes to that list show up
            /// in nodes.
            /// </summary>
            public Diagram(List<(double strain, double stress)> nodes, int diagram_start, int diagram_end)
            {
                this.diagram_start = diagram_start;
                this.diagram_end = diagram_end;
                this.nodes = nodes;
            }
            public void GetDiagram(List<VelkaData.GraphNode> mat_nodes)
            {
                mat_nodes.Select(node => (node.x, node.y)).ToList();
            }
            public void GetNumberNodes(List<VelkaData.GraphNode> mat_nodes)
            {
                int number_nodes = mat_nodes.Count;
            }
        }

        public class TensionStiffening
        {
            public enum type_stiffness_tension
            {
                WITHOUT_TENSION_STIFFENING = 0,
                QUAST = 1,
                MODIFIED_QUAST = 2
            }
            public type_stiffness_tension type { get; private set; }
            public double calculational_axial_tensile_strength { get; private set; }
            public double calculational_crack_strain { get; private set; }
            public double exponent_parabola { get; private set; }
            public double exponent_tension_stiffening { get; private set; }
            public TensionStiffening()
            {

            }
            /// <summary>
            /// Maps the integer code to the enum, and only code 1 (QUAST) stores exponent_parabola
            /// and calculational_crack_strain. Other codes leave both at 0, for example typ 2 with
            /// parabola 1.5 gives MODIFIED_QUAST with exponent_parabola 0. A code outside 0–2
            /// matches no case, so type keeps its default WITHOUT_TENSION_STIFFENING. The tensile
            /// strength and the tension stiffening exponent are stored for every code.
            /// </summary>
            public TensionStiffening(int typ, double calculational_axial_tensile_strength, double exponent_tension_stiffening, double exponent_parabola, double calculational_crack_strain)
            {
                this.calculational_axial_tensile_strength = calculational_axial_tensile_strength;
                this.exponent_tension_stiffening = exponent_tension_stiffening;
                switch (typ)
                {
                    case 0:
                        type = type_stiffness_tension.WITHOUT_TENSION_STIFFENING;
                        break;
                    case 1:
                        type = type_stiffness_tension.QUAST;
                        this.exponent_parabola = exponent_parabola;
                        this.calculational_crack_strain = calculational_crack_strain;
                        break;
                    case 2:
                        type = type_stiffness_tension.MODIFIED_QUAST;
                        break;
                }
            }
            /// <summary>
            /// Stores all four values but never sets type, which stays WITHOUT_TENSION_STIFFENING.
            /// Its parameter order differs from the other constructor: crack strain comes second
            /// and the tension stiffening exponent last, so check positional calls against the
            /// signature.
            /// </summary>
            public TensionStiffening(double calculational_axial_tensile_strength, double calculational_crack_strain, double exponent_parabola, double exponent_tension_stiffening)
            {
                this.calculational_axial_tensile_strength = calculational_axial_tensile_strength;
                this.calculational_crack_strain = calculational_crack_strain;
                this.exponent_parabola = exponent_parabola;
                this.exponent_tension_stiffening = exponent_tension_stiffening;
            }
        }

        /// <summary>
        /// Both arrays are kept by reference, as given. number_chain_elements is stored separately
        /// and nothing here ties it to their lengths, so callers must keep the three consistent.
        /// </summary>
        public class FittingFunction
        {
            public double E_modulus_one { get; private set; }
            public int number_chain_elements { get; private set; }
            public double[] eta { get; private set; }
            public double[] e_modulus_viscosity { get; private set; }

            public FittingFunction(int number_chain_elements, double E_modulus_one, double[] eta, double[] e_modulus_viscosity)
            {
                this.E_modulus_one = E_modulus_one;
                this.number_chain_elements = number_chain_elements;
                this.eta = eta;
                this.e_modulus_viscosity = e_modulus_viscosity;
            }
        }


        /// <summary>
        /// Writes the common head of a material record: version, id, the fixed-width type name,
        /// subtype and the time-dependent extension offset. material_subtype is marked optional
        /// with a default of 0.
        /// </summary>
        static private void UlozMaterial(int mat_id, string mat_type, int mat_version, long offset_material_time_dependent_extension, [Optional] [DefaultParameterValue(0)] int material_subtype, ref MaterialRecordFile file_data, ref MaterialRecordWriter writer)
        {
            // The position is read before the first Write, so the stored offset points at
            // mat_version, the first field of this record. A repeated mat_id adds a second pair
            // rather than replacing the first.
            writer.material_id_offset.Add((mat_id, file_data.stream.Position));
            writer.sw.Write(mat_version);
            writer.sw.Write(mat_id);
            // Because the name is padded or cut to a fixed width, the subtype and extension offset
            // sit at the same distance from the record start for every name length.
            SaveMaterialType(mat_type, ref writer);
            writer.sw.Write(material_subtype);
            writer.sw.Write(offset_material_time_dependent_extension);
        }
        /// <summary>
        /// Writes in the order temperature, E, G, mi, specific weight, alfa. Specific weight comes
        /// before the expansion coefficient here, which is the reverse of the
        /// Material_isotropic_base constructor's alfa, specific_weight order.
        /// </summary>
        static private void UlozIzotropMaterial(double mat_temperature, double mat_E, double mat_G, double mat_mi, double mat_specific_weight, double mat_alfa, ref MaterialRecordWriter writer)
        {
            writer.sw.Write(mat_temperature);
            writer.sw.Write(mat_E);
            writer.sw.Write(mat_G);
            writer.sw.Write(mat_mi);
            writer.sw.Write(mat_specific_weight);
            writer.sw.Write(mat_alfa);
        }
        /// <summary>
        /// Writes two ints of 4, then the node count, then one x,y pair per node. An empty list
        /// writes 4, 4, 0 and no pairs, and three nodes write three ints followed by six values.
        /// </summary>
        static private void UlozDiagram(List<VelkaData.GraphNode> mat_nodes, ref MaterialRecordWriter writer)
        {
            writer.sw.Write(4);
            writer.sw.Write(4);
            writer.sw.Write(mat_nodes.Count);
            for (int j = 0; j < mat_nodes.Count; j++)
            {
                writer.sw.Write(mat_nodes[j].x);
                writer.sw.Write(mat_nodes[j].y);
            }
        }
        /// <summary>
        /// Field order is type code, tensile strength, crack strain, parabola exponent, tension
        /// stiffening exponent. The type code written is the int that GetHashCode returns for
        /// ts.type.
        /// </summary>
        static private void UlozTensStif(VelkaData.TensionStiffening ts, ref MaterialRecordWriter writer)
        {
            writer.sw.Write(ts.type.GetHashCode());
            writer.sw.Write(ts.calculational_axial_tensile_strength);
            writer.sw.Write(ts.calculational_crack_strain);
            writer.sw.Write(ts.exponent_parabola);
            writer.sw.Write(ts.exponent_tension_stiffening);
        }
        /// <summary>
        /// Writes the values only, with no length prefix, so the reader must learn the count
        /// elsewhere. An empty array writes nothing.
        /// </summary>
        static private void UlozLinArray(double[] array, ref MaterialRecordWriter writer)
        {
            for (int i = 0; i < array.Length; i++)
            {
                writer.sw.Write(array[i]);
            }
        }
        /// <summary>
        /// An overlong name only raises a UI notice; the name is still cut to the fixed width and
        /// written, so the record stays well-formed but loses the tail of the name.
        /// </summary>
        static private void SaveMaterialType(string materials_type, ref MaterialRecordWriter writer)
        {
            if (writer.length_of_character_material - materials_type.Count() < 0)
            {
                Ui.Notify("[WARNING]: The material name is long. Change size length_of_character_material. Input.cs => CreatePnlInbFile ", null, UiIcon.Info);
            }
            // PadRight followed by Substring always yields exactly the configured width. With
            // width 8, "Steel" becomes "Steel" plus three spaces, and "ConcreteC30" becomes
            // "Concrete".
            materials_type = materials_type.PadRight(writer.length_of_character_material).Substring(0, writer.length_of_character_material);
            WriteAscii(writer.sw, materials_type);
        }
        /// <summary>
        /// Writes six scalars followed by six matrix entries taken in index order 0, 3, 5, 1, 2, 4.
        /// The matrix must hold at least six elements or the indexing throws
        /// IndexOutOfRangeException.
        /// </summary>
        static private void UlozLaminMaterial(double temperature, double Gyz, double Gxz, double specific_weight, double thermal_coef_x, double thermal_coef_y, double[] matrix, ref MaterialRecordWriter writer)
        {
            writer.sw.Write(temperature);
            writer.sw.Write(Gyz);
            writer.sw.Write(Gxz);
            writer.sw.Write(specific_weight);
            writer.sw.Write(thermal_coef_x);
            writer.sw.Write(thermal_coef_y);
            // This permutation fixes which array slot lands in which file slot. A reader must undo
            // the same order, and changing it here shifts every value after the six scalars.
            writer.sw.Write(matrix[0]);
            writer.sw.Write(matrix[3]);
            writer.sw.Write(matrix[5]);
            writer.sw.Write(matrix[1]);
            writer.sw.Write(matrix[2]);
            writer.sw.Write(matrix[4]);
        }
        /// <summary>
        /// Uses the same fixed-width pad-and-cut scheme as SaveMaterialType, but with the section
        /// width. A long name again only triggers a notice before it is shortened.
        /// </summary>
        static private void UlozTypeTypevrstvy(string cross_section_type_name, ref MaterialRecordWriter writer)
        {
            if (writer.length_of_character_section - cross_section_type_name.Count() < 0)
            {
                Ui.Notify("[WARNING]: The type laminated cross section name is long. Change size length_of_character. Input.cs => CreatePnlInbFile ", null, UiIcon.Info);
            }
            cross_section_type_name = cross_section_type_name.PadRight(writer.length_of_character_section).Substring(0, writer.length_of_character_section);
            WriteAscii(writer.sw, cross_section_type_name);
        }
        /// <summary>
        /// A plain cast with no validation here, so any bit pattern in the byte passes through
        /// unchanged.
        /// </summary>
        internal static values_type_fed_mask ToValuesTypeFedMask(byte bitmask)
        {
            return (values_type_fed_mask)bitmask;
        }
        public partial class Materials
        {
            /// <summary>
            /// materialviscoparameterIds must map ids to positions in material_visco_parameter for
            /// TryGetMaterialViscoParameterById to return the right entry. AddMaterial updates
            /// neither of them.
            /// </summary>
            public List<VelkaData.Material_visco_parameter> material_visco_parameter { get; set; } = new List<VelkaData.Material_visco_parameter>();
            public Dictionary<int, int> materialviscoparameterIds { get; set; } = new Dictionary<int, int>();
            public List<VelkaData.Material> material { get; set; } = new List<VelkaData.Material>();
            public Dictionary<int, int> materialIds { get; set; } = new Dictionary<int, int>();
            /// <summary>
            /// Keys are (material id, viscosity id or 0) and values are 1-based numbers handed out
            /// by TakeOrAddMaterialId.
            /// </summary>
            public Dictionary<(int, int?), int> list_material_viscosity_id = new Dictionary<(int, int?), int>();
            /// <summary>
            /// Appends the material every time, but only the first occurrence of an id gets a
            /// registry slot. The slot number is the list position of the appended entry. With a
            /// duplicate id, later list entries with that id can no longer be found by id.
            /// </summary>
            public void AddMaterial(VelkaData.Material mat)
            {
                material.Add(mat);
                if (!materialIds.ContainsKey(mat.id))
                {
                    int count = material.Count - 1;
                    // Example: adding ids 7, 3, 7, 9 gives the map 7→0, 3→1, 9→3, while the list
                    // holds four entries. Id 9 then points at index 3, which is its own entry.
                    materialIds.Add(mat.id, count);
                }
            }
            /// <summary>
            /// Returns the existing number for the key, or assigns and stores the next one. The
            /// dictionary is passed in, so different registries number independently.
            /// </summary>
            public static int TakeOrAddMaterialId(int mat_id, int? visco_id, bool visco_analysis, ref Dictionary<(int, int?), int> list_material_viscosity_id)
            {
                int mat_material_viscosity_id = 0;
                // With visco_analysis false the viscosity part is forced to 0, so every call for a
                // material shares one number whatever visco_id is. With visco_analysis true and a
                // null visco_id the key is (mat_id, null), which is distinct from (mat_id, 0).
                var key = (mat_id, visco_analysis ? visco_id : 0);
                if (!list_material_viscosity_id.TryGetValue(key, out mat_material_viscosity_id))
                {
                    // Numbering by Count + 1 gives 1, 2, 3 in first-seen order as long as entries
                    // are only added. For example, (5, 0) gets 1, (5, 2) gets 2, and (5, 0) again
                    // returns 1.
                    mat_material_viscosity_id = list_material_viscosity_id.Count + 1;
                    list_material_viscosity_id.Add(key, mat_material_viscosity_id);
                }
                return mat_material_viscosity_id;
            }
            /// <summary>
            /// Finds the list position through materialIds, so it returns the first material added
            /// under that id. An unknown id returns false with mat set to null.
            /// </summary>
            public bool TryGetMaterialById(int i, out VelkaData.Material mat)
            {
                mat = null;
                bool l = false;
                if (materialIds.TryGetValue(i, out int ix))
                {
                    l = true;
                    mat = material[ix];
                }

                return l;
            }
            /// <summary>
            /// Works the same way over the visco parameter list, and returns false with vis set to
            /// null for an unknown id.
            /// </summary>
            public bool TryGetMaterialViscoParameterById(int i, out VelkaData.Material_visco_parameter vis)
            {
                vis = null;
                bool l = false;
                if (materialviscoparameterIds.TryGetValue(i, out int ix))
                {
                    l = true;
                    vis = material_visco_parameter[ix];
                }

                return l;
            }

            public class MaterialBase
            {
                /// <summary>
                /// id and ix are set only by a constructor or ChangeIdAndIx, and neither takes part
                /// in Equals.
                /// </summary>
                public int id { get; private set; }
                public int ix { get; private set; }
                public int? id_org { get; private set; }
                public bool XFemDiscontinuity { get; private set; }
                public double? linearCreepCoef { get; private set; }
                public VelkaData.StructureModification.SurfaceModification modification { get; private set; }
                public double? thermal_conductivity { get; private set; }
                public double? heat_capacity { get; private set; }
                public double? dentisy { get; private set; }
                public bool creep { get; private set; }
                public MaterialBase()
                {

                }
                public MaterialBase(int material_id, int material_ix)
                {
                    id = material_id;
                    ix = material_ix;
                }
                public void ChangeIdAndIx(int material_id, int material_ix)
                {
                    id = material_id;
                    ix = material_ix;
                }
                /// <summary>
                /// Comparing two different runtime types throws instead of returning false.
                /// Same-type materials are then compared: id_org, XFemDiscontinuity and creep
                /// exactly, and the four nullable doubles through CompareTwoValues with tolerance
                /// 1e-6.
                /// </summary>
                public virtual bool Equals(MaterialBase mat)
                {
                    if (!(GetType() == mat.GetType()))
                    {
                        throw new Exception("Material id: " + id + " " + ToString() + " is difrent type than previous calculate material id:" +
                            mat.id + " " + mat.GetType() + "\".");
                    }
                    const double eps = 1e-6;

                    if (!id_org.Equals(mat.id_org)) return false;
                    if (!XFemDiscontinuity.Equals(mat.XFemDiscontinuity)) return false;

                    // The empty block means all five checks must hold to reach return true; any
                    // single failure returns false.
                    if (creep.Equals(mat.creep) &&
                        Functions.CompareTwoValues(linearCreepCoef, mat.linearCreepCoef, eps) &&
                        Functions.CompareTwoValues(thermal_conductivity, mat.thermal_conductivity, eps) &&
                        Functions.CompareTwoValues(heat_capacity, mat.heat_capacity, eps) &&
                        Functions.CompareTwoValues(dentisy, mat.dentisy, eps)) { }
                    else return false;
                    return true;
                }
            }

            public class Material_isotropic_base : MaterialBase
            {
                public double E { get; private set; }
                public double G { get; private set; }
                public double mi { get; private set; }
                public double alfa { get; private set; }
                public double specific_weight { get; private set; }
                public Material_isotropic_base()
                {

                }
                /// <summary>
                /// The base takes alfa before specific_weight. Derived constructors pass the
                /// thermal expansion coefficient ahead of the specific weight to match this order.
                /// </summary>
                public Material_isotropic_base(int material_id, int material_ix, double E, double G, double mi, double alfa, double specific_weight) :
                    base(material_id, material_ix)
                {
                    this.E = E;
                    this.G = G;
                    this.mi = mi;
                    this.alfa = alfa;
                    this.specific_weight = specific_weight;
                }
                /// <summary>
                /// Runs the MaterialBase checks first, including the type check, then compares E,
                /// G, mi, alfa and specific_weight with tolerance 1e-6.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_base mat = mat_b as Material_isotropic_base;
                    const double eps = 1e-6;
                    if (base.Equals(mat))
                    {
                        if (Functions.CompareTwoValues(E, mat.E, eps) && Functions.CompareTwoValues(G, mat.G, eps)
                        && Functions.CompareTwoValues(mi, mat.mi, eps) && Functions.CompareTwoValues(alfa, mat.alfa, eps)
                        && Functions.CompareTwoValues(specific_weight, mat.specific_weight, eps))
                        { return true; }
                        else return false;
                    }
                    else return false;
                }
            }
            public class Material_developer : MaterialBase
            {
                public int dll_type { get; private set; }
                public int version { get; private set; }
                public int sub_version { get; private set; }
                /// <summary>
                /// The arrays and the three diagrams are stored by reference from the constructor
                /// arguments, not copied.
                /// </summary>
                public int[] array_int { get; private set; }
                public double[] array_double { get; private set; }
                public Diagram diagram_1 { get; private set; }
                public Diagram diagram_2 { get; private set; }
                public Diagram diagram_3 { get; private set; }

                public Material_developer(int material_id, int material_ix, int dll_type, int version, int sub_version, int[] array_int, double[] array_double,
                    Diagram diagram1, Diagram diagram2, Diagram diagram3) : base(material_id, material_ix)
                {
                    this.dll_type = dll_type;
                    this.version = version;
                    this.sub_version = sub_version;
                    this.array_int = array_int;
                    this.array_double = array_double;
                    this.diagram_1 = diagram1;
                    this.diagram_2 = diagram2;
                    this.diagram_3 = diagram3;
                }
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_developer mat = mat_b as Material_developer;
                    if (base.Equals(mat))
                    {
                        return false;
                    }
                    else return false;
                }
            }

            public class Material_isotropic_linear_elastic : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public Material_isotropic_linear_elastic() { }
                /// <summary>
                /// Takes specific_weight before the thermal expansion coefficient, but hands them
                /// to the base in swapped positions to fit its alfa, specific_weight order.
                /// </summary>
                public Material_isotropic_linear_elastic(int material_id, int material_ix, double elasticity_modulus, double shear_modulus,
                    double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, double temperatrue)
                    : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    temperature = temperatrue;
                }
                /// <summary>
                /// Only the inherited checks run, so temperature is not compared: two materials
                /// that differ only in temperature count as equal.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_linear_elastic mat = mat_b as Material_isotropic_linear_elastic;
                    if (base.Equals(mat))
                    { return true; }
                    else return false;
                }
            }
            public class Material_orthotropic_linear_elastic_stiffness_matrix_layer : MaterialBase
            {
                public double Gyz { get; private set; }
                public double Gxz { get; private set; }
                public double specific_weight { get; private set; }
                public double thermal_coef_x { get; private set; }
                public double thermal_coef_y { get; private set; }
                /// <summary>
                /// The six-element default is replaced by the constructor's array reference, so the
                /// stored matrix has whatever length the caller passed.
                /// </summary>
                public double[] matrix { get; private set; } = new double[6];

                /// <summary>
                /// shear_modulus_y becomes Gyz and shear_modulus_x becomes Gxz; alpha_x and alpha_y
                /// become the two thermal coefficients.
                /// </summary>
                public Material_orthotropic_linear_elastic_stiffness_matrix_layer(int material_id, int material_ix, double shear_modulus_y, double shear_modulus_x, double specific_weight,
                    double alpha_x, double alpha_y, double[] matrix) : base(material_id, material_ix)
                {
                    this.Gyz = shear_modulus_y;
                    this.Gxz = shear_modulus_x;
                    this.specific_weight = specific_weight;
                    this.thermal_coef_x = alpha_x;
                    this.thermal_coef_y = alpha_y;
                    this.matrix = matrix;
                }
                /// <summary>
                /// Derives straight from MaterialBase, so after the base checks it compares its own
                /// five scalars and the whole matrix through CompareTwoArrays, all with tolerance
                /// 1e-6.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_orthotropic_linear_elastic_stiffness_matrix_layer mat = mat_b as Material_orthotropic_linear_elastic_stiffness_matrix_layer;
                    const double eps = 1e-6;
                    if (base.Equals(mat))
                    {
                        if (Functions.CompareTwoValues(Gyz, mat.Gyz, eps) && Functions.CompareTwoValues(Gxz, mat.Gxz, eps)
                        && Functions.CompareTwoValues(specific_weight, mat.specific_weight, eps) && Functions.CompareTwoValues(thermal_coef_x, mat.thermal_coef_x, eps)
                        && Functions.CompareTwoValues(thermal_coef_y, mat.thermal_coef_y, eps) && Functions.CompareTwoArrays(matrix, mat.matrix, eps))
                        { return true; }
                        else return false;
                    }
                    else return false;
                }
            }

            public class Material_isotropic_nonlinear_elastic_mises : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public Diagram diagram { get; private set; }
                public bool linear { get; private set; }

                public Material_isotropic_nonlinear_elastic_mises(Diagram diagram, int material_id, int material_ix, double temperature, double elasticity_modulus,
                    double shear_modulus, double poisson_ratio, double specific_weight,
                    double thermal_expansion_coefficient, bool linear) : base(material_id, material_ix, elasticity_modulus, shear_modulus,
                    poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.diagram = diagram;
                    this.linear = linear;
                }
                /// <summary>
                /// base.Equals here is Material_isotropic_base.Equals, so the elastic constants are
                /// compared as well, followed by temperature and linear. The diagram is not part of
                /// the comparison.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_nonlinear_elastic_mises mat = mat_b as Material_isotropic_nonlinear_elastic_mises;
                    const double eps = 1e-6;
                    if (base.Equals(mat as MaterialBase))
                    {
                        if (Functions.CompareTwoValues(temperature, mat.temperature, eps) && linear == mat.linear)
                        { return true; }
                        else return false;
                    }
                    else return false;
                }
            }

            public class Material_isotropic_nonlinear_elastic_tresca : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public Diagram diagram { get; private set; }
                public bool linear { get; private set; }
                public Material_isotropic_nonlinear_elastic_tresca(Diagram diagram, int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight,
                    double thermal_expansion_coefficient, bool linear) : base(material_id, material_ix, elasticity_modulus, shear_modulus,
                    poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.diagram = diagram;
                    this.linear = linear;
                }
                /// <summary>
                /// Same comparison chain as the Mises class: the inherited isotropic checks, then
                /// temperature within 1e-6 and an exact match of linear, with the diagram left out.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_nonlinear_elastic_tresca mat = mat_b as Material_isotropic_nonlinear_elastic_tresca;
                    const double eps = 1e-6;
                    if (base.Equals(mat as MaterialBase))
                    {
                        if (Functions.CompareTwoValues(temperature, mat.temperature, eps) && linear == mat.linear)
                        { return true; }
                        else return false;
                    }
                    else return false;
                }
            }

            public class Material_isotropic_nonlinear_elastic_drucker_prager : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public Diagram diagram { get; private set; }
                public bool linear { get; private set; }
                public Material_isotropic_nonlinear_elastic_drucker_prager(Diagram diagram, int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight,
                    double thermal_expansion_coefficient, bool linear) : base(material_id, material_ix, elasticity_modulus, shear_modulus,
                    poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.diagram = diagram;
                    this.linear = linear;
                }
                /// <summary>
                /// Uses the same chain again, so two Drucker–Prager materials with different
                /// diagrams but equal constants, temperature and linear compare equal.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_nonlinear_elastic_drucker_prager mat = mat_b as Material_isotropic_nonlinear_elastic_drucker_prager;
                    const double eps = 1e-6;
                    if (base.Equals(mat as MaterialBase))
                    {
                        if (Functions.CompareTwoValues(temperature, mat.temperature, eps) && linear == mat.linear)
                        { return true; }
                        else return false;
                    }
                    else return false;
                }
            }

            public class Material_isotropic_nonlinear_elastic_mohr_coulomb : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public Diagram diagram { get; private set; }
                public bool linear { get; private set; }
                public Material_isotropic_nonlinear_elastic_mohr_coulomb(Diagram diagram, int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight,
                    double thermal_expansion_coefficient, bool linear) : base(material_id, material_ix, elasticity_modulus, shear_modulus,
                    poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.diagram = diagram;
                    this.linear = linear;
                }
                /// <summary>
                /// Same chain as the other nonlinear isotropic classes; only the constants,
                /// temperature and linear decide equality.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_nonlinear_elastic_mohr_coulomb mat = mat_b as Material_isotropic_nonlinear_elastic_mohr_coulomb;
                    const double eps = 1e-6;
                    if (base.Equals(mat as MaterialBase))
                    {
                        if (Functions.CompareTwoValues(temperature, mat.temperature, eps) && linear == mat.linear)
                        { return true; }
                        else return false;
                    }
                    else return false;
                }
            }

            public class Material_isotropic_nonlinear_elastic_masonry_surface : Material_isotropic_base
            {
                public bool linear { get; private set; }
                /// <summary>
                /// Unlike linear, these four values have public setters and can be changed after
                /// construction.
                /// </summary>
                public double temperature { get; set; }
                public double hardening_modulus { get; set; }
                public double ultimate_tensile_strength_x { get; set; }
                public double ultimate_tensile_strength_y { get; set; }
                public Material_isotropic_nonlinear_elastic_masonry_surface(int material_id, int material_ix, double temperature, double elasticity_modulus,
                    double shear_modulus, double poisson_ratio, double specific_weight,
                    double thermal_expansion_coefficient, double hardening_modulus, double ult_tens_str_x, double ult_tens_str_y, bool linear) :
                    base(material_id, material_ix, elasticity_modulus, shear_modulus,
                    poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.hardening_modulus = hardening_modulus;
                    this.ultimate_tensile_strength_x = ult_tens_str_x;
                    this.ultimate_tensile_strength_y = ult_tens_str_y;
                    this.linear = linear;
                }
                /// <summary>
                /// Adds temperature, hardening modulus, both tensile strengths and linear to the
                /// inherited isotropic checks, all scalars with tolerance 1e-6.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_nonlinear_elastic_masonry_surface mat = mat_b as Material_isotropic_nonlinear_elastic_masonry_surface;
                    const double eps = 1e-6;
                    if (base.Equals(mat as MaterialBase))
                    {
                        if (Functions.CompareTwoValues(temperature, mat.temperature, eps) && Functions.CompareTwoValues(hardening_modulus, mat.hardening_modulus, eps) &&
                            Functions.CompareTwoValues(ultimate_tensile_strength_x, mat.ultimate_tensile_strength_x, eps) && Functions.CompareTwoValues(ultimate_tensile_strength_y, mat.ultimate_tensile_strength_y, eps) && linear == mat.linear)
                        { return true; }
                        else return false;
                    }
                    else return false;
                }
            }
            public partial class Material_isotropic_nonlinear_elastic_without_wall_tension_surface : Material_isotropic_base
            {
                /// <summary>
                /// Both values are fixed by the constructor and have private setters.
                /// </summary>
                public bool linear { get; private set; }
                public double temperature { get; private set; }

                public Material_isotropic_nonlinear_elastic_without_wall_tension_surface(int material_id, int material_ix, double temperature, double elasticity_modulus,
                    double shear_modulus, double poisson_ratio, double specific_weight,
                    double thermal_expansion_coefficient, bool linear) :
                    base(material_id, material_ix, elasticity_modulus, shear_modulus,
                    poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                }
            }
        }
    }
}
