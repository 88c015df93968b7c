using JalteRex.General.Interface;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents a class for an attribute with given name and value
    /// </summary>
    public interface IXEP_EmdNameValueData
    {
        /// <summary>
        /// Creates the EMD atrribute from the instance
        /// </summary>
        /// <returns>The instance EMD atrribute</returns>
        IXEP_EmdAttribute CreateAttribute();

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        string Value { get; set; }
    }
}
