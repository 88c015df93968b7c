namespace XEP_Prism.Interfaces.UserControlHelp
{
    /// <summary>
    /// A view that is created on first use.
    /// </summary>
    public interface IXEP_ViewProxy
    {
        object View { get; }
    }

    public interface IXEP_ViewProxy<out T> : IXEP_ViewProxy
    {
    }
}
