using Newtonsoft.Json;
using SolverM;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static SolverM.VelkaData.StructureModification.MemberModification;

namespace SolverM {
    public partial class VelkaData {

        /// <summary>
        /// Mapping of analysis setting and input analysis setting.
        /// </summary>
        public partial class AnalysesSettings {

            /// <summary>
            /// Enum of reason of copies created by loud of analysis settings.
            /// </summary>
            [Serializable]
            public enum e_copyReason {
                /// <summary>
                /// Names why a copy of an analysis setting was created. It matches the separate
                /// copy maps of static settings kept in the table below.
                /// </summary>
                imperfection,
                linPhase,
                tda,
                linModal
            }

            /// <summary>
            /// Dictionaries for detect input analysis setting and analysis setting
            /// </summary>
            public partial class analyses_settings_table {
                /// <summary>
                /// The original static settings and each copy purpose (imperfection, linear phase,
                /// tda) are kept in separate maps, so one input id can point to a different stored
                /// index depending on why the copy was made.
                /// </summary>
                Dictionary<int, int> staticalSettings = new Dictionary<int, int>(); // Key static analysis settings id, value static analysis setting index in velka data, one record for linear_statical_analysis and gemonet nonlinear statical analysis
                Dictionary<int, int> staticalSettingsImpCopy = new Dictionary<int, int>(); // Key imperfection analysis settings id, value static analysis setting index in velka data, static analysis used to imperfections analysis
                Dictionary<int, int> staticalSettingsLinPhaseCopy = new Dictionary<int, int>(); // Key lin_phase analysis settings id, value static analysis setting index in velka data, static analysis used to linear phase
                Dictionary<int, int> staticalSettingsTdaCopy = new Dictionary<int, int>(); // Key tda analysis settings id, value static analysis setting index in velka data, static analysis used to tda as dynamic load
                Dictionary<int, int> modalSettings { get; set; } = new Dictionary<int, int>(); // Key modal analysis settings id, value modal analysis setting index in velka data
                Dictionary<int, int> stabilitySettings { get; set; } = new Dictionary<int, int>(); // Key stability analysis settings id, value stability analysis setting index in velka data
                Dictionary<int, int> pushOverSettings { get; set; } = new Dictionary<int, int>(); // Key nonlinear static analysis settings id, value nonlinear static analysis setting index in velka data
                Dictionary<int, int> spectralSettings { get; set; } = new Dictionary<int, int>(); // Key spectral analysis settings id, value spectral analysis setting index in velka data
                Dictionary<int, int> timeSettings { get; set; } = new Dictionary<int, int>(); // Key time analysis settings id, value time analysis setting index in velka data

                /// <summary>
                /// Find Velka modal analysis setting ix for modal analysis setting id.
                /// </summary>
                /// <param name="i"> modal analysis setting id.</param>
                /// <returns></returns>
                public int IdToIxModalAnalysisSettings(int i) {
                    int ix;
                    // Throws instead of returning a sentinel, so an id with no registered setting
                    // stops processing with a message naming the id.
                    if (ModalSettings.TryGetValue(i, out ix)) {
                        return ix;
                    }
                    else {
                        throw new Exception("Modal analysis settings \"" + i + "\" was not found!");
                    }
                }

                /// <summary>
                /// Find Velka stability analysis setting ix for stability analysis setting id.
                /// </summary>
                /// <param name="i"> stability analysis setting id.</param>
                /// <returns></returns>
                public int IdToIxStabilityAnalysisSettings(int i) {
                    int ix;
                    if (StabilitySettings.TryGetValue(i, out ix)) {
                        return ix;
                    }
                    else {
                        throw new Exception("Stability analysis \"" + i + "\" was not found!");
                    }
                }

                public int IdToIxPushoverAnalysisSettings(int i) {
                    int ix;
                    if (PushOverSettings.TryGetValue(i, out ix)) {
                        return ix;
                    }
                    else {
                        throw new Exception("Pushover analysis \"" + i + "\" was not found!");
                    }
                }
                public int IdToIxTimeAnalysisSettings(int i) {
                    int ix;
                    if (TimeSettings.TryGetValue(i, out ix)) {
                        return ix;
                    }
                    else {
                        throw new Exception("Spectrum analysis \"" + i + "\" was not found!");
                    }
                }
            }
        }

