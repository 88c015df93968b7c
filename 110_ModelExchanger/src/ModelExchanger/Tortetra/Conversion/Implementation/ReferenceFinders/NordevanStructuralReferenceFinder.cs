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


      // The optional name takes precedence whenever it is non-null.
      var result = resolver(geomReferenceOptionalName ?? geomReferenceName);

      return result;
    }
  }
}
