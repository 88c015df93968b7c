/*
 * Extends the easy integrator contract with access to the dependency container, reading and
 * writing the application input, and getting output data once the framework has started or after a
 * context switch. It also switches context to a running process, with or without showing it.
 */
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Contracts.Integration
{
    public interface IProcessIntegratorServiceBase<TSingleton, TInput, TOutput> : IProcessIntegratorServiceEasy<TSingleton, TInput, TOutput>
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
    {
        IInversionOfControlResolver Container { get; }

        void ReadApplicationInput();

        void WriteApplicationInput();

        TOutput WaitConTextSwitch();

        TOutput GetOutputDataFrameworkStarted();

        void SwitchContextRunningProcess();

        void SwitchContextShowRunningProcess();
    }
}