        /// <summary>
        /// Analysis settings
        /// </summary>
        [Serializable]
        public class AnalysisSettings {
            /// <summary>
            /// Null until SetId or SetIdOrg is called. Once set, it keeps the id from the input,
            /// while id may be changed for solving.
            /// </summary>
            public int? idOrg { get; protected set; } // Input static analysis setting id (setting which is loaded from stat yes - Original id) - neccessery if input analysis setting id is specified via Velka or Athena
            public int id { get; protected set; } // Default analysis setting id (setting which is used while solving, could be changed according to Velka or Athena analysis setting id)
            public int ix { get; protected set; } // Analysis setting index in Velka data
            public int? max_ncpu { get; protected set; } // If Velka runs several analysis and parallel computing is used, each of them could use maximal limit_ncpu processors.

            public VelkaData.AnalysisSettings GetSettings() {
                // A unit-load analysis wraps another settings object, and callers receive that
                // inner settings object. Every other analysis returns itself.
                if (this is VelkaData.StaticAnalysisUnitLoad) {
                    return ((VelkaData.StaticAnalysisUnitLoad)this).settings;
                }
                else {
                    return this;
                }
            }

            /// <summary>
            /// Parameterless constructor, so the settings can be created before their fields are
            /// set, as serialization needs.
            /// </summary>
            public AnalysisSettings() {

            }
            public AnalysisSettings(analysis_setting_base AS, int index) {
                // The input id is converted in a checked context, so an id beyond int.MaxValue
                // throws OverflowException instead of wrapping into a negative id.
                this.id = checked((int)AS.id); // check overflow
                this.ix = index;
                // max_ncpu stays null unless the input marks limit_ncpu as specified, so a
                // serialized 0 default is never read as a processor limit.
                if (AS.limit_ncpuSpecified) {
                    this.max_ncpu = AS.limit_ncpu;
                }
            }

            /// <summary>
            /// Used for settings built without an input element, so max_ncpu and idOrg stay null.
            /// </summary>
            public AnalysisSettings(int id, int index) {
                this.id = id;
                this.ix = index;
            }

            /// <summary>
            /// Set original analysis setting id.
            /// </summary>
            /// <param name="id"></param>
            public void SetIdOrg(int id) {
                this.idOrg = id;
            }

            /// <summary>
            /// Set default analysis setting id.
            /// </summary>
            /// <param name="id"></param>
            public void SetId(int id) {
                // The first id ever assigned is kept as the original id before it is overwritten.
                // Later calls leave idOrg unchanged, so after SetId(5) and SetId(9) on a setting
                // created with id 2, idOrg stays 2 and id becomes 9. An idOrg set earlier by
                // SetIdOrg is also kept.
                if (!this.idOrg.HasValue) {
                    this.idOrg = this.id;
                }
                this.id = id;
            }

            /// <summary>
            /// Set analysis setting index in Velka data.
            /// </summary>
            /// <param name="ix"></param>
            public void SetIx(int ix) {
                this.ix = ix;
            }

            /// <summary>
            /// Gets load factor if analysis is static analysis, else 1.
            /// </summary>
            /// <returns></returns>
            public double LoadFactor() {
                double retypt = 1;
                // The exact type is compared, not an is test, so subclasses of StaticAnalysis such
                // as a unit-load analysis get the factor 1 even when they carry a load_factor.
                if (this.GetType() == typeof(VelkaData.StaticAnalysis)) {
                    VelkaData.StaticAnalysis analysis = (VelkaData.StaticAnalysis)this;
                    if (analysis.load_factor.HasValue) {
                        retypt = Convert.ToDouble(analysis.load_factor);
                    }
                }
                return retypt;
            }

