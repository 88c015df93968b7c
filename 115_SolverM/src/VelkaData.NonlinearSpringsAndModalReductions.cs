/*
 * Builds the solver's in-memory records for nonlinear springs and hinges, modal-analysis
 * reductions and the analysis list from the deserialized XML input. The spring constructors pick a
 * variant from the runtime type or enum value of an XML node and copy its numbers. Any
 * force–displacement diagram is registered in the shared VD.functions store, and the spring keeps
 * a 1-based number derived from the index that comes back. Reductions are gathered into a
 * dictionary keyed by their converted id, and each one remembers its position in the input array.
 * Analyses.Load creates all analyses first, filling an ordered list and an id table, and only then
 * resolves their dependencies against the complete list.
 */
using SolverMi;
using System;
using System.Collections.Generic;


namespace SolverM
{
  partial class VelkaData
  {
    /// <summary>
    /// Spring whose stiffness follows a function diagram; the optional dependent_on_force and
    /// coupled stay null when the caller passes null.
    /// </summary>
    [Serializable]
    public class Spring_function_stiffness_diagram : Spring_nonlinear
    {
      public direction? dependent_on_force { get; private set; } = null;
      public int? nfunction { get; private set; } = null;
      public bool? coupled { get; private set; } = null;

      /// <summary>
      /// Registers the stiffness diagram in VD.functions (1-based number in nfunction); the
      /// dependent force direction is written next to it in the release table.
      /// </summary>
      public Spring_function_stiffness_diagram(Function diagram, direction direction, direction? dependent_on_force, bool? coupled, VelkaData VD,
        double? c, bool rigid, int? material = null, int? visco = null)
        : base(direction, c, rigid, material, visco)
      {
        this.dependent_on_force = dependent_on_force;
        this.coupled = coupled;
        int ix = 0;
        VD.functions.AddFunction(diagram, ref ix);
        // The index returned through ix becomes a 1-based number, so ix = 4 gives nfunction = 5;
        // ix has to be read after the call.
        nfunction = ix + 1;
      }
    }

    /// <summary>
    /// Spring defined by two function diagrams, each registered in VD.functions and referenced by
    /// its own 1-based number in f1 and f2; 0 means not yet assigned.
    /// </summary>
    [Serializable]
    public class Spring_2functions : Spring_nonlinear
    {
      public direction? dependent_on_force { get; private set; } = null;
      public int f1 { get; private set; } = 0;
      public int f2 { get; private set; } = 0;


      public Spring_2functions(
        direction    direction,
        double?      c,
        bool         rigid,
        direction?   dependent_direction,
        Function     f1,
        Function     f2,
        VelkaData    VD,
        int?         material,
        int?         visco
        )
        : base(direction, c, rigid, material, visco)
      {
        // A null dependent_direction leaves dependent_on_force at its null default.
        if (dependent_direction != null) dependent_on_force = dependent_direction.Value;
        int ix = 0;
        // function 1
        VD.functions.AddFunction(f1, ref ix);
        // ix is shared by both registrations, so f1 has to be taken from it before the second
        // AddFunction call overwrites it.
        this.f1 = ix + 1;
        // function 2
        VD.functions.AddFunction(f2, ref ix);
        this.f2 = ix + 1;
      }

    } // End : Spring_2functions


    /// <summary>
    /// Spring that becomes ineffective under one sign of force; type records which sign and which
    /// variant, and nfunction is set only for the variants that register a function.
    /// </summary>
    [Serializable]
    public class Spring_inefficacy : Spring_nonlinear // vypadnutí zeminy a nelineární zemina
    {
      public int? nfunction { get; private set; } = null;
      public sup_inefficacy_type? type { get; private set; } = null;

