using System;

namespace Equations4
{
    /// <summary>A point of a drawing or of a section outline, in metres.</summary>
    [Serializable]
    public struct PointD
    {
        public double X { get; set; }
        public double Y { get; set; }

        public PointD(double X, double Y)
        {
            this.X = X;
            this.Y = Y;
        }

        public override string ToString() { return "[" + CF.DoubleToStr(X, 6) + "; " + CF.DoubleToStr(Y, 6) + "]"; }
    }

    /// <summary>
    /// A stack that can be read at a depth: GetStackItem(0) is the top, 1 the item below it.
    /// </summary>
    public partial class TStack<T> : System.Collections.Generic.List<T>
    {
        public void Push(T Item) { Add(Item); }

        public T Pop()
        {
            T Item = this[Count - 1];
            RemoveAt(Count - 1);
            return Item;
        }

        public T GetStackItem(int Depth) { return Depth < Count ? this[Count - 1 - Depth] : default(T); }
    }
}
