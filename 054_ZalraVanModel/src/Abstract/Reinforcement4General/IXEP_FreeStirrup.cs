/*
 * Wraps a stirrup and ties it to a shape through OwnerShapeID.
 */
using PrideLor.SharedInterface;
using ZalraVan.Model.Abstract.Reiforcement4Layout;

namespace ZalraVan.Model.Abstract.Reinforcement4General {
    public interface IXEP_FreeStirrup : IXEP_IHaveID {
        int OwnerShapeID { get; set; }
        IXEP_Stirrup Stirrup { get; set; }
    }
}
