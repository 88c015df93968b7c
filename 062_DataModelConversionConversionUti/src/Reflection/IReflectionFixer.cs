using DataModelConversion.ConversionUtils.Utils;

namespace DataModelConversion.ConversionUtils.Reflection
{
    /// <summary>
    /// Interface to declare the mechanism to use to check and fix the model reflection
    /// </summary>
    public interface IReflectionFixer
    {
        /// <summary>
        /// Do the reflection Fix, if necessary
        /// </summary>
        /// <param name="reflection"></param>
        void FixReflection(ReflectionForType reflection);
    }
}
