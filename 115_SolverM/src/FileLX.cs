/*
 * Stores every kind of load an analysis run can apply: forces, prescribed deformations, masses,
 * dampers, thermal and fluid values, and shrinkage, for nodes, members, surfaces and solids. Each
 * collection starts empty and its setter is private, so outside code fills the existing instances
 * rather than swapping them. Most collections are sorted dictionaries keyed by integer tuples, so
 * iteration follows ascending key order. The static FillHeader helper copies a HeaderFile into the
 * 128-slot integer header array, using Header.e_ix members as slot positions.
 */
using static SolverM.VelkaData;
using static SolverMc.Functions;


namespace SolverM;

[Serializable]
public partial class FileLX
{
    #region PROPERTIES

    /// <summary>
    /// Only code inside FileLX can assign the model type; other code can read it but not replace
    /// it.
    /// </summary>
    public VelkaData.model_type model_type { get; private set; }

    /// <summary>Type of load -linear responce or arcLength</summary>
    public load_type type_load { get; set; }

    /// <summary>Load case key - tuple with 2 enums </summary>
    /// <param name="extra">Here 2 places for enum but if enum does not exists then is same as enum</param>
    public static (int, int) LoadCaseKey(load_case_extra extra) => ((int)extra, (int)extra);
    
    /// <summary>
    /// The influence and push-over load objects have no initializer, unlike the collections below,
    /// so they stay at their default value until code in this class assigns them.
    /// </summary>
    public SurfaceLoad.InfluanceCalcLoad influence { get; private set; }
    public PushOverLoad.PushOverLoadBase push_over { get; private set; }
    #endregion

    #region LOADS ARRAYS


    /// <summary>
    /// A public field sized to 128 slots, the same number FillHeader writes into ZX_DIMIX; every
    /// Header.e_ix slot FillHeader uses must fall below 128 or the write throws
    /// IndexOutOfRangeException.
    /// </summary>
    public int[] header_array = new int[128];

    /// <summary> Nodal Force </summary>
    /// <value> The _nodal_load_force </value>  
    public SortedDictionary<Tuple<int, int>, double> nodal_load_force { get; private set; } = new SortedDictionary<Tuple<int, int>, double>();   

    /// <summary> Nodal Force With Eccentricity </summary>
    /// <value> The _nodal_load_force_ecc </value>  
    public SortedDictionary<Tuple<int, int,int>, (double[],double)> nodal_load_force_ecc { get; private set; } = new SortedDictionary<Tuple<int, int,int>, (double[], double)>();

    /// <summary> Deformaton load  nodal </summary>
    /// <value> The nodal_load_deformation </value>  
    public SortedDictionary<Tuple<int, int>, double> nodal_load_deformation { get; private set; } = new SortedDictionary<Tuple<int, int>, double>();
    /// <summary>
    /// Kept as a separate dictionary from nodal_load_deformation with the same key shape, so
    /// entries in the two never overwrite each other.
    /// </summary>
    public SortedDictionary<Tuple<int, int>, double> nodal_load_deformation_add { get; private set; } = new SortedDictionary<Tuple<int, int>, double>();
    /// <summary>
    /// Keyed by three-int value tuples, which sort component by component; for example (1,5,0)
    /// comes before (2,0,0), and (1,5,0) before (1,5,3).
    /// </summary>
    public SortedDictionary<(int, int, int), NodalLoad.DeformationSumOfAverages> nodal_deformation_average_dic { get; private set; } = new SortedDictionary<(int, int, int), NodalLoad.DeformationSumOfAverages>();
    public SortedDictionary<(int, int, int), NodalLoad.DeformationSumOfAverages> nodal_deformation_average_add_dic { get; private set; } = new SortedDictionary<(int, int, int), NodalLoad.DeformationSumOfAverages>();

