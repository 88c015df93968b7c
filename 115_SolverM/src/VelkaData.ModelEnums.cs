#define TRACE
using System.Collections.Generic;
using System.Linq;
using static SolverM.InputBinaryFile;
using Newtonsoft.Json;
using SolverM.Worker;

namespace SolverM
{
  /// <summary>
  /// Block. * * @image html BLOCK.png
  /// </summary>
  public partial class VelkaData
  {
    private sealed partial class RheologicalTimeTexts
    {
      /// <summary>
      /// Joins the triplets from getTriplets as "a,b,c" items separated by ";". For example,
      /// [(1,2,30),(4,5,60)] becomes "1,2,30;4,5,60". A null result from getTriplets gives an empty string,
      /// and so does an empty list.
      /// </summary>
      internal string GetTripletsText(int id)
      {
        List<(int, int, long)> triplets = getTriplets(id);
        if (triplets != null)
        {
          return string.Join(";", triplets.Select(x => x.Item1.ToString() + "," + x.Item2.ToString() + "," + x.Item3.ToString()));
        }
        return string.Empty;
      }

      /// <summary>
      /// Takes two lookups. The macro is found by id, then its times are found in ert.e2d under the
      /// macro's firstElem. If either lookup misses, the result is null. The second lookup runs
      /// only when the first one succeeds.
      /// </summary>
      internal List<(int, long)> GetMacro2dTimes(int id)
      {
        if (!model.velkaData.mesh.mto.macro2d.TryGetValue(id, out VelkaData.Mesh.Mto.Macro2d macro) || !ert.e2d.TryGetValue(macro.firstElem, out List<(int, long)> times))
        {
          return null;
        }
        return times;
      }

      /// <summary>
      /// Joins the pairs as "a,b" items separated by ";". For example, [(3,120),(7,450)] becomes
      /// "3,120;7,450". A null result gives an empty string.
      /// </summary>
      internal string GetMacro2dTimesText(int id)
      {
        List<(int, long)> times = GetMacro2dTimes(id);
        if (times != null)
        {
          return string.Join(";", times.Select(x => x.Item1.ToString() + "," + x.Item2.ToString()));
        }
        return string.Empty;
      }
    }

