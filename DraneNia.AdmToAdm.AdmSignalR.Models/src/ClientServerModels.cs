using System;

namespace DraneNia.AdmToAdm.AdmSignalR.Models.Server
{
    /// <summary>
    /// Where a server is to listen: a start URL and, optionally, a port.
    /// </summary>
    public class SignalRServerStartConnectionInfo
    {
        public SignalRServerStartConnectionInfo(string startUrl, int? port)
        {
            StartUrl = startUrl;
            Port = port;
        }

        public string StartUrl { get; }

        public int? Port { get; }
    }

    /// <summary>
    /// The full URL of a server and the name of its hub.
    /// </summary>
    public class SignalRServerConnectionInfo
    {
        public SignalRServerConnectionInfo(string fullStartUrl)
        {
            FullStartUrl = fullStartUrl;
        }

        public string FullStartUrl { get; }

        public string HubName { get; set; }
    }

    public class SignalRServerConnectionContext
    {
        public SignalRServerConnectionContext(SignalRServerConnectionInfo connection)
        {
            Connection = connection;
        }

        public SignalRServerConnectionInfo Connection { get; }

        public SignalRServerStartConnectionInfo StartInfo { get; set; }

        public bool IsStarted { get; set; }
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Models.Client
{
    using DraneNia.AdmToAdm.AdmSignalR.Models.Server;

    /// <summary>
    /// The server a client connects to, and the client's name.
    /// </summary>
    public class SignalRClientConnectionInfo
    {
        public string ClientName { get; set; }

        public SignalRServerConnectionInfo ServerConnection { get; set; }
    }

    public class SignalRClientConnectionContext
    {
        public string ClientName { get; set; }

        public SignalRServerConnectionInfo ServerConnection { get; set; }

        public bool IsStarted { get; set; }
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Models.Messages
{
    /// <summary>
    /// Whether a message was queued for sending, and its id, by which its confirmation is known.
    /// </summary>
    public class MessageSendResult
    {
        public MessageSendResult(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }

        public bool IsOk { get; set; }
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Models.Responses
{
    /// <summary>
    /// Whether a received message was handled, and the exception that stopped it.
    /// </summary>
    public class SubscribeMessageFromHubResult
    {
        public bool IsOk { get; set; }

        public Exception Exception { get; set; }
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Models.Setting
{
    /// <summary>
    /// The folder and name of the file in which the model is loaded and saved on request.
    /// </summary>
    public class AdmSignalRServiceSetting
    {
        public string AnalysisModelLoadSaveDirectoryPath { get; set; }

        public string AnalysisModelJsonFileName { get; set; }
    }
}
