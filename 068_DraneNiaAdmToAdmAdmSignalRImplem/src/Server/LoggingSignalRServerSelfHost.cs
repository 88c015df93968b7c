/*
 * Wraps another ISignalRServer, writes Info-level log lines around each call, then passes the call
 * on unchanged and returns its result. StartServer logs the requested start URL and port before it
 * delegates. Afterwards it logs the full URL, the hub name and the started flag. StopServer,
 * IsStarted and ConnectionContext log their name and URL before delegating, and Dispose passes
 * straight through without logging.
 */
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Server;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;
using GarveNor.CodeContracts;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Server
{
  internal sealed class LoggingSignalRServerSelfHost : ISignalRServer
  {
    private readonly ISignalRServer decoratee;
    private readonly ILoggerFacadeEasy logger;

    public LoggingSignalRServerSelfHost(ISignalRServer decoratee, IResolver<ILoggerFacadeEasy> logger)
    {
      // The resolver is asked for a logger once, at construction. The log name is then set on that
      // one instance, so every line this decorator writes carries it.
      this.logger = Guard.IsNotNull(logger.Resolve(), nameof(logger));
      this.logger.LogName = "SignalRServerSelfHost";
      this.decoratee = Guard.IsNotNull(decoratee, nameof(decoratee));
    }

    public SignalRServerConnectionContext StartServer(SignalRServerStartConnectionInfo info)
    {
      logger.Log("StartServer", Category.Info);
      logger.Log(info == null ? "ConnectionInfo is null" : $"ConnectionInfo params StartUrl:{info.StartUrl}| Port:{info.Port}", Category.Info);

      SignalRServerConnectionContext result = decoratee.StartServer(info);

      // Null-conditional reads stop the logging from throwing when the wrapped server returns no
      // context or no connection. A missing started flag is logged as false.
      logger.Log($"Server is running on FullStartUrl:{result?.Connection?.FullStartUrl} | HubName:{result?.Connection?.HubName}", Category.Info);
      logger.Log($"Server started:{result?.IsStarted ?? false}", Category.Info);
      return result;
    }

    public void StopServer(string fullStartUrl)
    {
      logger.Log("StopServer", Category.Info);
      logger.Log($"fullStartUrl:{fullStartUrl}", Category.Info);
      decoratee.StopServer(fullStartUrl);
    }

    public bool IsStarted(string fullStartUrl)
    {
      logger.Log("IsStarted", Category.Info);
      logger.Log($"fullStartUrl:{fullStartUrl}", Category.Info);

      // Only the call and its URL are logged here; the returned flag is not.
      bool isStarted = decoratee.IsStarted(fullStartUrl);
      return isStarted;
    }

    public SignalRServerConnectionContext ConnectionContext(string fullStartUrl)
    {
      logger.Log("ConnectionContext", Category.Info);
      logger.Log($"fullStartUrl:{fullStartUrl}", Category.Info);
      return decoratee.ConnectionContext(fullStartUrl);
    }

    public void Dispose()
    {
      decoratee?.Dispose();
    }
  }
}