            /// <summary>
            /// Gets result extension file from analysis setting.
            /// </summary>
            /// <returns></returns>
            public string GetResultExt() {
                string ext = "";

                // The nonlinear and linear stability branches are tested before StaticAnalysis.
                // Types not listed here return an empty extension rather than throwing.
                if (this is VelkaData.NonlinearStabilityAnalysis) {
                    ext = ((VelkaData.NonlinearStabilityAnalysis)this).GetResultExt();
                }
                else if (this is VelkaData.LinearStabilityAnalysis) {
                    ext = ((VelkaData.LinearStabilityAnalysis)this).GetResultExt();
                }
                else if (this is VelkaData.StaticAnalysis) {
                    ext = ((VelkaData.StaticAnalysis)this).GetResultExt();
                }
                else if (this is VelkaData.ModalAnalysis) {
                    ext = ((VelkaData.ModalAnalysis)this).GetResultExt();
                }
                else if (this is VelkaData.SpectralAnalysis) {
                    ext = ((VelkaData.SpectralAnalysis)this).GetResultExt();
                }
                return ext;
            }

            /// <summary>
            /// Gets analysis_type.
            /// </summary>
            /// <returns></returns>
            public VelkaData.analysis_type GetAnalysisType() {
                VelkaData.analysis_type retypt = VelkaData.analysis_type.Static;

                // The unit-load test must stay ahead of the StaticAnalysis test, and the stability
                // tests too, because an is check also matches derived types and a reordered chain
                // would misclassify them as Static.
                if (this is VelkaData.StaticAnalysisUnitLoad) {
                    retypt = VelkaData.analysis_type.Static_unit;
                }
                else if (this is VelkaData.LinearStabilityAnalysis || this is VelkaData.NonlinearStabilityAnalysis) {
                    retypt = VelkaData.analysis_type.Stability;
                }
                else if (this is VelkaData.StaticAnalysis) {
                    retypt = VelkaData.analysis_type.Static;
                }
                else if (this is VelkaData.ModalAnalysis) {
                    retypt = VelkaData.analysis_type.Modal;
                }
                else if (this is VelkaData.SpectralAnalysis) {
                    retypt = VelkaData.analysis_type.Spectral;
                }
                else if (this is VelkaData.TimeAnalysis) {
                    retypt = VelkaData.analysis_type.Time;
                }
                else {
                    // Any setting type not listed here throws rather than defaulting to Static, so
                    // a new analysis type must be added to this chain.
                    throw new Exception("Unknown Analysis " + this.ToString() + ".");
                }

                return retypt;
            }

            /// <summary>
            /// Returns true if there is reactive member id (with softening behaviour) in reactivation_member.
            /// </summary>
            /// <returns></returns>
            public bool ContainsExcludeSoftening(out double reduct_factor) {
                bool retypt = false;
                // reduct_factor stays NaN whenever no reactivated member with softening is found,
                // including for the analysis types that return early below.
                reduct_factor = double.NaN;

                // The order matters for the same reason as in GetAnalysisType. The Newmark and
                // explicit branches must precede the plain TimeAnalysis branch, which returns
                // false for all other time analyses.
                if (this is VelkaData.NonlinearStabilityAnalysis) {
                    retypt = Reactivation_members.ContainsExcludeSoftening(((VelkaData.NonlinearStabilityAnalysis)this).reactivation_member, out reduct_factor);
                }
                else if (this is VelkaData.LinearStabilityAnalysis) {
                    return retypt;
                }
                else if (this is VelkaData.StaticAnalysis) {
                    retypt = Reactivation_members.ContainsExcludeSoftening(((VelkaData.StaticAnalysis)this).reactivation_member, out reduct_factor);
                }
                else if (this is VelkaData.StaticAnalysisUnitLoad) {
                    retypt = Reactivation_members.ContainsExcludeSoftening(((VelkaData.StaticAnalysisUnitLoad)this).reactivation_member, out reduct_factor);
                }
                else if (this is VelkaData.ModalAnalysis) {
                    return retypt;
                }
                else if (this is VelkaData.SpectralAnalysis) {
                    return retypt;
                }
                else if (this is VelkaData.TimeAnalysis.NewmarkNonlinearAnalysis) {
                    retypt = Reactivation_members.ContainsExcludeSoftening(((VelkaData.TimeAnalysis.NewmarkNonlinearAnalysis)this).reactivation_member, out reduct_factor);
                }
                else if (this is VelkaData.TimeAnalysis.ExplicitAnalysis) {
                    retypt = Reactivation_members.ContainsExcludeSoftening(((VelkaData.TimeAnalysis.ExplicitAnalysis)this).reactivation_member, out reduct_factor);
                }
                else if (this is VelkaData.TimeAnalysis) {
                    return retypt;
                }
                else {
                    // The unknown type is serialized into the message so the offending settings
                    // can be identified from the exception alone.
                    throw new Exception("Unknow type " + JsonConvert.SerializeObject(this, Formatting.None));
                }
                return retypt;
            }

