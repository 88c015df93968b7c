/*
 * Holds surface supports and surface subsoils, together with the spring types they share with
 * member subsoils. SurfaceSubsoil follows the member subsoil for surfaces and adds an optional
 * Column shape. SurfaceSupport holds linear springs in up to six directions over a list of
 * (surface id, index) pairs, with a Local or Global system taken from the runtime type of the
 * record. Both split themselves when a modification targets only some of their surfaces: the
 * matching part moves to a new object registered in Supports and the rest stays here. The
 * Spring_base hierarchy carries a direction, an on/off state and a running stiffness-change
 * factor, and Spring_linear adds stiffness, rigidity and a multiplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class SurfaceSubsoil
        {
            public int id { get; private set; }

            public int ix { get; private set; }

            public List<int> surfaces { get; private set; } = new();

            public List<Spring_base> components { get; private set; } = new();

            public Column column { get; private set; }

            /// <summary>
            /// Reads up to five components in the order x, y, z, shear_xz, shear_yz. The two shear
            /// fields map to direction.shear_x and direction.shear_y, which is what the factor
            /// switch below expects. The checked id cast throws when RS.id exceeds int.MaxValue.
            /// </summary>
            public SurfaceSubsoil(ref surface_subsoil_type RS, ref VelkaData VD, int index)
            {
                ix = index;
                id = checked((int)RS.id);
                if (RS.translation_x != null) components.Add(CreateSpringComponent(RS.translation_x, direction.x, VD));
                if (RS.translation_y != null) components.Add(CreateSpringComponent(RS.translation_y, direction.y, VD));
                if (RS.translation_z != null) components.Add(CreateSpringComponent(RS.translation_z, direction.z, VD));
                if (RS.shear_xz != null) components.Add(CreateSpringComponent(RS.shear_xz, direction.shear_x, VD));
                if (RS.shear_yz != null) components.Add(CreateSpringComponent(RS.shear_yz, direction.shear_y, VD));
            }

            /// <summary>
            /// Null lists keep the empty defaults, while non-null lists are stored by reference;
            /// column defaults to null.
            /// </summary>
            public SurfaceSubsoil(int id, int index, List<int> surfaces, List<Spring_base> components, Column column = null)
            {
                this.id = id;
                ix = index;
                if (surfaces is not null) this.surfaces = surfaces;
                if (components is not null) this.components = components;
                this.column = column;
            }

            /// <summary>
            /// Follows the same split rule as the member subsoil and acts only when all arguments
            /// are non-null. If every surface here is in surfacesList, the factors apply in place;
            /// otherwise the listed surfaces move to a new subsoil. Example: surfaces {4,5} with
            /// surfacesList {5,9} moves 5 to the new subsoil, keeps 4 here and leaves {9} in
            /// surfacesList.
            /// </summary>
            public void Modify(StructureModification.SurfaceSubsoilModification m, Supports supports, Surfaces sur, ref List<int> surfacesList)
            {
                if (m is not null && supports is not null && sur is not null && surfacesList is not null)
                {
                    List<int> surfacesIds = surfaces.Intersect(surfacesList).ToList();

                    if (surfaces.Except(surfacesIds).Count() == 0)
                    {
                        Modify(m);
                    }
                    else
                    {
                        int ix = supports.surface_subsoil.Count;
                        // The new subsoil takes id max key + 1 and ix equal to the current count,
                        // with components passed through DeepClone and no column, so the column
                        // stays with this subsoil only.
                        SurfaceSubsoil subsoilPom = new(supports.surface_subsoil.Keys.Max() + 1, ix, surfacesIds, DeepClone(components));

                        subsoilPom.Modify(m);

                        supports.AddSurfaceSubsoil(subsoilPom);

                        for (int i = 0; i < surfacesIds.Count; i++)
                        {
                            // Each moved surface is pointed at the new subsoil before this one
                            // drops those ids.
                            sur.GetSurfaceById(surfacesIds[i]).SetSubsoil(subsoilPom);
                        }

                        surfaces = surfaces.Except(surfacesIds).ToList();
                    }

                    surfacesList = surfacesList.Except(surfacesIds).ToList();
                }
            }

            /// <summary>
            /// Each factor is applied even when it equals 1, so ModifyC always records a ratio in
            /// modified: 1 for a positive c, and 0 when c is zero, negative or NaN.
            /// </summary>
            private void Modify(StructureModification.SurfaceSubsoilModification m)
            {
                if (m is not null)
                {
                    for (int i = 0; i < components.Count; i++)
                    {
                        if (components[i] is Spring_linear component)
                        {
                            switch (component.direction)
                            {
                                case direction.x:
                                    component.ModifyC(component.c * m.factor_x);
                                    break;
                                case direction.y:
                                    component.ModifyC(component.c * m.factor_y);
                                    break;
                                case direction.z:
                                    component.ModifyC(component.c * m.factor_z);
                                    break;
                                case direction.shear_x:
                                    component.ModifyC(component.c * m.factor_shear_xz);
                                    break;
                                case direction.shear_y:
                                    component.ModifyC(component.c * m.factor_shear_yz);
                                    break;
                                default:
                                    // Only the five directions the constructor creates are
                                    // accepted. Any other direction throws, and so does a
                                    // component that is not Spring_linear.
                                    throw new Exception("Unknown direction " + component.direction.ToString() + " in SurfaceSubsoil " + id.ToString() + ".");
                            }
                        }
                        else throw new Exception("Component " + components[i].ToString() + " in SurfaceSubsoil " + id.ToString() + " does not inherite Spring_linear.");
                    }
                }
            }

            public void ModifyDeactivateNonlinearity()
            {
                for (int i = 0, ii = components.Count; i < ii; i++)
                {
                    if (components[i] is Spring_linear component)
                    {
                        // Rebuilds each Spring_linear as a plain Spring_linear. Rigid springs get
                        // NaN stiffness to pass the constructor check, and physical properties,
                        // modified and stav are reset.
                        components[i] = new Spring_linear(component.direction, component.rigid == true ? double.NaN : component.c, component.rigid, multiplier: component.multiplier);
                    }
                }
            }

            public void RemoveSurface(int surfaceId)
            {
                surfaces.Remove(surfaceId);
            }

            /// <summary>
            /// Holds an id, a list of node ids and an optional surfaces_to_create list that stays
            /// null unless given; the subclasses add a diameter, or a breadth, height and rotation.
            /// </summary>
            [Serializable]
            public class Column
            {
                public int id { get; private set; }
                public List<int> nodes { get; private set; }
                public List<int> surfaces_to_create { get; private set; }

                public Column(int id, List<int> nodes, List<int> surfaces_to_create = null)
                {
                    this.id = id;
                    this.nodes = nodes;
                    this.surfaces_to_create = surfaces_to_create;
                }
            }

            [Serializable]
            public class Column_circular : Column
            {
                public double diameter { get; private set; }

                public Column_circular(int id, List<int> nodes, double diameter, List<int> surfaces_to_create = null) : base(id, nodes, surfaces_to_create)
                {
                    this.diameter = diameter;
                }
            }

            [Serializable]
            public class Column_rectangular : Column
            {
                public double breadth { get; private set; }
                public double height { get; private set; }
                public double rotation { get; private set; }

                /// <summary>
                /// rotation defaults to 0 when it is not given.
                /// </summary>
                public Column_rectangular(int id, List<int> nodes, double breadth, double height, double rotation = 0, List<int> surfaces_to_create = null) : base(id, nodes, surfaces_to_create)
                {
                    this.breadth = breadth;
                    this.height = height;
                    this.rotation = rotation;
                }
            }
        }

        [Serializable]
        public class SurfaceSupport
        {
            public int id { get; private set; }

            public int ix { get; private set; }

            public List<(int, int)> surfaces { get; private set; } = new(); // (int surfaceId, int surfaceIndex)

            public List<Spring_base> components { get; private set; } = new();

            public Rotation rotation { get; private set; }

            public coordinete_system system { get; private set; }

            /// <summary>
            /// Each id in RS.surfaces becomes a pair with index 0. Only the non-null translation
            /// and rotation fields add a component, up to six in all.
            /// </summary>
            public SurfaceSupport(ref surface_support_base RS, ref VelkaData VD, int index)
            {
                ix = index;
                id = checked((int)RS.id);
                surfaces = new List<(int, int)>();

                for (int i = 0; i < RS.surfaces.Length; i++)
                {
                    surfaces.Add((ConvertUint(RS.surfaces[i]), 0));
                }

                if (RS.translation_x != null) AddComponent(VD, RS.translation_x, direction.x);
                if (RS.translation_y != null) AddComponent(VD, RS.translation_y, direction.y);
                if (RS.translation_z != null) AddComponent(VD, RS.translation_z, direction.z);
                if (RS.phi_x != null) AddComponent(VD, RS.phi_x, direction.phi_x);
                if (RS.phi_y != null) AddComponent(VD, RS.phi_y, direction.phi_y);
                if (RS.phi_z != null) AddComponent(VD, RS.phi_z, direction.phi_z);

                // system follows the runtime type of the record, with surface_support_local tested
                // before surface_support; any other type throws.
                switch (RS)
                {
                    case surface_support_local _: system = coordinete_system.Local; break;
                    case surface_support _: system = coordinete_system.Global; break;
                    default: throw new Exception("Wrong Surfaces Support type id: " + id.ToString() + " type: \"" + RS.GetType().ToString() + "\"!");
                }

                // Accepts only a spring whose runtime type is exactly spring_linear, so subclasses
                // of spring_linear throw here as well.
                void AddComponent(VelkaData d, spring_base spring, direction direction)
                {
                    spring_base springPom = spring;
                    if (springPom.GetType() == typeof(spring_linear))
                    {
                        components.Add(CreateSpringComponent(springPom, direction, d));
                    }
                    else throw new Exception("Wrong Surfaces Support id: " + id.ToString() + " type: \"" + springPom.GetType().ToString() + "\"!");
                }
            }

            /// <summary>
            /// surfacesList, rotation and components are stored by reference, and system is not set
            /// here.
            /// </summary>
            public SurfaceSupport(int id, int ix, List<(int, int)> surfacesList, Rotation rotation, List<Spring_base> components)
            {
                this.id = id;
                this.ix = ix;
                surfaces = surfacesList;
                this.components = components;
                this.rotation = rotation;
            }

            /// <summary>
            /// With an empty m.surfaces the factors apply to the whole support. Otherwise the pairs
            /// whose surface id is in m.surfaces are collected. None found means nothing changes,
            /// and all found means an in-place change. A subset moves to a new support that
            /// receives the factors while this one keeps the rest.
            /// </summary>
            public void Modify(StructureModification.SurfaceSupportModification m, Supports supports)
            {
                if (m is not null)
                {
                    if (m.surfaces.Count > 0)
                    {
                        List<(int, int)> newSurfaces = new List<(int, int)>();
                        for (int i = 0; i < m.surfaces.Count; i++)
                        {
                            // FindIndex returns the first pair with that surface id, or -1 when
                            // this support does not cover it.
                            int ii = surfaces.FindIndex(x => x.Item1 == m.surfaces[i]);
                            if (ii > -1) newSurfaces.Add(surfaces[ii]);
                        }


                        if (newSurfaces.Count > 0)
                        {
                            if (newSurfaces.Count == surfaces.Count)
                            {
                                Modify(m);
                                return;
                            }

                            int ix = supports.surface_support.Count;
                            // The new id is max key + 1 and ix the current count. Components go
                            // through DeepClone, while the rotation is passed on without it.
                            SurfaceSupport suppPom = new(supports.surface_support.Keys.Max() + 1, ix, newSurfaces, this.rotation, DeepClone(components));

                            suppPom.Modify(m);

                            supports.AddSurfaceSupport(suppPom);

                            SetSurfaces(surfaces.Except(newSurfaces).ToList());
                        }
                    }
                    else Modify(m);
                }
            }

            /// <summary>
            /// Deactivates spring directions, either for the whole support or only for
            /// m.specific_surfaces. When just some surfaces are targeted, a DeepClone takes those
            /// surfaces, this support keeps the others, and the clone is run through this method
            /// again.
            /// </summary>
            public void Modify(StructureModification.DeactivationSurfaceSupportModification m, Supports supports)
            {
                if (m is not null)
                {
                    List<int> sList = null;
                    if (m.specific_surfaces?.Count > 0)
                    {
                        sList = surfaces.Where(x => m.specific_surfaces.Contains(x.Item1)).Select(x => x.Item1).ToList();
                        // None of the targeted surfaces belongs to this support, so it is left
                        // untouched.
                        if (sList.Count == 0) return;
                    }

                    if (sList?.Count > 0)
                    {
                        List<(int, int)> surfacesPom = surfaces.Where(x => !sList.Contains(x.Item1)).ToList();
                        if (surfacesPom.Count > 0)
                        {
                            SurfaceSupport suppPom = DeepClone(this);
                            suppPom.SetSurfaces(surfaces.Where(x => sList.Contains(x.Item1)).ToList());
                            SetSurfaces(surfacesPom);
                            // In the recursive call every surface of the clone is in sList, so
                            // surfacesPom is empty and control reaches the deactivation loop.
                            suppPom.Modify(m, supports);
                            // The clone is not stored when removal has left it with no components.
                            if (suppPom.components.Count > 0)
                            {
                                // The clone goes under the first free key at or below 0. With keys
                                // {0, -1, 5}, ix goes 0, -1, -2 and the clone is added at -2.
                                int ix = 0;
                                while (supports.surface_support.ContainsKey(ix))
                                    ix--;
                                supports.surface_support.Add(ix, suppPom);
                            }

                            return;
                        }
                    }

                    // The loop runs backwards so that RemoveAt does not shift items not yet
                    // visited. A null deactivateList makes the ?. expression null, which is not
                    // false, so every direction is deactivated; otherwise only the listed
                    // directions are.
                    for (int i = components.Count - 1; i > -1; i--)
                    {
                        if (m.deactivateList?.Contains(components[i].direction) != false)
                        {
                            // When Supports.useNewDeactivationIndication is set, the spring stays
                            // in the list marked Off; otherwise it is removed.
                            if (Supports.useNewDeactivationIndication) components[i].stav = Spring_base.e_stav.Off;
                            else components.RemoveAt(i);
                        }
                    }
                }
            }

            /// <summary>
            /// Multiplies the c of each component by the factor of the first matching branch,
            /// checked in the order x, y, z, phi_x, phi_y, phi_z. A direction matching no branch
            /// leaves c unchanged, and a component that is not Spring_linear throws.
            /// </summary>
            public void Modify(StructureModification.SurfaceSupportModification m)
            {
                if (m is not null)
                {
                    for (int i = 0; i < components.Count; i++)
                    {
                        if (components[i] is Spring_linear component)
                        {
                            if (component.direction == direction.x || component.direction == direction.all || component.direction == direction.translation)
                            {
                                component.ModifyC(component.c * m.factor_x);
                            }
                            else if (component.direction == direction.y || component.direction == direction.all || component.direction == direction.translation)
                            {
                                component.ModifyC(component.c * m.factor_y);
                            }
                            else if (component.direction == direction.z || component.direction == direction.all || component.direction == direction.translation)
                            {
                                component.ModifyC(component.c * m.factor_z);
                            }
                            else if (component.direction == direction.phi_x || component.direction == direction.all || component.direction == direction.rotation)
                            {
                                component.ModifyC(component.c * m.factor_phi_x);
                            }
                            else if (component.direction == direction.phi_y || component.direction == direction.all || component.direction == direction.rotation)
                            {
                                component.ModifyC(component.c * m.factor_phi_y);
                            }
                            else if (component.direction == direction.phi_z || component.direction == direction.all || component.direction == direction.rotation)
                            {
                                component.ModifyC(component.c * m.factor_phi_z);
                            }
                        }
                        else throw new Exception("Component " + components[i].ToString() + " does not inherite Spring_linear.");
                    }
                }
            }

            public void ModifyDeactivateNonlinearity()
            {
                for (int i = 0, ii = components.Count; i < ii; i++)
                {
                    if (components[i] is Spring_linear component)
                    {
                        // The state is saved and restored because the new spring starts as Active,
                        // so an Off spring stays Off after the reset.
                        Spring_base.e_stav stav = components[i].stav;
                        components[i] = new Spring_linear(component.direction, component.rigid == true ? double.NaN : component.c, component.rigid, multiplier: component.multiplier);
                        components[i].stav = stav;
                    }
                }
            }

            /// <summary>
            /// Replaces the list reference without making a copy.
            /// </summary>
            public void SetSurfaces(List<(int, int)> surfaces)
            {
                this.surfaces = surfaces;
            }
        }

        [Serializable]

        public class Spring_base
        {
            public enum e_stav : sbyte
            {
                Off = -1,
                Active = 0,
                New = 1
            }

            /// <summary>
            /// stav starts at 0, which is Active; deactivation sets Off.
            /// </summary>
            public e_stav stav = 0;

            public Sections.PhysicalProperties physical_properties { get; private set; }

            public direction direction { get; private set; }

            public double? modified { get; private set; }

            public void SetDirection(direction direction)
            {
                this.direction = direction;
            }

            /// <summary>
            /// Creates physical properties only when at least one id is given, storing a missing
            /// material id as 0. When all ids are null, any earlier value is kept.
            /// </summary>
            public void SetPhysicalProperties(int? material_id, int? viscosity_id, int? shrinkage_id = null)
            {
                if (material_id != null || viscosity_id != null || shrinkage_id != null)
                    this.physical_properties = new(material_id == null ? 0 : (int)material_id, viscosity_id, shrinkage_id, null);
            }

            /// <summary>
            /// modified holds the product of all recorded ratios: ratios 2 then 0.5 give 2, then 1.
            /// </summary>
            public void ModifyIndication(double coef)
            {
                modified = modified == null ? coef : modified.Value * coef;
            }

            /// <summary>
            /// Returns true only for a dof_7 spring that is a Spring_linear but not a
            /// Spring_nonlinear and is free. With rigid unset, free means c at or below
            /// limitStiffness, and a NaN c gives false; with rigid set, free means rigid is false.
            /// </summary>
            public bool IsWarpingAndFree(double limitStiffness = 0.001)
            {
                bool warp = false;
                if (this.direction == direction.dof_7)
                {
                    if (this is not Spring_nonlinear)
                    {
                        if (this is Spring_linear springLinear)
                        {
                            warp = springLinear.rigid is null ? springLinear.c <= limitStiffness : !(bool)springLinear.rigid;
                        }
                    }
                }

                return warp;
            }
        }

        [Serializable]
        public class Spring_Add : Spring_base
        {
            public Spring_Add(direction direction)
            {
                SetDirection(direction);
            }
        }

        [Serializable]
        public class Spring_linear : Spring_base
        {
            /// <summary>
            /// c starts as NaN and stays NaN unless a value is supplied.
            /// </summary>
            public double c { get; private set; } = double.NaN;

            public bool? rigid { get; private set; }

            public double? multiplier { get; private set; }

            /// <summary>
            /// Material ids are read only when their Specified flags are set. A record that is
            /// rigid and also specifies a value throws, so a rigid spring keeps c = NaN.
            /// </summary>
            public Spring_linear(spring_base RS, direction direction)
            {
                SetDirection(direction);

                int? material_id = null;
                int? visco_id = null;
                if (RS.materialSpecified) material_id = ConvertUint(RS.material);
                if (RS.material_visco_parameterSpecified) visco_id = ConvertUint(RS.material_visco_parameter);
                SetPhysicalProperties(material_id, visco_id);

                this.rigid = RS.rigid;
                if (RS.valueSpecified)
                    this.c = RS.value;

                if (RS.rigid && RS.valueSpecified) throw new Exception("Wrong data select rigid = false or not set c value.");
            }

            public Spring_linear(direction direction, double? c = null, bool? rigid = null, int? material = null, int? visco = null, double? multiplier = null)
            {
                SetDirection(direction);

                SetPhysicalProperties(material, visco);

                this.rigid = rigid;
                if (c != null)
                    this.c = c.Value;

                // rigid true with a non-NaN c throws. rigid true with c null or NaN is allowed,
                // which is what the nonlinearity resets pass.
                if (rigid != null && rigid == true && c != null && !double.IsNaN(c.Value)) throw new Exception("Wrong data select rigid = false or not set c value.");

                if (multiplier is not null)
                    this.multiplier = multiplier;
            }

            public void SetRigid(bool rigid)
            {
                this.rigid = rigid;
            }

            /// <summary>
            /// Records the ratio of new to old stiffness before storing the new value: c 1000
            /// changed to 2500 records 2.5, and an old c that is zero, negative or NaN records 0.
            /// </summary>
            public void ModifyC(double c)
            {
                ModifyIndication(this.c > 0 ? c / this.c : 0);
                this.c = c;
            }
        }

        [Serializable]
        public class Spring_nonlinear : Spring_linear
        {
            public Spring_nonlinear(spring_base RS, direction Idirection) : base(RS, Idirection)
            {
            }

            /// <summary>
            /// Adds no data of its own. The subclass type alone makes IsWarpingAndFree return
            /// false, and the nonlinearity resets replace such a spring with a plain Spring_linear.
            /// </summary>
            public Spring_nonlinear(direction direction, double? c, bool rigid, int? material = null, int? visco = null) : base(direction, c, rigid, material, visco)
            {
            }
        }

        [Serializable]
        public class Spring_weld : Spring_nonlinear
        {
            public double limit_stress { get; private set; }

            public double Ep { get; private set; }

            /// <summary>
            /// limit_stress is stored first, and a value of 1 or less then throws.
            /// </summary>
            public Spring_weld(direction direction, double? c, bool rigid, double limit_stress, double Ep) : base(direction, c, rigid)
            {
                this.limit_stress = limit_stress;
                if (limit_stress <= 1) throw new Exception("Limit stress = " + limit_stress.ToString() + " is too low.");
                this.Ep = Ep;
            }
        }

        [Serializable]
        public class Spring_function : Spring_nonlinear
        {
            public direction? dependent_on_force { get; private set; }

            public int? nfunction { get; private set; }

            public bool? coupled { get; private set; }

            /// <summary>
            /// Registers the force-displacement diagram in VD.functions and keeps its 1-based
            /// number; coupled is the "each force with the same coefficient" flag.
            /// </summary>
            public Spring_function(Function diagram, direction direction, direction? dependent_on_force, bool? coupled, VelkaData VD,
                double? c, bool rigid, int? material = null, int? visco = null)
                : base(direction, c, rigid, material, visco)
            {
                this.dependent_on_force = dependent_on_force;
                this.coupled = coupled;
                int ix = 0;
                VD.functions.AddFunction(diagram, ref ix);
                nfunction = ix + 1;
            }
        }
    }
}
