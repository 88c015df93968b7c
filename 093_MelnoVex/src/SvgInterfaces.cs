using System.Drawing;

namespace MelnoVex
{
    /// <summary>
    /// An SVG element that keeps its look when the picture is resized: it rescales its stroke
    /// widths and font sizes by the ratio of the new width to the designed one.
    /// </summary>
    public interface IScalableSvgElement
    {
        void Scale(float widthRatio);
    }

    /// <summary>
    /// A text of an SVG scene (a plain or a LaTeX-like text with sub- and superscripts).
    /// </summary>
    public interface ISvgText
    {
        public enum ETextVerticalPosition
        {
            Normal,
            Subscript,
            Superscript
        }

        void Scale(float widthRatio);

        void AddOffset(float offsetX, float offsetY);

        void SetColor(Color color);

        float GetX();

        void SetX(float x);

        float GetY();

        void SetY(float y);

        void SetBackgroundOpacity(float opacity);
    }
}