            /// <summary>
            /// Gets nonliniar statical analysi member modification code.
            /// </summary>
            /// <returns></returns>
            public Code GetMembersCode() {
                // Only static analyses carry member modification code. All others return null, so
                // callers must handle null.
                Code retypt = null;
                if (this is VelkaData.StaticAnalysis) {
                    retypt = ((VelkaData.StaticAnalysis)this).members_code;
                }
                return retypt;
            }

            /// <summary>
            /// Analysis setting limit_value.
            /// </summary>
            [Serializable]
            public class LimitValue {
                /// <summary>
                /// Returns procedure (*.pro) string from assigned properties.
                /// </summary>
                /// <returns></returns>
                public string GetProString() {
                    string retypt = string.Empty;
                    // GetProString in the subclasses hides this method with new instead of
                    // overriding it, so a call through a LimitValue reference would land here. The
                    // explicit casts route it to the subclass version. Any other subclass yields
                    // an empty string.
                    if (this is VelkaData.AnalysisSettings.LimitNodalDeformation) {
                        retypt = ((VelkaData.AnalysisSettings.LimitNodalDeformation)this).GetProString();
                    }
                    else if (this is VelkaData.AnalysisSettings.LimitStrains) {
                        retypt = ((VelkaData.AnalysisSettings.LimitStrains)this).GetProString();
                    }
                    return retypt;
                }

                public static bool TryCreateLimitValue(nonlinear_stability ns, out VelkaData.AnalysisSettings.LimitValue limitValue) {
                    // Maps every input direction one to one onto the solver direction. An enum
                    // value added to the input schema without a case here throws instead of being
                    // mapped to a default.
                    VelkaData.direction ConvertLimitValueDirection(limit_value_direction l) {
                        VelkaData.direction retypt;
                        switch (l) {
                            case SolverMi.XML.limit_value_direction.X:
                                retypt = VelkaData.direction.x;
                                break;
                            case SolverMi.XML.limit_value_direction.Y:
                                retypt = VelkaData.direction.y;
                                break;
                            case SolverMi.XML.limit_value_direction.Z:
                                retypt = VelkaData.direction.z;
                                break;
                            case SolverMi.XML.limit_value_direction.PHI_X:
                                retypt = VelkaData.direction.phi_x;
                                break;
                            case SolverMi.XML.limit_value_direction.PHI_Y:
                                retypt = VelkaData.direction.phi_y;
                                break;
                            case SolverMi.XML.limit_value_direction.PHI_Z:
                                retypt = VelkaData.direction.phi_z;
                                break;
                            case SolverMi.XML.limit_value_direction.TOTAL_TRANSLATION:
                                retypt = VelkaData.direction.translation;
                                break;
                            case SolverMi.XML.limit_value_direction.TOTAL_ROTATION:
                                retypt = VelkaData.direction.rotation;
                                break;
                            default:
                                throw new Exception("Unknown limit_value_direction " + l.ToString());
                        }
                        return retypt;
                    }

                    bool conv = false;
                    limitValue = null;
                    // A null setting or a missing limit_value is not an error: the method returns
                    // false with limitValue null. Only an unrecognised limit_value type throws.
                    if (ns != null && ns.limit_value != null) {
                        if (ns.limit_value is SolverMi.XML.limit_nodal_deformation) {
                            SolverMi.XML.limit_nodal_deformation lnd = (SolverMi.XML.limit_nodal_deformation)ns.limit_value;
                            VelkaData.direction dir = ConvertLimitValueDirection(lnd.direction);
                            // Node 0 is used when no node is given in the input. It is written as
                            // is into the procedure line.
                            int nod = 0;
                            if (lnd.nodeSpecified)
                                nod = VelkaData.ConvertUint(lnd.node);
                            limitValue = new VelkaData.AnalysisSettings.LimitNodalDeformation(nod, dir, lnd.value);
                            conv = true;
                        }
                        else if (ns.limit_value is SolverMi.XML.limit_strains) {

                            SolverMi.XML.limit_strains ls = (SolverMi.XML.limit_strains)ns.limit_value;
                            List<VelkaData.AnalysisSettings.LimitStrains.LimitStrain> strains = new List<VelkaData.AnalysisSettings.LimitStrains.LimitStrain>();
                            foreach (var limit in ls.limit) {
                                if (VelkaData.AnalysisSettings.LimitStrains.LimitStrain.TryConvert(limit, out VelkaData.AnalysisSettings.LimitStrains.LimitStrain strain)) {
                                    strains.Add(strain);
                                }
                            }
                            // A limit_strains element whose limits all fail to convert leaves
                            // limitValue null and returns false, the same result as having no
                            // limit at all.
                            if (strains.Count > 0) {
                                limitValue = new VelkaData.AnalysisSettings.LimitStrains(strains);
                                conv = true;
                            }
                        }
                        else
                            throw new Exception("Limit value type " + ns.limit_value.GetType().ToString() + " is not implemented yet!");
                    }
                    return conv;
                }
            }

