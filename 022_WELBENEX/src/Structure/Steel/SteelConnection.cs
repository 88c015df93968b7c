/*
 * Groups the settings of a steel connection at a node: frame type, left and right connection and
 * element types, top and bottom stiffeners with their lengths, base plate position and the All or
 * Extreme choice for load cases. The nested byte enums give the choices, and each starts at 0.
 * Node, weak-axis flag, lower and upper columns and left and right elements are readonly and
 * exposed only through getters, as are the two element types, which start as Cleat. The remaining
 * values have public setters.
 */
namespace WELBENEX.Structure.Steel
{
    public class SteelConnection
    {
        /// <summary>
        /// Horizontal is 0, so a new connection starts with a horizontal base plate until
        /// basePlatePosition is set.
        /// </summary>
        public enum BasePlatePosition : byte
        {
            Horizontal = 0,
            PerpedicularToColumn
        }

        public enum ConnElementType : byte
        {
            WeldedPinnedPlate = 0,
            BoltedPinnedPlate,
            Cleat,
            ShortEndPlate,
        }

        /// <summary>
        /// FrameBolted is 0, so it is the starting value of both the left and right connection
        /// types.
        /// </summary>
        public enum ConnectionType : byte
        {
            FrameBolted = 0,
            FrameWelded,
            FramePinned,
            GridPinned,
        }

        /// <summary>
        /// braced is 0, so it is the starting frameType.
        /// </summary>
        public enum FrameType : byte
        {
            braced = 0,
            unbraced,
        }

        /// <summary>
        /// All is 0, so m_lc starts at All.
        /// </summary>
        public enum LoadCaseOrCommination : byte
        {
            All = 0,
            Extreme,
        }

        /// <summary>
        /// These fields are readonly and have no setters, so the node, the weak-axis flag and the
        /// beam references can only be given during construction.
        /// </summary>
        private readonly Node m_refMember;
        private readonly bool m_isWeakAxis;
        private string m_name;
        private FrameType m_frameType;

        private ConnectionType m_leftConnType;
        private ConnectionType m_rightConnType;
        private readonly Beam m_columnLow;
        private readonly Beam m_columnUp;

        private readonly Beam m_elementLeft;
        private readonly Beam m_elementRight;

        /// <summary>
        /// Both element types start at Cleat and have getters only, so they cannot be changed from
        /// outside the class.
        /// </summary>
        private ConnElementType m_leftElementType = ConnElementType.Cleat;
        private ConnElementType m_rightElementType = ConnElementType.Cleat;

        /// <summary>
        /// The setters store whatever Stiffener reference is passed, including null.
        /// </summary>
        private Stiffener m_topStiffener;
        private Stiffener m_bottomStiffener;

        /// <summary>
        /// The stiffener lengths are kept on the connection itself rather than on the Stiffener
        /// objects.
        /// </summary>
        private double m_lengthForTopStiffenes;

        private BasePlatePosition m_basePlatePosition;
        private double m_lengthForBottomStiffenes;

        private LoadCaseOrCommination m_lc;

        public Node node
        {
            get { return m_refMember; }
        }

        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public FrameType frameType
        {
            get { return m_frameType; }
            set { m_frameType = value; }
        }

        public ConnectionType leftConnectionType
        {
            get { return m_leftConnType; }
            set { m_leftConnType = value; }
        }

        public ConnectionType rightConnectionType
        {
            get { return m_rightConnType; }
            set { m_rightConnType = value; }
        }

        public bool isWeakAxis
        {
            get { return m_isWeakAxis; }
        }

        public Beam columnLow
        {
            get { return m_columnLow; }
        }

        public Beam columnUp
        {
            get { return m_columnUp; }
        }

        public Beam elementLeft
        {
            get { return m_elementLeft; }
        }

        public Beam elementRigth
        {
            get { return m_elementRight; }
        }

        public ConnElementType leftElementType
        {
            get { return m_leftElementType; }
        }

        public ConnElementType rightElementType
        {
            get { return m_rightElementType; }
        }

        public Stiffener topStiffener
        {
            set { m_topStiffener = value; }
            get { return m_topStiffener; }
        }

        public Stiffener bottomStiffener
        {
            set { m_bottomStiffener = value; }
            get { return m_bottomStiffener; }
        }

        public double lengthTopStiffener
        {
            set { m_lengthForTopStiffenes = value; }
            get { return m_lengthForTopStiffenes; }
        }

        public double lengthBottomStiffener
        {
            set { m_lengthForBottomStiffenes = value; }
            get { return m_lengthForBottomStiffenes; }
        }

        public BasePlatePosition basePlatePosition
        {
            set { m_basePlatePosition = value; }
            get { return m_basePlatePosition; }
        }

        public LoadCaseOrCommination loadCaseOrCombination
        {
            set { m_lc = value; }
            get { return m_lc; }
        }
    }
}
