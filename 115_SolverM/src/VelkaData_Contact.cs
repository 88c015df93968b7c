using static SolverMi.XML;
using SolverMc;

namespace SolverM;

public partial class VelkaData
{
    /// <summary>
    /// Predstavuje rytý alebo plný kontakt.
    /// </summary>
    [Serializable]
    public class Contact_solid
    {
        /// <summary>
        /// Predstavuje typ prenosu sily kolmo na rovinu kontaktu.
        /// </summary>
        public enum perp_cont_type { FullForceTransmission, FailureUnderConprecion, FailureUnderTension }
        /// <summary>
        /// Predstavuje master povrch kontaktu.
        /// </summary>
        public enum master_surf { surf1 = 1, surf2 = 2, auto = 3 };

        /// <summary>
        /// Predstavuje ID kontaktu.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Predstavuje index kontaktu.
        /// </summary>
        public int ix { get; set; }
        /// <summary>
        /// Predstavuje typ prenosu sily kolmo na rovinu kontaktu.
        /// </summary>
        public perp_cont_type perpendicular_contact { get; set; }
        /// <summary>
        /// Predstavuje master povrch kontaktu.
        /// </summary>
        public master_surf? master_surfaces { get; set; }
        /// <summary>
        /// Predstavuje zmenu linearity z kontaktou len pri neprenose kolmeho napätia.
        /// </summary>
        public bool dep_on_perp_contact { get; set; }
        public double shear_c { get; set; }
        /// <summary>
        /// Limitná hodnota šmyku.
        /// </summary>
        public double shear_limit { get; set; }
        /// <summary>
        /// Koeficient trenia v kontakte.
        /// </summary>
        public double friction_coef { get; set; }

        /// <summary>
        /// Zoznam ploch 1.
        /// </summary>
        public List<Surface> surfaces1 { get; private set; } = new List<Surface>();
        /// <summary>
        /// Zoznam ploch 2.
        /// </summary>
        public List<Surface> surfaces2 { get; private set; } = new();

        public Contact_solid() 
        {
        }

        /// <summary>
        /// Deaktivuje nelinearity kontaktu.
        /// </summary>
        public void Modify(StructureModification.DeactivationNonlinearities mod)
        {
            // Turning off the perpendicular dependency keeps the contact linear whatever the
            // normal stress does.
            dep_on_perp_contact = false;
            perpendicular_contact = perp_cont_type.FullForceTransmission;
            // An infinite shear limit means the shear criterion is never reached, so shear stays
            // linear with shear_c.
            shear_limit = double.PositiveInfinity;
            // Friction is also set to infinity, so any finite tangential force is carried and
            // sliding by friction never starts.
            friction_coef = double.PositiveInfinity;
        }
    }

    /// <summary>
    /// Predstavuje rytý alebo plný kontakt priradený existujúcemu solidu.
    /// </summary>
    [Serializable]
    public class ContactSolidBySolid : Contact_solid
    {
        /// <summary>
        /// Objekt typu solid v metode MKP.
        /// </summary>
        public Solid solid { get; private set; }

        /// <summary>
        /// Základný konštruktor.
        /// </summary>
        public ContactSolidBySolid(int id, int[] surfaces1, int[] surfaces2, ref VelkaData VD, int index, perp_cont_type perp_type, bool dep_on_perp_contact, double shear_c,
            double shear_limit, double friction_coef)
        {
            this.id = id;
            this.ix = index;
            // The contact is looked up by its own id, so a contact of this kind needs a solid with
            // the same id.
            solid = VD.solids.GetSolidById(id);

            // Only isotropic linear elastic material is accepted; any other material type stops
            // input reading with an exception naming the contact id.
            if (solid.physical_properties.GetMaterial(VD).GetType() != typeof(Material_isotropic_linear_elastic)) { throw new Exception($"Wrong input material type at solid contact id: {id}\n"); }

            // Surface ids are resolved in input order, and a repeated id adds the same surface
            // twice.
            for (int i = 0; i < surfaces1.Length; i++)
            {
                this.surfaces1.Add(VD.GetSurfaceById(surfaces1[i]));
            }
            for (int i = 0; i < surfaces2.Length; i++)
            {
                this.surfaces2.Add(VD.GetSurfaceById(surfaces2[i]));
            }
            perpendicular_contact = perp_type;
            this.dep_on_perp_contact = dep_on_perp_contact;
            this.shear_c = shear_c;
            this.shear_limit = shear_limit;
            this.friction_coef = friction_coef;
        }
    }

    /// <summary>
    /// Predstavuje rytý alebo plný kontakt zadaný plochami, s novým solidom pre kontakt.
    /// </summary>
    [Serializable]
    public class ContactSolidBySurfaces : Contact_solid
    {
        /// <summary>
        /// ID materiálu kontaktu.
        /// </summary>
        public int? material_id { get; set; }
        /// <summary>
        /// Objekt typu solid v metode MKP.
        /// </summary>
        public Solid solid { get; private set; }

        /// <summary>
        /// Základný konštruktor.
        /// </summary>
        public ContactSolidBySurfaces(int id, int[] surfaces1, int[] surfaces2, int? material_id, master_surf? master_surfaces, ref VelkaData VD, int index, Rotation3d rotation
            , perp_cont_type perp_type, bool dep_on_perp_contact, double shear_c, double shear_limit, double friction_coef)
        {
            this.id = id;
            this.ix = index;
            this.material_id = material_id;
            // When no master choice is given, master_surfaces keeps its previous value, which for
            // a new object is null.
            if (master_surfaces != null) { this.master_surfaces = master_surfaces; }
            // A new solid is created for every contact of this kind, even when no material id is
            // given.
            solid = VD.solids.AddContactSolid(rotation);

            // The material check runs only when a material id is present; without one, no material
            // type is checked.
            if (material_id.HasValue && VD.materials.GetMaterialById(material_id.Value).GetType() != typeof(Material_isotropic_linear_elastic)) { throw new Exception($"Wrong input material type at surface contacts id: {id}\n"); }

            for (int i = 0; i < surfaces1.Length; i++)
            {
                this.surfaces1.Add(VD.GetSurfaceById(surfaces1[i]));
            }
            for (int i = 0; i < surfaces2.Length; i++)
            {
                this.surfaces2.Add(VD.GetSurfaceById(surfaces2[i]));
            }
            perpendicular_contact = perp_type;
            this.dep_on_perp_contact = dep_on_perp_contact;
            this.shear_c = shear_c;
            this.shear_limit = shear_limit;
            this.friction_coef = friction_coef;
        }
    }
}