      public Spring_inefficacy(XML.spring_base RS, direction Idirection, VelkaData VD)
        : base(RS, Idirection) // must have a constructor with parameters
      {
        int ix = 0;
        // The cast throws InvalidCastException when RS is not a spring_inefficacy, so callers have
        // to pass that node type or a subtype of it.
        XML.spring_inefficacy SI = (XML.spring_inefficacy)RS;
        switch (SI.inefficacy_type)
        {
          case XML.spring_inefficacy_type.INACTIVE_IF_NEGATIVE_FORCE:
            type = sup_inefficacy_type.Ineffective_In_Tension;
            VD.functions.AddFunction(new Function(SI), ref ix);
            // Pre-increment stores ix + 1, the same 1-based numbering the other springs use; here
            // the function is built directly from the XML node.
            this.nfunction = ++ix;
            break;

          // The All_ variants register no function, so nfunction stays null for them.
          case XML.spring_inefficacy_type.INACTIVE_ALL_IF_NEGATIVE_FORCE:
            type = sup_inefficacy_type.All_Ineffective_In_Tension;
            break;

          case XML.spring_inefficacy_type.INACTIVE_IF_POSITIVE_FORCE:
            type = sup_inefficacy_type.Ineffective_In_Compresion;
            VD.functions.AddFunction(new Function(SI), ref ix);
            this.nfunction = ++ix;
            break;

          case XML.spring_inefficacy_type.INACTIVE_ALL_IF_POSITIVE_FORCE:
            type = sup_inefficacy_type.All_Ineffective_In_Compresion;
            break;

          default:
            throw new Exception("Unknown spring inefficacy type: \"" + SI.inefficacy_type.GetType().ToString() + "\".");
        }
      }

    } // End : Spring_inefficacy


    // From version 3.0.1, inefficacy spring and hinge spring are made as separate objects,
    // where the inefficency does not contain deformation function.
    // Inefficency for hinge.
    [Serializable]
    public class Hinge_inefficacy : Spring_nonlinear
    {
      public int? nfunction { get; private set; } = null;
      public sup_inefficacy_type? type { get; private set; } = null;

      /// <summary>
      /// Unlike Spring_inefficacy, only the two single-spring variants are accepted here;
      /// INACTIVE_ALL_IF_* values reach the default branch and throw.
      /// </summary>
      public Hinge_inefficacy(XML.spring_base RS, direction Idirection, VelkaData VD)
        : base(RS, Idirection) // must have a constructor with parameters
      {
        int ix = 0;
        XML.spring_inefficacy SI = (XML.spring_inefficacy)RS;
        switch (SI.inefficacy_type)
        {
          case XML.spring_inefficacy_type.INACTIVE_IF_NEGATIVE_FORCE:
            type = sup_inefficacy_type.Ineffective_In_Tension;
            VD.functions.AddFunction(new Function(SI), ref ix);
            this.nfunction = ++ix;
            break;

          case XML.spring_inefficacy_type.INACTIVE_IF_POSITIVE_FORCE:
            type = sup_inefficacy_type.Ineffective_In_Compresion;
            VD.functions.AddFunction(new Function(SI), ref ix);
            this.nfunction = ++ix;
            break;

          default:
            throw new Exception("Unknown spring inefficacy type: \"" + SI.inefficacy_type.GetType().ToString() + "\".");
        }
      }

    } // End : Hinge_inefficacy


    // Plastic hinge for reinforced concrete members
    [Serializable]
    public class Spring_plastic_rc_hinge : Spring_nonlinear
    {
      /// <summary>
      /// Both numbers are stored exactly as given by the caller, without any AddFunction call.
      /// </summary>
      public int nfunction { get; private set; }
      public int efunction { get; private set; }

      /// <summary>
      /// The function numbers are already 1-based: nfunction is the negative-moment table,
      /// efunction the positive-moment one.
      /// </summary>
      public Spring_plastic_rc_hinge(direction direction, bool rigid, double? c, int id_moment_negative_function, int id_moment_positive_function)
        : base(direction, c, rigid)
      {
        nfunction = id_moment_negative_function;
        efunction = id_moment_positive_function;
      }
    }

    // Name changed from Spring_contact_yield_ground_stress to Spring_inefficacy_subsoil_yielding
    [Serializable]
    public class Spring_inefficacy_subsoil_yielding : Spring_inefficacy
    {
      /// <summary>
      /// NaN until the constructor copies RS.stress; the base constructor runs first and handles
      /// the inefficacy type and the function registration.
      /// </summary>
      public double limit_stress { get; private set; } = double.NaN;

