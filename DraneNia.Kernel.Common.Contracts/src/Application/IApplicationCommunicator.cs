/*
 * Declares an application's communication: an asynchronous start, setting its view state, and a
 * message call taking one string.
 */
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Contracts.Application
{
    public interface IApplicationCommunicator
    {
        Task StartAsync();

        void SetApplicationViewState(ApplicationViewState viewState);

        void UserCallMsg(string msg);
    }
}
