/*
 * COM-visible surface load holding a value, the load case and the 2D member it acts on (both by
 * ApiGuid), and an integer direction code. The full constructor assigns each argument to its
 * property, and the empty one leaves them for COM callers to set.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    /// <summary>
    /// Load on a surface in the GCS wrapper for VBA
    /// </summary>
    [Guid("A16F45A9-23F8-415D-AFEC-0D44CA6D3B0F")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class SurfaceLoad : StructureEntity
    {
        public SurfaceLoad(ApiGuid id, string name, double value, ApiGuid loadCaseId, ApiGuid member2DId, int direction)
        {
            Id = id;
            Name = name;
            Value = value;
            LoadCaseId = loadCaseId;
            Member2DId = member2DId;
            Direction = direction;
        }

        public SurfaceLoad() { }

        public double Value { get; set; }
        public ApiGuid LoadCaseId { get; set; }
        public ApiGuid Member2DId { get; set; }
        public int Direction { get; set; }
    }
}