    #region public TYPES
    /// <summary>
    /// Model type. * * @image html BLOCK_1_PLATE (1).png
    /// </summary>
    public enum model_type
    {
      /// <summary>
      /// Plate
      /// </summary>
      PLATE = 1,
      /// <summary>
      /// Wall XY
      /// </summary>
      WALL_XY = 2,
      /// <summary>
      /// Shell
      /// </summary>
      SHELL = 3,
      /// <summary>
      /// Membrane
      /// </summary>
      MEMBRANE = 5,
      /// <summary>
      /// Warping
      /// </summary>
      WARPING = 4,
      /// <summary>
      /// Wall XZ
      /// </summary>
      WALL_XZ = -3,
      /// <summary>
      /// Wall XZ plane strain 
      /// </summary>
      WALL_XZ_PLANE_STRAIN = 6,
      /// <summary>
      /// Wall XZ rotational symmetry 
      /// </summary>
      WALL_XZ_ROTATIONAL_SYMMETRY = 7
    }
    /// <summary>
    /// Plate thickness direction. * * @image html BLOCK_3_PLATE_THICKNESS_DIRECTION (1).png
    /// </summary>
    public enum plate_thickness_direction
    {
      /// <summary>
      /// x
      /// </summary>
      x = 0,
      /// <summary>
      /// y
      /// </summary>
      y = 1,
      /// <summary>
      /// z
      /// </summary>
      z = 2,
      /// <summary>
      /// Local x
      /// </summary>
      local_x = 3,
      /// <summary>
      /// Local y
      /// </summary>
      local_y = 4
    }
    /// <summary>
    /// Plate theory. * * @image html BLOCK_2_PLATE_THEORY (1).png
    /// </summary>
    public enum plate_theory
    {
      /// <summary>
      /// Midlin
      /// </summary>
      Midlin = 0,
      /// <summary>
      /// Kirchhoff
      /// </summary>
      Kirchhoff = 1
    }
    /// <summary>
    /// Surface geometry type. * * @image html SurfaceGeometrytype.png
    /// </summary>
    public enum surface_geometry_type
    {
      /// <summary>
      /// General
      /// </summary>
      General = 0,
      /// <summary>
      /// Nurbs independent
      /// </summary>
      Nurbs_independent = 1,
      /// <summary>
      /// Nurbs
      /// </summary>
      Nurbs = 2,
      /// <summary>
      /// Nurbs open cascade
      /// </summary>
      Nurbs_open_cascade = 3,
      /// <summary>
      /// Quadrangle
      /// </summary>
      Quadrangle = 4,
      /// <summary>
      /// Rotated
      /// </summary>
      Rotated = 5,
      /// <summary>
      /// B-spline
      /// </summary>
      B_spline = 6,
      /// <summary>
      /// Trailed
      /// </summary>
      Trailed = 7,
      /// <summary>
      /// Pipe
      /// </summary>
      Pipe = 8,
      /// <summary>
      /// PipeN
      /// </summary>
      PipeN = 9,
      /// <summary>
      /// RotatedN
      /// </summary>
      RotatedN = 10,
    }
    /// <summary>
    /// Analysis type. * * @image html BLOCK_4_sAnalysisType (1).png
    /// </summary>
    public enum analysis_type
    {
      /// <summary>
      /// Static unit
      /// </summary>
      Static_unit = 0,
      /// <summary>
      /// Static
      /// </summary>
      Static = 1,
      /// <summary>
      /// Stability
      /// </summary>
      Stability = 2,
      /// <summary>
      /// Modal
      /// </summary>
      Modal = 3,
      /// <summary>
      /// Spectral
      /// </summary>
      Spectral = 4,
      /// <summary>
      /// Time
      /// </summary>
      Time = 5,
      /// <summary>
      /// Static elf
      /// </summary>
      Static_elf = 6,
      /// <summary>
      /// Static AE
      /// </summary>
      Static_ae = 7,
    }
    /// <summary>
    /// Stability type. * * @image html BLOCK_StabilityType_StabilityType (1).png
    /// </summary>
    public enum stability_type
    {
      /// <summary>
      /// Linear analysis
      /// </summary>
      Linear = 0,
      /// <summary>
      /// Nonlinear analysis
      /// </summary>
      Nonlinear = 1,
      /// <summary>
      /// Nonlinear and linear analysis
      /// </summary>
      NonlinearAndLinear = 2
    }
    /// <summary>
    /// Time method. * * @image html BLOCK_4_CasINteract (1).png
    /// </summary>
    public enum time_method
    {
      /// <summary>
      /// Linear Newmark
      /// </summary>
      LinearNewmark = 0,
      /// <summary>
      /// Nonlinear Newmark
      /// </summary>
      NonlinearNewmark = 1,
      /// <summary>
      /// Nonlinear explicit
      /// </summary>
      NonlinearExplicit = 2,
    }
    /// <summary>
    /// Nonlinear method. * * @image html BLOCK_4_NonlinearMethod (1).png
    /// </summary>
    public enum nonlinear_method
    {
      /// <summary>
      /// Newton
      /// </summary>
      Newton = 0,
      /// <summary>
      /// Picard
      /// </summary>
      Picard = 1,
      /// <summary>
      /// NewtonPicard
      /// </summary>
      NewtonPicard = 2,
      /// <summary>
      /// Modified Newton
      /// </summary>
      ModifiedNewton = 3,
      /// <summary>
      /// Tuned Newton
      /// </summary>
      TunedNewton = 4,
      /// <summary>
      /// Dynamic relaxation
      /// </summary>
      DynamicRelaxation = 5
    }
    /// <summary>
    /// Drying type.
    /// </summary>
    public enum e_drying_type
    {
      /// <summary>
      /// Front and back system
      /// </summary>
      ALL = 0x2,
      /// <summary>
      /// Single system
      /// </summary>
      ONE = 0x1,
      /// <summary>
      /// None dried system
      /// </summary>
      NONE = 0x0,
    }
    /// <summary>
    /// Direction. * * @image html BLOCK_5_SUPDIR (1).png
    /// </summary>
    public enum direction
    {
      /// <summary>
      /// X in local
      /// </summary>
      x = 0,
      /// <summary>
      /// Y in local
      /// </summary>
      y = 1,
      /// <summary>
      /// Z in local
      /// </summary>
      z = 2,
      /// <summary>
      /// Phi in local
      /// </summary>
      phi_x = 3,
      /// <summary>
      /// Phi y in local
      /// </summary>
      phi_y = 4,
      /// <summary>
      /// Phi z in local
      /// </summary>
      phi_z = 5,
      /// <summary>
      /// Shear x in local
      /// </summary>
      shear_x = 6,
      /// <summary>
      /// Shear y in local
      /// </summary>
      shear_y = 7,
      /// <summary>
      /// Shear z in local
      /// </summary>
      shear_z = 8,
      /// <summary>
      /// All unknown
      /// </summary>
      all = 9,
      /// <summary>
      /// 7 unknown
      /// </summary>
      dof_7 = 10,
      /// <summary>
      /// Translation in local
      /// </summary>
      translation = 11,
      /// <summary>
      /// Rotation in local
      /// </summary>
      rotation = 12,
      /// <summary>
      /// X minus in local
      /// </summary>
      x_minus = 13,
      /// <summary>
      /// Y minus in local
      /// </summary>
      y_minus = 14,
      /// <summary>
      /// None
      /// </summary>
      none = 15,
      /// <summary>
      /// Thermal
      /// </summary>
      thermal = 16,
      /// <summary>
      /// Fluid
      /// </summary>
      fluid = 17,
      /// <summary>
      /// Diffusion
      /// </summary>
      diffusion = 18,
    }
    /// <summary>
    /// Coordinate system. * * @image html BLOCK_5_CoordinateSystemDirection_new(1).png
    /// </summary>
    public enum coordinete_system
    {
      /// <summary>
      /// Global
      /// </summary>
      Global = 0,
      /// <summary>
      /// Local
      /// </summary>
      Local = 1
    }

