/*
 * Holds four side margins that widen SvgScene.Bounds, set per side, uniformly, or straight from a
 * float.
 */
namespace MelnoVex
{
    public class SvgSceneMargin
    {
        public SvgSceneMargin() { }
        public SvgSceneMargin(float margin)
        {
            Top = margin;
            Right = margin;
            Bottom = margin;
            Left = margin;
        }
        public SvgSceneMargin(float top, float right, float bottom, float left)
        {
            Top = top;
            Right = right;
            Bottom = bottom;
            Left = left;
        }

        public void SetMargin(float margin)
        {
            Top = margin;
            Right = margin;
            Bottom = margin;
            Left = margin;
        }

        public void SetMargin(float top, float right, float bottom, float left)
        {
            Top = top;
            Right = right;
            Bottom = bottom;
            Left = left;
        }

        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
        public float Left { get; set; }

        /// <summary>
        /// Lets a plain number stand for a margin, as in SvgScene's constructor assigning 0, giving
        /// that value on all four sides.
        /// </summary>
        public static implicit operator SvgSceneMargin(float margin)
        {
            return new SvgSceneMargin(margin);
        }
    }
}
