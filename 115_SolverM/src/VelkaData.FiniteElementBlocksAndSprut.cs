/*
 * Turns parsed XML input records into the objects VelkaData works with: finite element data for
 * 1D, 2D and 3D elements, member result cut settings, and structure modifications. Each finite
 * element data class has two constructors, one copying matrix entries and one referring to a
 * section or material id; the constructor used sets the type field, and values only the other
 * constructor fills stay NaN. Sprut builds its SprutMember objects in input order, and each member
 * pushes its cut settings into lists owned by that Sprut, reusing an equal entry when one exists
 * and keeping only its index. StructureModifications keys each created modification by id, and
 * static factories derive imperfection or master-merged variants of a modification.
 */
using Newtonsoft.Json;
using static SolverMi.XML;

namespace SolverM
{
    /// <summary>
    /// Creation of data that is to be sent to SolverMS.
    /// </summary>
    public partial class VelkaData
    {
        /// <summary>
        /// Creation of finite element data contexts from XML data.
        /// </summary>
        public partial class FiniteElementData
        {
            public partial class FiniteElementDataBlockElementBase
            {
                /// <summary>
                /// Removes the given ids from this element's id list, for example [3,5,3,7] minus
                /// [5] gives [3,7].
                /// </summary>
                public void DeleteElements(List<int> ids)
                {
                    // Except is a LINQ set operation, so besides dropping the listed ids it also
                    // drops repeated ids from the remaining list, keeping the first occurrence
                    // order; an empty ids list therefore still removes duplicates.
                    elementIds = elementIds.Except(ids).ToList();
                }
            }

            /// <summary>
            /// Creation of 1D finite element data context from XML data.
            /// </summary>
            [Serializable]
            public class FiniteElementData1dCenter : FiniteElementDataBlockElementBase
            {
                /// <summary>
                /// Tells which constructor built the object: matrix when the d entries were copied,
                /// section when only a section id was given.
                /// </summary>
                public enum e_type { matrix, section };
                public e_type type { get; private set; }

                /// <summary>
                /// NaN marks a value that was not set; the section constructor leaves every d entry
                /// and alfa at NaN.
                /// </summary>
                public double d11 { get; private set; } = double.NaN;
                public double d15 { get; private set; } = double.NaN;
                public double d16 { get; private set; } = double.NaN;
                public double d22 { get; private set; } = double.NaN;
                public double d33 { get; private set; } = double.NaN;
                public double d44 { get; private set; } = double.NaN;
                public double d55 { get; private set; } = double.NaN;
                public double d56 { get; private set; } = double.NaN;
                public double d66 { get; private set; } = double.NaN;
                /// <summary>
                /// Copied only when the XML flags it as specified, otherwise it stays NaN.
                /// </summary>
                public double alfa { get; private set; } = double.NaN;

                /// <summary>
                /// Stays null unless at least one of ex1, ey1, ez1 is specified and nonzero; when
                /// built it always has three entries.
                /// </summary>
                public double[] ex_zac { get; private set; } = null;
                /// <summary>
                /// Same rule as ex_zac, filled from ex2, ey2 and ez2.
                /// </summary>
                public double[] ex_kon { get; private set; } = null;

                /// <summary>
                /// Left at 0 by the matrix constructor; only the section constructor sets it.
                /// </summary>
                public int section { get; private set; }

