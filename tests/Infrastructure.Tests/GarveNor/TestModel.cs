/*
 * Source objects Node and Beam, where Beam names its node by text, and target models, where
 * BeamModel holds the NodeModel itself; all four carry a Name.
 */
using GarveNor;

namespace Infrastructure.Tests.GarveNor
{
    // Small models that the GarveNor jobs run on.
    public enum Shape
    {
        Line = 0,
        Arc = 1,
        PolyLine = 2,
        /// <summary>
        /// FlexibleEnum falls back to this member for unknown text.
        /// </summary>
        Other = int.MaxValue
    }

    public class Node : IHasName
    {
        public string Name { get; set; }

        public double X { get; set; }
    }

    public class Beam : IHasName
    {
        public string Name { get; set; }

        public string NodeName { get; set; }
    }

    public class NodeModel : IHasName
    {
        public string Name { get; set; }

        public double X { get; set; }
    }

    public class BeamModel : IHasName
    {
        public string Name { get; set; }

        public NodeModel Node { get; set; }
    }
}
