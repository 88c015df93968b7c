/*
 * Keeps this process's self-hosted SignalR servers in a dictionary keyed by full start URL.
 * StartServer builds a context from the URL maker's output with a fixed hub name. Under a lock it
 * either reports an existing entry or has the starter launch a web app and stores the returned
 * pair. StopServer removes an entry and disposes its web app, while IsStarted and
 * ConnectionContext read the stored context.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using DraneNia.AdmToAdm.AdmSignalR.Models.Client;
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Server;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Server.Models;
using GarveNor.CodeContracts;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Server
{
  internal sealed class SignalRServerSelfHost : ISignalRServer
  {
    private readonly ISignalRServerStarter starter;
    private IStartUrlMakerService UrlMaker { get; }

    /// <summary>
    /// Holds one entry per full start URL. Each value holds the running web app and the same
    /// context object that was returned to the caller who started it.
    /// </summary>
    private readonly ConcurrentDictionary<string, SignalRServerSelfHostAppData> servers =
      new ConcurrentDictionary<string, SignalRServerSelfHostAppData>();

    private readonly object serversLock = new object();

    public SignalRServerSelfHost(IStartUrlMakerService urlMaker, ISignalRServerStarter starter)
    {
      this.starter = Guard.IsNotNull(starter, nameof(starter));
      UrlMaker = Guard.IsNotNull(urlMaker, nameof(urlMaker));
    }

    public void Dispose()
    {
      Dispose(true);
    }

    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Each web app is disposed, but the entries stay in the dictionary.
        foreach (KeyValuePair<string, SignalRServerSelfHostAppData> s in servers)
        {
          s.Value.WebApp?.Dispose();
        }
      }
    }

    public void StopServer(string fullStartUrl)
    {
      if (servers.ContainsKey(fullStartUrl))
      {
        SignalRServerSelfHostAppData appData;
        // If a concurrent call already removed the entry, appData comes back null and the dispose
        // is skipped.
        servers.TryRemove(fullStartUrl, out appData);
        appData?.WebApp?.Dispose();
      }
    }

    public SignalRServerConnectionContext StartServer(SignalRServerStartConnectionInfo info)
    {
      SignalRServerConnectionContext context = CreateContext(info);
      // The lock makes the existence check and the start one step, so two callers with the same
      // URL cannot both launch a host on it. StopServer does not take this lock.
      lock (serversLock)
      {
        // A repeated start for a running URL launches nothing. It returns the freshly built
        // context marked started, not the stored one.
        if (servers.ContainsKey(context.Connection.FullStartUrl))
        {
          context.IsStarted = true;
          return context;
        }

        StartSignalRServer(context);
      }

      return context;
    }

    private void StartSignalRServer(SignalRServerConnectionContext context)
    {
      servers.TryAdd(context.Connection.FullStartUrl, starter.StartSignalRServer(context));
    }

    private SignalRServerConnectionContext CreateContext(SignalRServerStartConnectionInfo info)
    {
      SignalRServerConnectionInfo connection = new SignalRServerConnectionInfo(UrlMaker.MakeStartUrl(info));

      connection.HubName = "AdmSignalRSelfHostHub";

      return new SignalRServerConnectionContext(connection)
      {
        StartInfo = Guard.IsNotNull(info, nameof(info)),
        IsStarted = false
      };
    }

    public bool IsStarted(string fullStartUrl)
    {
      if (servers.ContainsKey(fullStartUrl))
      {
        // The flag comes from the stored context, which SignalRServerStarter sets once
        // WebApp.Start has returned.
        return servers[fullStartUrl]?.Connection?.IsStarted ?? false;
      }

      return false;
    }

    public SignalRServerConnectionContext ConnectionContext(string fullStartUrl)
    {
      if (servers.ContainsKey(fullStartUrl))
      {
        return servers[fullStartUrl].Connection;
      }

      return null;
    }
  }
}
