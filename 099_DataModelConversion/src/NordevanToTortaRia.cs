/*
 * Declares only the public parameterless constructor of the partial NordevanToTortaRia class.
 */
namespace DataModelConversion
{
    public partial class NordevanToTortaRia
    {
        public NordevanToTortaRia()
        { }
    }
}