                /// <summary>
                /// Matrix definition.
                /// </summary>
                public FiniteElementData1dCenter(finite_element_data_1d_center RS, int index) : base(RS, index)
                {
                    // Marks this object as matrix data so readers know the d entries are
                    // meaningful and section is not.
                    type = e_type.matrix;

                    d11 = RS.d11;
                    d15 = RS.d15;
                    d16 = RS.d16;
                    d22 = RS.d22;
                    d33 = RS.d33;
                    d44 = RS.d44;
                    d55 = RS.d55;
                    d56 = RS.d56;
                    d66 = RS.d66;
                    
                    // Unlike the 2D matrix constructor, alfa is guarded by its Specified flag, so
                    // an absent value leaves NaN instead of the XML default.
                    if (RS.alfaSpecified) alfa = RS.alfa;

                    // The array is built only when some component is specified and nonzero;
                    // unspecified components become 0. Example: ex1 specified as 0.1, ey1
                    // unspecified, ez1 specified as 0 gives [0.1, 0, 0], while all zero or all
                    // unspecified leaves ex_zac null. The bool | operator evaluates all three
                    // checks but gives the same result as ||.
                    if ((RS.ex1Specified && Math.Abs(RS.ex1) > 0) | (RS.ey1Specified && Math.Abs(RS.ey1) > 0) | (RS.ez1Specified && Math.Abs(RS.ez1) > 0)) ex_zac = [RS.ex1Specified ? RS.ex1 : 0, RS.ey1Specified ? RS.ey1 : 0, RS.ez1Specified ? RS.ez1 : 0];
                    // Same rule as for ex_zac, applied to the second triple ex2, ey2, ez2.
                    if ((RS.ex2Specified && Math.Abs(RS.ex2) > 0) | (RS.ey2Specified && Math.Abs(RS.ey2) > 0) | (RS.ez2Specified && Math.Abs(RS.ez2) > 0)) ex_kon = [RS.ex2Specified ? RS.ex2 : 0, RS.ey2Specified ? RS.ey2 : 0, RS.ez2Specified ? RS.ez2 : 0];
                }

                /// <summary>
                /// Section data definition.
                /// </summary>
                public FiniteElementData1dCenter(finite_element_data_1d_center_section RS, int index) : base(RS, index)
                {
                    // Marks this object as section data; the d entries and alfa stay NaN in this
                    // variant.
                    type = e_type.section;

                    // The section id arrives through ConvertUint, the same helper used for other
                    // ids in this file.
                    section = ConvertUint(RS.section);

                    // Same construction of ex_zac as in the matrix constructor: null unless some
                    // specified component is nonzero.
                    if ((RS.ex1Specified && Math.Abs(RS.ex1) > 0) | (RS.ey1Specified && Math.Abs(RS.ey1) > 0) | (RS.ez1Specified && Math.Abs(RS.ez1) > 0)) ex_zac = [RS.ex1Specified ? RS.ex1 : 0, RS.ey1Specified ? RS.ey1 : 0, RS.ez1Specified ? RS.ez1 : 0];
                    // Same construction of ex_kon from the second triple.
                    if ((RS.ex2Specified && Math.Abs(RS.ex2) > 0) | (RS.ey2Specified && Math.Abs(RS.ey2) > 0) | (RS.ez2Specified && Math.Abs(RS.ez2) > 0)) ex_kon = [RS.ex2Specified ? RS.ex2 : 0, RS.ey2Specified ? RS.ey2 : 0, RS.ez2Specified ? RS.ez2 : 0];
                }
            }

            /// <summary>
            /// Creation of finite element data context from XML data.
            /// </summary>
            [Serializable]
            public class FiniteElementData2dCenter : FiniteElementDataBlockElementBase
            {
                /// <summary>
                /// Records whether the matrix or the section constructor built the object.
                /// </summary>
                public enum e_type { matrix, section };
                public e_type type { get; private set; }

                /// <summary>
                /// True unless the section constructor is called with false or SetOrigin changes
                /// it; the matrix constructor never touches it.
                /// </summary>
                public bool fromFiniteElementDataBlock { get; private set; } = true;

