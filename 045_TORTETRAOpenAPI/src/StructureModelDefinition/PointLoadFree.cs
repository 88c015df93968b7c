/*
 * COM-visible record for a point load, with its load case given by ApiGuid. The full constructor
 * copies its ten arguments into the matching properties in order. These include the Dx, Dy and Dz
 * doubles, an integer direction code and the ValZfrom and ValZto pair. The empty constructor
 * leaves all of them at their defaults for COM callers that set properties one by one.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    /// <summary>
    /// PointLoad on free location wrapper for VBA
    /// </summary>
    [Guid("78A0824D-8BBE-42BC-A16D-BC2E53D02E56")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class PointLoadFree : StructureEntity
    {
        public PointLoadFree(ApiGuid id, string name, ApiGuid loadCaseId, double value, double dx, double dy, double dz, int direction, double valZfrom, double valZto)
        {
            Id = id;
            Name = name;
            LoadCaseId = loadCaseId;
            Value = value;
            Dx = dx;
            Dy = dy;
            Dz = dz;
            Direction = direction;
            ValZfrom = valZfrom;
            ValZto = valZto;
        }

        public PointLoadFree() { }

        public ApiGuid LoadCaseId { get; set; }
        public double Value { get; set; }
        public double Dx { get; set; }
        public double Dy { get; set; }
        public double Dz { get; set; }
        public int Direction { get; set; }
        public double ValZfrom { get; set; }
        public double ValZto { get; set; }
    }
}