    /// <summary>
    /// Numerical solver. * * @image html BLOCK_5_NumericalSolver (1).png
    /// </summary>
    public enum numerical_solver
    {
      /// <summary>
      /// Direct
      /// </summary>
      Direct = 0,
      /// <summary>
      /// Direct unsymmetric
      /// </summary>
      DirectUnsym = 1,
      /// <summary>
      /// Iterative
      /// </summary>
      Iterative = 2,
      /// <summary>
      /// Iterative unsymmetric
      /// </summary>
      IterativeUnsym = 3,
      /// <summary>
      /// Lanczos
      /// </summary>
      Lanczos = 4,
      /// <summary>
      /// polynome
      /// </summary>
      Polynome = 5,
      /// <summary>
      /// subspace
      /// </summary>
      Subspace = 6,
    };

    /// <summary>
    /// Mass rows lumping. * * @image html BLOCK_5_HRZ (1).png
    /// </summary>
    public enum mass_lumping_type
    {
      /// <summary>
      /// Sum all dofs
      /// </summary>
      SumAllDofs = 0,
      /// <summary>
      /// HRZ
      /// </summary>
      HRZ = 1,
      /// <summary>
      /// Sum translation dofs
      /// </summary>
      SumTranslationDofs = 2,
    }

    /// <summary>
    /// Eigenvalue method for two matrix problems. * * @image html BLOCK_5_EigenvalueMethod (1).png
    /// </summary>
    public enum eigenvalue_method
    {
      /// <summary>
      /// Lanczos
      /// </summary>
      Lanczos = 0,
      /// <summary>
      /// Polynom
      /// </summary>
      Polynom = 1,
      /// <summary>
      /// Subspace Iteration
      /// </summary>
      SubspaceIteration = 2,
      /// <summary>
      /// Inverse Conjugate Gradients
      /// </summary>
      Icg = 3,
    }

