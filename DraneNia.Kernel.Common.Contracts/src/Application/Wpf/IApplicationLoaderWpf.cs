/*
 * Declares signalling framework readiness and reloading the application, in synchronous and
 * asynchronous forms.
 */
using System.Threading.Tasks;

namespace DraneNia.Kernel.Common.Contracts.Application.Wpf
{
    public interface IApplicationLoaderWpf
    {
        void WriteFrameWorkReady();

        Task ApplicationReloadAsync();

        void ApplicationReload();
    }
}
