using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Integration;

namespace DraneNia.Kernel.Common.Implementation.Application
{
    /// <summary>
    /// check condition until present
    /// </summary>
    public class UntilConditionWorker : IUntilConditionWorker
    {
    }
}