    /// <summary>
    /// The thermal, thermal flux, fluid and fluid flux averages share one shape: a two-int
    /// value-tuple key with one PhysicSumOfAverages per key.
    /// </summary>
    public SortedDictionary<(int, int), NodalLoad.PhysicSumOfAverages> nodal_thermal_average_dic { get; private set; } = new SortedDictionary<(int, int), NodalLoad.PhysicSumOfAverages>();
    public SortedDictionary<(int, int), NodalLoad.PhysicSumOfAverages> nodal_thermal_flux_average_dic { get; private set; } = new SortedDictionary<(int, int), NodalLoad.PhysicSumOfAverages>();
    public SortedDictionary<(int, int), NodalLoad.PhysicSumOfAverages> nodal_fluid_average_dic { get; private set; } = new SortedDictionary<(int, int), NodalLoad.PhysicSumOfAverages>();
    public SortedDictionary<(int, int), NodalLoad.PhysicSumOfAverages> nodal_fluid_flux_average_dic { get; private set; } = new SortedDictionary<(int, int), NodalLoad.PhysicSumOfAverages>();

    /// <summary>
    /// Mass and damper hold one double per Tuple&lt;int,int&gt; key; Tuple compares its items in
    /// order, so (3,1) sorts before (3,2) and both come after (2,6).
    /// </summary>
    public SortedDictionary<Tuple<int, int>, double> nodal_load_mass { get; private set; } = new SortedDictionary<Tuple<int, int>, double>();
    public SortedDictionary<Tuple<int, int>, double> nodal_load_damper { get; private set; } = new SortedDictionary<Tuple<int, int>, double>();
    /// <summary>
    /// Each key maps to a List&lt;double&gt;, so several values can sit under one key, unlike the
    /// single-double dictionaries above.
    /// </summary>
    public SortedDictionary<Tuple<int, int>, List<double>> nodal_load_thermal { get; private set; } = new SortedDictionary<Tuple<int, int>, List<double>>();
    public SortedDictionary<Tuple<int, int>, List<double>> nodal_load_thermal_flux { get; private set; } = new SortedDictionary<Tuple<int, int>, List<double>>();

    /// <summary>
    /// The fluid dictionaries mirror the thermal ones: a list of doubles per Tuple&lt;int,int&gt;
    /// key.
    /// </summary>
    public SortedDictionary<Tuple<int, int>, List<double>> nodal_load_fluid { get; private set; } = new SortedDictionary<Tuple<int, int>, List<double>>();
    public SortedDictionary<Tuple<int, int>, List<double>> nodal_load_fluid_flux { get; private set; } = new SortedDictionary<Tuple<int, int>, List<double>>();

    /// <summary>
    /// Diffusion keeps one double per key, like force and mass rather than the list-valued thermal
    /// and fluid entries.
    /// </summary>
    public SortedDictionary<Tuple<int, int>, double> nodal_load_diffusion { get; private set; } = new SortedDictionary<Tuple<int, int>, double>();

    #endregion

   
    /// <summary>
    /// Member loads sit in lists rather than dictionaries, so insertion order is kept and several
    /// loads may refer to the same member without replacing each other.
    /// </summary>
    public List<MemberLoad.MemberLoadBase> member_load { get; private set; } = new ();

    /// <summary> Imperfection parameter to element </summary>
    /// <value> The _element_imperfection </value>  
    public List<MemberLoad.MemberLoadBase> member_imperfection { get; private set; } = new List<MemberLoad.MemberLoadBase>();

    /// <summary> Load with Eccentricity on beam </summary>
    public List<MemberLoad.MemberLoadBase> member_load_ecc { get; private set; } = new List<MemberLoad.MemberLoadBase>();

    /// <summary> Mass on beam </summary>
    /// <value> The _element_mass </value> 
    public SortedDictionary<int, double> member_mass { get; private set; } = new SortedDictionary<int, double>();

    /// <summary>
    /// A single coefficient per integer key; a second Add with the same key throws, while the
    /// indexer overwrites.
    /// </summary>
    public SortedDictionary<int, double> strain_temp_coef { get; private set; } = new SortedDictionary<int, double>();

    /// <summary> Mass on beam - components X,Y,Z,alfa_X,Beta_Y,gamma_X </summary>
    public SortedDictionary<(int, int), MassLoad.LoadMassCompoment> member_mass_component { get; private set; } = new SortedDictionary<(int, int), MassLoad.LoadMassCompoment>();

