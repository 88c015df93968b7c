/*
 * Byte-coded choices that describe loads, load cases, load groups and combinations. Each enum is a
 * closed set of codes stored as a byte, and its 0 member is the default value. Several enums reuse
 * member names with different numbers, so values must not be cast from one enum to another without
 * checking both lists.
 */
using System;


namespace WELBENEX.Structure.Loads
{
    //Action type
    public enum ActionType : byte
    {
        Permanent = 0,
        Variable = 1
    }

    //Type of combination
    public enum CombinationType : byte
    {
        /// <summary>
        /// Codes 0–3 are general combination kinds, 4–10 carry EN prefixes, and 11 and 12 are
        /// ABSOLUTE and SRSS. Changing any number changes what a stored byte decodes to.
        /// </summary>
        Envelope_ultimate = 0,
        Envelope_serviceability = 1,
        Linear_ultimate = 2,
        Linear_serviceability = 3,
        EN_ULS_STR = 4,
        EN_Accidental_1 = 5,
        EN_Accidental_2 = 6,
        EN_Seismic = 7,
        EN_SLS_Char = 8,
        EN_SLS_Freq = 9,
        EN_SLS_Quasi = 10,
        ABSOLUTE = 11,
        SRSS = 12
    }

    //Definition of distribution
    public enum Distribution : byte
    {
        Uniform = 0,
        Trapez = 1
    }
    
    //Loadcase direction
    public enum LoadCaseDirection : byte
    {
        /// <summary>
        /// Each axis has a pair, with minus even and plus odd: Z is 0/1, Y is 2/3 and X is 4/5. So
        /// value / 2 gives the axis and value % 2 the sign; for example plusY = 3 gives axis 1 and
        /// sign 1.
        /// </summary>
        minusZ = 0,
        plusZ = 1,
        minusY = 2,
        plusY = 3,
        minusX = 4,
        plusX = 5
    }
    //Definition of coordinate system of the load
    public enum LoadCoordinateSystem : byte
    {
        GCS = 0,
        MemberLCS = 1,
        LoadLCS = 2
    }
    //Load duration
    public enum LoadDuration : byte
    {
        Long = 0,
        Medium = 1,
        Short = 2,
        Instantaneous = 3
    }

    //Type of load group
    public enum LoadGroupType : byte
    {
        Permanent = 0,
        Variable = 1,
        Accidental = 2,
        Seismic = 3
    }

    //Relationship between load cases
    public enum LoadRelation : byte
    {
        Standard = 0,
        Exclusive = 1,
        Together = 2
    }

    //Type of loading
    public enum LoadSpecification : byte
    {
        Standard = 0,
        Temperature = 1
    }

    //Type of load
    public enum LoadType : byte
    {
        SelfWeight = 0,
        Standard = 1,
        PrimaryEffect = 2
    }

    //Type of load for Eurocode
    public enum LoadTypeEC1 : byte
    {
        CatA_Domestic = 0,
        CatB_Offices = 1,
        CatC_Congregation = 2,
        CatD_Shopping = 3,
        CatE_Storage = 4,
        CatF_VehicleLow_30kN = 5,
        CatG_VehicleGreat_30kN = 6,
        CatH_Roofs = 7,
        Snow_load_Finland_Iceland_Norway_Sweden = 8,
        Snow_load_Hgreat_1000masl = 9,
        Snow_load_Hlow_1000masl = 10,
        Wind = 11,
        Temperature = 12
    }

    //Load location
    public enum Location : byte
    {
        Length = 0,
        Projection = 1
    }

    //Moment load direction
    public enum MomentDirection : byte
    {
        Mx = 0,
        My = 1,
        Mz = 2
    }

    //Rotation load direction
    public enum RotationDirection : byte
    {
        /// <summary>
        /// Same 0–2 order as MomentDirection, so Rx, Ry and Rz match Mx, My and Mz by value.
        /// </summary>
        Rx = 0,
        Ry = 1,
        Rz = 2
    }

    //Point load action type
    public enum SelectType : byte
    {
        Auto = 0,
        Select = 1
    }

    //Surface load distribution
    public enum SurfaceDistribution : byte
    {
        Uniform = 0,
        DirX = 1,
        DirY = 2,
        ThreePoints = 3
    }

    //Line thermal distribution
    public enum ThermalDistribution : byte
    {
        Constant = 0,
        Linear = 1
    }

    //Surface thermal distribution
    public enum ThermalDistributionSurface : byte
    {
        Constant = 0,
        Variable = 1
    }
    
    //Load validity direction
    public enum Validity : byte
    {
        All = 0,
        /// <summary>
        /// Numbering differs from LoadCaseDirection: minusZ is 1 here but 0 there, and 0 here means
        /// All. A cast between the two enums therefore changes the meaning.
        /// </summary>
        minusZ = 1,
        plusZ = 2,
        fromTo = 3,
        zeroZ = 4,
        minusZIncludeZero = 5,
        plusZIncludeZero = 6
    }
}
