/*
 * A support at one node. NodeId is another name for the inherited Member field, so reading or
 * writing either one gives the same id. The full constructor stores the node id through Member
 * directly.
 */
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("915E75F3-D32D-4B78-8320-217C974E23BE")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PointSupport : SupportBase
    {
        public PointSupport(ApiGuid id, string name, ApiGuid nodeId)
        {
            Id = id;
            Name = name;
            Member = nodeId;
        }

        public PointSupport()
        {
        }

        public ApiGuid NodeId
        {
            get { return Member; }
            set { Member = value; }
        }
    }
}
