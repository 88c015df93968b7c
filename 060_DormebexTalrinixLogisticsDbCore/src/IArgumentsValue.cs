/*
 * Providers that look up argument values by name and build names from them.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public interface IPatternNameProvider
	{
		string GetName(IArgumentsValueProvider valueProvider);
	}

	public interface IArgumentsValueProvider 
	{
		object GetArgumentValue(string argumentName);
	}
}
