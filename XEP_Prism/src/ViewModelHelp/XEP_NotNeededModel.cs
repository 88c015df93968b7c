namespace XEP_Prism.ViewModelHelp
{
    /// <summary>
    /// The model of a collection item view model that shows no model of its own.
    /// </summary>
    public class XEP_NotNeededModel
    {
    }
}
