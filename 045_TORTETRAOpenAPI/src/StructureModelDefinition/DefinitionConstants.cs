using ModelExchanger.AnalysisDataModel.Enums;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    // The integer choices of the model definition classes, named: each is the value of the analysis model's
    // enum that Structure casts it to.

    public partial class Material
    {
        public static class Type_Table
        {
            public const int TYPE_STEEL = (int)MaterialType.Steel;
            public const int TYPE_CONCRETE = (int)MaterialType.Concrete;
        }
    }

    public partial class CrossSectionParametric
    {
        public static class CoreCssParam
        {
            /*! A solid circle: its diameter. */
            public const int CIRCLE = (int)ProfileLibraryId.Circle;
            /*! A solid rectangle: its width and height. */
            public const int RECTANGLE = (int)ProfileLibraryId.FilledRectangle;
        }
    }

    public partial class LoadGroup
    {
        public static class PermanenceOfTheLoadGroup
        {
            public const int PERMANENT = (int)LoadGroupType.Permanent;
        }
    }

    public partial class LoadCase
    {
        /// <summary>A load case of the group with the load case type of a standard case.</summary>
        public LoadCase(ApiGuid id, string name, int actionType, ApiGuid loadGroupId)
            : this(id, name, actionType, loadGroupId, PermanenceOfTheLoadCase.TRANSIENT)
        {
        }

        public static class TypeOfLoadCase
        {
            public const int STANDARD = (int)ModelExchanger.AnalysisDataModel.Enums.ActionType.Permanent;
        }

        public static class PermanenceOfTheLoadCase
        {
            public const int TRANSIENT = (int)ModelExchanger.AnalysisDataModel.Enums.LoadCaseType.Others;
        }
    }

    public partial class PointLoadInNode
    {
        public static class DirectionByCoordinateSystem
        {
            public const int X = (int)ActionDirection.X;
            public const int Y = (int)ActionDirection.Y;
            public const int Z = (int)ActionDirection.Z;
        }
    }

    public partial class Slab
    {
        public static class TypeOfSlab
        {
            public const int ST_MONO = (int)Member2DType.Slab;
        }
    }

    public partial class SurfaceLoad
    {
        public static class ValueTypeOfSurfaceLoad
        {
            /*! The value with its sign, along the global Z axis. */
            public const int MAGNITUDE_AND_DIRECTION_BY_COORDINATE_SYSTEM = (int)ActionDirection.Z;
        }
    }

    public partial class PointLoadFree
    {
        public static class ValueTypeOfLoadCondition
        {
            /*! The value with its sign, along the global Z axis. */
            public const int MAGNITUDE_AND_DIRECTION_USTY = (int)ActionDirection.Z;
        }
    }
}
