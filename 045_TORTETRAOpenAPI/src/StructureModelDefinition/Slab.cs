/*
 * A slab in the structure model, with an integer Type, a material referenced by ApiGuid, a
 * Thickness, its Nodes as an ApiGuidArr, and an Eccentricity. The full constructor sets everything
 * except Eccentricity, which stays 0 unless it is set afterwards.
 */
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("25827317-198A-4C1C-BB77-5D2542212BA5")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class Slab : StructureEntity
    {
        public Slab(ApiGuid id, string name, int type, ApiGuid materialId, double thickness, ApiGuidArr nodes)
        {
            Id = id;
            Name = name;

            Type = type;
            MaterialId = materialId;
            Thickness = thickness;
            Nodes = nodes;
        }

        public Slab()
        {
        }

        public double Thickness
        {
            get;
            set;
        }

        public ApiGuid MaterialId
        {
            get;
            set;
        }

        public int Type
        {
            get;
            set;
        }

        public ApiGuidArr Nodes
        {
            get;
            set;
        }

        public double Eccentricity
        {
            get;
            set;
        }
    }
}
