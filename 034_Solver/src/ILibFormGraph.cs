/*
 * Setter contract for a graph window: seven methods push text into named boxes, and one recolours
 * boxes from a ParColor array.
 */
namespace Solver
{
    public interface ILibFormGraph
    {
        void SETtextBoxPAR(string text);
        void SETtextBoxDeleniMax(string text);
        void SETtextBoxDeleniStred(string text);
        void SETtextBoxU(string text);
        void SETtextBoxFI(string text);
        void SETtextBoxU_NAME(string text);
        void SETtextBoxFI_NAME(string text);
        void SETtextBoxBackColor(ParColor[] list_par_color);
    }
}
