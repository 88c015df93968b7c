/*
 * Line loads share LineLoadBase, whose constructor gives every descriptive property a default. Two
 * COM-visible subclasses add either beam eccentricities or a slab edge index. Each subclass
 * constructor implicitly runs the base constructor first, so a load built from only an id and a
 * name already has those defaults. Its Member and LoadCase still have to be set separately.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    public class LineLoadBase : StructureEntity
    {
        /// <summary>
        /// The defaults describe a uniform load along Z in the global coordinate system, with both
        /// values -1, placed by length from the start in relative coordinates running from 0 to 1.
        /// </summary>
        public LineLoadBase()
        {
            Direction = OpenAPIEnums.eDirection.Z;
            Distribution = OpenAPIEnums.eLineLoadDistribution.Uniform;
            Value1 = -1;
            Value2 = -1;
            CoordinationSystem = OpenAPIEnums.eCoordinationSystem.GCS;
            Location = OpenAPIEnums.eLineLoadLocation.Length;
            Origin = OpenAPIEnums.eLineOrigin.FromStart;
            CoordinateDefinition = OpenAPIEnums.eCoordinateDefinition.Relative;
            StartPoint = 0;
            EndPoint = 1;
        }

        public OpenAPIEnums.eDirection Direction { get; set; }
        public OpenAPIEnums.eLineLoadDistribution Distribution { get; set; }
        public double Value1 { get; set; }
        public double Value2 { get; set; }
        public ApiGuid Member { get; set; }
        public ApiGuid LoadCase { get; set; }
        public OpenAPIEnums.eCoordinationSystem CoordinationSystem { get; set; }
        public OpenAPIEnums.eLineLoadLocation Location { get; set; }
        public OpenAPIEnums.eLineOrigin Origin { get; set; }
        public OpenAPIEnums.eCoordinateDefinition CoordinateDefinition { get; set; }
        public double StartPoint { get; set; }
        public double EndPoint { get; set; }
    }

    [Guid("A8ABD475-58BF-42BA-BB09-75556E89657B")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class LineLoadOnBeam : LineLoadBase
    {
        public LineLoadOnBeam(ApiGuid id, string name)
        {
            Id = id;
            Name = name;
        }

        public LineLoadOnBeam() { }

        public double EccentricityEy { get; set; }
        public double EccentricityEz { get; set; }
    }

    [Guid("B9945B82-94C0-4911-BABF-5D5F47C49857")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class LineLoadOnSlabEdge : LineLoadBase
    {
        public LineLoadOnSlabEdge(ApiGuid id, string name)
        {
            Id = id;
            Name = name;
        }

        public LineLoadOnSlabEdge() { }

        /// <summary>
        /// Index of the slab edge the load belongs to; it stays 0 unless it is set.
        /// </summary>
        public int EdgeIndex { get; set; }

    }
}