                /// <summary>
                /// All matrix entries start as NaN and are set only by the matrix constructor.
                /// </summary>
                public double d11 { get; private set; } = double.NaN;
                public double d12 { get; private set; } = double.NaN;
                public double d13 { get; private set; } = double.NaN;
                public double d16 { get; private set; } = double.NaN;
                public double d17 { get; private set; } = double.NaN;
                public double d18 { get; private set; } = double.NaN;
                public double d22 { get; private set; } = double.NaN;
                public double d23 { get; private set; } = double.NaN;
                public double d27 { get; private set; } = double.NaN;
                public double d28 { get; private set; } = double.NaN;
                public double d33 { get; private set; } = double.NaN;
                public double d38 { get; private set; } = double.NaN;
                public double d44 { get; private set; } = double.NaN;
                public double d45 { get; private set; } = double.NaN;
                public double d55 { get; private set; } = double.NaN;
                public double d66 { get; private set; } = double.NaN;
                public double d67 { get; private set; } = double.NaN;
                public double d68 { get; private set; } = double.NaN;
                public double d77 { get; private set; } = double.NaN;
                public double d78 { get; private set; } = double.NaN;
                public double d88 { get; private set; } = double.NaN;
                public double alfa { get; private set; } = double.NaN;
                /// <summary>
                /// Holds ez only when it is specified and nonzero; otherwise it stays NaN rather
                /// than 0.
                /// </summary>
                public double ex_z { get; private set; } = double.NaN;
                /// <summary>
                /// Only the matrix constructor sets thickness; in the section variant it remains
                /// NaN.
                /// </summary>
                public double thickness { get; private set; } = double.NaN;

                /// <summary>
                /// Set by the section constructor or later by SetSection; 0 in the matrix variant.
                /// </summary>
                public int section { get; private set; }

                /// <summary>
                /// Matrix definition.
                /// </summary>
                public FiniteElementData2dCenter(finite_element_data_2d_center RS, int index) : base(RS, index)
                {
                    // Marks the object as matrix data; section stays 0.
                    type = e_type.matrix;

                    d11 = RS.d11;
                    d12 = RS.d12;
                    d13 = RS.d13;
                    d16 = RS.d16;
                    d17 = RS.d17;
                    d18 = RS.d18;
                    d22 = RS.d22;
                    d23 = RS.d23;
                    d27 = RS.d27;
                    d28 = RS.d28;
                    d33 = RS.d33;
                    d38 = RS.d38;
                    d44 = RS.d44;
                    d45 = RS.d45;
                    d55 = RS.d55;
                    d66 = RS.d66;
                    d67 = RS.d67;
                    d68 = RS.d68;
                    d77 = RS.d77;
                    d78 = RS.d78;
                    d88 = RS.d88;
                    // alfa is copied without checking a Specified flag, so an absent XML value
                    // arrives as whatever default RS holds.
                    alfa = RS.alfa;

                    thickness = RS.thickness;

                    // A zero or unspecified ez leaves ex_z at NaN, so readers can treat NaN as no
                    // offset.
                    if (RS.ezSpecified && Math.Abs(RS.ez) > 0) ex_z = RS.ez;
                }

                /// <summary>
                /// Section data definition.
                /// </summary>
                public FiniteElementData2dCenter(finite_element_data_2d_center_section RS, int index, bool fromFiniteElementDataBlock = true) : base(RS, index)
                {
                    // Marks the object as section data; the d entries and thickness stay NaN.
                    type = e_type.section;

                    // Both 2D variants copy alfa unconditionally.
                    alfa = RS.alfa;

                    section = ConvertUint(RS.section);

                    if (RS.ezSpecified && Math.Abs(RS.ez) > 0) ex_z = RS.ez;

                    // Stores the caller's origin flag, true by default.
                    this.fromFiniteElementDataBlock = fromFiniteElementDataBlock;
                }

                /// <summary>
                /// Lets a caller replace the section id after construction, since the property
                /// setter is private.
                /// </summary>
                public void SetSection(int section_id)
                {
                    section = section_id;
                }
                /// <summary>
                /// Lets a caller change the origin flag after construction, since the property
                /// setter is private.
                /// </summary>
                public void SetOrigin(bool fromFiniteElementDataBlock)
                {
                    this.fromFiniteElementDataBlock = fromFiniteElementDataBlock;
                }
            }

