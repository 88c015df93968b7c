namespace SolverM
{
    /// <summary>
    /// A shape that a task hands to the debug view (NewCommunication.AddDrawToDebug): an ellipse of the given size
    /// around a centre, or a line between two points, in an RGB colour.
    /// </summary>
    public class DebugShape
    {
        public enum e_kind { Ellipse, Line }

        public e_kind kind;
        public (double x, double y) start, end;
        public double width, height, thickness, opacity = 1;
        public (byte r, byte g, byte b) color;

        public static DebugShape CreateEllipse(double width, double height, double x, double y, (byte r, byte g, byte b) color)
            => new DebugShape { kind = e_kind.Ellipse, start = (x, y), end = (x, y), width = width, height = height, color = color };

        public static DebugShape CreateLine((double x, double y) start, (double x, double y) end, double thickness, double opacity, (byte r, byte g, byte b) color)
            => new DebugShape { kind = e_kind.Line, start = start, end = end, thickness = thickness, opacity = opacity, color = color };
    }
}
