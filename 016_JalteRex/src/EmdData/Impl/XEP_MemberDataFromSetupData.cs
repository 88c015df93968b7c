/*
 * A plain holder for member settings taken from the setup data, exposed as read-write properties
 * with no logic of their own. The element conversion and structure check required by its interface
 * all throw NotSupportedException, so instances are filled only through the setters.
 */
namespace JalteRex.EmdData.Impl
{
    using Inputs;
    using Interface;
    using Infrastructure;
    using General.Interface;
    using ResTrans = ResTrans.Resources;
    using EmdElemCheckers.Interface;

    /// <summary>
    /// With no constructor, numeric properties start at 0 and boolean properties at false until a
    /// caller sets them.
    /// </summary>
    class XEP_MemberDataFromSetupData : IXEP_MemberDataFromSetupData
    {
        #region IXEP_MemberDataFromSetupData

        public double Theta { get; set; }
        public double AngleOfCompressionStrut { get; set; }

        public int Method { get; set; }
        public int TypeStrengthForCrackingForces { get; set; }
        public int MaxTotalDeflection1D { get; set; }
        public int MaxAdditionalDeflection1D { get; set; }
        public int IntDiagramMethod { get; set; }

        public double RelativeHumidity { get; set; }
        /// <summary>
        /// Each curvature factor, around Y and around Z, is kept as an int property next to a
        /// separate double value property; this class does not relate the two.
        /// </summary>
        public int CurvatureFactorCAroundYAxis { get; set; }
        public int CurvatureFactorCAroundZAxis { get; set; }
        public double CurvatureFactorCAroundYAxisValue { get; set; }
        public double CurvatureFactorCAroundZAxisValue { get; set; }
        public bool IsolatedMember { get; set; }
        public bool GeometricImperfectionULS { get; set; }
        public bool GeometricImperfectionSLS { get; set; }
        public bool BoolMinimumEccentricity { get; set; }
        public int MethodOfAnalysis2ndOrderEffect { get; set; }
        public int TypeInputOfCreepCoefficient { get; set; }
        public double UserCreepCoefficient { get; set; }
        public double AgeOfConcreteAtLoading { get; set; }
        public double AgeOfConcreteAtTheMomentConsidered { get; set; }
        public int TypeShrinkageStrain { get; set; }
        public double ConcreteAgeDrying { get; set; }
        public double UserShrinkageStrain { get; set; }

        public int TensileStrength { get; set; }

        public bool IncreaseLimitStressByTransReinf { get; set; }
        public double CminDur { get; set; }

        #endregion
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public void CreateFromEmdElement(JalteRex.General.Interface.IXEP_EmdElement elem)
        {
            // The element argument is ignored; the exception carries the resource text
            // NOT_SUPPORTED_EXCEPTION.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        /// <summary>
        /// Like the other two methods, this throws before using elem or emdFileName, so no checker
        /// is created.
        /// </summary>
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }
}
