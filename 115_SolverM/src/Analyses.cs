/*
 * Builds the dependencies between analyses, meaning which earlier results an analysis starts from,
 * and writes them out as keyword lines. GetAnalysesSettingsComplex adjusts an analysis's static
 * settings, structure modification, time dependence and dependency list from its imperfection and
 * time-dependent input. Dependency objects are created from an initial state or from an analysis
 * id, often paired with a Mesh dependency. SetExt then resolves file extensions by probing files
 * on disk, and GetProString turns them into lines such as START, OLDLOAD, STAB, MESH and
 * INI_STIFF. Analysis holds the per-analysis data that GetProString reads.
 */
using static SolverM.Errors;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
  public partial class VelkaData
  {
    public partial class Analyses
    {
      /// <summary>
      /// All results come back through the ref parameters, so callers see the replaced settings
      /// object, modification and time dependence. The steps run in a fixed order: time dependence
      /// is built first because both the aging modification and the choice of settings copy read
      /// it, and the master modification is merged last, after the imperfection and aging steps.
      /// </summary>
      private void GetAnalysesSettingsComplex
        (
        VelkaData VD,
        ref StaticAnalysisSettings setDum,
        ref StructureModification modification,
        ref TimeDependent timeDependent,
        ref int? imp,
        ref List<Dependency> dependency,
        time_dependent_analysis time_dependent = null

        )
      {
        // Without time_dependent, the timeDependent passed in is kept as is and can still trigger
        // the aging modification below.
        if (time_dependent != null)
        {
          // Starts from the settings' own tda when present. An optional flag whose Specified
          // companion is false is read as false, so an unspecified linear counts as not linear.
          timeDependent = TimeDependent.CreateNew(setDum.tda ?? new TimeDependent(), time_dependent.only_calculation_at_t_startSpecified && time_dependent.only_calculation_at_t_start, time_dependent.t_start, time_dependent.t_end, time_dependent.linearSpecified ? time_dependent.linear : false);
        }

        // Adds one Imperfection dependency for each analysis id the imperfection reports; ids
        // already in the list are added again, not skipped.
        if (imp.HasValue && VD.loads.GetImperfection(imp.Value).IsLocalImpDepOnAnalysis(out List<int> localLoadAnalysesForAllImperfInAnalysis))
          foreach (int id in localLoadAnalysesForAllImperfInAnalysis)
            dependency.Add(new Dependency(id, Dependency.type.Imperfection));

        if (imp.HasValue && VD.loads.GetImperfection(imp.Value).IsLoadDeformation())
        {
          // Each modification call receives the current modification, and its result replaces it
          // for the following steps.
          modification = StructureModification.CreateImperfectionModification(ref VD, modification);
        }
        if (timeDependent != null)
        {
          modification = StructureModification.CreateAgingModification(ref VD, modification, timeDependent);
        }


        // Settings are replaced by a copy only when they are geometrically linear and have no
        // iteration count. The copy reason is chosen in priority order: nonlinear time dependence,
        // then any All dependency, then an imperfection. For example, with an imperfection and an
        // All dependency but no nonlinear time dependence, the reason is linPhase.
        if (timeDependent?.typ == TimeDependent.e_type.nonlinear)
        {
          if (setDum.geometric_nonlinearity == geometric_nonlinearity.Linear && !setDum.iterations.HasValue)
            setDum = VD.analyses_settings.GetCopyOfStaticAnalysisSettingDueToImperfectionOrLinPhase(setDum.id, AnalysesSettings.e_copyReason.tda);
        }
        else
        {
          if (dependency.Any(x => x.typ == Dependency.type.All))
          {
            if (setDum.geometric_nonlinearity == geometric_nonlinearity.Linear && !setDum.iterations.HasValue)
              setDum = VD.analyses_settings.GetCopyOfStaticAnalysisSettingDueToImperfectionOrLinPhase(setDum.id, AnalysesSettings.e_copyReason.linPhase);
          }
          else
          {
            if (imp.HasValue && setDum.geometric_nonlinearity == geometric_nonlinearity.Linear)
              if (!setDum.iterations.HasValue)
                setDum = VD.analyses_settings.GetCopyOfStaticAnalysisSettingDueToImperfectionOrLinPhase(setDum.id, AnalysesSettings.e_copyReason.imperfection);
          }
        }

        // Merged last, so it combines with whatever the imperfection and aging steps produced.
        if (setDum.master_modification != null)
        {
          modification = StructureModification.MergeWithMasterModification(modification, setDum.master_modification);
        }
      }


    }

    /// <summary>
    /// One link from an analysis to earlier results: the analyses it reads with their factors, its
    /// kind, and the extensions resolved by SetExt that GetProString writes out.
    /// </summary>
    [Serializable
    ]
    public class Dependency
    {
      #region Enums
      /// <summary>
      /// Kind of dependency; it selects the keyword lines GetProString writes, whether INI_STIFF is
      /// written, and the category GetAnInfoType returns.
      /// </summary>
      public enum type
      {
        All, // pocita se po kombinace geom. a materialove matice tuhosti a noveho a stareho zatizeni pro nelin. staticky vypocet
        GeometricStiffness, // pocita jen s geom. matici tuhosti
        MaterialStiffness, // pocita jen s materialovou matici tuhosti
        LinStability, // linearizovana stabilita
        Spectral, // spektralni analyza
        Section, // prurezove charakteristiky
        Stiffness, // tuhost
        Strain, // pocatecni deformace
        ModalTimeAnalysis, // modalni metoda a analyza v case
        None,//nezavislý (expozice, ...)
        /// <summary>
        /// Added automatically beside All and LinStability dependencies; writes MESH with the
        /// lowest referenced analysis id.
        /// </summary>
        Mesh,
        Imperfection,
        GeotechnicStiffness,
        Pushover,
        ELF_irs,
        AE,
        Influence,
        FluidFlow,
        Substructure,
        LoadsFromAnalysis
      }
      #endregion Enums

      /// <summary>
      /// A new list is built on every call, so a caller may change it without affecting other
      /// callers.
      /// </summary>
      public static List<type> GetAllowedPartialDeactivationList()
      {
        return new List<type>() { type.None, type.Imperfection };
      }

      /// <summary>
      /// Pairs of analysis id and multiplier. When built from an initial state they are sorted by
      /// id, so index 0 holds the lowest id, which MESH output and PRO file lookups use.
      /// </summary>
      public List<(int analysis, double factor)> analysisId { get; private set; } = new List<(int analysis, double factor)>();
      /// <summary>
      /// The extensions stay null until SetExt finds matching files; GetProString throws when one
      /// it needs is blank.
      /// </summary>
      public string ext { get; private set; }
      public string extLoad { get; private set; }
      public string extInistiff { get; private set; }
      public string extInistiffMatrix { get; private set; }
      public type typ { get; private set; }
      /// <summary>
      /// Set only by TryReadDataForLinStab from a positive scale; when present, a LinStability
      /// dependency also writes STAB_SCALE and START.
      /// </summary>
      public double? previousNonlinStabNumber { get; private set; }
      public StrainMultipliers strainMultipliers { get; private set; }

      [Serializable
      ]
      public class StrainMultipliers
      {
        /// <summary>
        /// These defaults are neutral (factor 1, empty lists); TryGetStrainMultipliers creates an
        /// instance only when something differs from them.
        /// </summary>
        public double coef_default { get; private set; } = 1;
        public List<(double, List<int>)> coef_members { get; private set; } = new List<(double, List<int>)>();
        public List<(double, List<int>)> coef_surfaces { get; private set; } = new List<(double, List<int>)>();
        public List<(double, List<int>)> coef_solids { get; private set; } = new List<(double, List<int>)>();

        /// <summary>
        /// A null list argument leaves the empty default in place, so the list properties are never
        /// null after construction.
        /// </summary>
        public StrainMultipliers(double coef_default, List<(double, List<int>)> coef_members, List<(double, List<int>)> coef_surfaces, List<(double, List<int>)> coef_solids)
        {
          this.coef_default = coef_default;
          if (coef_members != null)
            this.coef_members = coef_members;
          if (coef_surfaces != null)
            this.coef_surfaces = coef_surfaces;
          if (coef_solids != null)
            this.coef_solids = coef_solids;
        }

        /// <summary>
        /// Returns true only if at least one entry has a nonempty ref, and entries with an empty
        /// ref are skipped. For a non-null array the out list is non-null even when false. For
        /// example, two entries with refs of length 3 and 0 give one pair and true.
        /// </summary>
        public static bool TryGetMultiplier(initial_strain_individual_objects[] so, out List<(double, List<int>)> list)
        {
          bool exists = false;
          list = null;
          if (so != null)
          {
            list = new List<(double, List<int>)>();
            foreach (initial_strain_individual_objects i in so)
            {
              if (i.@ref.Length != 0)
              {
                list.Add((i.factor, ConvertUintArrayToList(i.@ref)));
                exists = true;
              }
            }
          }
          return exists;
        }
        /// <summary>
        /// Only a strains initial state with strain_multiplication can yield multipliers; an
        /// unspecified default coefficient is taken as 1.
        /// </summary>
        public static bool TryGetStrainMultipliers(initial_state_base IS, out StrainMultipliers strainMultipliers)
        {
          bool existsMultiplier = false;
          strainMultipliers = null;
          if (IS is strains s)
          {
            if (s.strain_multiplication != null)
            {
              List<(double, List<int>)> members = new List<(double, List<int>)>();
              List<(double, List<int>)> surfaces = new List<(double, List<int>)>();
              List<(double, List<int>)> solids = new List<(double, List<int>)>();

              double coef_default = s.strain_multiplication.default_coefficientSpecified ? s.strain_multiplication.default_coefficient : 1;

              if (s.strain_multiplication.individual_factors != null)
              {
                if (TryGetMultiplier(s.strain_multiplication.individual_factors.members, out List<(double, List<int>)> l))
                  members.AddRange(l);
                if (TryGetMultiplier(s.strain_multiplication.individual_factors.surfaces, out l))
                  surfaces.AddRange(l);
                if (TryGetMultiplier(s.strain_multiplication.individual_factors.solids, out l))
                  solids.AddRange(l);
              }

              // A default of 1 with no individual factors changes nothing, so false is returned
              // and strainMultipliers stays null.
              if ((coef_default != 1) || (members.Count > 0) || (surfaces.Count > 0) || (solids.Count > 0))
              {
                strainMultipliers = new StrainMultipliers(coef_default, members, surfaces, solids);
                existsMultiplier = true;
              }
            }
          }
          return existsMultiplier;
        }
      }

      /// <summary>
      /// The first dependency's type comes from typ or, if typ is null, from the initial state
      /// itself. All and LinStability also get a Mesh dependency on the same analyses, so the list
      /// holds one or two items.
      /// </summary>
      public static List<Dependency> CreateDependencies(initial_state_base IS, type? typ = null)
      {
        List<Dependency> list = new List<Dependency>
        {
          new Dependency(IS, typ)
        };
        if (list.Last().typ == type.All || list.Last().typ == type.LinStability)
          list.Add(new Dependency(IS, type.Mesh));
        return list;
      }

      /// <summary>
      /// Returns an empty list without an initial state. With an increasing state the list is
      /// GeometricStiffness, MaterialStiffness and Mesh from the initial state, then LinStability
      /// from the increasing state (four items), the layout GetProStringLinStability expects.
      /// Without one it is LinStability and Mesh.
      /// </summary>
      public static List<Dependency> CreateDependenciesLinStability(initial_state_base initialState, initial_state_base increasingState)
      {
        List<Dependency> l = new List<Dependency>();
        if (initialState == null)
          return l;

        bool existsEIV = increasingState != null;
        l.Add(new Dependency(initialState, existsEIV ? type.GeometricStiffness : type.LinStability));
        if (existsEIV)
          l.Add(new Dependency(initialState, type.MaterialStiffness));
        l.Add(new Dependency(initialState, type.Mesh));
        if (existsEIV)
          l.Add(new Dependency(increasingState, type.LinStability)); // dependency for scale factor

        return l;
      }

      /// <summary>The dependency an initial state sets up: its strains, or everything the analysis left (stiffness and loads).</summary>
      private static bool TryCreateInitialStateType(initial_state_base IS, out type settingType)
      {
        settingType = IS is strains ? type.Strain : type.All;
        return IS != null;
      }

      /// <summary>
      /// IS must be non-null, because its analysis references are read even when typ is given.
      /// </summary>
      private Dependency(initial_state_base IS, type? typ = null)
      {
        if (!typ.HasValue && TryCreateInitialStateType(IS, out type settingType))
        {
          this.typ = settingType;
        }
        else
        {
          this.typ = typ.Value;
        }
        // Each referenced analysis becomes an (id, multiplier) pair, with a missing multiplier
        // read as 1, sorted by id; refs 5 and 2 without multipliers give (2, 1) then (5, 1).
        analysisId = IS.analysis.Select(x => (ConvertUint(x.@ref), x.multiplierSpecified ? x.multiplier : 1)).OrderBy(x => x.Item1).ToList();
        // A spectral dependency may refer to a single analysis only, not to a result combination.
        if (this.typ == type.Spectral && analysisId.Count > 1)
          throw new Exception("Cannot run spectral analysis on result combination.");
        // Only Strain dependencies get multipliers, and they stay null when the input defines
        // none.
        if (this.typ == type.Strain)
        {
          if (StrainMultipliers.TryGetStrainMultipliers(IS, out StrainMultipliers strM))
          {
            strainMultipliers = strM;
          }
        }
      }

      /// <summary>
      /// Uses the same Mesh pairing as CreateDependencies, for a known analysis id with factor 1.
      /// </summary>
      public static void AddDependency(List<Dependency> list, int analysis, type type)
      {
        list.Add(new Dependency(analysis, type));
        if (type == type.All || type == type.LinStability)
          list.Add(new Dependency(analysis, type.Mesh));
      }

      public Dependency(int analysisId, type typ, double coef = 1)
      {
        this.analysisId.Add((analysisId, coef));
        this.typ = typ;
      }
      /// <summary>
      /// A scale of zero or less leaves previousNonlinStabNumber unchanged, so the dependency keeps
      /// writing plain linearized STAB output.
      /// </summary>
      public void TryReadDataForLinStab(SolverMc.AnalysesInfo.AnInfo ai, string nDigitsFormat)
      {
        double sr = ai.TryReadScaleForNonlinStab(nDigitsFormat);
        if (sr > 0)
          previousNonlinStabNumber = sr;
      }
      /// <summary>
      /// Mesh and most other kinds map to Analysis, while Substructure and Section have their own
      /// categories. None, or any value not listed, throws.
      /// </summary>
      public SolverMc.AnalysesInfo.e_type GetAnInfoType()
      {
        SolverMc.AnalysesInfo.e_type infoType;
        switch (typ)
        {
          case type.All:
          case type.GeometricStiffness:
          case type.MaterialStiffness:
          case type.LinStability:
          case type.Spectral:
          case type.Stiffness:
          case type.Strain:
          case type.ModalTimeAnalysis:
          case type.Imperfection:
          case type.GeotechnicStiffness:
          case type.Pushover:
          case type.ELF_irs:
          case type.AE:
          case type.Influence:
          case type.FluidFlow:
          case type.LoadsFromAnalysis:
            infoType = SolverMc.AnalysesInfo.e_type.Analysis;
            break;

          case type.Substructure:
            infoType = SolverMc.AnalysesInfo.e_type.SubStructure;
            break;
          case type.Section:
            infoType = SolverMc.AnalysesInfo.e_type.Section;
            break;
          case type.Mesh:
            infoType = SolverMc.AnalysesInfo.e_type.Analysis;
            break;
          case type.None:
          default:
            throw new Exception("Unable to convert dependency type \"" + typ.ToString() + "\".");
        }
        return infoType;
      }
      public void AddDependency(List<Analysis> a)
      {
      }
      /// <summary>
      /// Static, modal, time and nonlinear stability analyses write each dependency in turn. Linear
      /// stability needs START and STAB arranged from two dependencies, so it goes to
      /// GetProStringLinStability. Any other settings type throws.
      /// </summary>
      public static List<string> GetProString(Analysis analysis, string nDigitsFormat)
      {
        List<string> l = new List<string>();
        if (analysis.settings is StaticAnalysis || analysis.settings is ModalAnalysis || analysis.settings is TimeAnalysis || analysis.settings is NonlinearStabilityAnalysis)
        {
          // && binds tighter than ||, so this is true for every modal analysis and for time
          // analyses only with ModalTimeAnalysis or HarmonicAnalysisEigen settings; it adds
          // [TANGENT] to INI_STIFF lines.
          bool tangentMatrix = analysis.type == analysis_type.Modal || analysis.type == analysis_type.Time && (analysis.settings is TimeAnalysis.ModalTimeAnalysis || analysis.settings is TimeAnalysis.HarmonicAnalysisEigen);
          foreach (Dependency d in analysis.dependency)
          {
            var actlist = d.GetProString(nDigitsFormat, tangentMatrix);
            l.AddRange(actlist);
            // For a dependency that wrote OLDLOAD, Newmark and explicit settings add TA_INI_COND =
            // YES after that dependency's lines, modal and harmonic settings add nothing, and
            // other time settings throw. The line is added once per such dependency.
            if (analysis.type == analysis_type.Time)
            {
              if (actlist.Any(x => x.TrimStart().StartsWith("OLDLOAD")))
              {
                if (analysis.settings is TimeAnalysis.ModalTimeAnalysis || analysis.settings is TimeAnalysis.HarmonicAnalysisEigen || analysis.settings is TimeAnalysis.HarmonicAnalysisFull)
                { }
                else if (analysis.settings is TimeAnalysis.NewmarkLinearAnalysis || analysis.settings is TimeAnalysis.NewmarkNonlinearAnalysis || analysis.settings is TimeAnalysis.ExplicitAnalysis)
                  l.Add("TA_INI_COND = YES" + Environment.NewLine);
                else
                  throw new Exception("Unknown time analysis!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(analysis.settings));
              }
            }
          }
        }
        else if (analysis.settings is LinearStabilityAnalysis)
          l.AddRange(GetProStringLinStability(analysis, nDigitsFormat));
        else
          throw new Exception("Unknown analysis type!!!");
        return l;
      }

      /// <summary>
      /// Kinds not handled in the switch, such as MaterialStiffness, write only the INI_STIFF line
      /// when WriteProInistif allows it, or nothing at all. For example, an All dependency writes
      /// START, OLDLOAD and INI_STIFF, and throws if ext, extLoad or extInistiff is blank.
      /// </summary>
      public List<string> GetProString(string nDigitsFormat, bool tangentMatrix)
      {
        List<string> l = new List<string>();
        bool error = false;
        switch (typ)
        {
          case type.All:
            l.Add("START = " + ext + Environment.NewLine);
            l.Add("OLDLOAD = " + extLoad + Environment.NewLine);
            error = string.IsNullOrWhiteSpace(ext) || string.IsNullOrWhiteSpace(extLoad);
            break;
          case type.GeometricStiffness:
            l.Add("START = " + ext + Environment.NewLine);
            error = string.IsNullOrWhiteSpace(ext);
            break;
          case type.LinStability:
            // A scale from an earlier nonlinear stability run is written too; invariant culture
            // keeps a dot as the decimal separator.
            if (previousNonlinStabNumber.HasValue)
            {  //po nelinearni stabilite
              l.Add("STAB = " + ext + Environment.NewLine);
              l.Add("STAB_SCALE = " + previousNonlinStabNumber.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Environment.NewLine);
              l.Add("START = " + ext + Environment.NewLine);
            }
            else
            {  //linearizovana
              l.Add("STAB = " + ext + Environment.NewLine);
            }
            error = string.IsNullOrWhiteSpace(ext);
            break;
          case type.Stiffness:
            l.Add("START = " + ext + Environment.NewLine);
            error = string.IsNullOrWhiteSpace(ext);
            break;
          case type.Strain:
            l.Add("STRAIN_LOAD = YES" + Environment.NewLine);
            break;
          case type.Mesh:
            // Writes the lowest referenced analysis id instead of an extension.
            l.Add("MESH = " + analysisId[0].Item1.ToString() + Environment.NewLine);
            break;
        }
        if (WriteProInistif())
        {
          l.Add("INI_STIFF = " + extInistiff + (tangentMatrix ? "[TANGENT]" : "") + Environment.NewLine);
          // This keeps the error from the switch and also raises one when extInistiff is empty.
          error = error || string.IsNullOrWhiteSpace(extInistiff);
        }
        if (error)
          throw new Exception("Wrong input values for initial conditions.");
        return l;
      }

      /// <summary>
      /// Without a GeometricStiffness dependency this is plain linearized stability and every
      /// dependency is written as usual. Otherwise the constant load supplies START, the increasing
      /// load supplies STAB, and the rest, such as MaterialStiffness and Mesh, follow.
      /// SingleOrDefault throws if either kind occurs more than once.
      /// </summary>
      private static List<string> GetProStringLinStability(Analysis analysis, string nDigitsFormat)
      {
        List<string> l = new List<string>();

        Dependency dependencyConstantLoad = analysis.dependency.SingleOrDefault(x => x.typ == type.GeometricStiffness);
        Dependency dependencyIncreasingLoad = analysis.dependency.SingleOrDefault(x => x.typ == type.LinStability);
        if (dependencyConstantLoad == null)
        {
          foreach (Dependency d in analysis.dependency)
            l.AddRange(d.GetProString(nDigitsFormat, true)); //linearizovana

          return l;
        }

        if (dependencyIncreasingLoad == null)
          throw new BaseException(10100, "Linear stability analysis " + analysis.id.ToString() + ": constant load (element \"initial_state\") without increasing load (element \"increasing_state\")!");

        // A STAB_SCALE taken from a nonlinear stability result cannot be combined with a constant
        // load.
        if (dependencyIncreasingLoad.previousNonlinStabNumber.HasValue)
          throw new BaseException(10100, "Linear stability analysis " + analysis.id.ToString() + ": element \"increasing_state\" refers to a nonlinear stability analysis (STAB_SCALE) and cannot be combined with element \"initial_state\"!"); //Nexx toto nebude podporovat

        l.Add("START = " + dependencyConstantLoad.ext + Environment.NewLine);
        l.Add("STAB = " + dependencyIncreasingLoad.ext + Environment.NewLine);
        if (string.IsNullOrWhiteSpace(dependencyConstantLoad.ext) || string.IsNullOrWhiteSpace(dependencyIncreasingLoad.ext))
          throw new Exception("Wrong input values for initial conditions.");

        // Reference comparison skips the two dependencies already written above, so START and STAB
        // each appear once.
        foreach (Dependency d in analysis.dependency)
          if (d != dependencyConstantLoad && d != dependencyIncreasingLoad)
            l.AddRange(d.GetProString(nDigitsFormat, true));

        return l;
      }
      /// <summary>
      /// Kinds that carry an initial stiffness matrix; they write INI_STIFF in GetProString and
      /// read it from the PRO file in SetExt.
      /// </summary>
      public bool WriteProInistif()
      {
        bool b = false;
        switch (typ)
        {
          case type.All:
          case type.MaterialStiffness:
          case type.LinStability:
          case type.Stiffness:
            b = true;
            break;
        }
        return b;
      }
      /// <summary>
      /// Same set as WriteProInistif, except GeometricStiffness replaces MaterialStiffness.
      /// </summary>
      public bool MakeOst()
      {
        bool o = false;
        switch (typ)
        {
          case type.All:
          case type.GeometricStiffness:
          case type.LinStability:
          case type.Stiffness:
            o = true;
            break;
        }
        return o;
      }

      /// <summary>
      /// Resolves the extensions by testing for files named name plus extension in folder. With
      /// ostID the candidate is OST plus that id. Otherwise each prefix in the result list is tried
      /// with the formatted first analysis id, and the first existing file sets ext, extLoad and
      /// extInistiff together. If nothing matches, the fields keep their previous values.
      /// </summary>
      public void SetExt(string folder, string name, string nDigitsFormat, int anId, int? ostID = null, bool ostInistif = false)
      {
        string ext = "";
        if (ostID.HasValue)
        {
          ext = "OST" + ostID.Value.ToString();
          if (System.IO.File.Exists(System.IO.Path.Combine(folder, name + "." + ext)))
            this.ext = ext;
          // This INI_STIFF handling runs whether or not the OST file was found.
          if (WriteProInistif())
          {
            // Reads the PRO file of the first dependency analysis; id 3 with format 000 gives
            // name.PRO003. Its INI_STIFF value, cut before any [ suffix, replaces extInistiff. A
            // line with no readable value leaves extInistiff unchanged, and no such line falls
            // back to the OST extension.
            if (SolverMc.Functions.TryGetProLine(System.IO.Path.Combine(folder, name + ".PRO" + analysisId[0].Item1.ToString(nDigitsFormat)), "INI_STIFF", out string numberString))
            {
              if (SolverMc.Functions.TryGetProValue(numberString, out string stiffnessMatrixReference)) //PRO soubor nemusí mít ini_stiff
                this.extInistiff = SolverMc.Functions.RemoveAllBehindLeftRectangularBracket(stiffnessMatrixReference);
            }
            else
              extInistiff = ext;
          }
        }
        else
        {
          for (int i = 0; i < SolverMc.Manager.Files.Nexx.Result.Count; i++)
          {
            ext = SolverMc.Manager.Files.Nexx.Result[i] + analysisId[0].Item1.ToString(nDigitsFormat);
            if (System.IO.File.Exists(System.IO.Path.Combine(folder, name + "." + ext)))
            {
              this.ext = ext;
              this.extLoad = ext;
              this.extInistiff = ext;
              // Dependencies without initial stiffness stop here, with all three extensions equal
              // to the file found.
              if (!WriteProInistif())
                break;
              if (SolverMc.Functions.TryGetProLine(System.IO.Path.Combine(folder, name + ".PRO" + analysisId[0].Item1.ToString(nDigitsFormat)), "INI_STIFF", out string numberString))
              {
                if (SolverMc.Functions.TryGetProValue(numberString, out string stiffnessMatrixReference)) //PRO soubor nemusí mít ini_stiff
                  this.extInistiff = SolverMc.Functions.RemoveAllBehindLeftRectangularBracket(stiffnessMatrixReference);
              }
              break;
            }
          }
        }
        // Runs after either branch and uses the current analysis id anId, not the dependency id;
        // anId 7 with format 000 gives F007. The OST branch never sets extLoad, so there only the
        // LXNF file can trigger this.
        if (System.IO.File.Exists(System.IO.Path.Combine(folder, name + ".LXNF" + anId.ToString(nDigitsFormat))) || (extLoad?.StartsWith("RT") ?? false))  //LXNF = loads from nexy for analysis, RT = moving loads
          extLoad = "F" + anId.ToString(nDigitsFormat);
      }

      /// <summary>
      /// Follows the INI_STIFF line of the first dependency analysis's PRO file down to the integer
      /// part of its value. Returns true only if the line, the value and the number are all found;
      /// otherwise numberString stays empty.
      /// </summary>
      public bool GetDependencyNumberFromProInistif(string folder, string name, string nDigitsFormat, out string numberString)
      {
        numberString = string.Empty;
        bool b = false;
        if (SolverMc.Functions.TryGetProLine(System.IO.Path.Combine(folder, name + ".PRO" + analysisId[0].Item1.ToString(nDigitsFormat)), "INI_STIFF", out string line))
          if (SolverMc.Functions.TryGetProValue(line, out string value))
            if (SolverMc.Functions.TryGetProValueIntegerNumericPart(value, out string numberString1))
            {
              numberString = numberString1;
              b = true;
            }
        return b;
      }
    }

    [Serializable
    ]
    public partial class Analysis
    {
      /// <summary>
      /// Per-analysis data; GetProString reads type, settings and id from it.
      /// </summary>
      public int id { get; private set; }
      public int ix { get; private set; }
      public string tag { get; private set; }
      public analysis_type type { get; private set; }
      public AnalysisSettings settings { get; private set; }
      public AnalysisGeotechnicalSettings geotechnicalSettings { get; private set; }
      public Substructures substructures { get; private set; }
      public Loads specialTemperatureLoadForTemperatureMaterials { get; private set; }
      /// <summary>
      /// Unlike most members here, timeDependent, modification and bisection have public setters,
      /// so they can be replaced after construction.
      /// </summary>
      public TimeDependent timeDependent { get; set; }
      public StructureModification modification { get; set; }
      public FiniteElementData finiteElementData { get; private set; }
      public bool additionalGeostaticStress { get; private set; }
      public bool calculateCuttingPatterns { get; private set; }
      public bool thermal_analysis { get; private set; }
      public bool fluid_analysis { get; private set; }
      public bool diffusion_analysis { get; private set; }
      public int? imperfection { get; private set; }
      public bool influence { get; private set; }
      public ReductionForModalAnalysis reduction { get; private set; }
      public NodalLoad_deformation.ImportDeformation artificial_shape_for_visualization { get; private set; }
      public MovingLoads.Settings moving_loads { get; private set; }
      public GeotechnicalSolidsSettings.Bisection bisection { get; set; }
      public int? mesh { get; private set; }
      public MeshSettings.Refinement.AutoMeshRefinement adaptiveMesh { get; private set; }
    }
  }
}
