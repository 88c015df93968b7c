/*
 * A node of the structure model at coordinates X, Y and Z, with Id and Name. The full constructor
 * sets all five; the parameterless one leaves the coordinates at 0 until the setters fill them.
 */
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("050688FA-11AA-4821-BDC5-060BE9190352")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class StructNode : StructureEntity
    {
        public StructNode(ApiGuid id, string name, double x, double y, double z)
        {
            Id = id;
            Name = name;
            X = x;
            Y = y;
            Z = z;
        }

        public StructNode()
        {
        }

        public double X
        {
            get;
            set;
        }

        public double Y
        {
            get;
            set;
        }

        public double Z
        {
            get;
            set;
        }
    }
}
