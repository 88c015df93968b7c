// Stand-in for the Tekla Structures host program and its Open API (Tekla.Structures.Model). Tekla Structures is a
// CAD host that is not rebuilt: this plain stand-in acts as one running host with one open model. It keeps the
// objects that are inserted, in insert order, so that a run can be read back (Model.Objects after CommitChanges).
// Only the members that the Tekla link calls, plus that read-back list.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class ModelInfo
    {
        public string ModelName { get; set; }
    }

    /// <summary>The open model of the running host. Every Model object reaches the same open model.</summary>
    public class Model
    {
        private static readonly List<ModelObject> s_inserted = new List<ModelObject>();
        private static List<ModelObject> s_committed = new List<ModelObject>();
        private static string s_modelName = "";

        /// <summary>The stand-in host is always running.</summary>
        public bool GetConnectionStatus()
        {
            return true;
        }

        /// <summary>A copy of the model's information; changing it does not change the model.</summary>
        public ModelInfo GetInfo()
        {
            ModelInfo info = new ModelInfo();
            info.ModelName = s_modelName;
            return info;
        }

        public bool CommitChanges()
        {
            s_committed = new List<ModelObject>(s_inserted);
            return true;
        }

        /// <summary>The objects of the open model as of the last CommitChanges.</summary>
        public static IList<ModelObject> Objects
        {
            get { return s_committed.AsReadOnly(); }
        }

        /// <summary>Empties the open model (as if the host opened a new one).</summary>
        public static void Clear()
        {
            s_inserted.Clear();
            s_committed = new List<ModelObject>();
        }

        internal static bool Add(ModelObject _obj)
        {
            if (s_inserted.Contains(_obj))
            {
                return false;
            }
            s_inserted.Add(_obj);
            return true;
        }

        internal static bool Contains(ModelObject _obj)
        {
            return _obj != null && s_inserted.Contains(_obj);
        }
    }

    public abstract class ModelObject
    {
        /// <summary>Adds the object to the open model. A second insert, or an object whose geometry is not
        /// valid, is refused.</summary>
        public bool Insert()
        {
            return IsValid() && Model.Add(this);
        }

        /// <summary>Keeps the changed values of an inserted object; false if it was never inserted or is no
        /// longer valid.</summary>
        public bool Modify()
        {
            return Model.Contains(this) && IsValid();
        }

        protected abstract bool IsValid();
    }

    public class Offset
    {
        public double Dx;
        public double Dy;
        public double Dz;
    }

    public class Profile
    {
        public string ProfileString = "";
    }

    public class Material
    {
        public string MaterialString = "";
    }

    public class Position
    {
        public enum DepthEnum { MIDDLE, FRONT, BEHIND }
        public enum PlaneEnum { MIDDLE, LEFT, RIGHT }
        public enum RotationEnum { FRONT, TOP, BACK, BELOW }

        public DepthEnum Depth = DepthEnum.MIDDLE;
        public PlaneEnum Plane = PlaneEnum.MIDDLE;
        public RotationEnum Rotation = RotationEnum.FRONT;
        public double RotationOffset;
    }

    public abstract class Part : ModelObject
    {
        public string Name = "";
        public string Finish = "";
        public Profile Profile = new Profile();
        public Material Material = new Material();
        public Position Position = new Position();

        protected override bool IsValid()
        {
            return Profile.ProfileString.Length > 0;
        }
    }

    public class Beam : Part
    {
        public Point StartPoint;
        public Point EndPoint;
        public Offset StartPointOffset = new Offset();
        public Offset EndPointOffset = new Offset();

        /// <summary>A beam needs a profile and two distinct points.</summary>
        protected override bool IsValid()
        {
            return base.IsValid() && StartPoint != null && EndPoint != null
                && (StartPoint.X != EndPoint.X || StartPoint.Y != EndPoint.Y || StartPoint.Z != EndPoint.Z);
        }
    }

    public class Chamfer
    {
    }

    public class ContourPoint : Point
    {
        public Chamfer Chamfer;

        public ContourPoint(Point _point, Chamfer _chamfer) : base(_point.X, _point.Y, _point.Z)
        {
            Chamfer = _chamfer;
        }
    }

    public class PolyBeam : Part
    {
        public readonly List<ContourPoint> Contour = new List<ContourPoint>();

        public bool AddContourPoint(ContourPoint _point)
        {
            Contour.Add(_point);
            return true;
        }

        /// <summary>A poly-beam needs a profile and at least two contour points.</summary>
        protected override bool IsValid()
        {
            return base.IsValid() && Contour.Count >= 2;
        }
    }

    public abstract class BaseWeld : ModelObject
    {
        public enum WeldTypeEnum { WELD_TYPE_NONE, WELD_TYPE_FILLET }
        public enum WeldPositionEnum { WELD_POSITION_PLUS_X, WELD_POSITION_MINUS_X, WELD_POSITION_PLUS_Y, WELD_POSITION_MINUS_Y, WELD_POSITION_PLUS_Z, WELD_POSITION_MINUS_Z }

        public ModelObject MainObject;
        public ModelObject SecondaryObject;
        public WeldPositionEnum Position;
        public WeldTypeEnum TypeAbove;
        public WeldTypeEnum TypeBelow;
        public double LengthAbove;
        public double LengthBelow;
        public bool AroundWeld;

        /// <summary>A weld joins two different objects that are already in the model.</summary>
        protected override bool IsValid()
        {
            return MainObject != SecondaryObject && Model.Contains(MainObject) && Model.Contains(SecondaryObject);
        }
    }

    public class Weld : BaseWeld
    {
    }
}
