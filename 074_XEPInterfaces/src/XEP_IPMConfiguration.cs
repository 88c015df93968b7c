/*
 * Declares three bool settings for icon size and minimizing behaviour.
 */
namespace XEP_Interfaces
{
    public interface XEP_IPMConfiguration
    {
        bool SmallIcon { get; set; }
        bool Minimalize { get; set; }
        bool MinimalizeToTry { get; set; }
    }
}