    /// <summary> Damper on beam </summary>
    /// <value> The _element_damper </value> 
    public SortedDictionary<int, double> member_damper { get; private set; } = new SortedDictionary<int, double>();

    /// <summary> Load on plates </summary>
    // VelkaData.Surface_load_param.Local_surface_load_param
    public SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> surface_load_local { get; private set; } = new SortedDictionary<int, SurfaceLoad.SurfaceLoadBase>();

    // VelkaData.Surface_load_param.Global_surface_load_param
    public SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> surface_load_global { get; private set; } = new SortedDictionary<int, SurfaceLoad.SurfaceLoadBase>();

    // VelkaData.Surface_load_param.Global_projection_surface_load_param
    public SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> surface_load_global_projection { get; private set; } = new SortedDictionary<int, SurfaceLoad.SurfaceLoadBase>();

    // VelkaData.Surface_nonlin_load_param.Local_surface_load_param
    public SortedDictionary<int, SurfaceLoad.SurfaceNonlinLoadBase> surface_load_nonlinear { get; private set; } = new SortedDictionary<int, SurfaceLoad.SurfaceNonlinLoadBase>();


    /// <summary> Surface mass </summary>
    /// <value> The surface_mass </value> 
    public SortedDictionary<int, double> surface_mass { get; private set; } = new SortedDictionary<int, double>();
    /// <summary> Surface mass component- components X,Y,Z,alfa_X,Beta_Y </summary>
    public SortedDictionary<(int,int), MassLoad.LoadMassCompoment> surface_mass_component { get; private set; } = new SortedDictionary<(int, int), MassLoad.LoadMassCompoment>();

   /// <summary> Surface damper </summary>
    /// <value> The surface_damper </value> 
    public SortedDictionary<int, double> surface_damper { get; private set; } = new SortedDictionary<int, double>();

    /// <summary> Solid load </summary>
    public SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> solid_load { get; private set; } = new SortedDictionary<int, SurfaceLoad.SurfaceLoadBase>();

    /// <summary> solid mass </summary>
    /// <value> The solid_mass </value> 
    public SortedDictionary<int, double> solid_mass { get; private set; } = new SortedDictionary<int, double>();
    /// <summary> solid mass component - components X,Y,Z </summary>
    public SortedDictionary<(int, int), MassLoad.LoadMassCompoment> solid_mass_component { get; private set; } = new SortedDictionary<(int, int), MassLoad.LoadMassCompoment>();
    /// <summary> solid damper </summary>
    /// <value> The surface_damper </value> 
    public SortedDictionary<int, double> solid_damper { get; private set; } = new SortedDictionary<int, double>();

    /// <summary> Pore pressure nodal </summary>
    /// <value> The nodal_pore_pressure </value>  
    public SortedDictionary<int, double> nodal_pore_pressure { get; private set; } = new SortedDictionary<int, double>();
    #region LOADS ARRAYS MVL
    /// <summary>
    /// int[] does not implement IComparable, so the dictionary needs IntArrayComparer to order its
    /// keys; without it, the first insert would throw InvalidOperationException. An array must not
    /// be changed after it is used as a key, or the stored ordering no longer matches it. This is a
    /// public field, not a property, so outside code can replace the whole dictionary.
    /// </summary>
    public SortedDictionary<int[], SortedDictionary<Tuple<int, int>, double>> mvl_nodal_load_force = new (new IntArrayComparer());
    /// <summary>
    /// Each surface entry pairs the load object with its own dictionary of doubles keyed by
    /// Tuple&lt;int,int&gt;; that inner Dictionary is unsorted.
    /// </summary>
    public SortedDictionary<int, (SurfaceLoad.SurfaceLoadBase, Dictionary<Tuple<int, int>, double>)>  mvl_surface_load_local { get; private set; } = new SortedDictionary<int, (SurfaceLoad.SurfaceLoadBase, Dictionary<Tuple<int, int>, double>)>();
    public SortedDictionary<int, (SurfaceLoad.SurfaceLoadBase, Dictionary<Tuple<int, int>, double>)>  mvl_surface_load_global { get; private set; } = new SortedDictionary<int, (SurfaceLoad.SurfaceLoadBase, Dictionary<Tuple<int, int>, double>)>();
    #endregion
    /// <summary>
    /// These use Dictionary rather than SortedDictionary, so enumerating the shrinkage entries does
    /// not follow key order; each value pairs an int with a Material_initial_strain.
    /// </summary>
    public Dictionary<(int, int, int), (int, VelkaData.Material_initial_strain)> shrinkage_1D { get; private set; } = new Dictionary<(int, int, int), (int, Material_initial_strain)>();
    public Dictionary<(int, int, int), (int, VelkaData.Material_initial_strain)> shrinkage_2D { get; private set; } = new Dictionary<(int, int, int), (int, Material_initial_strain)>();
}

