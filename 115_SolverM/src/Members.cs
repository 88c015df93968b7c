/*
 * Builds member eccentricities from the parsed solver input and applies structure modifications to
 * the solver's members. Eccentricities reads the input array into MemberEccentricity objects and
 * keeps a parallel id list, so a lookup by id resolves to a list position. MemberPartEccentricity
 * holds an offset vector at each end of a distance range, and it can be cut down to a sub-range by
 * linear interpolation. Members.ModifyMembers gathers member and deactivation modifications per
 * member id, groups members whose modification sets are equal, and applies each group; tendon
 * entries are applied directly. Further Members methods edit hinges, switch off nonlinearities or
 * types, and redirect sub-rotation nodes through the mesh's 0D contact maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SolverMc;

namespace SolverM {
    public partial class VelkaData {

        /// <summary>
        /// Holds the member eccentricities from the input in input order; member and memberIds are
        /// filled together, so position i in both refers to the same entry.
        /// </summary>
        [Serializable]
        public class Eccentricities {

            public List<MemberEccentricity> member { get; private set; } = new List<MemberEccentricity>();


            //helpfull data
            private List<int> memberIds { get; set; } = new List<int>();


            /// <summary>
            /// Leaves both lists empty, so GetMemberEccentricityById throws for any id.
            /// </summary>
            public Eccentricities() {
            }


            /// <summary>
            /// A null structure leaves the lists empty. Each input entry becomes a
            /// MemberEccentricity whose ix is its position in the input array, so member[i].ix == i
            /// after construction.
            /// </summary>
            public Eccentricities(SolverMi.XML.solver_input si) {
                if(si.structure == null) {
                    return;
                }

                if(si.structure.member_eccentricities != null) {
                    for(int i = 0; i < si.structure.member_eccentricities.Length; i++) {
                        member.Add(CreateMemberEccentricity(si.structure.member_eccentricities[i], i));
                        memberIds.Add(member[i].id);
                    }
                }
            }


            /// <summary>
            /// Resolves the id through memberIds and returns the entry at that list position; an
            /// unknown id throws from IdToIxMemberEccentricity.
            /// </summary>
            public MemberEccentricity GetMemberEccentricityById(int i) {
                return this.member[IdToIxMemberEccentricity(i)];
            }


            /// <summary>
            /// Linear search, so the cost grows with the number of eccentricities, and with
            /// duplicate ids the first match wins. Example: ids [5, 9, 5] with i = 5 give index 0,
            /// while i = 7 throws.
            /// </summary>
            private int IdToIxMemberEccentricity(int i) {
                int ret = this.memberIds.FindIndex(x => x == i);
                if(ret != -1) {
                    return ret;
                } else {
                    throw new Exception("Member Eccentricity id: \"" + i.ToString() + "\" was not found!");
                }
            }


            /// <summary>
            /// The checked cast throws OverflowException when the input id does not fit in an int.
            /// The local and global variants differ only in the stored coordinate system, and the
            /// hinge location comes from the entry's optional flag. Any other subtype throws.
            /// </summary>
            public MemberEccentricity CreateMemberEccentricity(SolverMi.XML.member_eccentricity_base me, int index) {
                if(me is SolverMi.XML.member_eccentricity_local local) {
                    return new MemberEccentricity(checked((int)local.id), index, ConvertPoint(local), MemberEccentricity.CoordinateSystem.Local, MemberEccentricity.GetHingeLocation(local));

                } else if(me is SolverMi.XML.member_eccentricity_global global) {
                    return new MemberEccentricity(checked((int)global.id), index, ConvertPoint(global), MemberEccentricity.CoordinateSystem.Global, MemberEccentricity.GetHingeLocation(global));
                    
                } else {
                    throw new Exception("Unknown member_eccentricity type \"" + me.GetType() + "\"!");
                }
            }


            /// <summary>
            /// Builds one MemberPartEccentricity per input part, tagged Global or Local according
            /// to the container subtype. For a container that is neither subtype nothing is added,
            /// so the result is an empty list rather than an error.
            /// </summary>
            public List<MemberPartEccentricity> CreateMemberPartEccentricity(SolverMi.XML.member_eccentricities_base meb) {
                List<MemberPartEccentricity> mpe = new List<MemberPartEccentricity>();

                for(int i = 0; i < meb.part.Length; i++) {
                    if(meb is SolverMi.XML.member_eccentricities_global) {
                        mpe.Add(new MemberPartEccentricity(meb.part[i], MemberEccentricity.CoordinateSystem.Global));

                    } else if(meb is SolverMi.XML.member_eccentricities_local) {
                        mpe.Add(new MemberPartEccentricity(meb.part[i], MemberEccentricity.CoordinateSystem.Local));
                    }
                }
                return mpe;
            }
        }



        /// <summary>
        /// One eccentricity offset vector, with its coordinate system and the place where the
        /// member hinge sits relative to it.
        /// </summary>
        [Serializable]
        public class MemberEccentricity {

            public int id { get; private set; }

            /// <summary>
            /// Position in the source input array. Part eccentricities created in this code use ix
            /// -1 and id 0, so they cannot be told apart by id.
            /// </summary>
            public int ix { get; private set; }

            /// <summary>
            /// Three components in x, y, z order as read from input; GetGlobalEcc and the
            /// interpolation index them as [0], [1], [2].
            /// </summary>
            public double[] ecc { get; private set; }

            public HingeLocation hingeLocation { get; private set; }

            public CoordinateSystem coordinateSystem { get; private set; }


            public MemberEccentricity(int id, int index, double[] ecc, CoordinateSystem coordinateSystem, HingeLocation hingeLocation = HingeLocation.Original) {
                this.id = id;
                this.ix = index;
                this.ecc = ecc;
                this.coordinateSystem = coordinateSystem;
                this.hingeLocation = hingeLocation;
            }


            /// <summary>
            /// Transforms the vector only when it is Local and the hinge is OnEccentricity or None.
            /// Otherwise the stored array itself is returned, so writing into the result alters
            /// this object. For the transform, y and z are swapped, the vector is multiplied by the
            /// matrix that TryMatrixTransformation produces from member_rotation_matrix, and y and
            /// z are swapped back. Example: ecc [1, 2, 3] is reordered to [1, 3, 2] before the
            /// product.
            /// </summary>
            public double[] GetGlobalEcc(double[] member_rotation_matrix) {
                double[] o = this.ecc;
                if(this.hingeLocation == HingeLocation.OnEccentricity || this.hingeLocation == HingeLocation.None) {
                    if(this.coordinateSystem == CoordinateSystem.Local) {
                        double[] o1 = [this.ecc[0], this.ecc[2], this.ecc[1]];
                        Functions.TryMatrixTransformation(member_rotation_matrix, out double[] rm_inv);
                        o1 = Functions.MatrixXVector(rm_inv, o1);
                        o = [o1[0], o1[2], o1[1]];
                    }
                }
                return o;
            }


            /// <summary>
            /// Returns OnEccentricity only when the optional flag is both present and true; an
            /// absent flag and a false flag both give Original.
            /// </summary>
            public static HingeLocation GetHingeLocation(SolverMi.XML.member_eccentricity_local me) {
                if(me.member_hinge_eccentricitySpecified && me.member_hinge_eccentricity) {
                    return HingeLocation.OnEccentricity;
                } else {
                    return HingeLocation.Original;
                }
            }


            /// <summary>
            /// Same rule as the local overload, applied to global entries.
            /// </summary>
            public static HingeLocation GetHingeLocation(SolverMi.XML.member_eccentricity_global me) {
                if(me.member_hinge_eccentricitySpecified && me.member_hinge_eccentricity) {
                    return HingeLocation.OnEccentricity;
                } else {
                    return HingeLocation.Original;
                }
            }


            /// <summary>
            /// Changes the hinge in place. MemberPartEccentricity calls this through its hinge
            /// setters, so an eccentricity object held by several parts changes for all of them.
            /// </summary>
            public void SetHingeLocation(HingeLocation hingeLocation) {
                this.hingeLocation = hingeLocation;
            }


            /// <summary>
            /// Copies this eccentricity through DeepClone and replaces only the vector, with the
            /// linear interpolation between ecc and secondEcc at dist. The id, ix, coordinate
            /// system and hinge come from the clone.
            /// </summary>
            public MemberEccentricity CloneAndInterpolate(double[] secondEcc, double dist) {
                MemberEccentricity meclone = DeepClone(this, false);
                meclone.ecc = Functions.LinearInterpolation(this.ecc, secondEcc, dist);
                return meclone;
            }


            /// <summary>
            /// Explicit values: Global is 0, so a default-initialised value of this type reads as
            /// Global.
            /// </summary>
            public enum CoordinateSystem {
                Local = 1,
                Global = 0
            }


            /// <summary>
            /// None is given to every eccentricity this code builds for member parts, and
            /// GetGlobalEcc treats None the same as OnEccentricity.
            /// </summary>
            public enum HingeLocation {
                Original, //0
                OnEccentricity, //1
                None //2
            }
        }



        /// <summary>
        /// An eccentricity that varies along a stretch of a member from start_distance to
        /// end_distance, given by one vector at each end.
        /// </summary>
        [Serializable]
        public class MemberPartEccentricity {

            public MemberEccentricity start_ecc { get; private set; }

            public MemberEccentricity end_ecc { get; private set; }

            public double start_distance { get; private set; } = double.NaN;

            public double end_distance { get; private set; } = double.NaN;


            /// <summary>
            /// Reads both end vectors from the input part. Both ends get id 0, ix -1 and hinge
            /// None, and both share the given coordinate system.
            /// </summary>
            public MemberPartEccentricity(SolverMi.XML.part_eccentricity part, MemberEccentricity.CoordinateSystem coordinateSystem) {
                this.start_distance = part.distance_start;
                this.end_distance   = part.distance_end;
                this.start_ecc      = new MemberEccentricity(0, -1, [part.x_0, part.y_0, part.z_0], coordinateSystem, MemberEccentricity.HingeLocation.None);
                this.end_ecc        = new MemberEccentricity(0, -1, [part.x_1, part.y_1, part.z_1], coordinateSystem, MemberEccentricity.HingeLocation.None);
            }


            /// <summary>
            /// Stores the given objects without copying them. A later SetStartEccHingeLocation or
            /// SetEndEccHingeLocation therefore also affects any other holder of the same
            /// MemberEccentricity.
            /// </summary>
            public MemberPartEccentricity(double start_distance, double end_distance, MemberEccentricity start_ecc, MemberEccentricity end_ecc) {
                this.start_distance = start_distance;
                this.end_distance = end_distance;
                this.start_ecc = start_ecc;
                this.end_ecc = end_ecc;
            }


            public void SetStartEcc(MemberEccentricity start_ecc) {
                this.start_ecc = start_ecc;
            }


            public void SetEndEcc(MemberEccentricity end_ecc) {
                this.end_ecc = end_ecc;
            }


            public void SetStartEccHingeLocation(MemberEccentricity.HingeLocation hingeLocation) {
                this.start_ecc.SetHingeLocation(hingeLocation);
            }


            public void SetEndEccHingeLocation(MemberEccentricity.HingeLocation hingeLocation) {
                this.end_ecc.SetHingeLocation(hingeLocation);
            }


            /// <summary>
            /// Cuts this part down to [pos_start, pos_end] by interpolating linearly between its
            /// end vectors. The positions are first turned into fractions of the part: with the
            /// part running from 2 to 6 and the cut from 3 to 5, start is 0.25 and end is 0.75.
            /// Returns false, with partEcc null, for a null part, for a part or cut range that is
            /// empty or reversed, or for end vectors in different coordinate systems.
            /// </summary>
            public static bool TryCalcLinearInterpolationOfPartEccentricity(MemberPartEccentricity mPartE, double pos_start, double pos_end, out MemberPartEccentricity partEcc) {
                bool ret = false;
                partEcc = null;
                if(mPartE != null) {
                    double[] interp_start_e = null;
                    double[] interp_end_e   = null;
                    double mPart_dist_start = mPartE.start_distance;
                    double mPart_dist_end   = mPartE.end_distance;
                    if(!(mPart_dist_end <= mPart_dist_start) && !(pos_end <= pos_start)) {
                        double start   = (pos_start - mPart_dist_start) / (mPart_dist_end - mPart_dist_start); //dont turn the equation around!
                        double end     = (pos_end   - mPart_dist_start) / (mPart_dist_end - mPart_dist_start); //dont turn the equation around!
                        MemberEccentricity mE_start       = null;
                        MemberEccentricity mE_end         = null;
                        var coordinateSystem_start = MemberEccentricity.CoordinateSystem.Local;
                        var coordinateSystem_end   = MemberEccentricity.CoordinateSystem.Local;
                        // Both ends must share a coordinate system because one interpolation mixes
                        // their vectors; when either end is missing, this check is skipped.
                        if(mPartE.start_ecc == null || mPartE.end_ecc == null || mPartE.start_ecc.coordinateSystem == mPartE.end_ecc.coordinateSystem) {
                            // When both ends are missing, the result is still true and carries
                            // null start and end eccentricities.
                            if(mPartE.start_ecc != null || mPartE.end_ecc != null) {
                                if(mPartE.start_ecc != null) {
                                    coordinateSystem_start = mPartE.start_ecc.coordinateSystem;
                                    interp_start_e         = mPartE.start_ecc.ecc;
                                    // When the cut starts exactly at the part start, the existing
                                    // object is reused rather than rebuilt, so the result shares
                                    // it with mPartE.
                                    if(mPartE.start_distance == pos_start) {
                                        mE_start = mPartE.start_ecc;
                                    }
                                }
                                if(mPartE.end_ecc != null) {
                                    coordinateSystem_end = mPartE.end_ecc.coordinateSystem;
                                    interp_end_e         = mPartE.end_ecc.ecc;
                                    // The same reuse applies when the cut ends exactly at the part
                                    // end.
                                    if(mPartE.end_distance == pos_end) {
                                        mE_end = mPartE.end_ecc;
                                    }
                                }
                                // A missing end takes the coordinate system of the end that is
                                // present, instead of keeping the Local default.
                                if(mPartE.start_ecc == null) {
                                    coordinateSystem_start = coordinateSystem_end;
                                }
                                if(mPartE.end_ecc == null) {
                                    coordinateSystem_end = coordinateSystem_start;
                                }
                                if(mE_start == null) {
                                    // Interpolated ends get id 0, ix -1 and hinge None, like the
                                    // parts read from input.
                                    mE_start = new MemberEccentricity(0, -1, Functions.CalcLinearInterpolation(interp_start_e, interp_end_e, start), coordinateSystem_start, MemberEccentricity.HingeLocation.None);
                                }
                                if(mE_end == null) {
                                    mE_end = new MemberEccentricity(0, -1, Functions.CalcLinearInterpolation(interp_start_e, interp_end_e, end), coordinateSystem_end, MemberEccentricity.HingeLocation.None);
                                }
                            }
                            partEcc = new MemberPartEccentricity(pos_start, pos_end, mE_start, mE_end);
                            ret = true;
                        }
                    }
                }
                return ret;
            }
        }


        /// <summary>
        /// Offset of a surface, a single z value, stored with its input id and index.
        /// </summary>
        [Serializable]
        public class SurfaceEccentricity {

            public int id { get; private set; }

            public int ix { get; private set; }

            public double z { get; private set; }


            public SurfaceEccentricity(int id, int index, double z) {
                this.id = id;
                this.ix = index;
                this.z = z;
            }
        }



        public partial class Members {
            /// <summary>
            /// Collects, for each member id, its non-tendon member modifications and member
            /// deactivations into one key. Member ids whose keys compare equal under
            /// ModCreatedMemberSecsKeyComparer are grouped, and each group's modification set is
            /// applied to its members. With preCalcOfGeometrySectionsModification set, tendon
            /// entries are skipped and the code and reduction steps are left out, so only
            /// ApplyModification runs. A null mod does nothing.
            /// </summary>
            public void ModifyMembers(StructureModification mod, Sections sections, bool preCalcOfGeometrySectionsModification = false, Materials materials = null, VelkaData vd = null) {
                if(mod != null) {
                    int i, c;
                    // Grouping table in which only Item3 varies: Item1 is always 0 and Item2
                    // always null here, so groups differ only by their modification key.
                    Dictionary<(int, (int ix, double val)?, Sections.ModCreatedMemberSecsKey), List<int>> modMembersByKeyOnce = new(new Sections.ModCreatedMemberSecsKeyComparer());
                    // Per-member accumulator keyed by member id.
                    Dictionary<int, Sections.ModCreatedMemberSecsKey> modMembersByKeyMany = new();
                    if(mod.members != null) {
                        List<StructureModification.MemberModification_base> mms = mod.members;
                        i = mms.Count;
                        for(int j = 0; j < i; j++) {
                            int k;
                            // Tendon modifications are applied straight to the members and need
                            // vd; without vd they fall through to the generic branch below.
                            if(vd != null && mms[j] is StructureModification.MemberModificationTendon tn) {
                                if(preCalcOfGeometrySectionsModification) {
                                    continue;
                                }
                                // Prestressing gives each listed member the nonlinearity
                                // registered under the tendon prestressing id.
                                if(tn.prestressing) {
                                    var me = vd.GetMemberNonlinearityById(IntStr.id_tendon_prestressing);
                                    foreach(int val in mms[j].members) {
                                        int ix = IdToIxMember(val);
                                        member[ix].SetNonlinearity(me);
                                    }
                                }
                                // Without an act-in-compression value nothing more is set. When a
                                // value is given, it applies only to members that are cables, and
                                // other member types are left as they are.
                                if(tn.act_in_compresion == null) {
                                    continue;
                                }
                                foreach(int val in mms[j].members) {
                                    int ix = IdToIxMember(val);
                                    if(member[ix] is Member_Cable cable) {
                                        cable.act_in_compression = tn.act_in_compresion.Value;
                                    }
                                }

                            } else {
                                k = mms[j].members.Count;
                                for(int l = 0; l < k; l++) {
                                    int m = mms[j].members[l];
                                    // The first modification for a member creates its key and
                                    // later ones are added to it, so one member can collect
                                    // several modifications in list order.
                                    if(!modMembersByKeyMany.TryGetValue(m, out var _)) {
                                        modMembersByKeyMany.Add(m, new Sections.ModCreatedMemberSecsKey(null, mms[j], null));

                                    } else {
                                        modMembersByKeyMany[m].Add(mms[j], null);
                                    }
                                }
                            }
                        }
                    }
                    if(mod.deactivation != null) {
                        List<StructureModification.DeactivationMemberSectionPhysicalPart> deact = mod.deactivation.Member_section_parts;
                        i = deact.Count;
                        for(int j = 0; j < i; j++) {
                            bool change = false;
                            // by_members uses the member list already stored on the entry;
                            // by_section works the list out from the section id.
                            if(deact[j].typ == StructureModification.DeactivationMemberSectionPhysicalPart.e_type.by_members) {
                                change = true;

                            } else if(deact[j].typ == StructureModification.DeactivationMemberSectionPhysicalPart.e_type.by_section) {
                                int sec = deact[j].section;
                                List<int> mems = member.Where(x => x.parts.Any(x => (x.start_section?.id == sec) || (x.end_section?.id == sec))).Select(x => x.id).ToList(); //this select mem when deact of section before modification that affects them
                                // Section swaps in mod.members are replayed in order: a swap onto
                                // the deactivated section adds its members, and a swap to any
                                // other section removes them. Example: member 4 uses section 7 and
                                // a swap moves it to section 8, so deactivating section 7 leaves
                                // member 4 out.
                                foreach(var mms in mod.members ?? new List<StructureModification.MemberModification_base>()) {
                                    if(mms is StructureModification.MemberModificationSectionSwap sw) {
                                        if(sw.new_section == sec) {
                                            mems.AddRange(sw.members);
                                        } else {
                                            HashSet<int> hs = sw.members.ToHashSet();
                                            mems.RemoveAll(x => hs.Contains(x));
                                        }
                                    }
                                }
                                mems = mems.Distinct().ToList(); // this select mem when deact of section. The mod sec swap that removed him too, causes the mems already contain mem, which is selected in this moment. Therefore the distinct -> Dist of non-removed mems (mems stay equall => no overhead)
                                // The computed list overwrites the entry's members, so the input
                                // object is changed; when no member is found, the entry is
                                // skipped.
                                if(mems?.Count > 0) {
                                    change = true;
                                    deact[j].members = mems;
                                }
                            }
                            if(change) {
                                int l = deact[j].members.Count;
                                for(int m = 0; m < l; m++) {
                                    int n = deact[j].members[m];
                                    if(!modMembersByKeyMany.TryGetValue(n, out var _)) {
                                        modMembersByKeyMany.Add(n, new Sections.ModCreatedMemberSecsKey(null, null, deact[j]));
                                    }
                                    modMembersByKeyMany[n].Add(null, deact[j]);
                                }
                            }
                        }
                    }
                    // Puts each member id into the group whose key equals that member's
                    // accumulated key.
                    foreach(var item in modMembersByKeyMany) {
                        if(modMembersByKeyOnce.TryGetValue((0, null, item.Value), out var l)) {
                            l.Add(item.Key);
                        } else {
                            modMembersByKeyOnce.Add((0, null, item.Value), [item.Key]);
                        }
                    }
                    // Member ids that are not found are only logged and skipped.
                    foreach(var item in modMembersByKeyOnce) {
                        foreach(int j in item.Value) {
                            if(memberIds.TryGetValue(j, out c)) {
                                member[c].ApplyModification(item.Key.Item3, sections, preCalcOfGeometrySectionsModification, materials);
                                if(!preCalcOfGeometrySectionsModification) {
                                    // The code and reduction factor come from merging the group's
                                    // modifications without section swaps. When the merged result
                                    // carries a code, it is set on the member and becomes the
                                    // collection's reduction code.
                                    StructureModification.MemberModification realMod = StructureModification.MemberModification.MergeMemberModificationsWithoutSwap(item.Key.Item3.mod);
                                    if(realMod != null && realMod.code != null) {
                                        member[c].SetCode(realMod.code);
                                        members_reduction_code = realMod.code;
                                        member_reduction.Add(j, realMod.code.reduction_factor); // need to be first only once, otherwise, can be another memberIx in members_reduction than in VelkaData.members
                                    }
                                }
                            } else {
                                Serilog.Log.Warning("Structure modification: member ID=\"{MemberId}\" was not found - modification of this member is ignored.", j);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// For each release modification, changes the start or end hinge of each listed beam,
            /// as the modification's location says. A beam end without a hinge stays without one,
            /// so this only edits or removes existing hinges. TURN_OFF removes the hinge; otherwise
            /// contacts.ModifyMemberHinge supplies the new one from the modification and the
            /// current hinge. Ids missing from memberIds and members that are not beams are
            /// skipped.
            /// </summary>
            public void ModifyMemberHinges(List<StructureModification.NodeReleaseModification> m, Contacts contacts) {
                if(m != null) {
                    int j = m.Count;
                    for(int k = 0; k < j; k++) {
                        int l = m[k].members.Count;
                        int ix1 = 0;
                        for(int nn = 0; nn < l; nn++) {
                            if(memberIds.TryGetValue(m[k].members[nn], out ix1)) {
                                // Records the modification's position in the list; it is set only
                                // once a listed member is found.
                                m[k].ix = k;
                                if(member[ix1] is Member_beam mb) {
                                    if(mb.start_hinge != null) {
                                        if(m[k].location == StructureModification.NodeReleaseModification.e_location.start || m[k].location == StructureModification.NodeReleaseModification.e_location.both) {
                                            mb.SetStartHinge(m[k].deactivate == StructureModification.DeactivationContacts.e_type.TURN_OFF ? null : contacts.ModifyMemberHinge(m[k], mb.start_hinge));
                                        }
                                    }
                                    if(mb.end_hinge != null) {
                                        if(m[k].location == StructureModification.NodeReleaseModification.e_location.end || m[k].location == StructureModification.NodeReleaseModification.e_location.both) {
                                            mb.SetEndHinge(m[k].deactivate == StructureModification.DeactivationContacts.e_type.TURN_OFF ? null : contacts.ModifyMemberHinge(m[k], mb.end_hinge));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Applies the three switches in a fixed order. Clearing nonlinearities also drops the
            /// reduction code. The two type switches replace each list entry with the object that
            /// DeactivateTypes returns.
            /// </summary>
            public void ModifyMembers(Analysis a, StructureModification.DeactivationNonlinearities mod) {
                if(mod != null && mod.member_nonlinearities) {
                    this.members_reduction_code = null;
                    for(int i = 0; i < member.Count; i++) {
                        member[i].DeactivateNonlinearity();
                    }
                }
                if(mod != null && mod.member_types) {
                    for(int i = 0; i < member.Count; i++) {
                        member[i] = member[i].DeactivateTypes();
                    }
                }
                if(mod != null && mod.member_nonlinearity_types) {
                    for(int i = 0; i < member.Count; i++) {
                        member[i] = member[i].DeactivateTypes(true);
                    }
                }
            }

            /// <summary>
            /// Each member removes its warping hinges except at the listed nodes.
            /// </summary>
            public void DeleteWarpingHingesAtNodes(List<int> nodes_where_not_delete) {
                for(int i = 0; i < member.Count; i++) {
                    member[i].DeleteWarpingHingesAtNodes(nodes_where_not_delete);
                }
            }

            /// <summary>
            /// For each sub-rotation node that is not one of the member's macro 1D mesh nodes,
            /// looks for a 0D contact whose from node matches and moves the sub-rotation to that
            /// contact's to node. The maps are tried in the order member, surface, solid, solid
            /// contact, and once an earlier map has an entry from that node, later maps are not
            /// consulted. Nodes that already lie on the member are left alone.
            /// </summary>
            public void FixSubrotationNodes(Mesh mesh) {
                for(int i = 0; i < member.Count; i++) {
                    for(int j = 0; j < member[i].sub_rotations.Count; j++) {
                        int node_1 = member[i].sub_rotations[j].Item1;
                        int node_2 = member[i].sub_rotations[j].Item2;
                        int[] nodes = mesh.GetMacro1dNodes(member[i].id, false);
                        if(!nodes.Any(x => x == node_1)) {
                            bool change_node1 = false;
                            ChangeSubrotationNode(change_node1, mesh.elem0d.elements_0d_member, node_1, null, i, j);
                            change_node1 = change_node1 || mesh.elem0d.elements_0d_member.Values.Any(x => x.from == node_1);
                            ChangeSubrotationNode(change_node1, mesh.elem0d.elements_0d_surface, node_1, null, i, j);
                            change_node1 = change_node1 || mesh.elem0d.elements_0d_surface.Values.Any(x => x.from == node_1);
                            ChangeSubrotationNode(change_node1, mesh.elem0d.elements_0d_solid, node_1, null, i, j);
                            change_node1 = change_node1 || mesh.elem0d.elements_0d_solid.Values.Any(x => x.from == node_1);
                            ChangeSubrotationNode(change_node1, mesh.elem0d.elements_0d_solid_contactr, node_1, null, i, j);
                        }
                        if(!nodes.Any(x => x == node_2)) {
                            bool change_node2 = false;
                            ChangeSubrotationNode(change_node2, mesh.elem0d.elements_0d_member, null, node_2, i, j);
                            change_node2 = change_node2 || mesh.elem0d.elements_0d_member.Values.Any(x => x.from == node_2);
                            ChangeSubrotationNode(change_node2, mesh.elem0d.elements_0d_surface, null, node_2, i, j);
                            change_node2 = change_node2 || mesh.elem0d.elements_0d_surface.Values.Any(x => x.from == node_2);
                            ChangeSubrotationNode(change_node2, mesh.elem0d.elements_0d_solid, null, node_2, i, j);
                            change_node2 = change_node2 || mesh.elem0d.elements_0d_solid.Values.Any(x => x.from == node_2);
                            ChangeSubrotationNode(change_node2, mesh.elem0d.elements_0d_solid_contactr, null, node_2, i, j);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Does nothing when change_node is already true. Otherwise it checks every entry in
            /// the map, and when several entries start at the node, the last one visited sets the
            /// new id. node_1 rewrites the first node of the sub-rotation and node_2 the second.
            /// </summary>
            private void ChangeSubrotationNode(bool change_node, Dictionary<int, Mesh.E1dc.E1dcData> contact, int? node_1, int? node_2, int i, int j) {
                if(!change_node) {
                    foreach(var item in contact) {
                        if(node_1.HasValue && item.Value.from == node_1) {
                            member[i].ChangeNodeIdSubRotation(j, item.Value.to);
                            change_node = true;
                        }
                        if(node_2.HasValue && item.Value.from == node_2) {
                            member[i].ChangeNodeIdSubRotation(j, null, item.Value.to);
                            change_node = true;
                        }
                    }
                }
            }
        }

        [Serializable]
        public partial class Member {

            public int id { get; private set; }

            public int ix { get; private set; }

            public Line line { get; private set; }

            public Rotation1d rotation { get; private set; }

            /// <summary>
            /// Rotations for segments between pairs of node ids; FixSubrotationNodes may redirect
            /// these ids to contact nodes.
            /// </summary>
            public List<(int node_id_1, int node_id_2, Rotation1d rot)> sub_rotations { get; private set; }

            public List<MemberPart> parts { get; private set; }

            public StructureModification.MemberModification.Code code { get; private set; }

            public e_element_theory_type element_theory;

            public List<(Tendon tendon, int tendon_super_id, int master, e_tendon_type tendon_type)> is_tendon { get; set; }

            public bool deactivated;

            public (double tlak_z, int ds_min, int? ds_min_pressure, int ds_min_tension, List<int> offset_last_buckling_files_by_dim)? pile { get; private set; }

            public int? pile_master { get; set; }

            /// <summary>
            /// Optional age values t and ts, set only when the input provides an age.
            /// </summary>
            public (double t, double ts)? age { get; private set; }


            /// <summary>
            /// Ids are cast with checked, so an input id or line id beyond the int range throws
            /// OverflowException. The line is looked up through VD, and the rotation is built from
            /// the input's angle, help node, axis vectors and z direction.
            /// </summary>
            public Member(SolverMi.XML.member_base MB, VelkaData VD, int index) {
                id = checked((int)MB.id);
                ix = index;
                line = VD.GetLineById(checked((int)MB.line));
                rotation = VelkaData.AddRotation1d(MB.rotation_angle, null, MB.rotation_help_node, null, MB.axis_vectors, MB.axis_z_direction);
                if(MB.age != null) {
                    age = (MB.age.t, MB.age.ts);
                }
            }


            /// <summary>
            /// Copies references, not contents: the copy shares line, rotation, sub_rotations and
            /// parts with org, so editing one of those lists through either member shows in both.
            /// element_theory, is_tendon, deactivated, pile and pile_master are not copied and keep
            /// their defaults.
            /// </summary>
            public Member(Member org) {                
                id = org.id;
                ix = org.ix;
                line = org.line;
                rotation = org.rotation;
                sub_rotations = org.sub_rotations;
                parts = org.parts;
                code = org.code;
                age = org.age;
            }


            public int GetId() {
                return this.id;
            }


            public void SetId(int id) {
                this.id = id;
            }


            public void SetParts(List<MemberPart> parts) {
                this.parts = parts;
            }


            public void SetCode(StructureModification.MemberModification.Code code) {
                this.code = code;
            }


            public void SetSubRotations(List<(int, int, Rotation1d)> sub_rotations) {
                this.sub_rotations = sub_rotations;
            }


            /// <summary>
            /// The list holds value tuples, so the element is copied, edited and written back; a
            /// null argument keeps that node id. Example: (3, 8, r) with node_id_2 = 12 becomes (3,
            /// 12, r).
            /// </summary>
            public void ChangeNodeIdSubRotation(int i, int? node_id_1 = null, int? node_id_2 = null) {
                var a = this.sub_rotations[i];
                if(node_id_1 != null) {
                    a.node_id_1 = node_id_1.Value;
                }
                if(node_id_2 != null) {
                    a.node_id_2 = node_id_2.Value;
                }
                this.sub_rotations[i] = a;
            }
        }
    }
}
