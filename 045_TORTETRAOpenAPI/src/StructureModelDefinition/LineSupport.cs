/*
 * COM-visible line support on either a beam or a slab edge, inheriting rigid constraints and unit
 * stiffness from SupportBase. IsOnSlabEdge can change only inside the class. The beam constructor
 * sets it false, while the slab constructor and any EdgeIndex assignment set it true. The empty
 * constructor leaves it false.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("A81DCA7B-819B-48F5-9CE6-26A18C6407FA")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class LineSupport : SupportBase
    {
        private int edgeIndex = 0;
        public LineSupport(ApiGuid id, string name, ApiGuid beamId)
        {
            Id = id;
            Name = name;
            Member = beamId;
            IsOnSlabEdge = false;
        }

        public LineSupport(ApiGuid id, string name, ApiGuid slabId, int edgeIndex)
        {
            Id = id;
            Name = name;
            Member = slabId;
            this.edgeIndex = edgeIndex;
            IsOnSlabEdge = true;
        }

        public LineSupport() { }

        public int EdgeIndex
        {
            get
            {
                return edgeIndex;
            }
            set
            {
                // Assigning any edge index, even 0, marks the support as being on a slab edge, and
                // nothing sets the flag back to false.
                IsOnSlabEdge = true;
                edgeIndex = value;
            }
        }
        public OpenAPIEnums.eCoordinationSystem CoordinationSystem { get; set; }
        public OpenAPIEnums.eCoordinateDefinition CoordinateDefinition { get; set; }
        public OpenAPIEnums.eLineOrigin Origin { get; set; }
        public double StartPoint { get; set; }
        public double EndPoint { get; set; }
        public bool IsOnSlabEdge { get; private set; }

    };
}
