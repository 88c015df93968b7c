/*
 * Runs an external connector process and relays traffic between it and the callers of this
 * service. Initialize, on its first call, makes a session directory under the configured temp
 * folder and derives the communicator folders from it. It then wires up two communicators and
 * starts the connector. Commands from the older communicator go into one queue, read with
 * HasPendingRequests/TryDequeue and answered with Execute. Messages from the newer communicator go
 * into a second queue, read with HasPendingMessages/GetNextMessage and answered with SendResponse.
 * Except Dispose and the file check in StartExternalApp(string), all of these need Initialize to
 * have run first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using GarveNor.Events;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.EndPoint;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.Communication;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;
using static GarveNor.CodeContracts.Guard;

namespace DraneNia.ThirdParty.Business.Implementation.Services.EndPoint
{
	/// <summary>
	///     Third party connector.
	/// </summary>
	internal sealed class JalvaVexThirdPartyService : IJalvaVexThirdPartyService
	{
		/// <summary>
		/// Commands pushed by the older communicator's callback and drained by TryDequeue; a
		/// concurrent queue lets the callback enqueue while callers dequeue.
		/// </summary>
		private readonly ConcurrentQueue<ApiEndPointCommand> fifo;
		private readonly IJsonService jsonService;
		private readonly IThirdPartyConnectorStarter starter;
		private readonly IProcessService processService;
		private readonly IObsoleteCommunicatorForJalvaVexWithConnector obsoleteJalvaVexCommunicatorWithConnector;
		private readonly IJalvaVexApiCommunicator communicatorForJalvaVexWithConnector;
		private readonly IEndPointPathMaker pathMaker;
		/// <summary>
		/// Messages raised by the newer communicator's MessageReceived event and drained by
		/// GetNextMessage.
		/// </summary>
		private readonly ConcurrentQueue<IApiMessage> pendingMessages;
		private readonly IEventService eventService;
		private readonly IMarkerFileService markerFileService;
		private readonly IFileService fileService;
		/// <summary>
		/// Maps an executable path to the id it was first registered with, so repeated launches of
		/// the same executable share one id.
		/// </summary>
		private readonly IDictionary<string, Guid> thirdParties;
		private bool disposed;
		/// <summary>
		/// Set only after a first Initialize gets through setup; together with sessionDirectory it
		/// gates every guarded call.
		/// </summary>
		private bool isInitialized;
		private DirectoryInfo sessionDirectory;
		private Process thirdPartyConnectorProcess;
		private ApiCommunicatorSettings apiCommunicatorSettings;
		private JalvaVexThirdPartyServiceSettings settings;

		/// <summary>
		///     Gets the third party connector process.
		/// </summary>
		public Process ThirdPartyConnectorProcess => thirdPartyConnectorProcess;

		public JalvaVexThirdPartyService(IObsoleteCommunicatorForJalvaVexWithConnector obsoleteJalvaVexCommunicatorWithConnector, IJalvaVexApiCommunicator communicatorForJalvaVexWithConnector, IEndPointPathMaker pathMaker, IThirdPartyConnectorStarter starter, IProcessService processService, IEventService eventService, IJsonService jsonService, IMarkerFileService markerFileService, IFileService fileService)
		{
			this.obsoleteJalvaVexCommunicatorWithConnector = obsoleteJalvaVexCommunicatorWithConnector;
			this.communicatorForJalvaVexWithConnector = communicatorForJalvaVexWithConnector;
			this.pathMaker = pathMaker;
			this.starter = starter;
			this.processService = processService;
			// Only the event service is null-checked here; the other dependencies are stored as
			// given.
			this.eventService = eventService.IsNotNull(nameof(eventService));
			this.jsonService = jsonService;
			this.markerFileService = markerFileService;

			fifo = new ConcurrentQueue<ApiEndPointCommand>();
			pendingMessages = new ConcurrentQueue<IApiMessage>();
			thirdParties = new ConcurrentDictionary<string, Guid>();
			this.fileService = fileService;
		}

		/// <summary>
		///     Releasing or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			eventService.Trace();
			// Repeated Dispose calls return here, so communicators are disposed and the process is
			// killed at most once.
			if (disposed)
			{
				return;
			}

			eventService.Debug("Going to dispose IApiCommunicator<ApiEndPointCommand, ApiEndPointResponse>, which is part of the SDK");
			// Handlers are detached before each communicator is disposed, so neither one calls
			// back into this instance afterwards.
			obsoleteJalvaVexCommunicatorWithConnector.OnThirdPartyConnectorReady -= OnThirdPartyConnectorReady;
			obsoleteJalvaVexCommunicatorWithConnector.Dispose();

			communicatorForJalvaVexWithConnector.MessageReceived -= OnMessageReceivedFromConnector;
			communicatorForJalvaVexWithConnector.Dispose();

			eventService.Debug("Going to kill Third Party Connector process");
			processService.Kill(thirdPartyConnectorProcess);

			disposed = true;
		}

		/// <summary>
		///     Initializes <see cref="JalvaVexThirdPartyService" /> and returns <see cref="JalvaVexThirdPartyServiceExecutionContext" />.
		/// </summary>
		public JalvaVexThirdPartyServiceExecutionContext Initialize(JalvaVexThirdPartyServiceSettings settings)
		{
			eventService.Trace("Initializing JalvaVexThirdPartyService");
			
			// Only the first successful call stores settings, makes the session and starts the
			// connector; later calls keep the original settings and process whatever they pass in.
			if (this.settings == null || !isInitialized)
			{
				eventService.Debug("No context yet, using provided context and going to initialize communicator and start connector.");
				this.settings = settings;
				InitJalvaVexCommunicatorWithConnector();
				thirdPartyConnectorProcess = StartConnector();
			}

			// If setup above throws, this line is not reached and the next Initialize call retries
			// the whole setup.
			isInitialized = true;

			// On the first call the stored and passed settings are the same object, so only the
			// process state can trigger this; e.g. first call with temp folder A, a later one with
			// B returns IsRecreationNeeded true but does not restart anything.
			if (this.settings.TempFolderFullPath != settings.TempFolderFullPath ||
				this.settings.ThirdPartyConnectorDllFullPath != settings.ThirdPartyConnectorDllFullPath ||
				!processService.IsProcessExecuting(thirdPartyConnectorProcess))
			{
				eventService.Warn("Temp folder or third party connector dll folder(s) differ from initial context, or the connector is not running. Recreation of context is needed.");
				return new JalvaVexThirdPartyServiceExecutionContext(apiCommunicatorSettings, this.settings, true);
			}

			return new JalvaVexThirdPartyServiceExecutionContext(apiCommunicatorSettings, this.settings, false);
		}

		/// <summary>
		/// Must run before StartConnector, which needs the apiCommunicatorSettings set here.
		/// </summary>
		private void InitJalvaVexCommunicatorWithConnector()
		{
			if (settings == null)
			{
				eventService.Error("JalvaVexThirdPartyServiceSettings settings is NULL");
				throw new InvalidOperationException("InitJalvaVexCommunicatorWithConnector failed: JalvaVexThirdPartyService is not properly initialized.");
			}

		    // Each session gets a fresh directory named by a new GUID in "N" format (32 hex
		    // digits, no hyphens).
		    sessionDirectory = pathMaker.CreateSessionDirectory(settings?.TempFolderFullPath ?? string.Empty, Guid.NewGuid().ToString("N"));
			apiCommunicatorSettings = pathMaker.CreateApiCommunicatorSettings(sessionDirectory);
			eventService.Info(Environment.NewLine +
				"\tSession folder:\t" + sessionDirectory.FullName + Environment.NewLine +
				"\tRead folder:\t" + apiCommunicatorSettings.ReadFolder + Environment.NewLine +
				"\tWrite folder:\t" + apiCommunicatorSettings.WriteFolder + Environment.NewLine +
				"\tTemp folder:\t" + apiCommunicatorSettings.TempFolder);

			// The ready handler is attached before Init, whereas the newer communicator below is
			// initialized first and subscribed afterwards.
			obsoleteJalvaVexCommunicatorWithConnector.OnThirdPartyConnectorReady += OnThirdPartyConnectorReady;
			obsoleteJalvaVexCommunicatorWithConnector.Init(apiCommunicatorSettings, OnConnectorNewCommand);

			communicatorForJalvaVexWithConnector.Initialize(apiCommunicatorSettings);
			communicatorForJalvaVexWithConnector.MessageReceived += OnMessageReceivedFromConnector;
		}

		/// <summary>
		/// When the connector signals readiness, a marker file is written into this session's
		/// directory.
		/// </summary>
		private void OnThirdPartyConnectorReady(object Sender, EventArgs args)
		{
			markerFileService.CreateMarkerFile(sessionDirectory.FullName);
		}

		private Process StartConnector()
		{
			if (apiCommunicatorSettings == null || settings == null)
			{
				eventService.Error("api config or settings was null. Cannot start connector.");
				throw new InvalidOperationException("StartConnector failed: JalvaVexThirdPartyService is not properly initialized.");
			}

			// Uses the two-argument Start overload, which launches the connector with a hidden
			// window.
			return starter.Start(apiCommunicatorSettings, settings.ThirdPartyConnectorDllFullPath);
		}

		private void CheckThatServiceIsInitialized()
		{
			// Both conditions are needed: sessionDirectory is set partway through setup and
			// isInitialized only after it, so a half-finished Initialize still fails here.
			IsTrue<InvalidOperationException>(sessionDirectory != null && isInitialized, "JalvaVexThirdPartyService method: Initialize has to be called in advance !");
		}

		/// <summary>
		///     Start external third party application.
		/// </summary>
		/// <param name="externalAppConfigurationJsonFile">Path to JSON file containing <see cref="ExternalAppConfig" />.</param>
		public bool StartExternalApp(string externalAppConfigurationJsonFile)
		{
			// This existence check and the JSON read run before the initialization check in the
			// overload below, so a missing file returns false even on an uninitialized service.
			if (!fileService.Exists(externalAppConfigurationJsonFile))
			{
				eventService.Error("Unable to start third party application. File not found: '" + externalAppConfigurationJsonFile + "'");
				return false;
			}

			ExternalAppConfig config = jsonService.ReadJson<ExternalAppConfig>(externalAppConfigurationJsonFile);
			return StartExternalApp(config);
		}

		/// <summary>
		///     Start external third party application.
		/// </summary>
		public bool StartExternalApp(ExternalAppConfig config)
		{
			eventService.Trace();
			CheckThatServiceIsInitialized();

			if (!fileService.Exists(config.ExeFullPath))
			{
				eventService.Error("Unable to start third party application. File not found: '" + config.ExeFullPath + "'");
				return false;
			}

			// An executable already registered keeps its stored id, and config.ThirdPartyId is
			// then ignored.
			Guid thirdPartyId = RegisterThirdPartyApplication(config.ThirdPartyId, config.ExeFullPath);
			var thirdPartyInput = new ThirdPartyCommunicatorInput(
				thirdPartyId,
				config.ExeFullPath,
				config.ThirdPartyName,
				pathMaker.CreateRootWorkingDirectoryForThirdPartyApplication(sessionDirectory ?? new DirectoryInfo(Environment.CurrentDirectory), config.ThirdPartyName))
			{
				AdditionalCommandLineParams = config.AdditionalCommandLineParams
			};

			// The launch request goes to the connector through the older channel; true means it
			// was handed over, not that the application is running.
			Execute(new ApiEndPointResponse(thirdPartyId, thirdPartyInput));
			return true;
		}

		private Guid RegisterThirdPartyApplication(Guid? id, string executable)
		{
			// Example: the first call for "a.exe" with a null id stores new GUID G; a later call
			// for "a.exe" with id X returns G.
			Guid result = id ?? Guid.NewGuid();

			if (!thirdParties.ContainsKey(executable))
			{
				eventService.Debug($"Third party ({executable}) not yet known, adding to list of third parties with id {result}.");
				thirdParties.Add(executable, result);
			}
			else
			{
				result = thirdParties[executable];
				eventService.Debug($"Third party ({executable}) is known with id {result}");
			}

			return result;
		}

		/// <summary>
		/// Callback given to the older communicator's Init; the cast used for logging throws
		/// InvalidCastException if Identification is not an ApiCommandIdentificationBase.
		/// </summary>
		private void OnConnectorNewCommand(ApiEndPointCommand command)
		{
			eventService.Trace("Received new command from connector");
			CheckThatServiceIsInitialized();

			eventService.Info($"New command received ({((ApiCommandIdentificationBase) command.Api.Identification).Id}) from third party ({command.ThirdPartyId}). Adding it to queue");
			fifo.Enqueue(command);
		}

		/// <summary>
		///     Checks if there are pending requests from Tortetra Engineer.
		///     <para>MUST be called before <see cref="TryDequeue" /> is called.</para>
		/// </summary>
		/// <returns><c>True</c> if a request is available from Tortetra Engineer, <c>false</c> otherwise.</returns>
		[Obsolete("Will be replaced by HasPendingMessages() when the old command infrastructure has been replaced with the new one completely")]
		public bool HasPendingRequests()
		{
			CheckThatServiceIsInitialized();
			// A snapshot only: the callback may add items right after this returns.
			return !fifo.IsEmpty;
		}

		/// <summary>
		///     Dequeues first command in FIFO.
		///     <para>MUST be called after <see cref="HasPendingRequests" /> is called.</para>
		/// </summary>
		/// <returns>First command in the FIFO.</returns>
		[Obsolete("Will be replaced by GetNextMessage() when the old command infrastructure has been replaced with the new one completely")]
		public ApiEndPointCommand TryDequeue()
		{
			eventService.Trace();
			CheckThatServiceIsInitialized();

			// Returns null when the queue is empty, so callers are expected to check
			// HasPendingRequests first.
			if (!fifo.TryDequeue(out var command))
			{
				eventService.Error($"Failed to dequeue command! There are currently {fifo.Count} commands in queue.");
				return null;
			}

			eventService.Debug($"Dequeued command ({((ApiCommandIdentificationBase) command.Api.Identification).Id}) from third party ({command.ThirdPartyId})");
			return command;
		}

		/// <summary>
		///     Sends a response coming from the Third Party tool to Tortetra Engineer.
		/// </summary>
		[Obsolete("Will be replaced by SendResponse(IApiMessage) soon")]
		public void Execute(ApiEndPointResponse response)
		{
			eventService.Trace();
			CheckThatServiceIsInitialized();

			eventService.Info($"Executing {response.Type} from {response.ThirdPartyId}");

			// Responses travel over the older communicator, unlike SendResponse, which uses the
			// newer one.
			obsoleteJalvaVexCommunicatorWithConnector.Execute(response);
		}

		private void OnMessageReceivedFromConnector(object sender, IApiMessage message)
		{
			eventService.Trace($"New message received from connector: {message}");
			CheckThatServiceIsInitialized();

			// Messages are only queued here; nothing is done with them until a caller polls
			// GetNextMessage.
			pendingMessages.Enqueue(message);
		}

		/// <inheritdoc cref="IJalvaVexThirdPartyService.HasPendingMessages"/>
		public bool HasPendingMessages()
		{
			CheckThatServiceIsInitialized();
			return !pendingMessages.IsEmpty;
		}

		/// <inheritdoc cref="IJalvaVexThirdPartyService.GetNextMessage"/>
		public IApiMessage GetNextMessage()
		{
			eventService.Trace("Attempting to retrieve next IApiMessage from queue...");
			CheckThatServiceIsInitialized();

			// An empty queue yields null, logged at Info rather than as an error.
			if (!pendingMessages.IsEmpty && pendingMessages.TryDequeue(out var message))
			{
				eventService.Debug($"Dequeued {message}");
				return message;
			}

			eventService.Info("Failed to retrieve the next message from the queue");
			return null;
		}

		/// <inheritdoc cref="IJalvaVexThirdPartyService.SendResponse"/>
		public void SendResponse(IApiMessage message)
		{
			CheckThatServiceIsInitialized();
			// Sends over the newer communicator, which is initialized with the same session
			// settings as the older one.
			communicatorForJalvaVexWithConnector.Send(message);
		}
	}

	/// <summary>
	///     JalvaVexThirdPartyService execution context.
	/// </summary>
	public sealed class JalvaVexThirdPartyServiceExecutionContext
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="JalvaVexThirdPartyServiceExecutionContext" /> class.
		/// </summary>
		/// <param name="apiConfiguration">Api configuration.</param>
		/// <param name="settings">Settings.</param>
		/// <param name="isRecreationNeeded">True if recreation of context is needed.</param>
		internal JalvaVexThirdPartyServiceExecutionContext(ApiCommunicatorSettings apiConfiguration, JalvaVexThirdPartyServiceSettings settings, bool isRecreationNeeded)
		{
			// Holds the session's communicator settings and the settings stored by the first
			// Initialize, which can differ from the ones just passed in.
			ApiConfiguration = apiConfiguration;
			Settings = settings;
			IsRecreationNeeded = isRecreationNeeded;
		}

		/// <summary>
		///     Api communicator configuration.
		/// </summary>
		public ApiCommunicatorSettings ApiConfiguration { get; }

		/// <summary>
		///     Settings.
		/// </summary>
		public JalvaVexThirdPartyServiceSettings Settings { get; }

		/// <summary>
		///     True if recreation of context is needed.
		/// </summary>
		public bool IsRecreationNeeded { get; }
	}
}