    /// <summary>
    /// Quadrature type. * * @image html BLOCK_5_QuadratureType_NewtonCotes_ClenshawCortis_open_bar_(1).png
    /// </summary>
    public enum quadrature_type
    {
      /// <summary>
      /// Gauss lobatto quadrature
      /// </summary>
      GAUSS_LOBATTO_QUADRATURE = 1,
      /// <summary>
      /// Trpezoidal rule
      /// </summary>
      TRAPEZOIDAL_RULE = 2,
      /// <summary>
      /// Simpsons rule
      /// </summary>
      SIMPSONS_RULE = 3,
      /// <summary>
      /// Gauss legendre quadrature
      /// </summary>
      GAUSS_LEGENDRE_QUADRATURE = 4,
      /// <summary>
      /// Clenshaw curtis quadrature
      /// </summary>
      CLENSHAW_CURTIS_QUADRATURE = 5
    }

    /// <summary>
    /// Release location. * * @image html BLOCK_6_release_location (1).png
    /// </summary>
    public enum release_location
    {
      /// <summary>
      /// Original
      /// </summary>
      Original = 0,     // Original
      /// <summary>
      /// Released
      /// </summary>
      Released = 1      // Released
    }

    /// <summary>
    /// Supports friction type. * * @image html BLOCK_6_SupFrictionType 2 forces (1).png
    /// </summary>
    public enum sup_friction_type
    {
      /// <summary>
      /// One force
      /// </summary>
      OneForce = 0,        // One Force
      /// <summary>
      /// Two forces
      /// </summary>
      TwoForces = 1,       // Two Forces
      /// <summary>
      /// Resultant
      /// </summary>
      Resultant = 2,       // Resultant
      /// <summary>
      /// Plane
      /// </summary>
      Plane = 3         // Plane
    }

    /// <summary>
    /// supports inefficacy type. * * @image html BLOCK_7_SUPINFTYPE (1).png
    /// </summary>
    public enum sup_inefficacy_type
    {
      /// <summary>
      /// Ineffective in tension
      /// </summary>
      Ineffective_In_Tension,       // Ineffective In Tension
      /// <summary>
      /// Ineffective in compresion
      /// </summary>
      Ineffective_In_Compresion,    // Ineffective In Compresion
      /// <summary>
      /// All ineffective in tension
      /// </summary>
      All_Ineffective_In_Tension,   // All Ineffective In Tension
      /// <summary>
      /// All ineffective in compresion
      /// </summary>
      All_Ineffective_In_Compresion // All Ineffective In Compresion
    }

    /// <summary>
    /// Mass. * * @image html BLOCR_7_MATERIAL_RHO_LOAD_MASS_CONVERSION (1).png
    /// </summary>
    public enum load_mass_conversion
    {
      /// <summary>
      /// None
      /// </summary>
      None = 0,
      /// <summary>
      /// Z components of loads to mass
      /// </summary>
      ZComponentsOfLoadsToMass = 1,
      /// <summary>
      /// Loads in direction of gravity to mass
      /// </summary>
      LoadsInDirectionOfGravityToMass = 2,
      /// <summary>
      /// All loads to mass
      /// </summary>
      AllLoadsToMass = 3
    }


    /// <summary>
    /// Mass matrix. * * @image html BLOCK_7_MATERIAL_RHO_TYP (1).png
    /// </summary>
    public enum mass_matrix_type
    {
      /// <summary>
      /// Standard
      /// </summary>
      Standard = 0, // Standard
      /// <summary>
      /// Diagonal
      /// </summary>
      Diagonal = 1, // Diagonal
      /// <summary>
      /// Diagonal and torsional
      /// </summary>
      DiagonalAndTorsional = 2, // Diagonal and torsional
      /// <summary>
      /// Full
      /// </summary>
      Full = 3, // Full
      /// <summary>
      /// Unit
      /// </summary>
      Unit = 4, // Unit
      /// <summary>
      /// Reduct
      /// </summary>
      Reduct = 5  // Reduct
    }

