/*
 * Named list type for CPolygonWithInfo values, adding no behavior to List.
 */
using System.Collections.Generic;

namespace Dormebex.Functions
{
  [System.Reflection.DefaultMember("Item")]
  public class ListCElementPolygons : List<Dormebex.NUtilLibrary.CPolygonWithInfo>
  {
    public ListCElementPolygons()
    {
    }
  }
}
