/*
 * Holds a settable indentation level and returns an indentation string for it.
 */
namespace JalteRex.General.Interface
{
    public interface IXEP_EmdIntendationGetter
    {
        int IntendationLevel { get; set; }
        string GetIntendation();
    }
}
