/*
 * Holds the parts of StructureModification that look up curing times and turn XML modification
 * records into typed model objects. GetCuringTime searches the modification lists from the end, so
 * the last matching entry wins and the structure-level curingTime is the fallback. Each TryCreate
 * factory reads a SolverMi.XML record, converts its uint references to int lists and returns false
 * when the record references nothing. The factory then chooses a deactivation, factor, creep or
 * swap variant by the record's runtime subtype. Factor fields start at 1 and are only overwritten
 * by factors the XML marks as specified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
  public partial class VelkaData
  {
    [Serializable]
    public partial class StructureModification
    {


      /// <summary>
      /// Returns the curing time that applies to one item and layer, or the structure-level
      /// curingTime when nothing more specific is found. For dim 1 it searches the
      /// MemberModification entries in members. For dim 2 it asks each SurfaceModification, working
      /// from the last one back. Any other dim value returns the structure-level value unchanged.
      /// </summary>
      public long? GetCuringTime(e_curingTimeTyp typ, int? macro_elem_id, int dim, int? layer, VelkaData.Mesh mesh = null)
      {
        // Seeding the result with the structure-level value makes it the answer whenever no member
        // or surface entry sets a curing time.
        long? lastFoundCuringTime = this.curingTime;
        if (dim == 1)
        {
          int? elem_id = null;
          // When typ is the default enum value, the given id is a 1D element id and is mapped to
          // its macro member through mesh.mto, so mesh must be non-null in that case. Otherwise
          // the id is already a macro member id. With no id, any member matches the search below.
          if (macro_elem_id.HasValue)
            elem_id = typ == default(e_curingTimeTyp) ? mesh.mto.GetMacro1dBy1dElem(macro_elem_id.Value).macro : macro_elem_id;
          //Find the index of last MemberModification having curingTime set:
          int? mm_index = this.members?.FindLastIndex(x => (x is MemberModification && (x as MemberModification).material_change?.Count > 0 && (!elem_id.HasValue || (x as MemberModification).members.Contains(elem_id.Value))));
          // If members is null, mm_index is null, and the lifted comparison null > -1 is false, so
          // the structure-level value is kept.
          if (mm_index > -1)
          {
            // The FindLastIndex predicate only accepts MemberModification entries, so this cast
            // matches the element that was found.
            MemberModification m = (MemberModification)this.members[mm_index.Value];
            //Find curing time for this MemberModification.
            for (int i = m.material_change.Count - 1; i > -1; i--)
            {
              //search for specific layer:
              mm_index = m.material_change.FindLastIndex(xx => xx.Item5.HasValue && xx.Item1.Any(xxx => xxx.Item1 == 2 && layer.HasValue && xxx.Item2 == layer.Value));
              // When no entry matches the first-item value 2 with this layer, this second search
              // looks for first-item value -1 entries. These match the given layer, or any layer
              // when layer is null. Only entries whose Item5 curing time has a value count in
              // either search.
              if (mm_index < 0) mm_index = m.material_change.FindLastIndex(xx => xx.Item5.HasValue && xx.Item1.Any(xxx => xxx.Item1 == -1 && (!layer.HasValue || xxx.Item2 == layer.Value)));
              // The found entry is the last one in material_change with a curing time, so later
              // changes override earlier ones.
              if (mm_index > -1)
              {
                // Item5 is known to have a value here because both predicates require
                // Item5.HasValue.
                lastFoundCuringTime = m.material_change[mm_index.Value].Item5;
                //Let us break, since we seek the last element in the list, which is already found.
                break;
              }
            }
          }
        }
        else if (dim == 2)
        {
          // A null or empty surfaces list skips the loop and keeps the structure-level value.
          if (this.surfaces?.Count > 0)
          {
            for (int i = this.surfaces.Count - 1; i > -1; i--)
            {
              SurfaceModification surf_mod = this.surfaces[i];
              // Null is passed for the id, so each surface modification decides its own match
              // using only typ, layer and mesh.
              var curingTime = surf_mod.GetCuringTime(typ, null, layer, mesh);
              if (curingTime.HasValue)
              {
                lastFoundCuringTime = curingTime.Value;
                //Let us break, since we seek the last element in the list, which is already found.
                break;
              }
            }
          }
        }
        // Holds either the latest specific curing time or the initial structure-level curingTime.
        return lastFoundCuringTime;
      }



      /// <summary>
      /// Maps the XML contact deactivation kind onto DeactivationContacts.e_type. Any value other
      /// than STIFFEN or TURN_OFF throws instead of falling back to a default.
      /// </summary>
      private static DeactivationContacts.e_type ConvertContactDeactivation(SolverMi.XML.contact_deactivation_type t)
      {
        switch (t)
        {
          case SolverMi.XML.contact_deactivation_type.STIFFEN: return DeactivationContacts.e_type.STIFFEN;
          case SolverMi.XML.contact_deactivation_type.TURN_OFF: return DeactivationContacts.e_type.TURN_OFF;
          default: throw new Exception("Unsupported contact_deactivation_type = " + t.ToString());
        }
      }




      #region TemperatureLoadModification
      /// <summary>
      /// Wraps a Loads object that collects the thermal load cases, with their factors, that a
      /// structure modification takes its temperatures from.
      /// </summary>
      [Serializable]
      public class TemperatureLoadModification
      {
        public Loads loads;

        /// <summary>
        /// The constructor is private, so instances are only built by
        /// TryCreateTemperatureLoadModification once at least one thermal case has been found.
        /// </summary>
        private TemperatureLoadModification(Loads loads)
        {
          this.loads = loads;
        }

        /// <summary>
        /// Collects the thermal load cases named directly or through load combinations in the XML
        /// record. Returns true with a new modification, or false with null when no thermal case is
        /// found. The ref parameter is only read here, to look up load cases and combinations.
        /// </summary>
        public static bool TryCreateTemperatureLoadModification(SolverMi.XML.assign_temperature_from_load m, ref VelkaData vd, out TemperatureLoadModification tempModif)
        {
          bool result = false;
          tempModif = null;

          // Each tuple pairs a load case id with its factor. No deduplication is done, so a case
          // listed both directly and through a combination appears twice.
          List<Tuple<int, double>> lLC_list = new List<Tuple<int, double>>();
          if (m.load_caseSpecified)
          {
            // Directly named load cases take factor 1, and non-thermal cases are skipped.
            foreach (int id in ConvertUintArray(m.load_case).ToList())
            {
              if (vd.loads.GetLoadCaseById(id).isThermalLoad)
                lLC_list.Add(Tuple.Create(id, 1d));
            }
          }
          if (m.load_combinationSpecified)
          {
            foreach (int id in ConvertUintArray(m.load_combination).ToList())
            {
              // Each combination contributes only its thermal member cases.
              Loads lc = vd.load_combinations.GetLoadCombinationById(id);
              for (int i = 0; i < lc.lc.Count; i++)
              {
                // lc and lc_factor are read as parallel lists, so the factor at index i belongs to
                // the case at index i. For example, a combination with cases [3, 7] and factors
                // [1.35, 1.5], where only case 7 is thermal, adds (7, 1.5).
                if (lc.lc[i].isThermalLoad)
                  lLC_list.Add(Tuple.Create(lc.lc[i].id, lc.lc_factor[i]));
              }
            }
          }

          // An empty list leaves tempModif null and returns false, so callers can skip records
          // that reference no thermal loads.
          if (lLC_list.Count > 0)
          {
            // The collected case and factor list is passed to a StaticalLoads Loads object with an
            // overall factor of 1.
            Loads load = new Loads(Loads.e_type.StaticalLoads, lLC_list, null, null, vd, 1d, null, null, null);
            tempModif = new TemperatureLoadModification(load);
            result = true;
          }

          return result;
        }
      }//END of TemperatureLoadModification
      #endregion TemperatureLoadModification

      #region MaterialModification
      /// <summary>
      /// Base type for material modifications. It carries the ids of the materials affected, and
      /// its subclasses say how each material is changed.
      /// </summary>
      [Serializable]
      public class MaterialModification
      {
        public List<int> materials = new List<int>();


        public MaterialModification(List<int> materials)
        {
          this.materials = materials;
        }



        /// <summary>
        /// Builds a factor or swap modification from the XML record's runtime type. An empty
        /// reference list returns false with a null result. An unrecognised subtype throws rather
        /// than returning false.
        /// </summary>
        public static bool TryCreateMaterialModification(SolverMi.XML.material_modification_type_base mm, out MaterialModification materialModif)
        {
          bool result = false;
          materialModif = null;
          var materials = ConvertUintArrayToList(mm.refs);
          if (materials.Count > 0)
          {
            if (mm is SolverMi.XML.material_modification_factor)
            {
              var m = mm as SolverMi.XML.material_modification_factor;
              // A diagram side the XML leaves unspecified falls back to
              // DefaultDiagramModification, which is _1st_segment.
              materialModif = new MaterialModificationFactor(materials, m.factor_for_E_and_G,
                (m.diagram_compressionSpecified ? MaterialModificationFactor.Convert(m.diagram_compression) : MaterialModificationFactor.DefaultDiagramModification(),
                m.diagram_tensionSpecified ? MaterialModificationFactor.Convert(m.diagram_tension) : MaterialModificationFactor.DefaultDiagramModification())
                );
              result = true;
            }
            else if (mm is SolverMi.XML.material_modification_creep)
            {
              var m = mm as SolverMi.XML.material_modification_creep;
              // Creep is turned into an E and G factor of 1 / (1 + creep_coefficient). For
              // example, a coefficient of 2 gives 1/3 ≈ 0.333, and a coefficient of 0 gives 1. The
              // diagram pair comes from GetCreepDiagramDefault.
              materialModif = new MaterialModificationFactor(materials, 1 / (1 + m.creep_coefficient), MaterialModificationFactor.GetCreepDiagramDefault());
              result = true;
            }
            else if (mm is SolverMi.XML.material_type_swap_modification)
            {
              var m = mm as SolverMi.XML.material_type_swap_modification;
              // The target material id is converted from the XML uint and stored alongside the
              // affected materials.
              materialModif = new MaterialModificationSwap(materials, ConvertUint(m.new_material));
              result = true;
            }
            else throw new NotImplementedException("This type of material_modification (" + mm.GetType().ToString() + ") is not implemented!");

          }

          return result;
        }



        #region MaterialModificationFactor
        /// <summary>
        /// Scales the E and G moduli of the listed materials by factor_E_G. It also records, for
        /// compression and tension separately, whether the whole stress-strain diagram or only its
        /// first segment is affected.
        /// </summary>
        [Serializable]
        public class MaterialModificationFactor : MaterialModification
        {
          public enum e_diagram_modification { whole, _1st_segment };

          /// <summary>
          /// Stays null until SetLambda is called, because neither the constructor nor the factory
          /// sets it.
          /// </summary>
          public (double lambda, double bisection)? factor_bisection;//lambda for the aging determination (0.35 acc. SIA 269).
          public (e_diagram_modification compression, e_diagram_modification tension) diagram_modification;
          public double factor_E_G = 1;
          /// <summary>
          /// When no diagram pair is given, both compression and tension default to _1st_segment.
          /// </summary>
          public MaterialModificationFactor(List<int> materials, double factor_E_G, (e_diagram_modification compression, e_diagram_modification tension)? diagram_modification = null) : base(materials)
          {
            this.factor_E_G = factor_E_G;
            this.diagram_modification = diagram_modification ?? (e_diagram_modification._1st_segment, e_diagram_modification._1st_segment);
          }



          /// <summary>
          /// Replaces lambda and keeps any bisection value already stored. On the first call,
          /// bisection starts at 1.
          /// </summary>
          public void SetLambda(double lambda)
          {
            if (this.factor_bisection.HasValue)
              this.factor_bisection = (lambda, this.factor_bisection.Value.bisection);
            else this.factor_bisection = (lambda, 1d);
          }

          /// <summary>
          /// Creep affects the whole compression diagram but only the first segment of the tension
          /// diagram.
          /// </summary>
          public static (e_diagram_modification compression, e_diagram_modification tension) GetCreepDiagramDefault()
          {
            return (e_diagram_modification.whole, e_diagram_modification._1st_segment);
          }

          /// <summary>
          /// Aging affects the whole diagram on both the compression and tension sides.
          /// </summary>
          public static (e_diagram_modification compression, e_diagram_modification tension) GetAgingDiagramDefault()
          {
            return (e_diagram_modification.whole, e_diagram_modification.whole);
          }

          /// <summary>
          /// Maps the XML diagram enum onto the local one. Values other than _1st_segment and WHOLE
          /// throw.
          /// </summary>
          internal static e_diagram_modification Convert(SolverMi.XML.diagram_modification diagram_modification)
          {
            switch (diagram_modification)
            {
              case SolverMi.XML.diagram_modification._1st_segment: return e_diagram_modification._1st_segment;
              case SolverMi.XML.diagram_modification.WHOLE: return e_diagram_modification.whole;
              default: throw new Exception($"Unknown diagram_modification: {diagram_modification}.");
            }
          }

          /// <summary>
          /// Shared fallback for a diagram side the XML leaves unspecified.
          /// </summary>
          internal static e_diagram_modification DefaultDiagramModification()
          {
            return e_diagram_modification._1st_segment;
          }
        }//END of MaterialModificationFactor
        #endregion MaterialModificationFactor

        #region MaterialModificationSwap
        /// <summary>
        /// Replaces every listed material with the single material new_material.
        /// </summary>
        [Serializable]
        public class MaterialModificationSwap : MaterialModification
        {
          public int new_material;

          public MaterialModificationSwap(List<int> materials, int new_material) : base(materials)
          {
            this.new_material = new_material;
          }
        }
        #endregion MaterialModificationSwap
      }//END of MaterialModification

      #endregion MaterialModification

      #region NodalModification

      /// <summary>
      /// Describes a change to nodal supports: either deactivation or per-direction stiffness
      /// factors. The change can be limited to specific nodes. Factors start at 1, so any direction
      /// the XML does not mention keeps factor 1.
      /// </summary>
      [Serializable]
      public class NodalSupportModification
      {
        /// <summary>
        /// Starts at -1, and neither constructor nor the factory below assigns it.
        /// </summary>
        public int ix = -1;
        public List<int> supports = new List<int>();
        public List<int> nodes = new List<int>();
        public bool deactivate = false;
        /// <summary>
        /// Stays null unless the XML names specific directions, and is only filled for deactivation
        /// records.
        /// </summary>
        public List<direction> deactivateList = null;
        public double factor_x = 1, factor_y = 1, factor_z = 1, factor_phi_x = 1, factor_phi_y = 1, factor_phi_z = 1;

        public NodalSupportModification() { }

        public NodalSupportModification(List<int> supports, List<int> nodes, bool deactivate = false, double factor_x = 1, double factor_y = 1, double factor_z = 1, double factor_phi_x = 1, double factor_phi_y = 1, double factor_phi_z = 1)
        {
          this.supports = supports;
          this.nodes = nodes;
          this.deactivate = deactivate;
          this.factor_x = factor_x;
          this.factor_y = factor_y;
          this.factor_z = factor_z;
          this.factor_phi_x = factor_phi_x;
          this.factor_phi_y = factor_phi_y;
          this.factor_phi_z = factor_phi_z;
        }

        /// <summary>
        /// Builds a nodal support modification from the XML record. It returns false with null when
        /// refs is empty. For an unrecognised subtype the out value is already built but the result
        /// is false, so callers should test the return value.
        /// </summary>
        public static bool TryCreateNodalSupportModification(SolverMi.XML.nodal_support_modification_base m, out NodalSupportModification modification)
        {
          bool result = false;
          modification = null;
          List<int> supports = ConvertUintArrayToList(m.refs);
          List<int> nodes = ConvertUintArrayToList(m.specific_nodes);
          // Only the referenced supports decide validity. An empty specific_nodes list still
          // yields a modification.
          if (supports.Count > 0)
          {
            modification = new NodalSupportModification(supports, nodes);

            if (m is SolverMi.XML.nodal_support_deactivate)
            {
              var mm = m as SolverMi.XML.nodal_support_deactivate;
              modification.deactivate = true;
              // A null or empty direction array leaves deactivateList null.
              if (mm.specific_directions != null && mm.specific_directions.Length > 0)
                modification.deactivateList = ConvertDirection(mm.specific_directions);

              result = true;
            }
            else if (m is SolverMi.XML.nodal_support_modification_factor)
            {
              var mm = m as SolverMi.XML.nodal_support_modification_factor;
              // Each factor is copied only when its Specified flag is set. A record with only
              // translation_z_factor = 0.5 gives factor_z = 0.5, and the other five factors stay
              // 1.
              if (mm.translation_x_factorSpecified)
                modification.factor_x = mm.translation_x_factor;
              if (mm.translation_y_factorSpecified)
                modification.factor_y = mm.translation_y_factor;
              if (mm.translation_z_factorSpecified)
                modification.factor_z = mm.translation_z_factor;
              if (mm.rotation_phi_x_factorSpecified)
                modification.factor_phi_x = mm.rotation_phi_x_factor;
              if (mm.rotation_phi_y_factorSpecified)
                modification.factor_phi_y = mm.rotation_phi_y_factor;
              if (mm.rotation_phi_z_factorSpecified)
                modification.factor_phi_z = mm.rotation_phi_z_factor;

              result = true;
            }
          }
          return result;
        }
      }//END of NodalSupportModification

      /// <summary>
      /// Line-support counterpart of NodalSupportModification, optionally limited to specific
      /// lines. It has no per-direction deactivation list.
      /// </summary>
      [Serializable]
      public class LineSupportModification
      {
        public List<int> supports = new List<int>();
        public List<int> lines = new List<int>();
        public bool deactivate = false;
        public double factor_x = 1, factor_y = 1, factor_z = 1, factor_phi_x = 1, factor_phi_y = 1, factor_phi_z = 1;

        public LineSupportModification() { }

        public LineSupportModification(List<int> supports, List<int> lines, bool deactivate = false, double factor_x = 1, double factor_y = 1, double factor_z = 1, double factor_phi_x = 1, double factor_phi_y = 1, double factor_phi_z = 1)
        {
          this.supports = supports;
          this.lines = lines;
          this.deactivate = false;
          this.factor_x = factor_x;
          this.factor_y = factor_y;
          this.factor_z = factor_z;
          this.factor_phi_x = factor_phi_x;
          this.factor_phi_y = factor_phi_y;
          this.factor_phi_z = factor_phi_z;
        }

        /// <summary>
        /// Follows the nodal factory. An empty refs list returns false with null, and an
        /// unrecognised subtype leaves a built object while returning false.
        /// </summary>
        public static bool TryCreateLineSupportModification(SolverMi.XML.line_support_modification_base m, out LineSupportModification modification)
        {
          bool result = false;
          modification = null;
          List<int> supports = ConvertUintArrayToList(m.refs);
          List<int> lines = ConvertUintArrayToList(m.specific_lines);
          if (supports.Count > 0)
          {
            modification = new LineSupportModification(supports, lines);

            // Deactivation applies to the whole support, since line records carry no specific
            // directions here.
            if (m is SolverMi.XML.line_support_deactivate)
            {
              var mm = m as SolverMi.XML.line_support_deactivate;
              modification.deactivate = true;
              result = true;
            }
            else if (m is SolverMi.XML.line_support_modification_factor)
            {
              var mm = m as SolverMi.XML.line_support_modification_factor;
              // Only the factors marked as specified replace the default of 1.
              if (mm.translation_x_factorSpecified)
                modification.factor_x = mm.translation_x_factor;
              if (mm.translation_y_factorSpecified)
                modification.factor_y = mm.translation_y_factor;
              if (mm.translation_z_factorSpecified)
                modification.factor_z = mm.translation_z_factor;
              if (mm.rotation_phi_x_factorSpecified)
                modification.factor_phi_x = mm.rotation_phi_x_factor;
              if (mm.rotation_phi_y_factorSpecified)
                modification.factor_phi_y = mm.rotation_phi_y_factor;
              if (mm.rotation_phi_z_factorSpecified)
                modification.factor_phi_z = mm.rotation_phi_z_factor;

              result = true;
            }
          }
          return result;
        }
      }//END of LineSupportModification

      /// <summary>
      /// Surface-support counterpart, optionally limited to specific surfaces, with the same six
      /// translation and rotation factors.
      /// </summary>
      [Serializable]
      public class SurfaceSupportModification
      {
        public List<int> supports = new List<int>();
        public List<int> surfaces = new List<int>();
        public bool deactivate = false;
        public double factor_x = 1, factor_y = 1, factor_z = 1, factor_phi_x = 1, factor_phi_y = 1, factor_phi_z = 1;

        public SurfaceSupportModification() { }

        public SurfaceSupportModification(List<int> supports, List<int> surfaces, bool deactivate = false, double factor_x = 1, double factor_y = 1, double factor_z = 1, double factor_phi_x = 1, double factor_phi_y = 1, double factor_phi_z = 1)
        {
          this.supports = supports;
          this.surfaces = surfaces;
          this.deactivate = false;
          this.factor_x = factor_x;
          this.factor_y = factor_y;
          this.factor_z = factor_z;
          this.factor_phi_x = factor_phi_x;
          this.factor_phi_y = factor_phi_y;
          this.factor_phi_z = factor_phi_z;
        }

        /// <summary>
        /// Returns false with null for an empty refs list. An unrecognised subtype leaves a built
        /// object while returning false.
        /// </summary>
        public static bool TryCreateSurfaceSupportModification(SolverMi.XML.surface_support_modification_base m, out SurfaceSupportModification modification)
        {
          bool result = false;
          modification = null;
          List<int> supports = ConvertUintArrayToList(m.refs);
          List<int> surfaces = ConvertUintArrayToList(m.specific_surfaces);
          if (supports.Count > 0)
          {
            modification = new SurfaceSupportModification(supports, surfaces);

            if (m is SolverMi.XML.surface_support_deactivate)
            {
              var mm = m as SolverMi.XML.surface_support_deactivate;
              modification.deactivate = true;
              result = true;
            }
            else if (m is SolverMi.XML.surface_support_modification_factor)
            {
              var mm = m as SolverMi.XML.surface_support_modification_factor;
              // Only the factors marked as specified replace the default of 1.
              if (mm.translation_x_factorSpecified)
                modification.factor_x = mm.translation_x_factor;
              if (mm.translation_y_factorSpecified)
                modification.factor_y = mm.translation_y_factor;
              if (mm.translation_z_factorSpecified)
                modification.factor_z = mm.translation_z_factor;
              if (mm.rotation_phi_x_factorSpecified)
                modification.factor_phi_x = mm.rotation_phi_x_factor;
              if (mm.rotation_phi_y_factorSpecified)
                modification.factor_phi_y = mm.rotation_phi_y_factor;
              if (mm.rotation_phi_z_factorSpecified)
                modification.factor_phi_z = mm.rotation_phi_z_factor;

              result = true;
            }
          }
          return result;
        }
      }//END of SurfaceSupportModification

      /// <summary>
      /// Modifies the subsoil under members. It has three translation factors, three shear factors
      /// and a single rotation factor about x, and all of them start at 1.
      /// </summary>
      [Serializable]
      public class MemberSubsoilModification
      {
        public List<int> members = new List<int>();
        public bool deactivate = false;
        public double factor_x = 1, factor_y = 1, factor_z = 1, factor_shear_x = 1, factor_shear_y = 1, factor_shear_z = 1, factor_phi_x = 1;

        public MemberSubsoilModification() { }

        public MemberSubsoilModification(List<int> members, bool deactivate = false, double factor_x = 1, double factor_y = 1, double factor_z = 1, double factor_shear_x = 1, double factor_shear_y = 1, double factor_shear_z = 1, double factor_phi_x = 1)
        {
          this.members = members;
          this.deactivate = false;
          this.factor_x = factor_x;
          this.factor_y = factor_y;
          this.factor_z = factor_z;
          this.factor_shear_x = factor_shear_x;
          this.factor_shear_y = factor_shear_y;
          this.factor_shear_z = factor_shear_z;
          this.factor_phi_x = factor_phi_x;
        }

        /// <summary>
        /// A deactivation record sets deactivate. A factor record copies only its specified
        /// factors. Any other subtype returns false while the out value is already built.
        /// </summary>
        public static bool TryCreateMemberSubsoilModification(SolverMi.XML.member_subsoil_modification_base m, out MemberSubsoilModification modification)
        {
          bool result = false;
          modification = null;
          List<int> members = ConvertUintArrayToList(m.refs);//Only this makes sense for members
          if (members.Count > 0)
          {
            modification = new MemberSubsoilModification(members);

            if (m is SolverMi.XML.member_subsoil_deactivate)
            {
              var mm = m as SolverMi.XML.member_subsoil_deactivate;
              modification.deactivate = true;
              result = true;
            }
            else if (m is SolverMi.XML.member_subsoil_modification_factor)
            {
              var mm = m as SolverMi.XML.member_subsoil_modification_factor;
              if (mm.translation_x_factorSpecified)
                modification.factor_x = mm.translation_x_factor;
              if (mm.translation_y_factorSpecified)
                modification.factor_y = mm.translation_y_factor;
              if (mm.translation_z_factorSpecified)
                modification.factor_z = mm.translation_z_factor;
              if (mm.shear_x_factorSpecified)
                modification.factor_shear_x = mm.shear_x_factor;
              if (mm.shear_y_factorSpecified)
                modification.factor_shear_y = mm.shear_y_factor;
              if (mm.shear_z_factorSpecified)
                modification.factor_shear_z = mm.shear_z_factor;
              if (mm.rotation_phi_x_factorSpecified)
                modification.factor_phi_x = mm.rotation_phi_x_factor;

              result = true;
            }
          }
          return result;
        }
      }//END of MemberSubsoilModification

      /// <summary>
      /// Modifies the subsoil under surfaces. It has translation factors for x, y and z and two
      /// transverse shear factors, xz and yz.
      /// </summary>
      [Serializable]
      public class SurfaceSubsoilModification
      {
        public List<int> surfaces = new List<int>();
        public bool deactivate = false;
        public double factor_x = 1, factor_y = 1, factor_z = 1, factor_shear_xz = 1, factor_shear_yz = 1;

        public SurfaceSubsoilModification() { }

        public SurfaceSubsoilModification(List<int> surfaces, bool deactivate = false, double factor_x = 1, double factor_y = 1, double factor_z = 1, double factor_shear_xz = 1, double factor_shear_yz = 1)
        {
          this.surfaces = surfaces;
          this.deactivate = false;
          this.factor_x = factor_x;
          this.factor_y = factor_y;
          this.factor_z = factor_z;
          this.factor_shear_xz = factor_shear_xz;
          this.factor_shear_yz = factor_shear_yz;
        }

        /// <summary>
        /// Follows the member subsoil factory. An empty refs list gives false and null.
        /// </summary>
        public static bool TryCreateSurfaceSubsoilModification(SolverMi.XML.surface_subsoil_modification_base m, out SurfaceSubsoilModification modification)
        {
          bool result = false;
          modification = null;
          List<int> surfaces = ConvertUintArrayToList(m.refs);//Only this makes sense for surfaces
          if (surfaces.Count > 0)
          {
            modification = new SurfaceSubsoilModification(surfaces);

            if (m is SolverMi.XML.surface_subsoil_deactivate)
            {
              var mm = m as SolverMi.XML.surface_subsoil_deactivate;
              modification.deactivate = true;
              result = true;
            }
            else if (m is SolverMi.XML.surface_subsoil_modification_factor)
            {
              var mm = m as SolverMi.XML.surface_subsoil_modification_factor;
              // Only the factors marked as specified replace the default of 1.
              if (mm.translation_x_factorSpecified)
                modification.factor_x = mm.translation_x_factor;
              if (mm.translation_y_factorSpecified)
                modification.factor_y = mm.translation_y_factor;
              if (mm.translation_z_factorSpecified)
                modification.factor_z = mm.translation_z_factor;
              if (mm.shear_xz_factorSpecified)
                modification.factor_shear_xz = mm.shear_xz_factor;
              if (mm.shear_yz_factorSpecified)
                modification.factor_shear_yz = mm.shear_yz_factor;

              result = true;
            }
          }
          return result;
        }
      }//END of SurfaceSubsoilModification

      /// <summary>
      /// Shared data for putting supports back into action. It holds the support ids, the ids of
      /// the items they act on, and whether the support returns at the original or the deformed
      /// position.
      /// </summary>
      [Serializable]
      public class SupportReactivationBase
      {
        public enum e_position { Original, Deformed };
        public e_position position;
        public List<int> supports = new List<int>();
        public List<int> item = new List<int>();
        public SupportReactivationBase() { }

        public SupportReactivationBase(List<int> supports, List<int> item, e_position position)
        {
          this.supports = supports;
          this.item = item;
          this.position = position;
        }

        /// <summary>
        /// Maps the XML position kind to e_position. Values other than ORIGINAL and DEFORMED throw.
        /// </summary>
        public static e_position CreatePositionType(SolverMi.XML.support_reactivation_position_type s)
        {
          switch (s)
          {
            case SolverMi.XML.support_reactivation_position_type.ORIGINAL: return e_position.Original;
            case SolverMi.XML.support_reactivation_position_type.DEFORMED: return e_position.Deformed;
            default: throw new Exception("Unknown reactivation position type: " + s.ToString() + "!");
          }
        }

      }//END Of SupportReactivationBase

      [Serializable]
      public partial class SupportReactivationNodal : SupportReactivationBase
      {
        /// <summary>
        /// When the parameterless constructor is used, the shifts stay NaN, so readers must treat
        /// NaN as a shift that was never given.
        /// </summary>
        public double shift_x = double.NaN;
        public double shift_y = double.NaN;
        public double shift_z = double.NaN;

        public SupportReactivationNodal() { }

        /// <summary>
        /// Stores the three shift components as passed, alongside the base support, item and
        /// position data.
        /// </summary>
        public SupportReactivationNodal(List<int> supports, List<int> item, e_position position, double shift_x, double shift_y, double shift_z) : base(supports, item, position)
        {
          this.shift_x = shift_x;
          this.shift_y = shift_y;
          this.shift_z = shift_z;
        }

      }//END Of SupportReactivationNodal
      #endregion NodalModification
    }//END Of StructureModification
  }
}