            /// <summary>
            /// LimitValueNodalDeformation is either displacement or rotation.
            /// </summary>
            [Serializable]
            public class LimitNodalDeformation : VelkaData.AnalysisSettings.LimitValue {
                public int nodeId; // Node id for displacement or rotation
                public VelkaData.direction direction; // Displacement or rotation direction
                public double value; // Value of displacement or rotation

                public LimitNodalDeformation(int nodeId, VelkaData.direction direction, double value) {
                    this.nodeId = nodeId;
                    this.direction = direction;
                    this.value = value;
                }

                /// <summary>
                /// Returns procedure (*.pro) string from assigned properties.
                /// </summary>
                /// <returns></returns>
                public new string GetProString() {
                    string retypt = string.Empty;
                    VelkaData.AnalysisSettings.LimitNodalDeformation limitNodalDeformation = this;
                    // The null test is always true because this is never null.
                    if (limitNodalDeformation != null) {
                        // Produces one line in the form LIMIT_VAL = NOD, direction code, node id,
                        // value. For example, node 12 in direction z with value 0.05 gives
                        // "LIMIT_VAL = NOD, UZ, 12, 0.05".
                        retypt = "LIMIT_VAL = NOD, " + limitNodalDeformation.DirectionToPro() + ", " + nodeId + ", " + value.ToString(CultureInfo.InvariantCulture);
                    }
                    return retypt;
                }

                /// <summary>
                /// Return PRO procedure format string direction value.
                /// </summary>
                /// <returns></returns>
                private string DirectionToPro() {
                    string retypt;
                    switch (direction) {
                        case VelkaData.direction.x:
                            retypt = "UX";
                            break;
                        case VelkaData.direction.y:
                            retypt = "UY";
                            break;
                        case VelkaData.direction.z:
                            retypt = "UZ";
                            break;
                        case VelkaData.direction.phi_x:
                            retypt = "RX";
                            break;
                        case VelkaData.direction.phi_y:
                            retypt = "RY";
                            break;
                        case VelkaData.direction.phi_z:
                            retypt = "RZ";
                            break;
                        case VelkaData.direction.translation:
                            retypt = "UR";
                            break;
                        case VelkaData.direction.rotation:
                            retypt = "RR";
                            break;
                        default:
                            throw new Exception("Unknown LimitValue direction " + direction.ToString());
                    }
                    return retypt;
                }
            }

            /// <summary>
            /// LimitValueStrains is a virtual strain.
            /// </summary>
            [Serializable]
            public class LimitStrains : VelkaData.AnalysisSettings.LimitValue {
                /// <summary>
                /// Limit strains entity selection set
                /// </summary>
                public List<LimitStrain> strains;

                public LimitStrains(List<LimitStrain> strains) {
                    this.strains = strains;
                }

                /// <summary>
                /// Returns procedure (*.pro) string from assigned properties.
                /// </summary>
                /// <returns></returns>
                public new string GetProString() {
                    string retypt = string.Empty;
                    if (strains?.Count > 0) {
                        foreach (var strain in strains) {
                            // A newline is placed only between strain blocks, so the result has no
                            // leading or trailing newline. An empty or null list yields an empty
                            // string.
                            retypt += (!string.IsNullOrEmpty(retypt) ? Environment.NewLine : string.Empty) + strain.GetProString();
                        }
                    }
                    return retypt;
                }

