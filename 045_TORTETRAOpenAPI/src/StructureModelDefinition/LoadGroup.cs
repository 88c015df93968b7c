/*
 * One load group in the structure model, holding an integer Type next to Id and Name. The
 * parameterless constructor leaves Type at 0.
 */
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("2CCF572C-DFB4-4961-97F4-969FF8AAC00F")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class LoadGroup : StructureEntity
    {
        public LoadGroup(ApiGuid id, string name, int type)
        {
            Name = name;
            Id = id;
            Type = type;
        }

        public LoadGroup()
        {
        }

        public int Type
        {
            get;
            set;
        }
    }
}
