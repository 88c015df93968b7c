/*
 * One load case in the structure model. Besides Id and Name, it stores an integer action type, an
 * integer load case type, the ApiGuid of a load group and a Duration. The full constructor sets
 * everything except Duration, which keeps its enum default.
 */
using TORTETRA.OpenAPI.OpenAPIEnums;

using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("08E7D68E-CF64-4E39-8D5E-E22DFAEFE782")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class LoadCase : StructureEntity
    {
        public LoadCase(ApiGuid id, string name, int actionType, ApiGuid loadGroupId, int loadCaseType)
        {
            Id = id;
            Name = name;

            ActionType = actionType;
            LoadCaseType = loadCaseType;
            LoadGroupId = loadGroupId;
        }

        public LoadCase()
        {
        }

        public int ActionType
        {
            get;
            set;
        }

        public ApiGuid LoadGroupId
        {
            get;
            set;
        }

        public int LoadCaseType
        {
            get;
            set;
        }

        public eDuration Duration
        {
            get;
            set;
        }
    }
}