      public Spring_inefficacy_subsoil_yielding(XML.spring_inefficacy_yielding_from_contact_stress RS, direction Idirection, VelkaData VD)
        : base(RS, Idirection, VD) // must have a constructor with parameters
      {
        limit_stress = RS.stress;
      }
    }

    [Serializable]
    public class Spring_inefficacy_subsoil_friction : Spring_inefficacy
    {
      /// <summary>
      /// Friction coefficient taken from the XML node, NaN before the constructor sets it;
      /// everything else comes from the Spring_inefficacy base.
      /// </summary>
      public double coef { get; private set; } = double.NaN;

      public Spring_inefficacy_subsoil_friction(XML.spring_inefficacy_definition_friction_in_plane_xy RS, direction Idirection, VelkaData VD)
        : base(RS, Idirection, VD) // must have a constructor with parameters
      {
        coef = RS.coefficient;
      }
    }




    // From version 3.0.1, scaffold support and scaffold hinge are made as separate objects,
    // gap is now a variable.
    // Scaffold support
    [Serializable]
    public class Spring_scaffold_support : Spring_nonlinear
    {
      public double gap { get; private set; } = double.NaN; // Optional, NaN means not defined
      public double exc_0 { get; private set; } = double.NaN; // Optional, NaN means not defined
      public double exc_max { get; private set; } = double.NaN; // Optional, NaN means not defined


      public Spring_scaffold_support(ref XML.spring_base RS, direction Idirection)
        : base(RS, Idirection) // must have a constructor with parameters
      {
        XML.spring_scaffold RSC;
        XML.spring_scaffold_support RSCS;

        // Two XML node types are accepted, and the same fields are copied from each; any other
        // type throws.
        switch (RS)
        {
          case XML.spring_scaffold b:
            RSC = b;
            // A gap within 1e-12 of zero counts as not defined: gap 0 leaves NaN, while gap 0.002
            // is stored; exc_0 and exc_max are copied without such a check.
            if (Math.Abs(RSC.gap) > 1e-12)
              gap = RSC.gap;
            exc_0 = RSC.exc_0;
            exc_max = RSC.exc_max;
            break;
          case XML.spring_scaffold_support b:
            RSCS = b;
            if (Math.Abs(RSCS.gap) > 1e-12)
              gap = RSCS.gap;
            exc_0 = RSCS.exc_0;
            exc_max = RSCS.exc_max;
            break;
          default:
            throw new Exception("Unknown friction support type: \"" + RS.GetType().ToString() + "\".");
        }
      }

    } // End : Spring_scaffold_support


    // From version 3.0.1, scaffold support and scaffold hinge are made as separate objects.
    // Scaffold hinge
    [Serializable]
    public class Spring_scaffold_hinge : Spring_nonlinear
    {
      public int nfunction { get; private set; } = 0;

      /// <summary>
      /// The force–displacement diagram is converted to XY data, wrapped in a Default-type Function
      /// and registered; nfunction is ix + 1. The uy_uz overload below does the same for its own
      /// node type.
      /// </summary>
      public Spring_scaffold_hinge(ref XML.spring_scaffold_hinge RS, direction Idirection, VelkaData VD)
        : base(RS, Idirection) // must have a constructor with parameters
      {
        int ix = 0;
        VD.functions.AddFunction(
           new Function(GetDiagramXYFromBase(VD, RS.diagram_force_displacement), false, false, Function.function_type.Default)
          , ref ix
          );
        nfunction = ix + 1;
      }

      public Spring_scaffold_hinge(ref XML.spring_scaffold_hinge_uy_uz RS, direction Idirection, VelkaData VD)
        : base(RS, Idirection) // must have a constructor with parameters
      {
        int ix = 0;
        VD.functions.AddFunction(
          new Function(GetDiagramXYFromBase(VD, RS.diagram_force_displacement), false, false, Function.function_type.Default)
          , ref ix
          );
        nfunction = ix + 1;
      }

    } // End : Spring_scaffold_hinge




