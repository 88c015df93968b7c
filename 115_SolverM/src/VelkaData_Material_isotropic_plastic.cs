/*
 * Builds the solver's isotropic material objects, each on top of Material_isotropic_base, either
 * from a parsed XML member (rim) or from explicit numeric arguments. Every XML constructor first
 * works out a linear type from the optional linearity_type and only_linear_elastic entries and
 * hands it to the base constructor. It then reads the type's own data: a stress-strain diagram,
 * and where present a nonlinear behavior, a membrane flag, tension stiffening, damage or masonry
 * strengths. Equals overrides add type-specific comparisons, mostly within a 1e-06 tolerance,
 * after the base comparison. Modify overrides pass a modification factor to the base and then to
 * the diagram, or scale hardening in the masonry case.
 */
using System;

using static SolverMi.XML;
using SolverMc;

using static SolverMc.Functions;
using static SolverM.VelkaData;
namespace SolverM
{
    public partial class VelkaData
	{
        public partial class Material_isotropic_plastic : Material_isotropic_base
        {
            /// <summary>
            /// Reads the material from its XML member. The linear type given to the base is
            /// computed before the body runs. An absent linearity_type counts as Nonlinear, and an
            /// absent only_linear_elastic counts as false, so a bare member ends up with
            /// Material.LinearType(Nonlinear, false).
            /// </summary>
            public Material_isotropic_plastic(SolverMi.XML.material_isotropic_plastic_member rim, int i, MaterialViscoParameters mvp)
               : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false) )
            {
                // The stress-strain diagram is built from the XML diagram on every XML path,
                // before behavior and damage are read.
                this.diagram = new Function(rim.diagram_stress_strain, false, false);

                // Behavior is only overwritten when the XML states it. Otherwise this constructor
                // leaves it as it is, and the damage check below is skipped as well.
                if (rim.nonlinear_behaviorSpecified)
                    behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);

                // Tension stiffening is built from the XML entry unconditionally, so every
                // XML-built instance holds a TensionStiffening object.
                tension_stiffening = new TensionStiffening(rim.tension_stiffening);

