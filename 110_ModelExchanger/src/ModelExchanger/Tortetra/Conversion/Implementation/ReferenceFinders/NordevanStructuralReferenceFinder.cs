using GarveNor;
using System;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ReferenceFinders
{
  public class NordevanStructuralReferenceFinder
  {
    public TNeededReference FindReference<TNeededReference>(string geomReferenceName, string geomReferenceOptionalName, Func<string, TNeededReference> resolver) where TNeededReference : class , IHasName
    {
      // This returns null when both names are null or there is no resolver.
      if (geomReferenceName == null && geomReferenceOptionalName == null || resolver == null)
      {
        return null;
      }


      // The optional name is tried first whenever it is non-null; the primary name is tried if it does not resolve.
      var result = geomReferenceOptionalName != null ? resolver(geomReferenceOptionalName) : null;
      if (result == null && geomReferenceName != null)
      {
        result = resolver(geomReferenceName);
      }

      return result;
    }
  }
}