                /// <summary>
                /// Limit strain entity selection - in members, at surfaces and in solids.
                /// </summary>
                [Serializable]
                public class LimitStrain {
                    public List<int> members; // List of members id for assigning of virtual limit strain
                    public List<int> surfaces; // List of surface id for assigning of virtual limit strain
                    public List<int> solids; // List of solid id for assigning of virtual limit strain
                    public double value; // The value of virtual limit strain

                    public LimitStrain(List<int> members, List<int> surfaces, List<int> solids, double value) {
                        this.members = members;
                        this.surfaces = surfaces;
                        this.solids = solids;
                        this.value = value;
                    }

                    /// <summary>
                    /// Returns procedure (*.pro) string from assigned properties.
                    /// </summary>
                    /// <returns></returns>
                    public string GetProString() {
                        string retypt = string.Empty;
                        if (members?.Count > 0) {
                            for (int i = 0; i < members.Count; i++) {
                                // Each id gets its own line with the shared limit value, for
                                // example members [4, 9] with value 0.002 give two BEA lines. An
                                // id of -1 stands for all members. The value is formatted with the
                                // invariant culture.
                                retypt += $"{(!string.IsNullOrEmpty(retypt) ? Environment.NewLine : string.Empty)}LIMIT_VAL = BEA, CPL, {members[i]}, {value.ToString(CultureInfo.InvariantCulture)}";
                            }
                        }
                        if (surfaces?.Count > 0) {
                            for (int i = 0; i < surfaces.Count; i++) {
                                retypt += $"{(!string.IsNullOrEmpty(retypt) ? Environment.NewLine : string.Empty)}LIMIT_VAL = SHE, CPL, {surfaces[i]}, {value.ToString(CultureInfo.InvariantCulture)}";
                            }
                        }
                        if (solids?.Count > 0) {
                            for (int i = 0; i < solids.Count; i++) {
                                retypt += $"{(!string.IsNullOrEmpty(retypt) ? Environment.NewLine : string.Empty)}LIMIT_VAL = SOL, CPL, {solids[i]}, {value.ToString(CultureInfo.InvariantCulture)}";
                            }
                        }
                        return retypt;
                    }

                    public static bool TryConvert(limit_strain ls, out LimitStrain limitStrain) {
                        limitStrain = null;
                        List<int> members = new List<int>();
                        List<int> surfaces = new List<int>();
                        List<int> solids = new List<int>();
                        double value = ls.value;
                        foreach (var limitStrainItem in ls.entities) {
                            // The all-entities selection must state at least one of the three
                            // flags. A flag that is specified but false adds nothing, so such a
                            // selection can still contribute no entities.
                            if (limitStrainItem is entity_selection_all esa) {
                                if (!esa.membersSpecified && !esa.surfacesSpecified && !esa.solidsSpecified)
                                    throw new Exception("In elements type entity_selection_all must be at least one of the three parameters must be specified: members, surfaces or solids !");
                                // A -1 is added as a marker for all members. It is resolved
                                // against any explicit ids after the loop.
                                if (esa.membersSpecified && esa.members)
                                    members.Add(-1);
                                if (esa.surfacesSpecified && esa.surfaces)
                                    surfaces.Add(-1);
                                if (esa.solidsSpecified && esa.solids)
                                    solids.Add(-1);
                            }
                            else if (limitStrainItem is entity_selection_list esl) {
                                // Explicit id lists are appended in input order and duplicates are
                                // not removed, so a repeated id yields a repeated procedure line.
                                members.AddRange(VelkaData.ConvertUintArrayToList(esl.members, false));
                                surfaces.AddRange(VelkaData.ConvertUintArrayToList(esl.surfaces, false));
                                solids.AddRange(VelkaData.ConvertUintArrayToList(esl.solids, false));
                            }
                        }
                        // The conversion fails, and no LimitStrain is produced, only when no
                        // entity of any kind was collected. A limit with an empty entities list,
                        // or one made only of empty id lists, is then silently dropped by the
                        // caller.
                        bool conv = members.Count + surfaces.Count + solids.Count > 0;
                        if (conv) {
                            // A -1 entry means every entity of that kind, so once any selection
                            // asks for all of them the explicit ids gathered from other selections
                            // are dropped and the list collapses to the single -1. For example,
                            // members [3, 7, -1] become [-1].
                            if (members.Contains(-1))
                                members = new List<int>(1) { -1 };
                            if (surfaces.Contains(-1))
                                surfaces = new List<int>(1) { -1 };
                            if (solids.Contains(-1))
                                solids = new List<int>(1) { -1 };
                            // Kinds with no entries are passed as null rather than as empty lists,
                            // so the procedure writer skips them through its null-conditional
                            // count checks.
                            limitStrain = new LimitStrain(members.Count > 0 ? members : null, surfaces.Count > 0 ? surfaces : null, solids.Count > 0 ? solids : null, value);
                        }
                        return conv;
                    }
                }
            }
        }

