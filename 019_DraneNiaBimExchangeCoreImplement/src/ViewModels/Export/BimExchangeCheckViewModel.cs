/*
 * Pairs a name with a result type, and neither can change after construction; the check option
 * groups use it as their item type.
 */
namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    public class BimExchangeCheckViewModel
    {
        public BimExchangeCheckViewModel(string name, Kernel.ModelExchangerExtension.Models.Results.ResultType resultType)
        {            
            // Name is set to the value the guard returns, after the guard checks it for null or
            // whitespace.
            this.Name = GarveNor.CodeContracts.Guard.IsNotNullOrWhiteSpace(name, nameof(name));
            this.ResultType = resultType;
        }

        public string Name { get; }
        public Kernel.ModelExchangerExtension.Models.Results.ResultType ResultType { get; }
    }
}