            /// <summary>
            /// Creation of finite element data context from XML data.
            /// </summary>
            [Serializable]
            public class FiniteElementData3dCenter : FiniteElementDataBlockElementBase
            {
                /// <summary>
                /// Matrix means the d entries were copied; material means only a material id was
                /// given.
                /// </summary>
                public enum e_type { matrix, material };
                public e_type type { get; private set; }

                public double d11 { get; private set; } = double.NaN;
                public double d12 { get; private set; } = double.NaN;
                public double d13 { get; private set; } = double.NaN;
                public double d22 { get; private set; } = double.NaN;
                public double d23 { get; private set; } = double.NaN;
                public double d33 { get; private set; } = double.NaN;
                public double d44 { get; private set; } = double.NaN;
                public double d55 { get; private set; } = double.NaN;
                public double d66 { get; private set; } = double.NaN;

                /// <summary>
                /// Set only by the material constructor; 0 in the matrix variant.
                /// </summary>
                public int material { get; private set; }

                /// <summary>
                /// Matrix definition.
                /// </summary>
                public FiniteElementData3dCenter(finite_element_data_3d_center RS, int index) : base(RS, index)
                {
                    // Marks the object as matrix data; material stays 0.
                    type = e_type.matrix;

                    d11 = RS.d11;
                    d12 = RS.d12;
                    d13 = RS.d13;
                    d22 = RS.d22;
                    d23 = RS.d23;
                    d33 = RS.d33;
                    d44 = RS.d44;
                    d55 = RS.d55;
                    d66 = RS.d66;
                }

                /// <summary>
                /// Material definition.
                /// </summary>
                public FiniteElementData3dCenter(finite_element_data_3d_center_material RS, int index) : base(RS, index)
                {
                    // Marks the object as material data; every d entry stays NaN.
                    type = e_type.material;
                    material = ConvertUint(RS.material);
                }
            }
        }

        /// <summary>
        /// Creation of sprut context from XML data.
        /// </summary>
        [Serializable]
        public class Sprut
        {

            /// <summary>List of available Sprut members.</summary>
            public SprutMember[] member { get; private set; } = [];
            /// <summary>Member Id IDs associated with indexes in member.</summary>
            public Dictionary<int, int> memberIds { get; private set; } = [];

            /// <summary>
            /// Distinct regular_division values shared by all members; SprutMember.regular_division
            /// holds an index into this list.
            /// </summary>
            public List<double> regular_division { get; private set; } = [];
            /// <summary>
            /// Distinct cut arrays of each kind shared by all members; each SprutMember stores the
            /// index of its array in the matching list, or -1.
            /// </summary>
            public List<double[]> single_cuts_I { get; private set; } = [];
            public List<double[]> single_cuts_II { get; private set; } = [];
            public List<double[]> single_cuts_III { get; private set; } = [];
            public List<double[]> single_cuts_IV { get; private set; } = [];

            /// <summary>
            /// Stays false unless the input flags the value as specified.
            /// </summary>
            public bool create_cuts_on_deactivated_members { get; private set; }

            /// <summary>
            /// Sprut member specifications.
            /// </summary>
            public Sprut(solver_input SI)
            {
                // When member_result_cuts or its member array is absent, member stays empty and
                // every list stays empty.
                if (SI.member_result_cuts is not null) if (SI.member_result_cuts.member is not null)
                    {
                        int n = SI.member_result_cuts.member.Length;
                        member = new SprutMember[n];
                        for (int i = 0; i < n; i++)
                        {
                            // Passing this lets each SprutMember append its settings to this
                            // Sprut's shared lists, so the lists grow in member order.
                            member[i] = new SprutMember(SI.member_result_cuts.member[i], this);
                            // Maps the member id to its array position; Dictionary.Add throws if
                            // two members share an id.
                            memberIds.Add(member[i].id, i);
                        }
                        if (SI.member_result_cuts.create_cuts_on_deactivated_membersSpecified) create_cuts_on_deactivated_members = SI.member_result_cuts.create_cuts_on_deactivated_members;
                    }
            }

