namespace XEP_Prism.ViewModelHelp
{
    /// <summary>
    /// Key of the application property under which a view model's start-up failure is kept.
    /// </summary>
    public static class OBVOLOR_ExceptionConstant
    {
        public const string AplicationStartException = "AplicationStartException";
    }
}