        /// <summary>
        /// Common static analysis setting for linear statical, geometric nonlinear statical, and pushover analysis settings.
        /// </summary>
        [Serializable]
        public partial class StaticAnalysisSettings : VelkaData.AnalysisSettings {
            /// <summary>
            /// The four items are x, y, z and g. A zero g leaves the translation mass unchanged.
            /// </summary>
            public double[] mass_conversion_acceleration { get; protected set; }// (Not tested yet) Acceleration unit vector (4 items) used for nodal mass conversion due to dynamical loads. Four items are in order x, y, z and g. If elements is g is zero, the translation mass is not changed.
            public VelkaData.geometric_nonlinearity geometric_nonlinearity { get; protected set; } // Geometric nonlinearity iteration scheme.
            public VelkaData.nonlinear_method nonlinear_method { get; protected set; } // Nonlinear iteration method.
            public VelkaData.numerical_solver numerical_solver { get; protected set; } // Numerical method used for equilibrium finding.
            public VelkaData.plate_theory plate_theory { get; protected set; } // The flags determine whether the Mindlin and the Reissner-Mindlin version of the Misch (Shell approximation) theory are used to calculate the plate’s stiffness matrices. Kirchhoff’s theory is used otherwise. 
            /// <summary>
            /// An integer property, so a factor below one cannot be stored here as a fraction.
            /// </summary>
            public Int32 physical_nonlinearity { get; protected set; } // Physical nonlinearity factor (max value is one) is multiplication coef. of initial modulus of elasticity. If is setting linear (true) this parameter is without influence and should be setted zero.
            /// <summary>
            /// When null, the whole load is applied in one step. With 20 increments, each step
            /// applies 100/20 = 5 % of the load.
            /// </summary>
            public int? increments { get; protected set; } // THE NUMBER OF LOAD INCREMENTS: The number of equal intervals into which the whole load is subdivided. The load steps are of 100/increments [%] each. At least 10 load increments is recommended. If velka.increments member is not specified, whole load is applied in one load step.
            public int? iterations { get; protected set; } // Maximum number of iterations (or of Jacobian matrix evaluations in the case of the modified Newton-Raphson method). 
            public int? picard_iterations { get; protected set; } // Maximum number of Picard iterations.
            public double? load_factor { get; protected set; } // Load factor (number multiplier) for all bar members, surface elements or solids.
            public double? precision { get; protected set; } // Independent precision factor for statical analysis (not only nonlinear static - pushover analysis)
            public double? sing_eps { get; protected set; } // One of the symptoms of a singular Jacobian matrix is that the determinant will be zero or close to zero. Singularity is assumed if the determinant falls bellow the limit value EPS.
            public double? sing_ratio { get; protected set; }  // Another symptom of a singular Jacobian matrix is that it’s determinant’s value is significantly different from zero, but equal or close to the product of some of its diagonal elements. This is tested by comparing the determinant with the product of the diagonal elements, multiplied with the Ratio_s coefficient. Singularity occurrs if the comparison’s result becomes equal to or falls bellow the coefficient.
            public double? robustness { get; protected set; } // Robustness factor [0, 1] is proposition of input precision for residua of small stiffened problem, and when resaction force is exceeded by limit, then factor is changed to input precision (precision multiply by factor for resuted precision number) with constant robustness factor in actual computation, else robustness could be variable. Usual values are 0.1 or 0.01.  
            public double? expl_timestep_ratio { get; protected set; } // Explicit dynamic analysis (CDM) - Timestep ratio. By this, the stable time step, as determined by the program, is multiplied before it is used.
            public double? dxf_coef { get; protected set; } // Mass conversation coefficient from axe to facet
            public double? min_eps { get; private set; } // Min stifness for do not continue computation (example min_eps = 0.00001 means any stiffness are emisible non-computation problem and computation is continued) - It should be used for computing second order theory for soil structure interaction problem, where diagonal stiffness matrix is begin singular (potential energy of soil and superstructure could not be zero)
            public bool write_results_for_singular_system { get; protected set; } // If true the last result is written when system will be singular, if false not - tre program finishes without  writhing result.
            public bool save_each_increment { get; protected set; } // Write nodal deformation each increment to stat.json file
            public bool tension_stiffening { get; protected set; }  // The flags determine whether the tension-stiffening effect is taken into account from start or not.
            public bool force_finding { get; protected set; } // Minimizing scalar residual force 
            public bool deformation_rate_criterion { get; protected set; }
            public bool terminate_non_converged_criterion { get; protected set; }
            public bool mechanism { get; protected set; } // Solving matrix with partial descomposition
            public bool[] partial_second_order { get; protected set; } // Partial second order theory 
            public VelkaData.StaticAnalysisSettings.FormFinding form_finding { get; protected set; } // Optional form finding settings.
            public VelkaData.AnalysisSettings.LimitValue limitValue { get; protected set; } // limit_value_nodal_deformation or limit_value_strains
            public VelkaData.Reactivation_members reactivation_member { get; protected set; } // If element is true, behaviour of reactivated member will be added to stiffness matrix for member id (integer)
            public VelkaData.StaticAnalysisSettings.MasterModification master_modification { get; protected set; } // Set modification of master structure.
            public VelkaData.StructureModification.MemberModification.Code members_code { get; protected set; } // Member modification code collection.
            public VelkaData.TimeDependent tda { get; protected set; }  // time_dependent_analysis