            /// <summary>
            /// Class method for converting XML ID to index.
            /// Returns: Index in list.
            /// </summary>
            private int IdToIxMember(int i)
            {
                // Throws instead of returning a default, so an unknown id can never yield a wrong
                // member.
                if (memberIds.TryGetValue(i, out int index))
                    return index;
                else throw new Exception("SprutMember with ID=\"" + i.ToString() + "\" was not found!");
            }

            /// <summary>
            /// Class method for searching SprutMember by ID.
            /// Returns: Found SprutMember.
            /// </summary>
            public SprutMember GetMemberById(int i)
            {
                // Looks up the array position through memberIds, so the lookup fails with an
                // exception for an id absent from the input.
                return member[IdToIxMember(i)];
            }
        }

        /// <summary>
        /// Creation of SprutMember contexts from XML data.
        /// </summary>
        [Serializable]
        public class SprutMember
        {
            /// <summary>ID of member in Trabant structure.</summary>
            public int id { get; private set; }

            /// <summary>Index of section to be used when creating cuts regularly at the member.</summary>
            public int regular_division { get; private set; } = -1;
            /// <summary>Index of section to be used when creating cuts in the specified local coordinates of the member.</summary>
            public int single_cuts_I { get; private set; } = -1;
            /// <summary>Index of section to be used when creating cuts in the Trabant global coordinates (absolute coordinates).</summary>
            public int single_cuts_II { get; private set; } = -1;
            /// <summary>Index of section to be used when creating cuts in the specified local coordinates of the member loaded by the member load.</summary>
            public int single_cuts_III { get; private set; } = -1;
            /// <summary>Index of section to be used when creating cuts in the Trabant global coordinates (absolute coordinates) loaded by the member load.</summary>
            public int single_cuts_IV { get; private set; } = -1;

            /// <summary>
            /// Leaves every index at -1, meaning no cut settings of any kind.
            /// </summary>
            public SprutMember() { }
            /// <summary>
            /// Reads one member's cut settings and stores for each kind an index into the matching
            /// shared list of sprut, adding the value only when no equal one is already stored.
            /// </summary>
            public SprutMember(solver_inputMember_result_cutsMember set, Sprut sprut)
            {
                // The checked conversion throws OverflowException if the id does not fit in int.
                id = checked((int)set.id);

                int index;
                // A NaN division counts as not given, so regular_division stays -1.
                if (set.regular_divisionSpecified && !double.IsNaN(set.regular_division))
                {
                    // Exact equality on doubles: members with 0.5, 0.25 and 0.5 get indices 0, 1
                    // and 0 while the list becomes [0.5, 0.25].
                    index = sprut.regular_division.FindIndex(x => x == set.regular_division);
                    if (index < 0)
                    {
                        // The new value's index is the count before adding, which is the position
                        // Add will place it at.
                        regular_division = sprut.regular_division.Count;
                        sprut.regular_division.Add(set.regular_division);
                    }
                    else regular_division = index;
                }
                if (set.single_cuts_I is not null)
                {
                    // Arrays match only when they have the same length and equal elements in the
                    // same order, so [1, 2] and [2, 1] are stored separately.
                    index = sprut.single_cuts_I.FindIndex(x => Enumerable.SequenceEqual(x, set.single_cuts_I));
                    if (index < 0)
                    {
                        single_cuts_I = sprut.single_cuts_I.Count;
                        // A copy is stored, so the shared list does not hold the input object's
                        // own array.
                        sprut.single_cuts_I.Add(CopyArray(set.single_cuts_I));
                    }
                    else single_cuts_I = index;
                }
                if (set.single_cuts_II is not null)
                {
                    // Same reuse-or-append rule as for single_cuts_I, using the single_cuts_II
                    // list.
                    index = sprut.single_cuts_II.FindIndex(x => Enumerable.SequenceEqual(x, set.single_cuts_II));
                    if (index < 0)
                    {
                        single_cuts_II = sprut.single_cuts_II.Count;
                        sprut.single_cuts_II.Add(CopyArray(set.single_cuts_II));
                    }
                    else single_cuts_II = index;
                }
                if (set.single_cuts_III is not null)
                {
                    // Same reuse-or-append rule, using the single_cuts_III list.
                    index = sprut.single_cuts_III.FindIndex(x => Enumerable.SequenceEqual(x, set.single_cuts_III));
                    if (index < 0)
                    {
                        single_cuts_III = sprut.single_cuts_III.Count;
                        sprut.single_cuts_III.Add(CopyArray(set.single_cuts_III));
                    }
                    else single_cuts_III = index;
                }
                if (set.single_cuts_IV is not null)
                {
                    // Same reuse-or-append rule, using the single_cuts_IV list.
                    index = sprut.single_cuts_IV.FindIndex(x => Enumerable.SequenceEqual(x, set.single_cuts_IV));
                    if (index < 0)
                    {
                        single_cuts_IV = sprut.single_cuts_IV.Count;
                        sprut.single_cuts_IV.Add(CopyArray(set.single_cuts_IV));
                    }
                    else single_cuts_IV = index;
                }
            }

