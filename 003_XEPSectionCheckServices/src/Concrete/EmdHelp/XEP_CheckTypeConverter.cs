using System;

namespace XEP_SectionCheckServices.Concrete.EmdHelp
{
  /// <summary>
  /// Maps each check kind to the name used for that check elsewhere; the returned strings must stay
  /// exactly as written for lookups to match.
  /// </summary>
  public static class XEP_CheckTypeConverter
  {
    public static string Convert(XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck sdfCheck)
    {
      switch (sdfCheck)
      {
        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.NoCheckIsSelected:
          // No check selected yields null rather than a name, so callers must handle null.
          return null;

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.ULS_Normal_CKi_NN_MYy_MZz:
          return "CheckCapacityResponse";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.ULS_Normal_CD_inters:
          return "CheckCapacityDiagram";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.ULS_Shear_and_torsion:
          return "CheckShearAndTorsion";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.SLS_crack_width:
          return "CheckCrackWidth";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.SLS_stress_lim:
          return "CheckStressLimitation";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.SLS_deflection:
          return "CheckDeflection";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.Detailing_provisions:
          return "CheckDetailingProvision";

        default:
          // Any check kind added to the enum without a case here fails loudly; the return only
          // satisfies the compiler.
          PrideLor.Exceptions.XEP_Exceptions.Throw<NotImplementedException>(string.Empty);
          return null;
      }
    }
  }
}
