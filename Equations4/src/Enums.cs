namespace Equations4
{
    /// <summary>Design codes and section forms named in the data (values like "eEurocode").</summary>
    public enum eFormCodes { Eurocode, EC2_2009, Joints2009, RC_RectangleSection, RcCircularCrossSection0, RcCustomCrossSection, VkCourse, fcSpacingReinf, fcDistributedReinf, fcCode2 }

    /// <summary>Material kinds named in the data without their leading 'e'. No caller names a member yet.</summary>
    public enum eMaterial { }
}
