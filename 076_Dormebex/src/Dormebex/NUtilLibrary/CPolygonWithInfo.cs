namespace Dormebex.NUtilLibrary
{
    /// <summary>
    /// A polygon with its information, the element type of ListCElementPolygons. Nothing reads its members.
    /// </summary>
    public class CPolygonWithInfo
    {
    }
}
