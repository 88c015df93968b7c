/*
 * Declares GeometryModelConversion, an empty class with no members or behaviour.
 */
namespace DataModelConversion
{
    public class GeometryModelConversion
    {
    }
}
