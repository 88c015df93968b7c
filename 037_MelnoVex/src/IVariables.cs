namespace MelnoVex
{
    /// <summary>
    /// Deze interface geeft aan of het item de varaibelen bevat
    /// </summary>
    public interface IVariables
    {
        /// <summary>
        /// Looks up one calculated quantity by its key and returns it as a DependentValue;
        /// VariableHtml returns the same key in its HTML form.
        /// </summary>
        DependentValue Variable(EnumVariable key);

        DependentValueHtml VariableHtml(EnumVariable key);

        /// <summary>
        /// The unit settings used when the variables are presented.
        /// </summary>
        IxveTix.Units Units{ get; }
    }
}
