/*
 * Gathers members that mirror other contracts: the event handler and connect methods match the
 * event handler and event connector interfaces, the close matches the WPF context service, and the
 * asynchronous reload matches the WPF loader. Alongside these are flags for export mode, taskbar
 * display and whether the user may close.
 */
using System;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Logs;

namespace DraneNia.Kernel.Common.Contracts.Application.Wpf
{
    /// <summary>
    /// what a WPF window of a tool may ask from the tool's core
    /// </summary>
    public interface IWpfExternal
    {
        bool IsExport { get; }

        bool IsShowInTaskBar { get; }

        bool CanUserClose { get; }

        void UserApplicationClose();

        ApplicationCallBackToken AddApplicationEventChangeHandler(Action<ApplicationPayload> handler, Type payloadType);

        void CallApplicationEvent(ApplicationPayload payLoad);

        string Log(string msg, Category category = Category.Log);

        void Connect(Action<ApplicationPayload> handler, Type type);

        void ConnectResult(Func<ApplicationPayload, ApplicationCallBackResult> handler, Type type);

        bool IsConnected(Type type);

        Task ApplicationReloadAsync();

        void OnApplicationExit();
    }
}
