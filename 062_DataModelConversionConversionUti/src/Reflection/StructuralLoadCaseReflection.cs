/*
 * Removes the LoadType property from a type's reflection data, doing nothing for null.
 */
using DataModelConversion.ConversionUtils.Utils;

namespace DataModelConversion.ConversionUtils.Reflection
{
	public class StructuralLoadCaseReflection : IReflectionFixer
	{
		public void FixReflection(ReflectionForType reflection)
		{
			reflection?.RemovePropertyInfo("LoadType");
		}
	}
}
