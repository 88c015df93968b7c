/*
 * A bar placed by its own Y and Z coordinates with its size, material and detailing data, tied to
 * a shape through OwnerShapeID.
 */
using PrideLor.SharedInterface;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVan.Model.Abstract.Reinforcement4General {
    public interface IXEP_FreeBar : IXEP_IHaveID {
        int OwnerShapeID { get; set; }
        string Name { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        double Area { get; set; }
        double Diameter { get; set; }
        string MaterialName { get; set; }
        XEP_eDetailingTypeBars DetailingType { get; set; }
    }
}
