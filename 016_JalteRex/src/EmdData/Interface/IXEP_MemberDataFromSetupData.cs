/*
 * Declares per-member settings as read-write properties. These cover two angle doubles, int method
 * and type selectors, deflection limits, and curvature factors held as an int selector plus a
 * double value for each axis. There are also second-order options where creep and shrinkage each
 * have an int type selector beside a user-supplied double, concrete ages, and a few bool flags.
 * IntDiagramMethod and IncreaseLimitStressByTransReinf repeat members of IXEP_EmdSetupData.
 */
namespace JalteRex.EmdData.Interface
{
    public interface IXEP_MemberDataFromSetupData:IXEP_EmdElemConvertor
    {
        double Theta { get; set; }
        double AngleOfCompressionStrut { get; set; }
        int Method { get; set; }//Method 1/Method 2
        int TypeStrengthForCrackingForces { get; set; }
        int MaxTotalDeflection1D { get; set; }
        int MaxAdditionalDeflection1D { get; set; }
        //5.5.3 Internal force diagram
        int IntDiagramMethod { get; set; }
        //9.8.4 Coefficient of the structure ksi
        double RelativeHumidity { get; set; }
        int CurvatureFactorCAroundYAxis { get; set; }
        int CurvatureFactorCAroundZAxis { get; set; }
        double CurvatureFactorCAroundYAxisValue { get; set; }
        double CurvatureFactorCAroundZAxisValue { get; set; }
        //9.8.8 Consideration of second order effects
        bool IsolatedMember { get; set; }
        bool GeometricImperfectionULS { get; set; }
        bool GeometricImperfectionSLS { get; set; }
        bool BoolMinimumEccentricity { get; set; }
        int MethodOfAnalysis2ndOrderEffect { get; set; }
        int TypeInputOfCreepCoefficient { get; set; }//EC2/User defined
        double UserCreepCoefficient { get; set; }
        double AgeOfConcreteAtLoading { get; set; }
        double AgeOfConcreteAtTheMomentConsidered { get; set; }
        int TypeShrinkageStrain { get; set; }//EC2/User defined
        double ConcreteAgeDrying { get; set; }
        double UserShrinkageStrain { get; set; }
        double CminDur { get; set; }
        //6.2 Camber
        int TensileStrength { get; set; }//6.2 Camber
        bool IncreaseLimitStressByTransReinf { get; set; }
    }
}