public partial class FileLX
{
    /// <summary>
    /// Writes the header values into the caller's array in place and returns nothing; the array
    /// must have at least 128 elements. Each Header.e_ix member is turned into its slot index
    /// through GetHashCode.
    /// </summary>
    private static void FillHeader(int[] header_array, HeaderFile header)
    {
        header_array[Header.e_ix.ZX_VERZIA.GetHashCode()] = header.version;
        header_array[Header.e_ix.ZX_SUBVERZIA.GetHashCode()] = header.sub_version;
        header_array[Header.e_ix.ZX_MODEL.GetHashCode()] = header.model;
        header_array[Header.e_ix.ZX_NDIM.GetHashCode()] = header.dimension;
        header_array[Header.e_ix.ZX_JF.GetHashCode()] = header.DOF;
        header_array[Header.e_ix.ZX_NN.GetHashCode()] = header.number_nodes;
        header_array[Header.e_ix.ZX_NBEAM.GetHashCode()] = header.number_beam;
        header_array[Header.e_ix.ZX_NELEM.GetHashCode()] = header.number_element;
        header_array[Header.e_ix.ZX_NBRIK.GetHashCode()] = header.number_brick;
        // The subsoil flags, like the nonlinearity flags below, are turned into integers through
        // GetHashCode before storage, because the array holds only ints.
        header_array[Header.e_ix.ZX_KONT.GetHashCode()] = header.subsoil_surface.GetHashCode();
        header_array[Header.e_ix.ZX_KONTB.GetHashCode()] = header.subsoil_member.GetHashCode();
        header_array[Header.e_ix.ZX_SUP_NREC.GetHashCode()] = header.number_support_parametrs;
        header_array[Header.e_ix.ZX_NGEOM.GetHashCode()] = header.nonlinearity_geometric.GetHashCode();
        header_array[Header.e_ix.ZX_NPHYS.GetHashCode()] = header.nonlinearity_physical.GetHashCode();
        // The calculation order is stored in the slot named ZX_RAD.
        header_array[Header.e_ix.ZX_RAD.GetHashCode()] = header.order_calculation;
        // The table slots from here on are all set to -1, except ZX_2_MEM_H2O_TAB, which gets 0;
        // FillHeader sets none of them from the header.
        header_array[Header.e_ix.ZX_0S_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_0D_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_1_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_2_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_3_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_1IM_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_1EXC_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_1IM_SPRUT_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_2_GSS_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_2_GSS_PRM_TAB.GetHashCode()] = -1;
        // The only table slot in this block that is set to 0 instead of -1.
        header_array[Header.e_ix.ZX_2_MEM_H2O_TAB.GetHashCode()] = 0;
        header_array[Header.e_ix.ZX_0HEAT_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_0SEEP_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_0PORE_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_0HEAT_FL_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_0SEEP_FL_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_2D_SHR_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.ZX_1D_SHR_TAB.GetHashCode()] = -1;

        // The CX_ table slots get -1 as well.
        header_array[Header.e_ix.CX_0_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.CX_1_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.CX_2_TAB.GetHashCode()] = -1;
        header_array[Header.e_ix.CX_3_TAB.GetHashCode()] = -1;

        // Records the header array length, 128, matching the size header_array is created with.
        header_array[Header.e_ix.ZX_DIMIX.GetHashCode()] = 128;
    }
}