    /// <summary>
    /// Geometric nonlinearity. * * @image html BLOCK_7_SAnalysis_Mechanisms_Type.png, @image html BLOCK_7_GeometricNonlinearity (1).png
    /// </summary>
    public enum geometric_nonlinearity
    {
      /// <summary>
      /// Linear
      /// </summary>
      Linear = 0,
      /// <summary>
      /// Large deformations
      /// </summary>
      LargeDeformations = 3,
      /// <summary>
      /// Second order
      /// </summary>
      SecondOrder = 2
    }

    /// <summary>
    /// Semirigid diaphragm type. * * @image html BLOCK_7_SEMIRIGDIAPH (1).png
    /// </summary>
    public enum semirigid_diaphragm_type
    {
      /// <summary>
      /// Def
      /// </summary>
      Def,
    };


    /// <summary>
    /// Matrix format. * * @image html BLOCK_8_new_MATRIX_FORMAT_LINE_COLUMN.png
    /// </summary>
    public enum e_matrix_format
    {
      /// <summary>
      /// line
      /// </summary>
      line = 0,
      /// <summary>
      /// column
      /// </summary>
      column = 1,
    }
    /// <summary>
    /// Parallel mode. * * @image html BLOCK_8_PARALLEL.png
    /// </summary>
    public enum parallelism_level
    {
      /// <summary>
      /// Sequential
      /// </summary>
      Sequential = 0,
      /// <summary>
      /// Parallel
      /// </summary>
      Parallel = 1,
      /// <summary>
      /// Cloud
      /// </summary>
      Cloud = 2
    };


    /// <summary>
    /// SUP-AXES-DEF-AXES-TYPE * * @image html BLOCK_8_solid_axis_type.png
    /// </summary>
    public enum solid_axes_rotation_definition_axes_type
    {
      /// <summary>
      /// XYZ
      /// </summary>
      XYZ = 1, // XYZ
      /// <summary>
      /// XZY
      /// </summary>
      XZY = 2, // XZY
      /// <summary>
      /// YXZ
      /// </summary>
      YXZ = 3, // YXZ
      /// <summary>
      /// YZX
      /// </summary>
      YZX = 4, // YZX
      /// <summary>
      /// ZXY
      /// </summary>
      ZXY = 5, // ZXY
      /// <summary>
      /// ZYX
      /// </summary>
      ZYX = 6  // ZYX
    }

    /// <summary>
    /// Projection. * * @image html BLOCK_8_projection_(1).png
    /// </summary>
    public enum projection
    {
      /// <summary>
      /// Element  
      /// </summary>
      Element = 0, // Element
      /// <summary>
      /// Projection
      /// </summary>
      Projection = 1 // Projection
    }

    /// <summary>
    /// Stress matrix. * * * @image html BLOCK_7_MATERIAL_RHO_TYP_(1 (1).png
    /// </summary>
    public enum stress_matrix_type
    {
      /// <summary>
      /// General
      /// </summary>
      General = 0, // General
      /// <summary>
      /// Standard
      /// </summary>
      Standard = 1, // Standard
      /// <summary>
      /// Diagonal and torsional
      /// </summary>
      DiagonalAndTorsional = 2 // Diagonal and torsional
    }

    /// <summary>
    /// Local axis. * * @image html BLOCK_9_new_l_axis_rotat.png
    /// </summary>
    public enum local_axis
    {
      /// <summary>
      /// Original
      /// </summary>
      Original = 0, // Original
      /// <summary>
      /// Reversed
      /// </summary>
      Reversed = 1  // Reversed
    }

    /// <summary>
    /// Limit force. * * @image html BLOCK_9_PL_LIMF_def.png
    /// </summary>
    public enum limit_force
    {
      /// <summary>
      /// Axis z +
      /// </summary>
      Axis_z_positive = 0, // Axis z +
      /// <summary>
      /// Axis z -
      /// </summary>
      Axis_z_negativ = 1, // Axis z -
      /// <summary>
      /// Interval in z
      /// </summary>
      Interval_in_z = 2 // Interval in z
    }