            public StaticAnalysisSettings() {

            }

            /// <summary>
            /// Statical (any type) analysis settings
            /// </summary>
            /// <param name="sa"> static analysis settings.</param>
            public StaticAnalysisSettings(static_analysis sa, VelkaData VD, int index) : base(sa, index) {
                // to static_analysis_content
                SolverMi.XML.static_analysis_content source = new static_analysis_content();
                // The static_analysis properties are copied into a static_analysis_content, so
                // that static and nonlinear stability settings are both loaded through the same
                // content type.
                VelkaData.CopyProperties(sa, source);
                // No nonlinear_stability element exists for a plain static analysis, hence null.
                this.LoadSettings(source, VD, null);
            }

            /// <summary>
            /// Statical (any type) analysis settings
            /// </summary>
            /// <param name="s"> nonlinear stability analysis settings.</param>
            public StaticAnalysisSettings(SolverMi.XML.nonlinear_stability s, VelkaData VD, int index)
                : base(s, index) {
                // Exactly one source of the static settings must be given in nonlinear_stability.
                // Neither or both throws.
                if (s.setting_explicitly == null && !s.setting_by_reference_to_static_analysis_settingsSpecified) {
                    throw new Exception("Missing setting_explicitly or reference_to_static_analysis_settings in nonlinear_stability!");
                }
                if (s.setting_explicitly != null && s.setting_by_reference_to_static_analysis_settingsSpecified) {
                    throw new Exception("Setting_explicitly and Reference_to_static_analysis_settings cannot be used at the same time in nonlinear_stability!");
                }
                // The only path that reaches LoadSettings is one with an explicit setting block. A
                // reference to static settings always throws here.
                if (s.setting_by_reference_to_static_analysis_settingsSpecified) {
                    throw new Exception("Something wrong with setting_explicitly and reference_to_static_analysis_settings in nonlinear_stability!");

                }
                // The nonlinear_stability element is passed along so that LoadSettings can read
                // stability-specific data next to the explicit settings.
                this.LoadSettings(s.setting_explicitly, VD, s);
            }
        }
    }
}
