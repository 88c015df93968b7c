/*
 * Exposes stirrup position and shape elements; the section id can be set but not read back.
 */
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_Reinf4StirrupsProxy
    {
        int SectionID { set; }
        IXEP_EmdElement Reinf4StirrupsPositions { get; }
        IXEP_EmdElement Reinf4StirrupsShapes { get; }
    }
}