            /// <summary>
            /// Returns a new array with the same elements; changing one array afterwards does not
            /// affect the other.
            /// </summary>
            public static double[] CopyArray(double[] IArray)
            {
                int n = IArray.Length;
                double[] OArray = new double[n];
                for (int i = 0; i < n; i++)
                {
                    OArray[i] = IArray[i];
                }
                return OArray;
            }
            /// <summary>
            /// Returns true when some array in the list matches IArray element by element in the
            /// same order, stopping at the first match; an empty list gives false.
            /// </summary>
            public static bool Contains(List<double[]> Ilist, double[] IArray)
            {
                bool found = false;
                for (int i = 0, n = Ilist.Count; i < n; i++)
                {
                    if (Ilist[i].SequenceEqual(IArray))
                    {
                        found = true;
                        break;
                    }
                }
                return found;
            }
        }

        /// <summary>
        /// Set of structure modifications.
        /// </summary>
        [Serializable]
        public class StructureModifications
        {
            /// <summary>
            /// Created modifications in input order; entries whose creation failed are absent.
            /// </summary>
            public List<StructureModification> modification { get; private set; } = [];
            /// <summary>
            /// Maps each modification id to its position in modification.
            /// </summary>
            public Dictionary<int, int> tableIdIx { get; private set; } = [];

            /// <summary>
            /// Class default constructor.
            /// </summary>
            public StructureModifications() { }

            /// <summary>
            /// Constructor that initializes related dependencies and defines the structure modification.
            /// </summary>
            public StructureModifications(solver_input si, ref VelkaData vd)
            {
                // With no structure_modifications in the input, both collections stay empty.
                if (si.structure_modifications is not null)
                {
                    int Ln = si.structure_modifications.Length;

                    for (int i = 0; i < Ln; i++)
                    {
                        int id = ConvertUint(si.structure_modifications[i].id);
                        // The duplicate test runs before creation, so a repeated id throws even if
                        // the first entry was valid.
                        if (!tableIdIx.ContainsKey(id))
                        {
                            // When TryCreateStructureModification fails the entry is skipped and
                            // its id is not recorded, so a later entry with the same id is not
                            // reported as a duplicate.
                            if (StructureModification.TryCreateStructureModification(si.structure_modifications[i], ref vd, out StructureModification smod))
                            {
                                modification.Add(smod);
                                // The new item was just appended, so its index is Count - 1.
                                tableIdIx.Add(id, modification.Count - 1);
                            }
                        }
                        else throw new Exception("Multiple structure_modifications with the same id=\"" + id.ToString() + "\"!");
                    }
                }
            }

            /// <summary>
            /// Class method to get structure modification by ID.
            /// </summary>
            public StructureModification GetStructureModificationById(int i)
            {
                // Throws through StructureModificationIdToIx when the id is unknown.
                return modification[StructureModificationIdToIx(i)];
            }

