/*
 * A stirrup held as a dictionary of branches, carrying its diameter, spacing, material, mandrel
 * and angle settings.
 */
using PrideLor.SharedInterface;
using PrideLor.Utility;

namespace ZalraVan.Model.Abstract.Reiforcement4Layout {
    public interface IXEP_Stirrup : IXEP_DictionaryManager<IXEP_StirrupBranch>, IXEP_IHaveID, IXEP_IHaveName {
        double Diameter { get; set; }
        double Spacing { get; set; }
        string Material { get; set; }
        double Mandrel { get; set; }
        double Angle { get; set; }
    }
}