    // From version 3.0.1, friction support reworked
    // Friction support
    [Serializable]
    public class Spring_friction : Spring_nonlinear
    {
      /// <summary>
      /// type selects the friction model, and force_direction and coef are parallel arrays whose
      /// length depends on that model.
      /// </summary>
      public sup_friction_type? type { get; private set; } = null;
      public direction[] force_direction { get; private set; } = null;
      public double[] coef { get; private set; } = null;

      public Spring_friction(ref XML.spring_base RS, direction Idirection)
        : base(RS, Idirection) // must have a constructor with parameters
      {
        switch (RS)
        {
          case XML.spring_friction_one_force b:
            {
              var RRF1 = b;
              type = sup_friction_type.OneForce;
              // OneForce keeps one converted direction and one coefficient, as Plane does below.
              force_direction = new direction[1]
              {
                ConvertDirection(RRF1.force_direction),
              };
              coef = new double[1]
              {
                RRF1.coefficient,
              };
              break;
            }
          case XML.spring_friction_two_forces b:
            {
              var RRF2 = b;
              type = sup_friction_type.TwoForces;
              // Both arrays are sized from the XML before the length check, so the check covers
              // what was actually supplied: anything other than two directions and two
              // coefficients throws.
              force_direction = new direction[RRF2.forces_directions.Length];
              for (int i = 0; i < force_direction.Length; ++i)
              {
                force_direction[i] = ConvertDirection(RRF2.forces_directions[i]);
              }
              coef = new double[RRF2.coefficients.Length];
              for (int i = 0; i < coef.Length; ++i)
              {
                coef[i] = RRF2.coefficients[i];
              }
              if (force_direction.Length != 2 || coef.Length != 2 || force_direction.Length != coef.Length)
              {
                throw new Exception("Wrong input for support spring_friction_two_forces.");
              }
              break;
            }
          // The resultant model stores a coefficient only; force_direction stays null, so readers
          // must not index it for this type.
          case XML.spring_friction_resultant b:
            {
              var RRR = b;
              type = sup_friction_type.Resultant;
              coef = new double[1]
              {
                RRR.coefficient,
              };
              break;
            }
          case XML.spring_friction_plane b:
            {
              var RRP = b;
              type = sup_friction_type.Plane;
              force_direction = new direction[1]
              {
                ConvertDirection(RRP.force_direction),
              };
              coef = new double[1]
              {
                RRP.coefficient,
              };
              break;
            }
          default:
            throw new Exception("Unknown friction support type: \"" + RS.GetType().ToString() + "\".");
        }
      } // End : Spring_friction

    } // End : Spring_friction



    // Reduction of inverse dynamic matrix
    [Serializable]
    public class ReductionsForModalAnalysis
    {
      /// <summary>
      /// Keyed by the converted XML id; each value also keeps its position in the input array as
      /// ix.
      /// </summary>
      public Dictionary<int, ReductionForModalAnalysis> reduction = new();


      public ReductionsForModalAnalysis(ref XML.solver_input si, ref VelkaData vd)
      {
        // A missing structure, a missing array or an empty array leaves the dictionary empty.
        if (si.structure?.reductions_for_modal_analysis != null && si.structure.reductions_for_modal_analysis.Length > 0)
        {
          for (int i = 0; i < si.structure.reductions_for_modal_analysis.Length; ++i)
          {
            var item = si.structure.reductions_for_modal_analysis[i];
            var r = FillReduction(item, i);
            // Dictionary.Add throws ArgumentException when two reductions share an id.
            reduction.Add(ConvertUint(item.id), r);
          }
        }
      }


      /// <summary>
      /// Maps the XML node's runtime type to the matching reduction class; index is the node's
      /// position in the input array, and any other type throws.
      /// </summary>
      private static ReductionForModalAnalysis FillReduction(XML.reduction_for_modal_analysis_base RM, int index)
      {
        ReductionForModalAnalysis reduction = null;
        switch (RM)
        {
          case XML.improved_reduced_systems b:
            reduction = new ImprovedReducedSystem(b, index);
            break;
          case XML.reduction_mass_to_node_type b:
            reduction = new ReductionMassToNode(b, index);
            break;
          default:
            throw new Exception("Unknown reduction_for_modal_analysis type \"" + RM.GetType().ToString() + "\"!");
        }
        return reduction;
      }

    } // End : ReductionsForModalAnalysis