            /// <summary>
            /// Converts structure modification ID to index for the case of tabular storage with ordered IDs.
            /// </summary>
            private int StructureModificationIdToIx(int i)
            {
                // Throws instead of returning a default, so callers never receive an unrelated
                // modification.
                if (tableIdIx.TryGetValue(i, out int IX))
                    return IX;
                else throw new Exception("Unable to find structure modification ID: \"" + i.ToString() + "\".");
            }
        }

        /// <summary>
        /// Structure modification.
        /// </summary>
        public partial class StructureModification
        {
            /// <summary>
            /// The factories below make positive ids negative on copies, for example 7 becomes -7,
            /// while 0 and negative ids are kept.
            /// </summary>
            public int id;

            /// <summary>
            /// Set to true by CreateImperfectionModification.
            /// </summary>
            public bool imperfectionSupportModification;

            public double? relativeHumidity;

            public long? curingTime;

            #region Load modifications

            // temperature
            public TemperatureLoadModification temperatureLoad;

            #endregion

            #region Structure modifications

            /// <summary>
            /// CreateImperfectionModification appends to this list.
            /// </summary>
            public List<MaterialModification> materials = [];

            /// <summary>
            /// Member section modification.
            /// </summary>
            public List<MemberSectionModification> memberSections = [];

            // nodes

            /// <summary>
            /// Node modification.
            /// </summary>
            public List<NodeModification> nodes = [];

            // members

            /// <summary>
            /// Line modification stored in member tables. 1D finite element.
            /// </summary>
            public List<MemberModification_base> members = [];

            /// <summary>
            /// May be null; both factories create it when it is missing before writing to it.
            /// </summary>
            public DeactivationModification deactivation;

            // nodal releases
            /// <summary>
            /// Nodal release modification stored in nodal release table.
            /// </summary>
            public List<NodeReleaseModification> nodalReleases = [];

            // line releases
            /// <summary>
            /// 2D element line release modification stored in line connection tables. 2D finite element.
            /// </summary>
            public List<LineReleaseModification> lineReleases = [];

            /// <summary>
            /// 3D element surface release modification stored in surface release tables. 3D finite element.
            /// </summary>
            public List<SurfaceReleaseModification> surfaceReleases = [];

            // line connections
            /// <summary>
            /// Line connection modification stored in line connection tables. 2D finite element.
            /// </summary>
            public List<LineReleaseModification> lineConnections = [];
            // surfaces
            /// <summary>
            /// 2D element surface modification stored in surface tables.
            /// </summary>
            public List<SurfaceModification> surfaces = [];
            // solids
            /// <summary>
            /// Linear 3D element miodification stored in solid tables.
            /// </summary>
            public List<SolidModification> solids = [];
            /// <summary>
            /// Nodal support modification stored in nodal support table.
            /// </summary>
            public List<NodalSupportModification> nodalSupports = [];
            /// <summary>
            /// 2D element line support modification stored in line support tables. 2D finite element.
            /// </summary>
            public List<LineSupportModification> lineSupports = [];
            /// <summary>
            /// 3D element surface support modification stored in surface support tables. 3D finite element.
            /// </summary>
            public List<SurfaceSupportModification> surfaceSupports = [];
            // members on elastic foundation
            /// <summary>
            /// Member elastic foundation modification.
            /// </summary>
            public List<MemberSubsoilModification> memberSubsoil = [];
            // surfaces on elastic foundation
            /// <summary>
            /// Surface elastic foundation modification.
            /// </summary>
            public List<SurfaceSubsoilModification> surfaceSubsoil = [];

            #endregion

            #region Solution modifitications

            #region Supports Reactivation

            /// <summary>
            /// Stays empty unless code elsewhere fills it.
            /// </summary>
            public List<SupportReactivationBase> supportsReactivation = [];

            #endregion

            #endregion

            /// <summary>
            /// The constructor is private, so instances come only from code of this class, such as
            /// the factories below.
            /// </summary>
            private StructureModification() { }

            #region Object initializer creator

