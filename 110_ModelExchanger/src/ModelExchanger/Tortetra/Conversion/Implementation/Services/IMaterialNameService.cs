/*
 * Contract for converting material names between the two models. It gives the ADM name and the ADM
 * quality from a Nordevan name, and builds a Nordevan name from an ADM name and quality.
 */
using System.Text.RegularExpressions;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Services
{
    public interface IMaterialNameService
    {
        string GetAdmMaterialNameFromNordevanMaterialName(string nordevanMaterialName);

        string GetAdmMaterialQualityFromNordevanMaterialName(string nordevanMaterialName);

        string GetNordevanMaterialNameFromAdmMaterial(string admMaterialName, string admMaterialQuality);
    }
}