    // Reduction of Mass Matrix
    [Serializable]
    public class ReductionForModalAnalysis
    {
      /// <summary>
      /// id is the converted XML id, and ix is the 0-based position in
      /// reductions_for_modal_analysis.
      /// </summary>
      public int id { get; private set; }
      public int ix { get; private set; }


      public ReductionForModalAnalysis(int id, int index)
      {
        this.id = id;
        this.ix = index;
      }
    }


    // Reduction of inverse dynamic matrix
    [Serializable]
    public class ImprovedReducedSystem : ReductionForModalAnalysis
    {
      /// <summary>
      /// Global values read from the XML; entries of the global kind carry NaN for their own height
      /// and radius.
      /// </summary>
      public double global_height_floor { get; private set; }
      public double global_maximum_radius { get; private set; }
      public List<Data_base> data { get; private set; } = new();


      public ImprovedReducedSystem(XML.improved_reduced_systems irs, int index)
        : base(ConvertUint(irs.id), index)
      {
        if (irs != null)
        {
          this.global_height_floor = irs.global_height_floor;
          this.global_maximum_radius = irs.global_maximum_radius;
          for (int i = 0; i < irs.improved_reduced_system.Length; ++i)
          {
            // Entry ids are 1-based positions in improved_reduced_system, so the third entry gets
            // id 3.
            int i_id = i + 1;
            Data_base d;
            switch (irs.improved_reduced_system[i])
            {
              // The global and size kinds both produce Floor_size, the global one with NaN
              // height_floor and maximum_radius; the delta kind produces Floor_delta with a
              // converted vector.
              case XML.improved_reduced_system_global b:
                d = new Floor_size(
                  i_id,
                  ConvertPoint(b.node_coordinate),
                  double.NaN,
                  double.NaN
                  );
                break;
              case XML.improved_reduced_system_size b:
                d = new Floor_size(
                  i_id,
                  ConvertPoint(b.node_coordinate),
                  b.height_floor,
                  b.maximum_radius
                  );
                break;
              case XML.improved_reduced_system_delta b:
                d = new Floor_delta(
                  i_id,
                  ConvertPoint(b.node_coordinate),
                  ConvertVector(b.delta)
                  );
                break;
              default:
                throw new Exception("Unknown reduction type \"" + irs.improved_reduced_system.GetType().ToString() + "\"!");
            }
            this.data.Add(d);
          }
        }
      }


      /// <summary>
      /// One entry of an improved reduced system, holding its 1-based id and a converted node
      /// coordinate.
      /// </summary>
      [Serializable]
      public class Data_base
      {
        public int id { get; private set; }
        public int ix { get; private set; }
        /// <summary>
        /// The parameterless constructor leaves a zero 3-element coordinate; the other constructor
        /// replaces it with the array passed in.
        /// </summary>
        public double[] coordinate { get; private set; } = new double[3];


        public Data_base() { }


        public Data_base(int r_node_id, double[] coordinate)
        {
          this.id = r_node_id;
          this.coordinate = coordinate;
        }
      }


      [Serializable]
      public class Floor_size : Data_base
      {
        /// <summary>
        /// NaN marks a value not given for this entry, as the global kind produces.
        /// </summary>
        public double height_floor { get; private set; } = double.NaN;
        public double maximum_radius { get; private set; } = double.NaN;


        public Floor_size() : base() { }


        public Floor_size(
          int r_node_id,
          double[] coordinate,
          double height_floor,
          double maximum_radius)
          : base(r_node_id, coordinate)
        {
          this.height_floor = height_floor;
          this.maximum_radius = maximum_radius;
        }
      }


      [Serializable]
      public class Floor_delta : Data_base
      {
        /// <summary>
        /// Offset vector converted from the XML delta; a zero 3-element array when the
        /// parameterless constructor is used.
        /// </summary>
        public double[] delta { get; private set; } = new double[3];


        public Floor_delta() : base() { }


        public Floor_delta(
          int r_node_id,
          double[] coordinate,
          double[] delta)
          : base(r_node_id, coordinate)
        {
          this.delta = delta;
        }
      }

    } // End : ImprovedReducedSystem


