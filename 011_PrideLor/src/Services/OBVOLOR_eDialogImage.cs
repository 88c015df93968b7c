namespace PrideLor.Services
{
    /// <summary>
    /// Dialog icons without a WPF dependency; mapped one to one on MessageBoxImage.
    /// </summary>
    public enum OBVOLOR_eDialogImage
    {
        None,
        Asterisk,
        Error,
        Exclamation,
        Hand,
        Information,
        Question,
        Stop,
        Warning
    }
}
