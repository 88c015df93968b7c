/*
 * Assembles a FilPXDS object, the solver's in-memory model data: a 512-slot integer header plus
 * 1D, 2D and 3D element data, contact lists, constraints, hanging nodes and thermal data, all
 * built from a VelkaData model. The full TryCreate makes a fresh instance and runs TryDefHeader to
 * preset table slots to -1. It then passes the instance's sub-objects to a fixed sequence of
 * FillData routines, merges contact modifications, and has FillHeader write model counts and
 * flags. A reduced TryCreate overload fills only 2D surfaces, using an area taken from the mesh
 * bounding box. Compare sorts the change between two doubles into none, up or down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace SolverM
{
  public partial class FilPXDS
  {
    #region Methods

    /// <summary>
    /// Returns none when the two values differ by no more than an absolute 1e-13; otherwise up if
    /// the new value is larger and down if smaller. For example, 1.0 against 1.0 + 1e-14 gives
    /// none, and 2.0 against 3.0 gives up.
    /// </summary>
    public static e_stiff_change Compare(double d_old, double d_new)
    {
      var ret = e_stiff_change.none;

      double eps = 1e-13;

      // The tolerance is absolute, not relative, so for very large magnitudes even rounding-level
      // differences exceed it and count as a change.
      if (System.Math.Abs(d_old - d_new) > eps)
      {
        if (d_old < d_new)
          ret = e_stiff_change.up;
        else if (d_old > d_new)
          ret = e_stiff_change.down;
      }

      return ret;
    }

    #region Define

    /// <summary>
    /// Copies model-level values from the header into fixed slots of header_array. Each slot index
    /// is the integer behind a Header.e_ix member, obtained through GetHashCode. Boolean or
    /// enum-valued fields are also stored through GetHashCode so every slot holds an int.
    /// </summary>
    private static void FillHeader(int[] header_array, HeaderFile header, int elem_2D_number, int brick_number_type)
    {
      header_array[Header.e_ix.PX_VERZIA.GetHashCode()] = header.version;
      header_array[Header.e_ix.PX_SUBVERZIA.GetHashCode()] = header.sub_version;
      header_array[Header.e_ix.PX_MODEL.GetHashCode()] = header.model;
      header_array[Header.e_ix.PX_MODEL_R.GetHashCode()] = header.model_real;
      header_array[Header.e_ix.PX_NDIM.GetHashCode()] = header.dimension;
      header_array[Header.e_ix.PX_JF.GetHashCode()] = header.DOF;
      header_array[Header.e_ix.PX_NN.GetHashCode()] = header.number_nodes;
      header_array[Header.e_ix.PX_NBEAM.GetHashCode()] = header.number_beam;
      header_array[Header.e_ix.PX_NELEM.GetHashCode()] = header.number_element;
      header_array[Header.e_ix.PX_NBRIK.GetHashCode()] = header.number_brick;
      header_array[Header.e_ix.PX_KONT.GetHashCode()] = header.subsoil_surface.GetHashCode();
      header_array[Header.e_ix.PX_KONTB.GetHashCode()] = header.subsoil_member.GetHashCode();
      header_array[Header.e_ix.PX_SUP_NREC.GetHashCode()] = header.number_support_parametrs;
      header_array[Header.e_ix.PX_NGEOM.GetHashCode()] = header.nonlinearity_geometric.GetHashCode();
      header_array[Header.e_ix.PX_NPHYS.GetHashCode()] = header.nonlinearity_physical.GetHashCode();
      header_array[Header.e_ix.PX_RAD.GetHashCode()] = header.order_calculation;
      header_array[Header.e_ix.PX_PLATEKIRCH.GetHashCode()] = header.plate_theory.GetHashCode();
      header_array[Header.e_ix.PX_UNILAT.GetHashCode()] = header.nonlinearity_supports.GetHashCode();
      header_array[Header.e_ix.PX_CONTACT.GetHashCode()] = header.contact_solids.GetHashCode();
      header_array[Header.e_ix.PX_NTYPELEM.GetHashCode()] = header.number_element;
      header_array[Header.e_ix.PX_NTYPBRIK.GetHashCode()] = header.number_brick;
      // The recorded header dimension matches the 512-element length that header_array is
      // allocated with.
      header_array[Header.e_ix.PX_DIMIX.GetHashCode()] = 512;
    }
    #endregion
    #endregion
  }
  public partial class FilPXDS
  {
    /// <summary>
    /// Fixed-size header addressed by Header.e_ix values; every slot starts at 0 until TryDefHeader
    /// and FillHeader write into it.
    /// </summary>
    public int[] header_array = new int[512];

    public FilPXDS.Element_1D element_1D { get; private set; } = new Element_1D();
    public FilPXDS.Element_2D element_2D { get; private set; } = new Element_2D();
    public FilPXDS.Element_3D element_3D { get; private set; } = new Element_3D();
    public FilPXDS.FormFinding formfinding { get; private set; } = new FormFinding();

    public FilPXDS.BlockData data { get; private set; } = new SolverM.FilPXDS.BlockData();
    public List<FilPXDS.ReductionMasstoNode> reductionmasstonode { get; private set; } = new List<SolverM.FilPXDS.ReductionMasstoNode>();
    public FilPXDS.Multiphysics thermal { get; private set; } = new Multiphysics();
    public List<VelkaData.NodalConstraint> nodalConstraints { get; private set; } = new List<VelkaData.NodalConstraint>();
    public VelkaData.HangingNodes hangingNodes { get; private set; } = new VelkaData.HangingNodes();

    /// <summary>
    /// Stays null unless TryCreate runs a fluid analysis with a non-empty geotechnical node
    /// dictionary; then it holds a separate dictionary with the same entries.
    /// </summary>
    public Dictionary<int, (double, double)> geotechNodesInfo;
    public VelkaData.model_type model_type { get; private set; }
    public int[] reduction_data_node { get; private set; }

    public Microstructure microstructure { get; private set; } = new Microstructure();
    /// <summary>
    /// Keyed by a data type and a macro id.
    /// </summary>
    public Dictionary<(int data_type, int macro_id), TypeAndDeactivation> type_and_deactivation = new Dictionary<(int data_type, int macro_id), TypeAndDeactivation>();
    public Dictionary<(int, int), bool> deactivation = new Dictionary<(int, int), bool>();
    public ReadData.ElementsR_1D elementR_1D { get; private set; }

    public Dictionary<int, List<(int, int, int)>> memberSectionShrinkage = new Dictionary<int, List<(int, int, int)>>();
    public Dictionary<int, List<(int, int)>> surface_section_shrinkage = new Dictionary<int, List<(int, int)>>();

    public FilPXDS()
    {

    }
    #region Define

    /// <summary>
    /// Writes -1 into each listed table slot of the header before any fill step runs, while every
    /// other slot keeps its current value. The method always returns true.
    /// </summary>
    public static bool TryDefHeader(ref int[] header_array)
    {
      bool f = true;
      header_array[Header.e_ix.PX_1D_CAB1D_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_CAB1D_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_CAB2D_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_CAB2D_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_EXC_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_EXC_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_KLAD_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_KLAD_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_REL_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_REL_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_ROT_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_ROT_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_SUBS_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_SUBS_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_TUH_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_1D_TUH_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_ELEM_TYPE_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_EXC_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_EXC_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_REL_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_REL_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_SUBS_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_SUBS_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_TUH_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_TUH_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_2D_TYPE_ELEM_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_3D_ELEM_TYPE_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_3D_TUH_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_3D_TUH_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_3D_TYPE_ELEM_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_CONSTR_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_MAK_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_PULL_CABLE_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_PULL_GROUP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_CSS_CHANGE_TYP_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_CSS_CHANGE_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_RVE_TAB.GetHashCode()] = -1;
      header_array[Header.e_ix.PX_RVE_POC.GetHashCode()] = -1;
      return f;
    }

    #endregion

    #region Create

    /// <summary>
    /// Builds a complete FilPXDS for one analysis task. Steps run in a fixed order: element data
    /// first, then releases that read those elements, then form finding, finite element data,
    /// section changes, constraints, hanging nodes, geotechnical and mass reduction data, the
    /// header, contact merging, microstructures, deactivation and thermal data. The same
    /// list_material_viscosity_id dictionary is handed to each element-filling routine in turn.
    /// </summary>
    public static bool TryCreate(VelkaData VD, VelkaData.AnalysisTask task,
      HeaderFile header, FileTR fileTR, ElementsSpecialChar specChar,
      bool visco_analysis,
      Dictionary<(int, int?), int> list_material_viscosity_id,
      Dictionary<(int, int?), FilPXDS.MaterialDataInfo> list_material_viscosity,
      MinorTask.TaskInfo taskInfo,
      VelkaData.Geotechnical_models geo_model,
      Dictionary<int, (double, double)> geotechNodesInfo,
      VelkaData.mass_matrix_type? matrix_type,
      VelkaData.model_type model,
      out FilPXDS pxds_read, out FileCSB fileCSB,
      InputBinaryFile.BinaryFile.EntitiesRheologicalTime ert = null)
    {
      // f is never set to false in this method, so the result is always true.
      bool f = true;
      pxds_read = new FilPXDS();
      fileCSB = new FileCSB();
      // Runs before any fill step, so later writes to the table slots replace the -1 presets.
      TryDefHeader(ref pxds_read.header_array);

      bool thermal_analysis = task.analysis.thermal_analysis;
      bool fluid_analysis = task.analysis.fluid_analysis;
      bool diffusion_analysis = task.analysis.diffusion_analysis;

      // If geotechNodesInfo is null, the null-conditional Count yields null, and null > 0 is
      // false, so the copy is skipped.
      if(fluid_analysis && geotechNodesInfo?.Count > 0)
      {
        pxds_read.geotechNodesInfo = geotechNodesInfo.ToDictionary(x => x.Key, x => x.Value);
      }
      // The 0D, 1D and 2D contact lists of pxds_read.data go to the 1D, 2D and 3D element routines
      // respectively. Each list therefore reaches FilePKON.MergeContactModifs after those routines
      // have run.
      FillData.Elements_1D(task, task.analysis.settings, VD.members, VD.sections, pxds_read.element_1D, fileTR, pxds_read.data.contact_0d,
                           VD.mesh, VD.materials, specChar, taskInfo,
                           thermal_analysis, fluid_analysis, diffusion_analysis, task.analysis.timeDependent, ert, task.analysis?.modification?.curingTime,
                           task.analysis?.modification?.relativeHumidity,
                           ref list_material_viscosity_id, fileCSB);

      FillData.Elements_2D(taskInfo, VD.surfaces, pxds_read.element_2D, fileTR, pxds_read.data.contact_1d, VD.mesh, VD.materials, VD.sections,
                           specChar, geo_model, task.analysis.geotechnicalSettings, task.analysis.timeDependent, thermal_analysis, fluid_analysis, diffusion_analysis, model,
                           VD.globalStructureSettings.globalAxisDown,
                           pxds_read,
                           ref list_material_viscosity_id, task.analysis?.modification,
                           task.analysis?.modification?.relativeHumidity);

      FillData.Elements_3D(VD.solids.contactSolidIds, VD.solids.solid, pxds_read.element_3D, fileTR, pxds_read.data.contact_2d,
                           VD.mesh, VD.materials, VD, specChar, ref list_material_viscosity_id, visco_analysis, thermal_analysis, fluid_analysis, diffusion_analysis);

      // Must come after the three element fills because it takes the filled element_1D, element_2D
      // and element_3D objects along with the contacts.
      FillData.Releases(fileTR, pxds_read.data, pxds_read, pxds_read.element_1D, pxds_read.element_2D, pxds_read.element_3D, VD.contacts, VD.mesh, VD);

      FillData.FormFinding(pxds_read.formfinding, task);
      FillData.FiniteElementData(task.analysis.finiteElementData, pxds_read, fileTR, VD.mesh, VD.materials,
                                 VD.sections, specChar, VD.surfaces, pxds_read, task.analysis.timeDependent,
                                 thermal_analysis, fluid_analysis, diffusion_analysis, model, ert,
                                 task.analysis?.modification,
                                 task.analysis?.modification?.relativeHumidity,
                                 ref list_material_viscosity_id, fileCSB);

      // FindLast returns the last dependency whose typ is All, or null when there is none.
      FillData.SectionChange(task.analysis.dependency.FindLast(x => x.typ == VelkaData.Dependency.type.All),
                             taskInfo, VD.mesh, VD, pxds_read);
      FillData.NodalConstraint(
        VD.contacts,
        pxds_read.nodalConstraints, VD.mesh, taskInfo);

      FillData.HangingNodes(
        VD,
        fileTR,
        pxds_read.hangingNodes, VD.mesh,
        taskInfo, task);

      FillData.GeotechnicalModify(VD.geotechnical_models, task.analysis.geotechnicalSettings, VD.mesh, pxds_read);
      FillData.ReductionMasstoNode(task.analysis.reduction, matrix_type, VD.mesh, pxds_read);
      // Runs after every element and data fill, so the header reflects the final state of the
      // model.
      FillHeader(pxds_read.header_array, header, pxds_read.element_2D.stiffness.Count,
                  pxds_read.element_3D.stiffness.Count);

      // Receives all four contact lists together with the task dependencies. By this point the
      // element fills and Releases have already had access to them.
      FilePKON.MergeContactModifs(
          pxds_read.data.contact_0d,
          pxds_read.data.contact_1d,
          pxds_read.data.contact_2d,
          pxds_read.data.contact_3d,
          taskInfo,
          task.analysis.dependency);
      FillData.Microstructures(VD.materials, pxds_read.microstructure);

      Input.CopyDependencySection_1d(VD.sections, taskInfo.WorkingFolder, taskInfo.RootWorkingFolder, taskInfo.name);

      FilPXDS.TypeAndDeactivation.FillDeactivationMacro(VD, taskInfo, task, pxds_read, geo_model, task.analysis.geotechnicalSettings);

      FillData.ThermalData(VD.mesh, VD.materials, specChar, VD, pxds_read, thermal_analysis, fluid_analysis, diffusion_analysis);
      // Always returns true here.
      return f;
    }

    /// <summary>
    /// Thin wrapper that forwards to FillData.FillDataInfo and always returns true.
    /// </summary>
    public static bool TryFillAddData(VelkaData VD, FilePNL_INB.Materials materials,
      bool visco_analysis,
      Dictionary<(int, int?), int> list_material_viscosity_id,
      Dictionary<(int, int?), FilPXDS.MaterialDataInfo> list_material_viscosity)
    {
      bool f = true;

      FilPXDS.FillData.FillDataInfo(VD, materials, visco_analysis, list_material_viscosity_id, list_material_viscosity);

      return f;
    }

    /// <summary>
    /// Lightweight variant that fills only 2D surface data. Each surface that has a 2D macro in the
    /// mesh gets a single Stiffness built from the planar area of the mesh bounding box.
    /// </summary>
    public static bool TryCreate(HeaderFile header,
      VelkaData.Mesh mesh, FileTR fileTR,
      List<VelkaData.Surface> surface,
      out FilPXDS pxds_read)
    {
      bool f = true;
      pxds_read = new FilPXDS();
      TryDefHeader(ref pxds_read.header_array);


      // Both arrays start at zero, so a mesh with no nodes leaves the box at the origin and the
      // area at 0.
      double[] min = new double[3];
      double[] max = new double[3];

      for (int i = 0; i < mesh.xyz.count; i++)
      {
        for (int j = 0; j < 3; j++)
        {
          // Node 0 seeds both min and max in each axis; later nodes only widen the box.
          if (i == 0 || min[j] > mesh.xyz.node[i, j])
            min[j] = mesh.xyz.node[i, j];
          if (i == 0 || max[j] < mesh.xyz.node[i, j])
            max[j] = mesh.xyz.node[i, j];
        }
      }

      for (int i = 0; i < surface.Count; i++)
      {

        // Receives the mesh macro for the current surface id.
        VelkaData.Mesh.Mto.Macro2d cls; ;

        if (mesh.mto.macro2d.TryGetValue(surface[i].id, out cls))
        {
          // Uses only the x and y extents, with z ignored. For example, x from -2 to 3 and y from
          // 1 to 5 give |5 * 4| = 20.
          FilPXDS.Elements_2D.Stiffness stiff = new Elements_2D.Stiffness(
            System.Math.Abs((max[0] - min[0]) * (max[1] - min[1])));
          FilPXDS.FillData.FillSurface(cls,
            new List<Elements_2D.Stiffness>()
            { stiff }, pxds_read.element_2D, fileTR, null, null, null,
            surface[i].geometry.geometry_type, pxds_read);
        }
        else
        {
          // Any surface id without a matching 2D macro aborts the whole build with error 10402,
          // carrying the surface id. Surfaces before it in the list have already been filled into
          // pxds_read by then.
          int surfaceID = surface[i].id;
          int _id = 10402;
          string _mes = $"Missing surface macro: {surfaceID} in mesh, " +
            $"check the surface geometry.\".";
          var errorObjects = new List<int>(1) { surfaceID };
          var error = new SolverTaskError(Guid.Empty, _id, errorObjects, _mes, null, null, errorObjects.ToArray());
          throw new Errors.BaseExceptionTask(_id, error, _mes);
        }

      }

      // Written only after every surface has a macro, so the 2D count reflects all surfaces passed
      // in.
      FillHeader(pxds_read.header_array, header, pxds_read.element_2D.stiffness.Count,
                  pxds_read.element_3D.stiffness.Count);
      // Returns true whenever no exception was thrown.
      return f;
    }


    #endregion
  }
}
