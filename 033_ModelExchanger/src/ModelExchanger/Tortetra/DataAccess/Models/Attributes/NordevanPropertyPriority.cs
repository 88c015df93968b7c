/*
 * Two priorities: Zero equals Normal (0) and AfterSetters equals Low (1).
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Attributes
{
    public enum NordevanPropertyPriority
    {
        Normal,
        Low,
        Zero = Normal,
        AfterSetters = Low
    }
}
