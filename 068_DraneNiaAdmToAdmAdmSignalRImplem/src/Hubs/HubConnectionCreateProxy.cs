/*
 * Builds and owns started SignalR client connections. HubConnectionMaker gets a context from the
 * injected resolver and fills its ActualContext from the connection info. It then drives the
 * context's HubConnectionWrapper through a fixed chain: create the connection from the start URL,
 * create the named hub proxy, let the caller register handlers on that proxy, and start. The
 * wrapper holds the connection and proxy as shared state, and each step checks that the earlier
 * ones ran. Disposing the context disposes the wrapper, which in turn disposes the underlying
 * connection.
 */
using System;
using JetBrains.Annotations;
using Microsoft.AspNet.SignalR.Client;
using DraneNia.AdmToAdm.AdmSignalR.Models.Client;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Ioc;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Hubs
{
	/// <summary>
	/// Pairs one wrapper with the client-side data about the connection it serves, so both are
	/// released together.
	/// </summary>
	internal sealed class HubConnectionContext : IHubConnectionContext, IDisposable
	{
        #region Construction

        public HubConnectionContext([NotNull] IHubConnectionWrapper hubConnectionWrapper)
		{
			this.HubConnectionWrapper = Guard.IsNotNull(hubConnectionWrapper, nameof(hubConnectionWrapper));
		}
        #endregion

        #region Properties

        public IHubConnectionWrapper HubConnectionWrapper
		{
			get;
			private set;
		}

		public SignalRClientConnectionContext ActualContext
		{
			get;
			set;
		}
        #endregion

        #region Methods

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Only the disposing path releases anything; the finalizer path touches no other object,
		/// since that object may already have been finalized.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.HubConnectionWrapper?.Dispose();
				this.HubConnectionWrapper = null;

				this.ActualContext = null;
			}
		}

		~HubConnectionContext()
		{
			this.Dispose(false);
		}
        #endregion
    }

	internal sealed class HubConnectionMaker : IHubConnectionMaker
	{
        #region Fields

        private readonly IResolver<IHubConnectionContext> connectionResolver;
        #endregion

        #region Construction

        public HubConnectionMaker([NotNull] IResolver<IHubConnectionContext> connectionResolver)
		{
			this.connectionResolver = Guard.IsNotNull(connectionResolver, nameof(connectionResolver));
		}
        #endregion

        #region Methods

        /// <summary>
        /// Both arguments are checked before the resolver is called, so a null argument fails
        /// before any context or connection is made. If starting throws, the exception propagates
        /// and no context is returned.
        /// </summary>
        public IHubConnectionContext MakeConnection(SignalRClientConnectionInfo info, Action<IHubProxy> proxyRegistration)
		{
			Guard.IsNotNull(proxyRegistration, nameof(proxyRegistration));
			Guard.IsNotNull(info, nameof(info));

            var connectionContext = CreateContext(info);

            CreateHub(proxyRegistration, connectionContext);

            return connectionContext;		
        }

        #region Creation
        private IHubConnectionContext CreateContext(SignalRClientConnectionInfo info)
        {
	        // The resolver decides whether this is a new instance; its ActualContext is
	        // overwritten either way.
	        IHubConnectionContext signalRClientConnectionContext = this.connectionResolver.Resolve();

            signalRClientConnectionContext.ActualContext = new SignalRClientConnectionContext()
            {
	            ServerConnection = info.ServerConnection,
	            IsStarted = false,
	            ClientName = info.ClientName
            };

            return signalRClientConnectionContext;
        }

        private static void CreateHub(Action<IHubProxy> proxyRegistration, IHubConnectionContext hubConnectionData)
        {
	        // Reset first so the flag reads false while the chain runs or if it throws.
	        hubConnectionData.ActualContext.IsStarted = false;

	        // The order is required: each wrapper step guards on the one before it, and the
	        // SignalR client rejects new hub proxies once a connection has started, so handlers
	        // must be registered before Start.
	        hubConnectionData.HubConnectionWrapper
		        .CreateHubConnection(hubConnectionData.ActualContext.ServerConnection.FullStartUrl)
		        .CreateHubProxy(hubConnectionData.ActualContext.ServerConnection.HubName)
		        .ProxiRegistration(proxyRegistration)
		        .Start();
		        
	        // Reads the real state back from the wrapper instead of assuming that Start succeeded.
	        hubConnectionData.ActualContext.IsStarted = hubConnectionData.HubConnectionWrapper.IsStarted();
        }
        #endregion
        #endregion
    }

	internal sealed class HubConnectionWrapper : IHubConnectionWrapper, IDisposable
	{
		#region Fields 

		private HubConnection hubConnection;
        private IHubProxy hubProxy;
        #endregion
        #region Construction

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.hubConnection?.Dispose();

				this.hubConnection = null;
				this.hubProxy = null;
			}
		}

		~HubConnectionWrapper()
		{
			this.Dispose(false);
		}
        #endregion

        #region Methods

        /// <summary>
        /// Replaces the stored connection; hubProxy keeps its old value until CreateHubProxy runs.
        /// </summary>
        public IHubConnectionWrapper CreateHubConnection(string fullStartUrl)
		{
			Guard.IsNotNullOrWhiteSpace(fullStartUrl, nameof(fullStartUrl));

			this.hubConnection = new HubConnection(fullStartUrl);

			return this;
		}

		public IHubConnectionWrapper CreateHubProxy(string hubName)
		{
			Guard.IsNotNullOrWhiteSpace(hubName, nameof(hubName));
			Guard.IsNotNull(this.hubConnection, "Hub connection is not craeted !");
			
			this.hubProxy = this.hubConnection.CreateHubProxy(hubName);

			return this;
		}

		public IHubConnectionWrapper ProxiRegistration(Action<IHubProxy> proxyRegistration)
		{
			Guard.IsNotNull(this.hubConnection, "Hub connection is not craeted !");
			Guard.IsNotNull(this.hubProxy, "HubProxy is not craeted !");
			Guard.IsNotNull(proxyRegistration, nameof(proxyRegistration));

			proxyRegistration?.Invoke(this.hubProxy);

			return this;
		}

		/// <summary>
		/// Does nothing when already connected or when no proxy exists, so a repeated call is
		/// harmless. Otherwise it blocks until the start task finishes, and a failed start surfaces
		/// from Wait as an AggregateException.
		/// </summary>
		public void Start()
		{
			if (this.IsConnected())
			{
				return;
			}

			if (this.hubProxy == null)
			{
				return;
			}

			this.hubConnection.Start().Wait();
		}
		
		public bool IsStarted()
		{
			return this.IsConnected() && this.hubProxy != null;
		}

		/// <summary>
		/// Returns null unless the connection is in the Connected state, even when a proxy has been
		/// created.
		/// </summary>
		public IHubProxy GetHubProxy()
		{
			if (!this.IsConnected())
			{
				return null;
			}

			return this.hubProxy;
		}
        #endregion

        #region Tests

        private bool IsConnected()
		{
			// Reads the field once so the null check and the State read see the same instance even
			// if Dispose clears the field in between.
			var connection = this.hubConnection;
			if (connection == null)
			{
				return false;
			}

			return connection.State == ConnectionState.Connected;
		}
		#endregion
	}
}
