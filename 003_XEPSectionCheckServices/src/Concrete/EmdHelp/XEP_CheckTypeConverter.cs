/*
 * Maps each XEP_eSdfCheck value to a fixed check name string.
 */
using System;

namespace XEP_SectionCheckServices.Concrete.EmdHelp
{
  public static class XEP_CheckTypeConverter
  {
    public static string Convert(XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck sdfCheck)
    {
      switch (sdfCheck)
      {
        // eNone has no name and returns null, so callers must handle a null result.
        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.eNone:
          return null;

        // The names are plain literals; changing one changes what every caller receives for that
        // check.
        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.eResponse:
          return "CheckCapacityResponse";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.eDiagram:
          return "CheckCapacityDiagram";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.eShear:
          return "CheckShearAndTorsion";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.eCrack:
          return "CheckCrackWidth";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.eStressLim:
          return "CheckStressLimitation";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.eDeflection:
          return "CheckDeflection";

        case XEP_SectionCheckInterfaces.CheckPreparation.Enums.XEP_eSdfCheck.eDetailingProv:
          return "CheckDetailingProvision";

        // Any value without a case goes to XEP_Exceptions.Throw with NotImplementedException and
        // an empty message; the null return is reached only if that call returns.
        default:
          PrideLor.Exceptions.XEP_Exceptions.Throw<NotImplementedException>(string.Empty);
          return null;
      }
    }
  }
}
