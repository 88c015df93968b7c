/*
 * One material in the structure model, with an integer Type and a Quality string besides Id and
 * Name. The full constructor sets all four; the empty one leaves Type 0 and Quality null.
 */
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("0F6313CA-F813-459D-8B3A-C3D89B6F2BC5")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class Material : StructureEntity
    {
        public Material(ApiGuid id, string name, int type, string quality)
        {
            Id = id;
            Name = name;
            Type = type;
            Quality = quality;
        }

        public Material()
        {
        }

        public int Type
        {
            get;
            set;
        }

        public string Quality
        {
            get;
            set;
        }
    }
}
