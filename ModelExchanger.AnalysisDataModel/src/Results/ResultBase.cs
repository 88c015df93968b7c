/*
 * Holds analysis results as two parts. A ResultBase carries the labels that name the member, load
 * and coordinate system. Magnitude objects carry the values found at one place. A node result
 * holds one DisplacementMagnitude0D, while a 1D result holds a list of Sections, each pairing a
 * distance X with an IMagnitude1D. Each 1D magnitude class passes its own Magnitude1DType to the
 * base constructor, so a reader can switch on that tag instead of testing the runtime type. The
 * full InternalForces1D constructor turns unit-bearing inputs into plain doubles (radians and
 * metres) and copies the sections into a new list.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;
using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;
using ModelExchanger.AnalysisDataModel.Results.ZeroD.Magnitudes;

namespace ModelExchanger.AnalysisDataModel.Results
{
    /// <summary>
    /// The values of one result at one place.
    /// </summary>
    public interface IMagnitude
    {
    }

    /// <summary>
    /// A result of a member or node for a load type.
    /// </summary>
    public abstract class ResultBase
    {
        public string Name { get; set; }

        public string MemberName { get; set; }

        public LoadGroup LoadGroup { get; set; }

        public string LoadTypeName { get; set; }

        public string LoadTypeDescription { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }
    }
}

namespace ModelExchanger.AnalysisDataModel.Results.ZeroD.Magnitudes
{
    using ModelExchanger.Shared.Models.Results;

    public interface IMagnitude0D : IMagnitude
    {
    }

    /// <summary>
    /// Displacement of a node: translations and rotations.
    /// </summary>
    public class DisplacementMagnitude0D : MagnitudeBase, IMagnitude0D
    {
        /// <summary>
        /// UTotal is stored on its own; nothing here derives it from Ux, Uy and Uz, so it matches
        /// them only if the filler makes it so.
        /// </summary>
        public UnitsNet.Length Ux { get; set; }

        public UnitsNet.Length Uy { get; set; }

        public UnitsNet.Length Uz { get; set; }

        public UnitsNet.Length UTotal { get; set; }

        public UnitsNet.Angle Fix { get; set; }

        public UnitsNet.Angle Fiy { get; set; }

        public UnitsNet.Angle Fiz { get; set; }
    }
}

namespace ModelExchanger.AnalysisDataModel.Results.ZeroD
{
    using ModelExchanger.AnalysisDataModel.Results.ZeroD.Magnitudes;

    public abstract class Result0DBase : ResultBase
    {
    }

    /// <summary>
    /// Displacement of a node.
    /// </summary>
    public class DisplacementInNodes0D : Result0DBase
    {
        /// <summary>
        /// One magnitude per node result; it stays null until a caller sets it.
        /// </summary>
        public DisplacementMagnitude0D Magnitude { get; set; }
    }
}

namespace ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes
{
    using ModelExchanger.Shared.Models.Results;

    public interface IMagnitude1D : IMagnitude
    {
        /// <summary>
        /// The kind is fixed by each concrete magnitude's constructor and has no setter, so a
        /// magnitude cannot change its kind after creation.
        /// </summary>
        Magnitude1DType Magnitude1DType { get; }
    }

    public abstract class Magnitude1DBase : MagnitudeBase, IMagnitude1D
    {
        /// <summary>
        /// Protected, so only subclasses choose the tag: InternalForces, Deformation and
        /// ReinforcementDesign each pass their own value.
        /// </summary>
        protected Magnitude1DBase(Magnitude1DType magnitude1DType)
        {
            Magnitude1DType = magnitude1DType;
        }

        public Magnitude1DType Magnitude1DType { get; }
    }

    /// <summary>
    /// Internal forces in a section of a 1D member.
    /// </summary>
    public class InternalForcesMagnitude1D : Magnitude1DBase
    {
        public InternalForcesMagnitude1D() : base(Magnitude1DType.InternalForces)
        {
        }

        /// <summary>
        /// These are plain doubles with no unit attached, unlike DeformationMagnitude1D, which
        /// keeps UnitsNet lengths and angles; the unit is left to whoever fills them.
        /// </summary>
        public double N { get; set; }

        public double Vy { get; set; }

        public double Vz { get; set; }

        public double Mx { get; set; }

        public double My { get; set; }

        public double Mz { get; set; }
    }

    /// <summary>
    /// Deformation in a section of a 1D member.
    /// </summary>
    public class DeformationMagnitude1D : Magnitude1DBase
    {
        public DeformationMagnitude1D() : base(Magnitude1DType.Deformation)
        {
        }

        public UnitsNet.Length Ux { get; set; }

        public UnitsNet.Length Uy { get; set; }

        public UnitsNet.Length Uz { get; set; }

        public UnitsNet.Length UTotal { get; set; }

        public UnitsNet.Angle Fix { get; set; }

        public UnitsNet.Angle Fiy { get; set; }

        public UnitsNet.Angle Fiz { get; set; }
    }

    /// <summary>
    /// Required and provided reinforcement in a section of a 1D member.
    /// </summary>
    public class ReinforcementDesignMagnitude1D : Magnitude1DBase
    {
        public ReinforcementDesignMagnitude1D() : base(Magnitude1DType.ReinforcementDesign)
        {
        }

        public double AszReqPlus { get; set; }

        public double AszReqBarPlus { get; set; }

        public double AszReqBarMinus { get; set; }

        public double AsyReqPlus { get; set; }

        public double AsyReqBarPlus { get; set; }

        public double AsyReqMinus { get; set; }

        public double AsyReqBarMinus { get; set; }

        public double AszReq { get; set; }

        public double AszReqBar { get; set; }

        public double AsyReq { get; set; }

        public double AsyReqBar { get; set; }

        public double AsReq { get; set; }

        public double AsReqBar { get; set; }

        public double ReinfReq { get; set; }

        public double AswmReq { get; set; }

        public double AswmProv { get; set; }

        public double ShearReinf { get; set; }
    }
}

namespace ModelExchanger.AnalysisDataModel.Results.OneD
{
    using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;

    /// <summary>
    /// The magnitude of a 1D result at a distance X along the member.
    /// </summary>
    public class Section
    {
        public Section()
        {
        }

        /// <summary>
        /// Converts x to metres, so a length of 250 millimetres gives X = 0.25. The magnitude is
        /// kept by reference.
        /// </summary>
        public Section(UnitsNet.Length x, IMagnitude1D magnitude)
        {
            X = x.Meters;
            Magnitude = magnitude;
        }

        /// <summary>
        /// Metres when set through the constructor; the setter accepts any double without a check.
        /// </summary>
        public double X { get; set; }

        public IMagnitude1D Magnitude { get; set; }
    }

    /// <summary>
    /// A result along a 1D member, in sections, in its local coordinate system.
    /// </summary>
    public abstract class Result1DBase : ResultBase
    {
        /// <summary>
        /// Radians when set by the InternalForces1D constructor, so 90 degrees becomes about
        /// 1.5708.
        /// </summary>
        public double LCSRotation { get; set; }

        public CurveLCSType LCSType { get; set; }

        /// <summary>
        /// LcsX, LcsY and LcsZ are metres when set by the constructor. By IsGeneral, they carry
        /// meaning only for LCS types given by a point or a vector.
        /// </summary>
        public double LcsX { get; set; }

        public double LcsY { get; set; }

        public double LcsZ { get; set; }

        /// <summary>
        /// Starts as an empty list so readers can enumerate without a null check, unless a caller
        /// assigns null.
        /// </summary>
        public IReadOnlyList<Section> Sections { get; set; } = new List<Section>();
    }

    public class InternalForces1D : Result1DBase
    {
        public InternalForces1D()
        {
        }

        /// <summary>
        /// The internal forces of a member for a load case or combination, in its local system given by the
        /// member's LCS adjustment.
        /// </summary>
        public InternalForces1D(string memberName, string loadTypeName, ModelExchanger.AnalysisDataModel.Enums.Results.LoadGroup loadGroup, CoordinateSystem coordinateSystem,
            UnitsNet.Angle lcsRotation, CurveLCSType lcsType, UnitsNet.Length lcsX, UnitsNet.Length lcsY, UnitsNet.Length lcsZ, IEnumerable<Section> sections)
        {
            // Name and LoadTypeDescription are not set by this constructor and stay null.
            MemberName = memberName;
            LoadTypeName = loadTypeName;
            LoadGroup = loadGroup;
            CoordinateSystem = coordinateSystem;
            LCSRotation = lcsRotation.Radians;
            LCSType = lcsType;
            LcsX = lcsX.Meters;
            LcsY = lcsY.Meters;
            LcsZ = lcsZ.Meters;
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not reach this result, though the Section objects are shared. A null sequence makes
            // the List constructor throw ArgumentNullException.
            Sections = new List<Section>(sections);
        }
    }

    public class Deformation1D : Result1DBase
    {
    }

    public class ReinforcementDesign1D : Result1DBase
    {
        public ReinforcementValueType ReinforcementType { get; set; }
    }
}