            /// <summary>
            /// Builds the modification used for imperfection support: starts from a DeepClone of
            /// sm, or a new object with id 0 when sm is null, marks it as such, turns on section
            /// warping deactivation and every listed nonlinearity deactivation, then adds one
            /// material factor of 1e-6 with the whole diagram option twice. Every non-thermal
            /// material id goes into that entry; with no materials no entry is added, and with only
            /// thermal materials the entry has an empty id list.
            /// </summary>
            public static StructureModification CreateImperfectionModification(ref VelkaData VD, StructureModification? sm)
            {
                StructureModification sm_new = sm ?? new StructureModification() { id = 0 };
                if (sm is not null)
                {
                    // Further changes are made on the DeepClone result instead of on sm.
                    sm_new = DeepClone<VelkaData.StructureModification>(sm);
                    if (sm_new.id > 0) sm_new.id = -sm_new.id;
                }
                sm_new.imperfectionSupportModification = true;

                if (sm_new.deactivation is null) sm_new.deactivation = new DeactivationModification();
                sm_new.deactivation.Deactivate_section_warping = true;

                if (sm_new.deactivation.Nonlinearities is null) sm_new.deactivation.Nonlinearities = new DeactivationNonlinearities();
                // The first element of the tuple is true, the second null.
                sm_new.deactivation.Nonlinearities.material_nonlinearity_models = (true, null);

                sm_new.deactivation.Nonlinearities.nodal_releases = true;
                sm_new.deactivation.Nonlinearities.nodal_supports = true;
                sm_new.deactivation.Nonlinearities.surface_subsoils = true;
                sm_new.deactivation.Nonlinearities.member_subsoils = true;
                sm_new.deactivation.Nonlinearities.temperature_dependencies = true;
                sm_new.deactivation.Nonlinearities.line_hinges = true;

                if (VD.materials.material.Count > 0)
                {
                    List<int> mat_ids = [];
                    for (int i = 0; i <  VD.materials.material.Count; i++)
                    {
                        // Materials of type Material_thermal are left out of the factor list.
                        if (VD.materials.material[i] is not Material_thermal) mat_ids.Add(VD.materials.material[i].id);
                    }
                    sm_new.materials.Add(new MaterialModification.MaterialModificationFactor(mat_ids, 1e-6, (MaterialModification.MaterialModificationFactor.e_diagram_modification.whole, MaterialModification.MaterialModificationFactor.e_diagram_modification.whole)));
                }

                return sm_new;
            }

            /// <summary>
            /// Returns sm as it is when mm is null. Otherwise works on a DeepClone of sm, or a new
            /// object with id 0, and, when mm sets deactivate_all_nonlinearities, merges a
            /// DeactivationNonlinearities into its deactivation in which every argument takes that
            /// value except the fifth, fixed to false, and the first, a tuple of the value and
            /// null.
            /// </summary>
            public static StructureModification MergeWithMasterModification(StructureModification? sm, StaticAnalysisSettings.MasterModification? mm)
            {
                StructureModification? sm_new = sm;
                if (mm is not null)
                {
                    if (sm is not null)
                    {
                        sm_new = DeepClone<StructureModification>(sm);
                        // A positive id is negated on the copy, for example 3 becomes -3.
                        if (sm_new.id > 0) sm_new.id = -sm_new.id;
                    }
                    else sm_new = new StructureModification() { id = 0 };
                    // When mm gives no deactivate_all_nonlinearities value, the copy is returned
                    // with its deactivation left as it was.
                    if (mm.deactivate_all_nonlinearities is not null)
                    {
                        DeactivationNonlinearities dn = new((mm.deactivate_all_nonlinearities.Value, null),
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            false,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value,
                                                            mm.deactivate_all_nonlinearities.Value);
                        if (sm_new.deactivation is null) sm_new.deactivation = new DeactivationModification();
                        sm_new.deactivation.Nonlinearities.Merge(dn);
                    }
                }
                // Is the unchanged sm when mm was null, so it can be null if sm was null.
                return sm_new;
            }
            #endregion
        }
    }

}
