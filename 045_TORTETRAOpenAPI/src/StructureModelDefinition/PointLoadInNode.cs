/*
 * A load at a node, holding a double Value, an integer Direction and two ApiGuid references,
 * LoadCaseId and NodeId, besides Id and Name. The full constructor sets all six; the parameterless
 * one leaves the four own properties at their defaults.
 */
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("0517ED95-ADB9-45B0-BFE5-20948AD7055E")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class PointLoadInNode : StructureEntity
    {
        public PointLoadInNode(ApiGuid id, string name, double value, ApiGuid loadCaseId, ApiGuid nodeId, int direction)
        {
            Id = id;
            Name = name;
            Value = value;
            LoadCaseId = loadCaseId;
            NodeId = nodeId;
            Direction = direction;
        }

        public PointLoadInNode()
        {
        }

        public double Value
        {
            get;
            set;
        }

        public ApiGuid LoadCaseId
        {
            get;
            set;
        }

        public ApiGuid NodeId
        {
            get;
            set;
        }

        public int Direction
        {
            get;
            set;
        }
    }
}