    /// <summary>
    /// Distance type. * * @image html BLOCK_9_FAMILYLOADS_P.png
    /// </summary>
    public enum distance_type
    {
      /// <summary>
      /// Percentage
      /// </summary>
      Percentage = 0, // Percentage
      /// <summary>
      /// Meters
      /// </summary>
      Meters = 1  // Meters
    }

    /// <summary>
    /// Scope. * * @image html BLOCK_9_scope.png
    /// </summary>
    public enum scope
    {
      /// <summary>
      /// Global DEF_AXES_VISIBLE
      /// </summary>
      Global = 0, // Global DEF_AXES_VISIBLE
      /// <summary>
      /// Section DEF_AXES_VISIBLE
      /// </summary>
      Section = 1  // Section DEF_AXES_VISIBLE
    }

    // Block "Physical nonlinearity"

    /// <summary>
    /// Physical nonlinearity. * * @image html phynon.png
    /// </summary>
    public enum e_physical_nonlinearity
    {
      /// <summary>
      /// Material nonlinearity
      /// </summary>
      material = 0,
      /// <summary>
      /// Nonlinearity settings
      /// </summary>
      settings = 1,
      /// <summary>
      /// Linear phases
      /// </summary>
      linPhases = 2,
      /// <summary>
      /// Phased section
      /// </summary>
      phasedSection = 3,
      /// <summary>
      /// TDA
      /// </summary>
      tda = 4
    }

    /// <summary>
    /// Independent mesh type. * * @image html BLOCK_HONDMEST (1).png
    /// </summary>
    public enum e_independent_mesh_type
    {
      /// <summary>
      /// No independent mesh
      /// </summary>
      None = -1,
      /// <summary>
      /// Weights
      /// </summary>
      Weights = 0,      // Weights
      /// <summary>
      /// Sphere of region
      /// </summary>
      Sphregion = 1,    // Sphregion
      /// <summary>
      /// L-spline
      /// </summary>
      Lspline = 2,      // Lspline
      /// <summary>
      /// Q-spline
      /// </summary>
      Qspline = 3,      // Qspline
      /// <summary>
      /// C-spline
      /// </summary>
      Cspline = 4       // Cspline
    };

    /// <summary>
    /// Influence load type.
    /// </summary>
    private enum e_infl_load_type
    {
      /// <summary>
      /// Point
      /// </summary>
      point = 0,
      /// <summary>
      /// Line
      /// </summary>
      line = 1,
      /// <summary>
      /// Area
      /// </summary>
      area = 2
    }

    /// <summary>
    /// Line types. * * @image html BLOCKlinetype_small (1).png
    /// </summary>
    public enum line_types
    {
      /// <summary>
      /// Straight line
      /// </summary>
      STRL = 0,
      /// <summary>
      /// Polyline
      /// </summary>
      POLY = 1,
      /// <summary>
      /// Arch
      /// </summary>
      ARCH = 2,
      /// <summary>
      /// Circle
      /// </summary>
      CIRC = 3,
      /// <summary>
      /// Line (on surface)
      /// </summary>
      LINE = 4,
      /// <summary>
      /// B spline
      /// </summary>
      BSPL = 5,
      /// <summary>
      /// Bezier curve
      /// </summary>
      BEZ = 6,
      /// <summary>
      /// NURBS deprecated
      /// </summary>
      NRBS = 7,
      /// <summary>
      /// Conic elipse
      /// </summary>
      CNCS_ELLIPSE = 8,
      /// <summary>
      /// Conic parabola
      /// </summary>
      CNCS_PARABOLA = 9,
      /// <summary>
      /// ONSF 
      /// </summary>
      ONSF = 10,
      /// <summary>
      /// TRAJ +
      /// </summary>
      TRAJ = 11,
      /// <summary>
      /// SECT
      /// </summary>
      SECT = 12
    }
    #endregion
  }
}
