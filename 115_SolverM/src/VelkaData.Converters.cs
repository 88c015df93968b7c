using System;
using System.Collections.Generic;
using System.Linq;
using SolverMi;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>Rayleigh coefficients, one ratio for all modes, or a ratio per mode; null without damping.</summary>
        public static TimeAnalysis.Damping_base CreateDamping(XML.damping_base damping) => damping switch
        {
            XML.damping_rayleigh r => new TimeAnalysis.RayleighDamping(r.alphaSpecified ? r.alpha : null, r.betaSpecified ? r.beta : null),
            XML.damping_ratio d => new TimeAnalysis.DampingRatio(d.value),
            XML.damping_ratio_table t => new TimeAnalysis.DampingRatioTable(ConvertUintArrayToList(t.modes), t.ratios.ToList()),
            null => null,
            _ => throw new Exception("Unknown damping \"" + damping.GetType() + "\"."),
        };

        /// <summary>The rotation of a line about its axis from whichever definition the input gives (angle, angle about an axis, help node, vectors); null without one.</summary>
        public static Rotation1d AddRotation1d(XML.rotation_angle angle, XML.rotation_angle_around_axis angleAroundAxis, XML.rotation_help_node helpNode,
            XML.vector_3d helpNodeVector = null, XML.line_axes_direction_vectors vectors = null, XML.vector_3d directionVector = null)
        {
            if (angle != null) return new RotationByAngle(angle.angle);
            if (angleAroundAxis != null) return new RotationByAngleAroundAxis(angleAroundAxis);
            if (helpNode != null) return new RotationByNode(helpNode);
            if (vectors != null) return new RotationByVectors(vectors);
            if (helpNodeVector != null) return new RotationByNode(helpNodeVector);
            if (directionVector != null) return new RotationByVectors(directionVector);
            return null;
        }

        /// <summary>The rotation of a segment given by its axis vectors or its local z direction.</summary>
        public static Rotation1d ConvertRotation(XML.line_axes_direction_vectors v) => new RotationByVectors(v);
        public static Rotation1d ConvertRotation(XML.vector_3d v) => new RotationByVectors(v);

        /// <summary>The library the relaxation of a material is computed by (type_library).</summary>
        public static class TypeMaterialFunction
        {
            public const int RHE = 0;
            public const int ICE = 1;
        }

        public static plate_theory ConvertPlateTheory(XML.plate_bending_theory_type t)
            => t == XML.plate_bending_theory_type.KIRCHHOFF ? plate_theory.Kirchhoff : plate_theory.Midlin;

        public static mass_matrix_type CreateMassMtrx(XML.mass_matrix_definition m) => m switch
        {
            XML.mass_matrix_definition.DIAGONAL => mass_matrix_type.Diagonal,
            XML.mass_matrix_definition.DIAGONAL_AND_TORSIONAL => mass_matrix_type.DiagonalAndTorsional,
            XML.mass_matrix_definition.FULL => mass_matrix_type.Full,
            XML.mass_matrix_definition.UNIT => mass_matrix_type.Unit,
            XML.mass_matrix_definition.REDUCT => mass_matrix_type.Reduct,
            _ => mass_matrix_type.Standard,
        };

        public static mass_lumping_type CreateMassLumping(XML.mass_lumping_definition m) => m switch
        {
            XML.mass_lumping_definition.HRZ => mass_lumping_type.HRZ,
            XML.mass_lumping_definition.SUM_TRANSLATION_DOFS => mass_lumping_type.SumTranslationDofs,
            _ => mass_lumping_type.SumAllDofs,
        };

        /// <summary>The directions (x, y, z, φx, φy, φz) the masses act in; all of them when none are given.</summary>
        public static bool[] CreateMasses(XML.mass_direction[] directions)
        {
            var masses = new bool[6];
            if (directions == null || directions.Length == 0)
                return Enumerable.Repeat(true, 6).ToArray();
            foreach (var d in directions)
            {
                switch (d)
                {
                    case XML.mass_direction.ALL:
                        for (int i = 0; i < 6; i++) masses[i] = true;
                        break;
                    case XML.mass_direction.TRANSLATIONS:
                        for (int i = 0; i < 3; i++) masses[i] = true;
                        break;
                    case XML.mass_direction.ROTATIONS:
                        for (int i = 3; i < 6; i++) masses[i] = true;
                        break;
                    default:
                        masses[(int)d] = true;
                        break;
                }
            }
            return masses;
        }

        public static load_mass_conversion CreateMassConversion(XML.load_mass_conversion_type t) => t switch
        {
            XML.load_mass_conversion_type.Z_COMPONENTS_OF_LOADS_TO_MASS => load_mass_conversion.ZComponentsOfLoadsToMass,
            XML.load_mass_conversion_type.LOADS_IN_DIRECTION_OF_GRAVITY_TO_MASS => load_mass_conversion.LoadsInDirectionOfGravityToMass,
            XML.load_mass_conversion_type.ALL_LOADS_TO_MASS => load_mass_conversion.AllLoadsToMass,
            _ => load_mass_conversion.None,
        };

        public static geometric_nonlinearity CreateGeomNonlin(XML.static_analysis_type t) => t switch
        {
            XML.static_analysis_type.SECOND_ORDER => geometric_nonlinearity.SecondOrder,
            XML.static_analysis_type.LARGE_DEFORMATIONS or XML.static_analysis_type.LARGE_DEFORMATIONS_POSTCRITICAL => geometric_nonlinearity.LargeDeformations,
            _ => geometric_nonlinearity.Linear,
        };

        public static nonlinear_method CreateNonlinMethod(XML.static_nonlinear_method m) => m switch
        {
            XML.static_nonlinear_method.DYNAMIC_RELAXATION => nonlinear_method.DynamicRelaxation,
            XML.static_nonlinear_method.MODIFIED_NEWTON_RAPHSON => nonlinear_method.ModifiedNewton,
            XML.static_nonlinear_method.NEWTON_RAPHSON_CONSTANT_STIFFNESS => nonlinear_method.TunedNewton,
            XML.static_nonlinear_method.NEWTON_RAPHSON_PICARD => nonlinear_method.NewtonPicard,
            XML.static_nonlinear_method.PICARD => nonlinear_method.Picard,
            _ => nonlinear_method.Newton,
        };

        public static numerical_solver CreateNumericalSolver(XML.method_of_equation_system_type m) => m switch
        {
            XML.method_of_equation_system_type.DIRECT_UNSYM => numerical_solver.DirectUnsym,
            XML.method_of_equation_system_type.ITERATIVE => numerical_solver.Iterative,
            _ => numerical_solver.Direct,
        };

        public static eigenvalue_method CreateEigenvalueMethod(XML.eigenvalue_method_type m) => m switch
        {
            XML.eigenvalue_method_type.ICG_ITERATION => eigenvalue_method.Icg,
            XML.eigenvalue_method_type.ROOT_OF_CHARACTERISTIC_POLYNOMIAL => eigenvalue_method.Polynom,
            XML.eigenvalue_method_type.SUBSPACE_ITERATION => eigenvalue_method.SubspaceIteration,
            _ => eigenvalue_method.Lanczos,
        };

        /// <summary>The standard geometric stiffness matrix, or the general one built from unit stresses.</summary>
        public static stress_matrix_type CreateStressMtrx(XML.stress_matrix_type m)
            => m == XML.stress_matrix_type.UNIT ? stress_matrix_type.General : stress_matrix_type.Standard;

        public static e_weave_pattern ConvertWeavePattern(XML.weave_pattern_type t)
            => t == XML.weave_pattern_type.BASKET ? e_weave_pattern.Basket : e_weave_pattern.Plain;
    }

    /// <summary>The weave of a fabric membrane, by the code the membrane RVE takes (0 plain, 1 basket).</summary>
    public enum e_weave_pattern { Plain = 0, Basket = 1 }
}

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Applies the analysis's structure modification to this model: materials (swapped or scaled), members,
        /// surfaces, solids, releases and connections, then supports and subsoils.
        /// </summary>
        private void ApplyModificationOnly(Analysis a)
        {
            var m = a.modification;
            if (m == null) return;
            foreach (var mm in m.materials)
            {
                if (mm is StructureModification.MaterialModification.MaterialModificationSwap swap)
                    materials.Modify(swap);
                else if (mm is StructureModification.MaterialModification.MaterialModificationFactor factor)
                    foreach (int id in factor.materials)
                        if (materials.TryGetMaterialById(id, out Material mat)) mat.Modify(factor);
            }
            members?.ModifyMembers(m, sections, false, materials, this);
            surfaces?.ModifySurfaces(m, sections, materials, a);
            solids?.Modify(m.solids, materials);
            contacts.Modify(m.nodalReleases);
            contacts.Modify(m.lineReleases);
            contacts.Modify(m.lineConnections, true);
            contacts.Modify(m.surfaceReleases);
            if (supports != null)
            {
                supports.ModifySupports(m.nodalSupports);
                supports.ModifySupports(m.lineSupports);
                supports.ModifySupports(m.surfaceSupports);
                supports.ModifySupports(m.memberSubsoil, members);
                supports.ModifySupports(m.surfaceSubsoil, surfaces);
            }
        }

        /// <summary>Copies the values of the source's readable properties to the writable properties of the same name and a fitting type.</summary>
        public static void CopyProperties(object source, object destination)
        {
            foreach (var p in source.GetType().GetProperties().Where(x => x.CanRead))
            {
                var target = destination.GetType().GetProperty(p.Name);
                if (target != null && target.CanWrite && target.PropertyType.IsAssignableFrom(p.PropertyType))
                    target.SetValue(destination, p.GetValue(source));
            }
        }

        /// <summary>A deep copy of the whole model.</summary>
        public object Clone() => DeepClone(this);

        /// <summary>Reads a model saved as JSON in the form the deep copies use (private members, concrete types).</summary>
        private void LoadJSON()
            => Newtonsoft.Json.JsonConvert.PopulateObject(System.IO.File.ReadAllText(filePath), this, CloneSettings(true));

        /// <summary>Reads a model saved as the UTF-8 blocks of its JSON form (DeepCloneBuff), one after the other.</summary>
        private void LoadBINARY()
            => Newtonsoft.Json.JsonConvert.PopulateObject(System.Text.Encoding.UTF8.GetString(System.IO.File.ReadAllBytes(filePath)), this, CloneSettings(true));
    }
}

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// The member design code of the static analysis settings, without reduction factor or
        /// stiffness keywords (those come from a member stiffness modification).
        /// </summary>
        static StructureModification.MemberModification.Code ConvertMemberCode(SolverMi.XML.members_code_type code)
            => new StructureModification.MemberModification.Code(code switch
            {
                SolverMi.XML.members_code_type.AISC => StructureModification.MemberModification.Code.e_code.Aisc,
                SolverMi.XML.members_code_type.CSA => StructureModification.MemberModification.Code.e_code.Csa,
                SolverMi.XML.members_code_type.GB => StructureModification.MemberModification.Code.e_code.Gb,
                SolverMi.XML.members_code_type.EC => StructureModification.MemberModification.Code.e_code.Ec,
                SolverMi.XML.members_code_type.DIN => StructureModification.MemberModification.Code.e_code.Din,
                SolverMi.XML.members_code_type.NEN => StructureModification.MemberModification.Code.e_code.Nen,
                _ => throw new System.Exception($"Unknown members code \"{code}\"."),
            });
    }
}