    // Reduction of the mass matrix
    [Serializable]
    public class ReductionMassToNode : ReductionForModalAnalysis
    {
      /// <summary>
      /// One entry per reduction_node; a null rmn, or a null or empty reduction_node array, leaves
      /// the list empty.
      /// </summary>
      public List<Data_base> node_data { get; private set; } = new();


      public ReductionMassToNode(XML.reduction_mass_to_node_type rmn, int index)
      : base(ConvertUint(rmn.id), index)
      {
        if (rmn != null)
        {
          if (rmn.reduction_node != null && rmn.reduction_node.Length > 0)
          {
            for (int i = 0; i < rmn.reduction_node.Length; ++i)
            {
              this.node_data.Add(new Data_base(rmn.reduction_node[i]));
            }
          }
        }
      }


      /// <summary>
      /// Result node number and the lists of nodes, lines, members, surfaces and solids named in
      /// one reduction_node; separate from ImprovedReducedSystem.Data_base despite the shared name.
      /// </summary>
      [Serializable]
      public class Data_base
      {
        public int node_id_result { get; private set; }
        public List<int> nodes { get; private set; }
        public List<int> lines { get; private set; }
        public List<int> members { get; private set; }
        public List<int> surfaces { get; private set; }
        public List<int> solids { get; private set; }


        public Data_base() { }


        /// <summary>
        /// With a null rmn every field keeps its default: node_id_result is 0 and all five lists
        /// are null.
        /// </summary>
        public Data_base(XML.reduction_mass_to_node rmn)
        {
          if (rmn != null)
          {
            this.node_id_result = ConvertUint(rmn.node_id_result);
            this.nodes = ConvertUintArrayToList(rmn.nodes, false);
            this.lines = ConvertUintArrayToList(rmn.lines, false);
            this.members = ConvertUintArrayToList(rmn.members, false);
            this.surfaces = ConvertUintArrayToList(rmn.surfaces, false);
            this.solids = ConvertUintArrayToList(rmn.solids, false);
          }

        }
      }

    } // End : ReductionMassToNode


    [Serializable]
    public partial class Analyses
    {
      public List<Analysis> analysis { get; private set; } = new(); // sorted same as in XML file
      public Dictionary<int, Analysis> table { get; private set; } = new(); // key = analysis.ID


      public Analyses() { }


      /// <summary>
      /// Load is meant to run once on a fresh instance, because a second call would Add the same
      /// ids to table again and throw.
      /// </summary>
      public void Load(ref XML.solver_input SI, ref VelkaData VD)
      {
        if (SI.analyses != null)
        {
          // settlement_count is passed by ref so CreateAnalyses can keep counting across all XML
          // entries.
          int settlement_count = 0;
          int analyses_count = SI.analyses.Length;
          for (int i = 0; i < analyses_count; ++i)
          {
            // One XML entry may yield several Analysis objects; each is appended in order and
            // indexed by id, and a repeated id throws from Dictionary.Add.
            List<Analysis> analyses = CreateAnalyses(SI.analyses[i], ref SI, ref VD, ref settlement_count);
            analysis.AddRange(analyses);
            for (int j = 0; j < analyses.Count; ++j)
            {
              table.Add(analyses[j].id, analyses[j]);
            }
          }

          // Dependencies are resolved in a second pass over the finished list, so an analysis may
          // depend on one that appears later in the XML.
          analyses_count = analysis.Count;
          int analyses_dependency_count;
          for (int i = 0; i < analyses_count; ++i)
          {
            analyses_dependency_count = analysis[i].dependency.Count;
            for (int j = 0; j < analyses_dependency_count; ++j)
            {
              analysis[i].dependency[j].AddDependency(analysis);
            }
          }
        }
      }


      /// <summary>
      /// Looks the id up in table; an unknown id throws instead of returning null.
      /// </summary>
      public Analysis GetAnalysisById(int id)
      {
        Analysis analysis = null;
        if (!table.TryGetValue(id, out analysis))
        {
          throw new Exception("Unable to find Analysis ID: \"" + id.ToString() + "\".");
        }
        return analysis;
      }
    } // End : Analyses
  } // End : VelkaData

} // End : SolverM