                // The else binds to the inner if. Damage is therefore copied only when both damage
                // and nonlinear_behavior are specified and the behavior is not Elastic. Elastic
                // with damage throws and names the material id. Damage given without a behavior is
                // ignored and keeps its prior value.
                if (rim.damageSpecified && rim.nonlinear_behaviorSpecified)
                    if (behavior == Material.e_nonlinear_behavior.Elastic)
                        throw new Exception("Invalid material id: " + rim.id.ToString() + ". Unsupported combination of damage model and material behavior: " + behavior.ToString());
                    else
                        damage = rim.damage;
            }
            /// <summary>
            /// Builds the material from explicit values. The base call passes
            /// thermal_expansion_coefficient before specific_weight and temperature last, which is
            /// a different order from this constructor's own parameters. Keep that mapping intact
            /// when editing either list.
            /// </summary>
            public Material_isotropic_plastic(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, bool linear, Function diagram, int nonlinear_behavior, TensionStiffening tension_stiffening, bool damage) : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                // Only the linear flag decides the linear type here. Material.LinearType and
                // only_linear_elastic are not involved, unlike the XML path.
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
                this.diagram = diagram;
                // Integer behavior codes: 0 maps to Elastic and 1 maps to Plastic. Any other value
                // matches no case, so behavior is left unchanged.
                switch (nonlinear_behavior)
                {
                    case 0:
                        this.behavior = Material.e_nonlinear_behavior.Elastic;
                        break;
                    case 1:
                        this.behavior = Material.e_nonlinear_behavior.Plastic;
                        break;
                }
                // The caller's TensionStiffening and diagram objects are stored by reference, not
                // rebuilt from data.
                this.tension_stiffening = tension_stiffening;
                // Damage is stored as passed. The Elastic-with-damage exception is raised only by
                // the XML constructor.
                this.damage = damage;
            }
            /// <summary>
            /// Two materials are equal when the base matches and E, G, mi, alfa and specific weight
            /// all agree within 1e-06, and behavior and damage are equal. The diagram and tension
            /// stiffening are not compared.
            /// </summary>
            public override bool Equals(Material mat_b)
            {
                // The as-cast yields null when mat_b is another material type. Because &&
                // short-circuits left to right, base.Equals(B) runs first, and B's fields are read
                // only once it returns true.
                Material_isotropic_plastic B = mat_b as Material_isotropic_plastic;
                double dif = 1e-06;
                return
                    base.Equals(B) &&
                    CompareTwoValues(this.E, B.E, dif) &&
                    CompareTwoValues(this.G, B.G, dif) &&
                    CompareTwoValues(this.mi, B.mi, dif) &&
                    CompareTwoValues(this.alfa, B.alfa, dif) &&
                    CompareTwoValues(this.specific_weight, B.specific_weight, dif) &&
                    this.behavior == B.behavior && this.damage == B.damage;
            }
            /// <summary>
            /// The base data is modified first, and then the same factor object is applied to this
            /// material's stress-strain diagram. Behavior and damage are left untouched.
            /// </summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)  // not tension stiffening modification
            {
                base.Modify(m);
                Material.ModifyDiagram(m, this.diagram);
            }
        }

        /// <summary>
        /// A nonlinear elastic material whose only data beyond the base is a stress-strain diagram.
        /// There is no behavior, membrane, tension stiffening or damage.
        /// </summary>
        [Serializable]
        public class Material_isotropic_nonlinear_elastic_mises : Material_isotropic_base
        {
            /// <summary>
            /// Set only by constructors, so after construction the diagram object changes only
            /// through Material.ModifyDiagram in Modify.
            /// </summary>
            public Function diagram { get; private set; }

            /// <summary>
            /// Parameterless constructor. The diagram stays null and the base state comes from the
            /// base parameterless constructor.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_mises()
            {
            }
            /// <summary>
            /// Uses the same linear-type defaulting as the plastic class: Nonlinear when
            /// linearity_type is absent, and false when only_linear_elastic is absent. The diagram
            /// is then read from the XML member.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_mises(SolverMi.XML.material_isotropic_nonlinear_elastic_mises rim, int i, MaterialViscoParameters mvp) 
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
               diagram = new Function(rim.diagram_stress_strain, false, false);
            }
            /// <summary>
            /// Here the diagram is the first parameter, whereas the plastic constructors take it
            /// after the linear flag. The base call again reorders specific weight, thermal
            /// expansion and temperature.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_mises(Function diagram, int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, bool linear) :
                base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.diagram = diagram;
                // The linear type is set after the base constructor has run, overriding whatever
                // the base left there.
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_nonlinear_elastic_mises B = mat_b as Material_isotropic_nonlinear_elastic_mises;
                // Equality rests on base data alone. The diagram and temperature are not compared,
                // so two instances that differ only in those fields are equal.
                return base.Equals(B);
            }
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)  // not tension stiffening modification
            {
                base.Modify(m);
                // The factor reaches the base data first and then the diagram, the same order as
                // in the other Modify overrides in this group.
                Material.ModifyDiagram(m, this.diagram);
            }
        }

        /// <summary>
        /// Same shape as the nonlinear elastic mises class: base data plus a stress-strain diagram.
        /// Its Equals also compares temperature.
        /// </summary>
        [Serializable]
        public class Material_isotropic_nonlinear_elastic_tresca : Material_isotropic_base
        {
            public Function diagram { get; private set; }

            /// <summary>
            /// Parameterless constructor. The diagram remains null.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_tresca()
            {
            }

            /// <summary>
            /// The linear type is computed from the optional XML entries, defaulting to Nonlinear
            /// and false, before the diagram is read.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_tresca(SolverMi.XML.material_isotropic_nonlinear_elastic_tresca rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                diagram = new Function(rim.diagram_stress_strain, false, false);
            }
            /// <summary>
            /// The explicit constructor takes the diagram first and the linear flag last. The base
            /// receives thermal expansion before specific weight, with temperature last.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_tresca(Function diagram, int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, bool linear) :
                base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.diagram = diagram;
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_nonlinear_elastic_tresca B = mat_b as Material_isotropic_nonlinear_elastic_tresca;
                double dif = 1e-06;
                // The base comparison runs first. Temperature must then agree within 1e-06, for
                // example 20.0000005 and 20.0 pass while 20.00001 and 20.0 fail if
                // CompareTwoValues tests an absolute difference. The diagram is not compared.
                return base.Equals(B) && CompareTwoValues(this.temperature, B.temperature, dif);
            }
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)  // not tension stiffening modification
            {
                base.Modify(m);
                // Base data is modified first, then the diagram with the same factor.
                Material.ModifyDiagram(m, this.diagram);
            }
        }

        

        /// <summary>
        /// Nonlinear elastic material holding base data and a stress-strain diagram. Its Equals
        /// adds a temperature comparison.
        /// </summary>
        [Serializable]
        public class Material_isotropic_nonlinear_elastic_drucker_prager : Material_isotropic_base
        {
            public Function diagram { get; private set; }

            /// <summary>
            /// Parameterless constructor. The diagram stays null.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_drucker_prager()
            {
            }
            /// <summary>
            /// Reads the linear type and the stress-strain diagram from the XML member, with the
            /// same defaults as the sibling classes.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_drucker_prager(SolverMi.XML.material_isotropic_nonlinear_elastic_drucker_prager rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                diagram = new Function(rim.diagram_stress_strain, false, false);
            }
            /// <summary>
            /// The parameter order differs from the base call, where thermal expansion precedes
            /// specific weight and temperature comes last.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_drucker_prager(Function diagram, int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, bool linear) :
                base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.diagram = diagram;
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_nonlinear_elastic_drucker_prager B = mat_b as Material_isotropic_nonlinear_elastic_drucker_prager;
                double dif = 1e-06;
                // Temperature is the only field compared beyond base data, with a 1e-06 tolerance.
                // The diagram is ignored.
                return base.Equals(B) && CompareTwoValues(this.temperature, B.temperature, dif);
            }
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)  // not tension stiffening modification
            {
                base.Modify(m);
                // Base first, then the diagram.
                Material.ModifyDiagram(m, this.diagram);
            }
        }

        /// <summary>
        /// Nonlinear elastic material with base data and a stress-strain diagram. Its Equals adds a
        /// temperature comparison.
        /// </summary>
        [Serializable]
        public class Material_isotropic_nonlinear_elastic_mohr_coulomb : Material_isotropic_base
        {
            public Function diagram { get; private set; }

            /// <summary>
            /// Parameterless constructor. The diagram stays null.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_mohr_coulomb()
            {
            }
            /// <summary>
            /// Linear type from the optional XML entries, defaulting to Nonlinear and false, then
            /// the diagram from the XML.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_mohr_coulomb(SolverMi.XML.material_isotropic_nonlinear_elastic_mohr_coulomb rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.diagram = new Function(rim.diagram_stress_strain, false, false);
            }
            /// <summary>
            /// The explicit constructor puts the diagram first and the linear flag last. The base
            /// receives the physical constants in its own order.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_mohr_coulomb(Function diagram, int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, bool linear) :
                base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.diagram = diagram;
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_nonlinear_elastic_mohr_coulomb B = mat_b as Material_isotropic_nonlinear_elastic_mohr_coulomb;
                double dif = 1e-06;
                // Base data and temperature within 1e-06 decide equality. The diagram is not part
                // of it.
                return base.Equals(B) && CompareTwoValues(this.temperature, B.temperature, dif);
            }
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)  // not tension stiffening modification
            {
                base.Modify(m);
                // Base first, then the diagram.
                Material.ModifyDiagram(m, this.diagram);
            }
        }
        
        /// <summary>
        /// Plastic material built from either of two XML element kinds, a plain one and a membrane
        /// one. The membrane flag records which kind was used, or it is passed directly in the
        /// explicit constructor.
        /// </summary>
        [Serializable]
        public class Material_isotropic_plastic_mises : Material_isotropic_base
        {
            public Function diagram { get; private set; }
            /// <summary>
            /// True only when built from the membrane XML element or when the explicit constructor
            /// is given true.
            /// </summary>
            public bool membrane { get; private set; }
            /// <summary>
            /// When the XML omits nonlinear_behavior, or the explicit code is not 0 or 1, this
            /// keeps the enum's default value.
            /// </summary>
            public Material.e_nonlinear_behavior behavior { get; private set; }

            /// <summary>
            /// Parameterless constructor. The diagram is null, membrane is false and behavior is
            /// the enum default.
            /// </summary>
            public Material_isotropic_plastic_mises()
            {
            }
            /// <summary>
            /// Reads from the non-membrane XML element, so membrane ends up false.
            /// </summary>
            public Material_isotropic_plastic_mises(SolverMi.XML.material_isotropic_plastic_mises rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.diagram = new Function(rim.diagram_stress_strain, false, false);
                if (rim.nonlinear_behaviorSpecified)
                    behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                membrane = false;
            }
            /// <summary>
            /// Same steps as the plain XML constructor, but from the membrane element, so membrane
            /// ends up true.
            /// </summary>
            public Material_isotropic_plastic_mises(SolverMi.XML.material_isotropic_plastic_membrane_mises rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.diagram = new Function(rim.diagram_stress_strain, false, false);
                if (rim.nonlinear_behaviorSpecified)
                    behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                membrane = true;
            }
            /// <summary>
            /// Explicit constructor taking membrane as a bool and behavior as an integer code.
            /// There is no tension stiffening or damage.
            /// </summary>
            public Material_isotropic_plastic_mises(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, bool linear, Function diagram, bool membrane, int nonlinear_behavior) : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
                this.diagram = diagram;
                this.membrane = membrane;
                // Code 0 gives Elastic and code 1 gives Plastic. Other codes leave behavior at its
                // default.
                switch (nonlinear_behavior)
                {
                    case 0:
                        this.behavior = Material.e_nonlinear_behavior.Elastic;
                        break;
                    case 1:
                        this.behavior = Material.e_nonlinear_behavior.Plastic;
                        break;
                }
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_plastic_mises B = mat_b as Material_isotropic_plastic_mises;
                double dif = 1e-06;
                // Beyond the base comparison, the temperature must agree within 1e-06 and behavior
                // and membrane must match exactly. A membrane and a non-membrane instance
                // therefore never compare equal. The diagram is not compared.
                return
                    base.Equals(B) &&
                    CompareTwoValues(this.temperature, B.temperature, dif) &&
                    this.behavior == B.behavior && this.membrane == B.membrane;
            }

            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)  // not tension stiffening modification
            {
                base.Modify(m);
                // Base first, then the diagram. The membrane flag and behavior are not affected by
                // the factor.
                Material.ModifyDiagram(m, this.diagram);
            }
        }

        /// <summary>
        /// Plastic material built from the plain or the membrane XML element. The membrane flag
        /// tells the two apart, in the same layout as the plastic mises class.
        /// </summary>
        [Serializable]
        public class Material_isotropic_plastic_tresca : Material_isotropic_base
        {
            public Function diagram { get; private set; }
            /// <summary>
            /// True only for the membrane XML element or an explicit true argument.
            /// </summary>
            public bool membrane { get; private set; }
            /// <summary>
            /// Stays at the enum default when unspecified in the XML, or when given an integer code
            /// other than 0 or 1.
            /// </summary>
            public Material.e_nonlinear_behavior behavior { get; private set; }

            public Material_isotropic_plastic_tresca()
            {
            }
            /// <summary>
            /// Non-membrane XML element: behavior is read only if specified, and membrane is set to
            /// false.
            /// </summary>
            public Material_isotropic_plastic_tresca(SolverMi.XML.material_isotropic_plastic_tresca rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.diagram = new Function(rim.diagram_stress_strain, false, false);
                if (rim.nonlinear_behaviorSpecified)
                    behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                membrane = false;
            }
            /// <summary>
            /// Membrane XML element: the same reading steps, with membrane set to true.
            /// </summary>
            public Material_isotropic_plastic_tresca(SolverMi.XML.material_isotropic_plastic_membrane_tresca rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.diagram = new Function(rim.diagram_stress_strain, false, false);
                if (rim.nonlinear_behaviorSpecified)
                    behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                membrane = true;
            }
            /// <summary>
            /// Explicit constructor. The base call reorders specific weight and thermal expansion
            /// and puts temperature last.
            /// </summary>
            public Material_isotropic_plastic_tresca(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, bool linear, Function diagram, bool membrane, int nonlinear_behavior) : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
                this.diagram = diagram;
                this.membrane = membrane;
                // Code 0 gives Elastic and code 1 gives Plastic. Any other code leaves behavior
                // unchanged.
                switch (nonlinear_behavior)
                {
                    case 0:
                        this.behavior = Material.e_nonlinear_behavior.Elastic;
                        break;
                    case 1:
                        this.behavior = Material.e_nonlinear_behavior.Plastic;
                        break;
                }
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_plastic_tresca B = mat_b as Material_isotropic_plastic_tresca;
                double dif = 1e-06;
                // Equal when base data match, temperature agrees within 1e-06, and behavior and
                // membrane are identical. The diagram is ignored.
                return
                    base.Equals(B) &&
                    CompareTwoValues(this.temperature, B.temperature, dif) &&
                    this.behavior == B.behavior && this.membrane == B.membrane;
            }

            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)  // not tension stiffening modification
            {
                base.Modify(m);
                // Base first, then the diagram with the same factor.
                Material.ModifyDiagram(m, this.diagram);
            }
        }

        /// <summary>
        /// Plastic material built from the plain or the membrane XML element. The membrane flag
        /// records which, following the same pattern as the other plastic classes here.
        /// </summary>
        [Serializable]
        public class Material_isotropic_plastic_drucker_prager : Material_isotropic_base
        {
            public Function diagram { get; private set; }
            /// <summary>
            /// True only for the membrane element or an explicit true.
            /// </summary>
            public bool membrane { get; private set; }
            /// <summary>
            /// Keeps the enum default if the XML omits it or the explicit code is neither 0 nor 1.
            /// </summary>
            public Material.e_nonlinear_behavior behavior { get; private set; }

            public Material_isotropic_plastic_drucker_prager()
            {
            }
            /// <summary>
            /// Plain XML element, so membrane is false.
            /// </summary>
            public Material_isotropic_plastic_drucker_prager(SolverMi.XML.material_isotropic_plastic_drucker_prager rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.diagram = new Function(rim.diagram_stress_strain, false, false);
                if (rim.nonlinear_behaviorSpecified)
                    behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                membrane = false;
            }
            /// <summary>
            /// Membrane XML element, so membrane is true.
            /// </summary>
            public Material_isotropic_plastic_drucker_prager(SolverMi.XML.material_isotropic_plastic_membrane_drucker_prager rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.diagram = new Function(rim.diagram_stress_strain, false, false);
                if (rim.nonlinear_behaviorSpecified)
                    behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                membrane = true;
            }
            /// <summary>
            /// Explicit constructor taking membrane as a bool and behavior as an integer code.
            /// </summary>
            public Material_isotropic_plastic_drucker_prager(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, bool linear, Function diagram, bool membrane, int nonlinear_behavior) : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
                this.diagram = diagram;
                this.membrane = membrane;
                // Code 0 gives Elastic and code 1 gives Plastic. Other values leave behavior
                // untouched.
                switch (nonlinear_behavior)
                {
                    case 0:
                        this.behavior = Material.e_nonlinear_behavior.Elastic;
                        break;
                    case 1:
                        this.behavior = Material.e_nonlinear_behavior.Plastic;
                        break;
                }
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_plastic_drucker_prager B = mat_b as Material_isotropic_plastic_drucker_prager;
                double dif = 1e-06;
                // Compares base data, then temperature within 1e-06, then exact behavior and
                // membrane. The diagram is not compared.
                return
                    base.Equals(B) &&
                    CompareTwoValues(this.temperature, B.temperature, dif) &&
                    this.behavior == B.behavior && this.membrane == B.membrane;
            }
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)  // not tension stiffening modification
            {
                base.Modify(m);
                // Base first, then the diagram.
                Material.ModifyDiagram(m, this.diagram);
            }
        }

        /// <summary>
        /// Plastic material read from the plain or the membrane XML element. The membrane flag
        /// records the source, in the same layout as its plastic siblings.
        /// </summary>
        [Serializable]
        public class Material_isotropic_plastic_mohr_coulomb : Material_isotropic_base
        {
            public Function diagram { get; private set; }
            /// <summary>
            /// True only for the membrane XML element or an explicit true argument.
            /// </summary>
            public bool membrane { get; private set; }
            /// <summary>
            /// Enum default when not specified in the XML, or when the explicit code is other than
            /// 0 or 1.
            /// </summary>
            public Material.e_nonlinear_behavior behavior { get; private set; }

            public Material_isotropic_plastic_mohr_coulomb()
            {
            }
            /// <summary>
            /// Plain XML element, so membrane is false.
            /// </summary>
            public Material_isotropic_plastic_mohr_coulomb(SolverMi.XML.material_isotropic_plastic_mohr_coulomb rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.diagram = new Function(rim.diagram_stress_strain, false, false);
                if (rim.nonlinear_behaviorSpecified)
                    behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                membrane = false;
            }
            /// <summary>
            /// Membrane XML element, so membrane is true.
            /// </summary>
            public Material_isotropic_plastic_mohr_coulomb(SolverMi.XML.material_isotropic_plastic_membrane_mohr_coulomb rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.diagram = new Function(rim.diagram_stress_strain, false, false);
                if (rim.nonlinear_behaviorSpecified)
                    behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                membrane = true;
            }
            /// <summary>
            /// Explicit constructor. The base parameters are passed in the base's own order, with
            /// temperature last.
            /// </summary>
            public Material_isotropic_plastic_mohr_coulomb(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, bool linear, Function diagram, bool membrane, int nonlinear_behavior)
                : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
                this.diagram = diagram;
                this.membrane = membrane;
                // Code 0 gives Elastic and code 1 gives Plastic. Any other code leaves behavior as
                // it was.
                switch (nonlinear_behavior)
                {
                    case 0:
                        this.behavior = Material.e_nonlinear_behavior.Elastic;
                        break;
                    case 1:
                        this.behavior = Material.e_nonlinear_behavior.Plastic;
                        break;
                }
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_plastic_mohr_coulomb B = mat_b as Material_isotropic_plastic_mohr_coulomb;
                double dif = 1e-06;
                // Base data, temperature within 1e-06, and exact behavior and membrane must all
                // match. The diagram is excluded.
                return
                    base.Equals(B) &&
                    CompareTwoValues(this.temperature, B.temperature, dif) &&
                    this.behavior == B.behavior && this.membrane == B.membrane;
            }
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)  // not tension stiffening modification
            {
                base.Modify(m);
                // Base first, then the diagram.
                Material.ModifyDiagram(m, this.diagram);
            }
        }

        /// <summary>
        /// Material without a stress-strain diagram. Beyond base data it stores a hardening value
        /// and separate ultimate tensile strengths in x and y.
        /// </summary>
        [Serializable]
        public class Material_isotropic_nonlinear_elastic_masonry_surface : Material_isotropic_base
        {
            /// <summary>
            /// Taken from the XML hardening_modulus. Modify scales it for nonlinear materials.
            /// </summary>
            public double hardening { get; private set; }
            public double ultimate_tensile_strength_x { get; private set; }
            public double ultimate_tensile_strength_y { get; private set; }

            /// <summary>
            /// Parameterless constructor. Hardening and both strengths stay 0.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_masonry_surface() 
            {
            }

            /// <summary>
            /// Reads the linear type with the usual defaults, then copies hardening and both
            /// tensile strengths unchanged from the XML member.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_masonry_surface(SolverMi.XML.material_isotropic_nonlinear_elastic_masonry_surface rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                this.hardening = rim.hardening_modulus;
                this.ultimate_tensile_strength_x = rim.ultimate_tensile_strength_x;
                this.ultimate_tensile_strength_y = rim.ultimate_tensile_strength_y;
            }
            /// <summary>
            /// Explicit constructor. The linear flag comes last, after the masonry values, and the
            /// base receives the physical constants in its own order.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_masonry_surface(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, 
                double hardening, double ult_tens_str_x, double ult_tens_str_y, bool linear) : 
                base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.hardening = hardening;
                this.ultimate_tensile_strength_x = ult_tens_str_x;
                this.ultimate_tensile_strength_y = ult_tens_str_y;
                this.linear_type = linear ? Material.e_linear_type.Linear : Material.e_linear_type.Nonlinear;
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_nonlinear_elastic_masonry_surface B = mat_b as Material_isotropic_nonlinear_elastic_masonry_surface;
                double dif = 1e-06;
                // Equality needs matching base data, and temperature, hardening and both tensile
                // strengths each within 1e-06. The checks short-circuit in the order written.
                return base.Equals(B) && CompareTwoValues(this.temperature, B.temperature, dif) && CompareTwoValues(this.hardening, B.hardening, dif) &&
                   CompareTwoValues(this.ultimate_tensile_strength_x, B.ultimate_tensile_strength_x, dif) &&
                   CompareTwoValues(this.ultimate_tensile_strength_y, B.ultimate_tensile_strength_y, dif);
            }
            /// <summary>
            /// Hardening is scaled by the E/G factor only for nonlinear materials. For example,
            /// hardening 1000 with factor_E_G 0.5 becomes 500, while a linear material keeps
            /// 1000. The tensile strengths are never scaled.
            /// </summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {
                // The test reads linear_type before base.Modify runs, so the scaling decision uses
                // the state the material had on entry.
                if (this.linear_type != Material.e_linear_type.Linear)
                    this.hardening *= m.factor_E_G;

                // Base data are modified after hardening. No diagram is involved for this type.
                base.Modify(m);
            }
        }

        [Serializable]
        public partial class Material_isotropic_nonlinear_elastic_without_wall_tension_surface : Material_isotropic_base
        {
            /// <summary>
            /// Parameterless constructor. The class holds no fields of its own.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_without_wall_tension_surface() 
            {
            }

            /// <summary>
            /// Only the linear type is taken from the XML member, with the usual defaults.
            /// Everything else is left to the base constructor.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_without_wall_tension_surface(SolverMi.XML.material_isotropic_nonlinear_elastic_without_wall_tension_surface rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
            }
        }
    }
}
