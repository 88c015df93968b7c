/*
 * Contract for per-section reinforcement input. Prepare takes a section id, four EMD file objects
 * and a modification flag. The getters then report the section id, base material, member length,
 * section count, position and type, plus two boolean flags.
 */
namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_ReinfSectionPrepInput
    {
        void Prepare(int sectionID, IXEP_CrossSectionEmdFile crossSectionFile, IXEP_MaterialsEmdFile matFile,
                                                        IXEP_PlacesEmdFile placeFile, IXEP_1DMemberInfoEmdFile memberInfo1DFile,
                                                        bool enableFileModifications);

        int GetSectionID();
        string GetBaseMaterial();
        double GetMemberLength();
        int GetSectionCount();
        double GetSectionPos();
        eSectionType GetSectionType();
        bool IsCssTypeSameOnSurrounding();
        bool IsFileModifEnabled();
    }
}
