/*
 * Provides the TCP messaging layer between this process and its peers. Address picks an IP and
 * port, falling back to loopback and a free port. The static helpers frame strings with big-endian
 * length headers and wrap outgoing message objects as JSON. Server reads UI actions from the
 * toServer queue, starts a listener on request, identifies each connection by an eight-byte
 * handshake tag and reads framed JSON from it. Parsed client messages go to the actions queue, and
 * outgoing messages and Quit go to the one registered external client. Shared state is that client
 * and the listening flag; a start-accepting action must be queued before any peer can connect.
 */
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System;
using System.Threading.Tasks;
using System.Threading.Tasks.Sources;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using System.Reflection.PortableExecutable;
using Serilog;
using System.Collections.Concurrent;
using System.Threading;
using static SolverM.Communication;
using static System.Net.Mime.MediaTypeNames;
using Newtonsoft.Json;
using SolverMc;

namespace SolverM
{
    public static class Communication
    {
        /// <summary>
        /// Port 0 lets the operating system choose a free port when a socket binds to this
        /// endpoint; GetAvailablePort relies on that.
        /// </summary>
        private static readonly IPEndPoint DefaultLoopbackEndpoint = new IPEndPoint(IPAddress.Loopback, port: 0);

        /// <summary>
        /// Holds an IP and port pair; the constructors replace a null IP with loopback and a port
        /// below 1 with a free local port.
        /// </summary>
        [Serializable]
        public class Address
        {
            public const int defaultPort = -1;

            public IPAddress ip { get; private set; }

            /// <summary>
            /// Starts at -1 so an Address built without a port is recognisable until a constructor
            /// assigns one.
            /// </summary>
            public int port { get; private set; } = -1;

            public Address(IPAddress ip, int port)
            {
                this.ip = ip;
                if (ip is not null)
                {
                    this.ip = ip;
                }
                else
                {
                    this.ip = Communication.GetDefaultBindAddress();
                }
                // A port of 0 or below means "any": for example new Address(null, 0) gives
                // loopback and whatever free port the operating system reports.
                if (port < 1)
                    this.port = Communication.GetAvailablePort();
                else
                    this.port = port;
            }

            /// <summary>
            /// Unlike the constructors, this applies no defaults, so a null IP or a port below 1 is
            /// stored as given.
            /// </summary>
            public void Change(IPAddress ip, int port)
            {
                this.ip = ip;
                this.port = port;
            }

            public string ConvertToString()
            {
                string str = string.Empty;
                str = "[" + ip.ToString() + "]:" + port.ToString();
                return str;
            }

            /// <summary>
            /// Binds to loopback and asks the OS for a free port, so each new Address() can get a
            /// different port.
            /// </summary>
            public Address()
            {
                ip = GetDefaultBindAddress();
                port = GetAvailablePort();
            }

            /// <summary>
            /// Returns null unless both the port string and the IP string parse; a parsed port
            /// below 1 still gets a free port from the constructor.
            /// </summary>
            public static Address ConvertToAddress(string ip, string port)
            {
                Address adr = null;
                int iPort;
                System.Net.IPAddress externalIp;
                if (Int32.TryParse(port, out iPort) && System.Net.IPAddress.TryParse(ip, out externalIp))
                {
                    adr = new Address(externalIp, iPort);
                }
                return adr;
            }

            public static Address? ConvertToAddress(string socketAddress)
            {
                Address? adr = null;
                int startIndex = socketAddress.IndexOf("[") + 1;
                int endIndex = socketAddress.LastIndexOf("]:");
                if (startIndex != -1 && endIndex != -1)
                {
                    string ip = socketAddress.Substring(startIndex, endIndex - startIndex);
                    // The port starts two characters after the first "]:", skipping the bracket
                    // and the colon.
                    startIndex = socketAddress.IndexOf("]:") + 2;
                    int iPort;
                    System.Net.IPAddress externalIp;
                    // Any text that fails either parse leaves adr as null, so callers must check
                    // for null.
                    if (startIndex != -1 && int.TryParse(socketAddress.Substring(startIndex), out iPort) && System.Net.IPAddress.TryParse(ip, out externalIp))
                    {
                        adr = new Address(externalIp, iPort);
                    }
                }
                return adr;
            }

            /// <summary>
            /// TryParse writes 0 into iPort when parsing fails, so an unparsable string gives 0
            /// rather than the initial -1.
            /// </summary>
            private static int PortFromString(string port)
            {
                int iPort = -1;
                Int32.TryParse(port, out iPort);
                return iPort;
            }

            /// <summary>
            /// Returns null for an empty string and also for any string TryParse rejects, since
            /// TryParse then sets the out value to null.
            /// </summary>
            private static IPAddress IPAddressFromString(string ip)
            {
                System.Net.IPAddress iIPAdr = null;
                if (ip != string.Empty)
                    System.Net.IPAddress.TryParse(ip, out iIPAdr);
                return iIPAdr;
            }
        }

        /// <summary>
        /// Kind of peer, decided by the handshake tag in EchoAsync; None means the tag matched
        /// nothing and makes the read loop throw.
        /// </summary>
        enum e_client_type { None, Rfem, Solver, Manager, Nordevan };

        /// <summary>
        /// Wraps either an accepted TcpClient, whose stream is reused for framed writes, or a
        /// target IP and port that Send connects to afresh for each call.
        /// </summary>
        public class Client
        {
            public TcpClient? client { get; set; }
            public NetworkStream? stream { get; set; }
            public IPAddress? ipAddress { get; private set; }
            public int port { get; private set; } = -1;

            /// <summary>
            /// Takes the stream at once, so the given client must already be connected.
            /// </summary>
            public Client(TcpClient client)
            {
                this.client = client;
                stream = this.client.GetStream();
            }
            /// <summary>
            /// Leaves client and stream null; only Send, which opens its own connection, works with
            /// an instance built this way.
            /// </summary>
            public Client(IPAddress ip, int port)
            {
                this.ipAddress = ip;
                this.port = port;
            }

            /// <summary>
            /// Writes the string as a UTF-8 body with a four-byte length header on the stream taken
            /// at construction.
            /// </summary>
            public async Task SendMessageWithLenght(string str)
            {
                await Communication.SendMessageWithLenght(stream, str).ConfigureAwait(false);
            }
            /// <summary>
            /// Errors while writing are caught here and printed to the console; the method returns
            /// void, so the caller is not told of a failure.
            /// </summary>
            public async void SendMessageWithLenghtType(string str, CancellationToken ct)
            {
                try
                {
                    await Communication.SendAsciiMessageWithLenghtType(stream, str,ct).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Console.WriteLine("{0} Exception caught.", e);
                }
            }

            /// <summary>
            /// Each call opens a new connection, writes the raw ASCII bytes with no length header,
            /// and closes; a connection or write failure is printed and swallowed.
            /// </summary>
            public void Send(string str)
            {
                int data_length = System.Text.Encoding.ASCII.GetByteCount(str);
                try
                {
                    this.client = new TcpClient(ipAddress.ToString(), port);
                    byte[] data = new byte[data_length];
                    data = Encoding.ASCII.GetBytes(str);
                    this.stream = client.GetStream();
                    this.stream.Write(data, 0, data.Length);
                    this.stream.Close();
                    this.client.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine("{0} Exception caught.", e);
                }
            }

            /// <summary>
            /// Closes the stream and the TCP client held by this instance.
            /// </summary>
            public void Stop()
            {
                this.stream.Close();
                this.client.Close();
            }
        }

        /// <summary>
        /// Writes the UTF-8 body with a four-byte length header to the given stream.
        /// </summary>
        static public async Task SendMessageWithLenght(NetworkStream stream, string str)
        {
            byte[] buf = StringToByteArrayWithLenght(str);
            await stream.WriteAsync(buf, 0, buf.Length);
        }

        /// <summary>
        /// Same framing as the Task overload but observes the token; returning void means callers
        /// cannot await the write.
        /// </summary>
        public static async void SendMessageWithLenght(NetworkStream stream, string str, CancellationToken ct)
        {
            byte[] buf = StringToByteArrayWithLenght(str);
            await stream.WriteAsync(buf, 0, buf.Length, ct);
        }

        /// <summary>
        /// Writes the eight-byte length-and-type header frame that the solver reader expects;
        /// SendBackMessageToSolver uses it for replies.
        /// </summary>
        static public async Task SendAsciiMessageWithLenghtType(NetworkStream stream, string str, CancellationToken ct)
        {
            byte[] buf = StringToAsciiByteArrayWithLenghtType(str);
            await stream.WriteAsync(buf, 0, buf.Length, ct);
        }

        public static async void SendMessageWithLenghtType(NetworkStream stream, string str, CancellationToken ct)
        {
            byte[] buf = StringToByteArrayWithLenghtType(str);
            await stream.WriteAsync(buf, 0, buf.Length, ct);
        }

        /// <summary>
        /// Builds a frame whose first four bytes hold the body length and whose body starts at
        /// offset 4; for "abc" the array is 7 bytes long with a length field of 3.
        /// </summary>
        public static byte[] StringToByteArrayWithLenght(string str)
        {
            int msgLen = System.Text.Encoding.UTF8.GetByteCount(str);
            byte[] msg = new byte[msgLen + 4];
            Functions.WriteInt32ToByteArrayBE(ref msg, 0, msgLen);
            System.Buffer.BlockCopy(System.Text.Encoding.UTF8.GetBytes(str), 0, msg, 4, msgLen);
            return msg;
        }

        /// <summary>
        /// Builds a frame with an eight-byte header: the first field holds the whole frame length
        /// including the header, the second a type of 0; for "abc" the array is 11 bytes with a
        /// first field of 11.
        /// </summary>
        public static byte[] StringToByteArrayWithLenghtType(string str)
        {
            int msgLen = System.Text.Encoding.UTF8.GetByteCount(str);
            byte[] msg = new byte[msgLen + 8];
            Functions.WriteInt32ToByteArrayBE(ref msg, 0, msg.Length);
            Functions.WriteInt32ToByteArrayBE(ref msg, 4, 0);
            System.Buffer.BlockCopy(System.Text.Encoding.UTF8.GetBytes(str), 0, msg, 8, msgLen);
            return msg;
        }

        /// <summary>
        /// The header layout matches StringToByteArrayWithLenghtType, but the length is counted
        /// with the ASCII encoding, so it equals the UTF-8 byte count only for plain ASCII text.
        /// </summary>
        public static byte[] StringToAsciiByteArrayWithLenghtType(string str)
        {
            int msgLen = System.Text.Encoding.ASCII.GetByteCount(str);
            byte[] msg = new byte[msgLen + 8];
            Functions.WriteInt32ToByteArrayBE(ref msg, 0, msg.Length);
            Functions.WriteInt32ToByteArrayBE(ref msg, 4, 0);
            System.Buffer.BlockCopy(System.Text.Encoding.UTF8.GetBytes(str), 0, msg, 8, msgLen);
            return msg;
        }

        /// <summary>
        /// Serializes a message object to indented JSON and wraps it under a key chosen by its
        /// runtime type; the first matching type check wins, and an unlisted type returns an empty
        /// string after a console note.
        /// </summary>
        public static string ConvertMessageToString(ComMessage msg)
        {
            string str = string.Empty;
            if (msg is GlobalProgress) { str = Wrap("global_progress", JsonConvert.SerializeObject(msg as GlobalProgress, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is Quiting) { str = Wrap("quiting", JsonConvert.SerializeObject(msg as Quiting, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is TaskStart) { str = Wrap("task_start", JsonConvert.SerializeObject(msg as TaskStart, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is TaskOperation) { str = Wrap("task_operation", JsonConvert.SerializeObject(msg as TaskOperation, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is TaskEnd) { str = Wrap("task_end", JsonConvert.SerializeObject(msg as TaskEnd, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is SolverLightButton) { str = Wrap("light_button", JsonConvert.SerializeObject(msg as SolverLightButton, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is TaskProgress) { str = Wrap("task_progress", JsonConvert.SerializeObject(msg as TaskProgress, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is NonlinearCalcProgress) { str = Wrap("nonlinear_calc_progress", JsonConvert.SerializeObject(msg as NonlinearCalcProgress, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is SoilinProgress) { str = Wrap("soilin_calc_progress", JsonConvert.SerializeObject(msg as SoilinProgress, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is SafetyFactorInfo) { str = Wrap("safety_factor_info", JsonConvert.SerializeObject(msg as SafetyFactorInfo, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is TaskError) { str = Wrap("task_analysis_failure", JsonConvert.SerializeObject(msg as TaskError, Newtonsoft.Json.Formatting.Indented)); }
            else if (msg is Wrong) { str = Wrap("error_during_message_receiving", JsonConvert.SerializeObject(msg as Wrong, Newtonsoft.Json.Formatting.Indented)); }
            else { Console.WriteLine("ConvertMessageToString problem."); }
            return str;
        }

        /// <summary>
        /// Builds a one-property JSON object; Wrap("quiting", "{}") gives an opening brace, a line
        /// with "quiting":{}, and a closing brace.
        /// </summary>
        public static string Wrap(string name, string content)
        {
            string str = "{" + Environment.NewLine +
                         "\"" + name + "\":"   + content + Environment.NewLine +
                         "}";
            return str;
        }

        /// <summary>
        /// Opens a connection, writes the bytes unframed and closes; connection errors are not
        /// caught here.
        /// </summary>
        public static void SendStream(IPAddress ipAddress, int port, byte[] data)
        {
            TcpClient client = new TcpClient(ipAddress.ToString(), port);
            NetworkStream stream = client.GetStream();
            stream.Write(data, 0, data.Length);
            stream.Close();
            client.Close();
        }

        /// <summary>
        /// Binds a socket to loopback port 0, reads back the port the OS assigned and releases the
        /// socket; the number is free at that moment but nothing reserves it afterwards.
        /// </summary>
        public static int GetAvailablePort()
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                socket.Bind(DefaultLoopbackEndpoint);
                return ((IPEndPoint)socket.LocalEndPoint).Port;
            }
        }

        /// <summary>
        /// Loopback is the default for every Address and Server that gets no explicit IP.
        /// </summary>
        public static IPAddress GetDefaultBindAddress()
        {
            return IPAddress.Loopback;
        }

        /// <summary>
        /// Takes the first address DNS lists for this host name; any lookup failure is printed and
        /// replaced by a generic exception.
        /// </summary>
        public static IPAddress GetIpAddress()
        {
            IPAddress address = null;
            try
            {
                address = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0];
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} Exception caught.", ex);
                throw new Exception("Unable to get IP address.");
            }
            return address;
        }

        /// <summary>
        /// Listens for TCP peers and bridges them to the application queues: ReadQueueAsyncTask
        /// takes UI actions from toServer, AcceptClientsAsync spawns one EchoAsync task per
        /// connection, and parsed client messages are enqueued on actions.
        /// </summary>
        public class Server
        {
            private const bool abort = false;
            public CancellationToken ct { get; set; }
            private TcpClient client { get; set; }
            private TcpListener listener { get; set; }
            public IPAddress ipAddress { get; private set; }
            public int port { get; private set; } = -1;
            /// <summary>
            /// Inbound queue read by ReadQueueAsyncTask: UI requests, outgoing messages and the
            /// quit request.
            /// </summary>
            public NewCommunication.MyQueue<NewCommunication.Action> toServer { get; private set; }
            /// <summary>
            /// Outbound queue for log text and for messages parsed from connected peers.
            /// </summary>
            public NewCommunication.MyQueue<NewCommunication.Action> actions { get; private set; }
            /// <summary>
            /// The one RFEM or Nordevan connection; set by EchoAsync and used by ProcessActionAsync
            /// to send messages and the quit notice back.
            /// </summary>
            public Client? externalClient { get; private set; }
            public string working_folder { get; private set; }

            /// <summary>
            /// Eight-byte handshake tags for the solver, RFEM and Nordevan peers; EchoAsync
            /// compares a peer's first eight bytes to each and echoes back the one that matched.
            /// </summary>
            private byte[] buff_check_Solver = new byte[8] { (byte)'S', (byte)'l', (byte)'r', (byte)'\0', (byte)'\0', (byte)'\x001', (byte)'\0', (byte)'\0' };
            private byte[] buff_check_Rfem = new byte[8] { (byte)'F', (byte)'E', (byte)'M', (byte)'\0', (byte)'\0', (byte)'\x002', (byte)'\0', (byte)'\0' };
            private byte[] buff_check_Esa = new byte[8] { (byte)'S', (byte)'E', (byte)'N', (byte)'\0', (byte)'\0', (byte)'\x002', (byte)'\0', (byte)'\0' };
            /// <summary>
            /// Optional; when set, every forwarded message and the quit notice are also logged
            /// here.
            /// </summary>
            public Serilog.Core.Logger logger;

            /// <summary>
            /// True while AcceptClientsAsync runs; ProcessActionAsync checks it so a second start
            /// request does not start another listener.
            /// </summary>
            private bool listening_to_clients;

            /// <summary>
            /// Gives only an address and port; the queues and token stay unset, so this instance
            /// cannot run ReadQueueAsyncTask.
            /// </summary>
            public Server()
            {
                ipAddress = GetDefaultBindAddress();
                port = GetAvailablePort();
            }

            /// <summary>
            /// A null address falls back to loopback and a free port, so GetPort reports the port
            /// actually used.
            /// </summary>
            public Server(Communication.Address adr, NewCommunication.MyQueue<NewCommunication.Action> toServer, NewCommunication.MyQueue<NewCommunication.Action> action, CancellationToken ct, string working_folder)
            {
                this.ct = ct;
                this.toServer = toServer;
                this.actions = action;
                this.working_folder = working_folder;

                if (adr != null)
                {
                    ipAddress = adr.ip;
                    port = adr.port;
                }
                else
                {
                    ipAddress = GetDefaultBindAddress();
                    port = GetAvailablePort();
                }
            }

            /// <summary>
            /// Runs the queue loop until the token is cancelled; the caller awaits it for the
            /// lifetime of the server.
            /// </summary>
            public async Task StartReadQueue()
            {
                await ReadQueueAsyncTask().ConfigureAwait(false);
            }

            /// <summary>
            /// Creates the listener on first use, starts it and awaits the accept loop; any error,
            /// including the cancellation raised by AcceptClientsAsync, is logged to both log
            /// queues and the listener is stopped.
            /// </summary>
            private async Task StartAcceptClients(NewCommunication.StartAcceptingClientsOnServer a)
            {
                try
                {
                    if (listener == null)
                    {
                        listener = new TcpListener(this.ipAddress, this.port);
                    }
                    listener.Start();

                    await AcceptClientsAsync(listener, a, this.ct).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    this.actions.EnqueueMy(new NewCommunication.AddTextToLog("!!! listener exception, see ERROR log for more info !!!"));
                    this.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Listener exception: " + ex.ToString()));
                    Console.WriteLine("{0} Exception caught.", ex.ToString());
                }
                finally { listener.Stop(); }
            }

            public void Stop()
            {
                this.listener.Stop();
            }

            /// <summary>
            /// Blocks on the queue's itemAdded signal while the queue is empty, then handles one
            /// action at a time, so a slow action delays every later one; cancellation is checked
            /// only between actions.
            /// </summary>
            private async Task ReadQueueAsyncTask()
            {
                while (!this.ct.IsCancellationRequested)
                {
                    while (this.toServer.IsEmpty)
                    {
                        this.toServer.itemAdded.WaitOne();
                    }
                    // TryDequeue can still fail if the queue was emptied after the wait, in which
                    // case the loop simply checks the token and waits again.
                    if (this.toServer.TryDequeue(out NewCommunication.Action message))
                    {
                        await ProcessActionAsync(message).ConfigureAwait(false);
                    }
                }
            }

            /// <summary>
            /// Dispatches one queued action: the two start requests launch the listener, a Message
            /// is forwarded to the external client, and Quit sends a Quiting notice.
            /// </summary>
            private async Task ProcessActionAsync(NewCommunication.Action action)
            {
                // messages from UI
                if (action is NewCommunication.LoadExternalClient rfc)
                {
                    // The accept loop runs on a long-running task so it does not hold up this
                    // queue loop; the returned task is discarded, so its failures are only logged
                    // inside StartAcceptClients.
                    if (!this.listening_to_clients)
                    {
                        _ = Task.Factory.StartNew(() => StartAcceptClients(rfc),
                                              this.ct,
                                              TaskCreationOptions.LongRunning,
                                              TaskScheduler.Current);
                    }
                }
                else if (action is NewCommunication.StartAcceptingClientsOnServer a)
                {
                    if (!listening_to_clients)
                    {
                         _ = Task.Factory.StartNew(() => StartAcceptClients(a),
                                                     this.ct,
                                                     TaskCreationOptions.LongRunning,
                                                     TaskScheduler.Current);
                    }
                }

                // messages from clients
                else if (action is NewCommunication.Message msg)
                {
                    // Error messages from peers go to the log queues rather than to the external
                    // client.
                    if (msg.message is Wrong)
                    {
                        actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING: error_during_message_receiving -> See Errors!!!" + Environment.NewLine));
                        actions.EnqueueMy(new NewCommunication.AddTextToLogErr(Communication.ConvertMessageToString(msg.message) + Environment.NewLine));
                    }
                    else
                    {
                        // With no external client registered the message is only logged, if a
                        // logger is set.
                        if (externalClient is not null)
                            await ComRfem.SendToRfem(externalClient, msg.message, ct).ConfigureAwait(false);
                        if (logger is not null)
                            logger.Information(ComRfem.GetMessage(msg.message));
                    }
                }

                // quiting
                else if (action is NewCommunication.Quit q)
                {
                    // Sends the result, info and error id of the quit request to the external
                    // client so it learns how the run ended.
                    if (externalClient is not null)
                        await ComRfem.SendToRfem(externalClient, new Quiting(q.result, q.info, q.error_id), ct).ConfigureAwait(false);
                    if (logger is not null)
                        logger.Information(ComRfem.GetMessage(new Quiting(q.result, q.info, q.error_id)));
                }
            }

            private void LoadRfemClientData(IAsyncResult ar)
            {
            }

            /// <summary>
            /// Accepts connections until cancelled and numbers them from 1; each gets an EchoAsync
            /// task whose failure is logged by a continuation, so one broken peer does not stop the
            /// loop.
            /// </summary>
            private async Task AcceptClientsAsync(TcpListener listener, NewCommunication.StartAcceptingClientsOnServer a, CancellationToken ct)
            {
                int clientCounter = 0;
                this.listening_to_clients = true;
                try
                {
                    // Raises the priority of whichever thread runs this loop up to the first
                    // await.
                    Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
                    while (!ct.IsCancellationRequested)
                    {
                        var client = await listener.AcceptTcpClientAsync().ConfigureAwait(false);
                        clientCounter++;
                        // Copied to a local so each continuation reports the number of its own
                        // client rather than the shared counter.
                        int clientIndex = clientCounter;
                        _ = Task.Run(() => EchoAsync(client, a, clientIndex, ct)).ContinueWith(t =>
                        {
                            if (t.IsFaulted)
                            {
                                int clientId = clientIndex;
                                // Flattening the AggregateException yields the first real error,
                                // checked for a socket error either directly or one level inside.
                                Exception? err = t.Exception?.Flatten().InnerException;
                                SocketException? sockEx = err as SocketException ?? err?.InnerException as SocketException;
                                if (sockEx is not null)
                                {
                                    // A peer that reset or aborted the connection is logged as a
                                    // short notice instead of a full error.
                                    if (sockEx.SocketErrorCode == SocketError.ConnectionReset || sockEx.SocketErrorCode == SocketError.ConnectionAborted)
                                    {
                                        this.actions.EnqueueMy(new NewCommunication.AddTextToLog("Client {" + clientId.ToString() + "} ukončil spojení bez korektního uzavření (" + sockEx.SocketErrorCode.ToString() + ")."));
                                        return;
                                    }
                                }
                                this.actions.EnqueueMy(new NewCommunication.AddTextToLog("!!! Client {" + clientId.ToString() + "} listener exception, see ERROR log for more info !!!"));
                                this.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Client {" + clientId.ToString() + "} listener exception: " + t.Exception.ToString()));
                            }
                        });
                    }
                }
                catch (Exception ex) when (ct.IsCancellationRequested)
                {
                    // Errors raised after cancellation are reported as cancellation;
                    // StartAcceptClients catches both kinds and logs them.
                    throw new OperationCanceledException("Cancellation was requested while awaiting TCP client connection.", ex);
                }
                catch (Exception ex)
                {
                    throw new OperationCanceledException("Exception while awaiting TCP client connection.", ex);
                }
                finally { listening_to_clients = false; }
            }

            /// <summary>
            /// Handles one connection: reads the eight-byte handshake, echoes the matching tag,
            /// registers an RFEM or Nordevan peer as externalClient, then reads framed messages
            /// until the peer closes or the token is cancelled.
            /// </summary>
            private async Task EchoAsync(TcpClient client, NewCommunication.StartAcceptingClientsOnServer a, int clientIndex, CancellationToken ct)
            {
                // Cleared only when the peer being rejected is the registered external client
                // itself, so that connection is not disposed here.
                bool disposeClient = true;
                e_client_type client_type = e_client_type.None;
                try
                {
                    // Read timeout in milliseconds; only the first connection of a
                    // LoadExternalClient request takes the waiting time given with the request.
                    int waitingTime = 31;
                    NewCommunication.LoadExternalClient? rfc = null;
                    if (clientIndex == 1 && a is NewCommunication.LoadExternalClient)
                    {
                        rfc = (NewCommunication.LoadExternalClient)a;
                        waitingTime = rfc.waitingTime;
                    }
                    using (client)
                    {
                        NetworkStream stream = client.GetStream();

                        string? identification = string.Empty;
                        // ReadTimeout governs synchronous reads on the stream.
                        stream.ReadTimeout = waitingTime;
                        
                        byte[] buff = new byte[8];
                        int len = await stream.ReadAsync(buff, 0, buff.Length, ct);
                        // An incomplete handshake read leaves zeros in the rest of buff, and the
                        // comparison then runs on those bytes.
                        if (buff.SequenceEqual(buff_check_Solver))
                        {
                            client_type = e_client_type.Solver;
                            await stream.WriteAsync(buff_check_Solver, 0, buff_check_Solver.Length, ct);
                        }
                        else
                        if (buff.SequenceEqual(buff_check_Rfem))
                        {
                            client_type = e_client_type.Rfem;
                            await stream.WriteAsync(buff_check_Rfem, 0, buff_check_Rfem.Length, ct);

                            // Becomes the external client only when no other is registered or the
                            // registered one has dropped; a second RFEM or Nordevan peer is
                            // rejected by the throw below.
                            if (externalClient == null || !externalClient.client.Connected)
                            {
                                externalClient = new Client(client);
                                // Signals the waiter on the LoadExternalClient request that a peer
                                // has connected.
                                rfc?._done.Set();
                                // -1 removes the handshake timeout, since the registered peer may
                                // stay idle between messages.
                                stream.ReadTimeout = -1;
                            }
                            else
                            {
                                rfc?._done.Set(); // without this request from Rfem failed -> because while creating LoadExternalClient object it waits until done signal is set
                                if (client == externalClient.client)
                                    disposeClient = false; // dispose client only if it is not ( ! ) this client(externalClient), this client can be added again after external client disconnect (from rfem/nordevan)
                                throw new Exception("RFEM client is already connected.");
                            }
                        }
                        else
                        if (buff.SequenceEqual(buff_check_Esa))
                        {
                            client_type = e_client_type.Nordevan;
                            await stream.WriteAsync(buff_check_Esa, 0, buff_check_Esa.Length, ct);

                            if (externalClient == null || !externalClient.client.Connected)
                            {
                                externalClient = new Client(client);
                                rfc?._done.Set();
                                stream.ReadTimeout = -1;
                            }
                            else
                            {
                                rfc?._done.Set(); // without this request from Rfem failed -> because while creating LoadExternalClient object it waits until done signal is set
                                if (client == externalClient.client)
                                    disposeClient = false; // dispose client only if it is not ( ! ) this client(externalClient), this client can be added again after external client disconnect (from rfem/nordevan)
                                throw new Exception("NORDEVAN client is already connected.");
                            }
                        }
                        else
                        {
                            // An unknown tag leaves client_type as None, so the loop below throws
                            // with this text and the continuation in AcceptClientsAsync logs it.
                            identification = len > 0 && len <= buff.Length ? buff.Take(len).ToString() : "noBytes";
                        }

                        while (!ct.IsCancellationRequested)
                        {
                            Server.RSM RSM = null;
                            switch (client_type)
                            {
                                case e_client_type.Solver:
                                    // Solver frames carry an eight-byte header; RFEM and Nordevan
                                    // frames carry only a four-byte length.
                                    RSM = await TryReadSolverMessageTask(stream, ct).ConfigureAwait(false);
                                    break;
                                case e_client_type.Rfem:
                                case e_client_type.Nordevan:
                                    RSM = await TryReadRfemMessageTask(stream, ct).ConfigureAwait(false);
                                    if (RSM.massage is not null && RSM.process)
                                        if (RSM.massage is RfemFileInput)
                                        {
                                            // A file input is replaced by whatever RSM its
                                            // Transform produces from the working folder before
                                            // being enqueued.
                                            RSM = await (RSM.massage as RfemFileInput).Transform(working_folder).ConfigureAwait(false);
                                        }
                                    break;
                                default:
                                    throw new Exception("Wrong client {" + clientIndex.ToString() + "} identification: " + client_type.ToString() + " {" + identification + "}");
                            }

                            // Three outcomes: process with a message enqueues it; process with no
                            // message does nothing; no process with no message means the peer
                            // closed, and the loop ends.
                            if (RSM.process)
                            {
                                if (RSM.massage is not null)
                                {
                                    if (actions is not null)
                                    {
                                        actions.EnqueueMy(new NewCommunication.Message(RSM.massage));
                                    }
                                }
                            }
                            else
                            {
                                // A non-processed result that still holds a message, such as an
                                // end of calculation, keeps the connection open.
                                if (RSM == null || RSM.massage == null)
                                {
                                    stream.Close();
                                    client.Close();
                                    break;
                                }
                            }

                            // Leaves the loop once the socket reports it is no longer connected.
                            if (!client.Connected)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    // The rejected peer that is itself the external client is left open; every
                    // other connection is disposed here.
                    if (disposeClient)
                        client.Dispose();
                }
            }

            /// <summary>
            /// Reads one solver frame: a four-byte total length, a four-byte type that is ignored,
            /// then an ASCII JSON body; a zero-byte first read returns an empty RSM, which
            /// EchoAsync treats as the peer closing.
            /// </summary>
            private static async Task<RSM> TryReadSolverMessageTask(NetworkStream stream, CancellationToken ct)
            {
                RSM RSM = new RSM();

                byte[] buffLen = new byte[sizeof(int)];
                int len = await stream.ReadAsync(buffLen, 0, buffLen.Length, ct).ConfigureAwait(false);

                // some message received or client is closed ?
                if (len != buffLen.Length)
                {
                    if (len != 0)
                    {
                        RSM.massage = new Wrong("Only " + len.ToString() + " bytes red from the clients message.");
                        RSM.process = true;
                    }
                }
                else
                {
                    // The length covers the whole frame, so a length of 8 or less leaves no body
                    // and is rejected; for a 20-byte body the field reads 28 and buf gets 28 - 8 =
                    // 20 bytes.
                    int msg_len = Functions.ReadInt32FromByteArrayBE(buffLen);
                    if (msg_len <= 2 * sizeof(int))
                    {
                        RSM.massage = new Wrong("Lenght of a clients message is only " + msg_len.ToString() + " bytes, red from the clients message.");
                        RSM.process = true;
                    }
                    else
                    {
                        // skipping type of message
                        len = await stream.ReadAsync(buffLen, 0, buffLen.Length, ct).ConfigureAwait(false);
                        if (len != buffLen.Length)
                        {
                            RSM.massage = new Wrong("Could not read \"type\" of the clients message, only " + len.ToString() + " bytes instead of 4 has been red.");
                            RSM.process = true;
                        }
                        else
                        {
                            int type = Functions.ReadInt32FromByteArrayBE(buffLen);

                            byte[] buf = new byte[msg_len - 2 * buffLen.Length];
                            // ReadAtLeastAsync with false returns fewer bytes at end of stream
                            // instead of throwing, so a truncated body becomes a Wrong message.
                            len = await stream.ReadAtLeastAsync(buf, buf.Length, false, ct).ConfigureAwait(false);
                            if (len != buf.Length)
                            {
                                RSM.massage = new Wrong("Could not read all bytes of the clients message body, only " + len.ToString() + " bytes instead of " + buf.Length.ToString() + " has been red.");
                                RSM.process = true;
                            }
                            else
                            {
                                string str = System.Text.Encoding.ASCII.GetString(buf);

                                try
                                {
                                    RSM = await TryConvertSolverMessage(str, stream, ct);
                                }
                                catch (JsonReaderException ex)
                                {
                                    RSM.massage = new Wrong("Error during message parsing:" + Environment.NewLine + str + Environment.NewLine + ex.Message);
                                    RSM.process = true;
                                    Console.WriteLine(RSM.massage);
                                    // Even an unparsable body that mentions an analysis failure
                                    // gets the cancel reply, so the solver still receives an
                                    // answer.
                                    if (str.Contains("task_analysis_failure") || str.Contains("task_analysis_failure"))
                                    {
                                        await SendBackMessageToSolver(stream, ct, true);
                                    }
                                }
                                catch (Exception e)
                                {
                                    RSM.massage = new Wrong("Error during message parsing:" + Environment.NewLine + str + Environment.NewLine + e.ToString());
                                    RSM.process = true;
                                }
                            }
                        }
                    }
                }
                return RSM;
            }

            /// <summary>
            /// Reads one RFEM or Nordevan frame: a four-byte body length then a UTF-8 JSON body;
            /// the length excludes the header, so 20 means 20 body bytes.
            /// </summary>
            private static async Task<RSM> TryReadRfemMessageTask(NetworkStream stream, CancellationToken ct)
            {
                RSM RSM = new RSM();

                byte[] buffLen = new byte[sizeof(int)];
                int len = await stream.ReadAsync(buffLen, 0, buffLen.Length, ct).ConfigureAwait(false);

                // some message received or client is closed ?
                if (len != buffLen.Length)
                {
                    if (len != 0)
                    {
                        RSM.massage = new Wrong("Only " + len.ToString() + " bytes red from the clients message.");
                        RSM.process = true;
                    }
                }
                else
                {
                    int msg_len = Functions.ReadInt32FromByteArrayBE(buffLen);
                    // Lengths of 4 or less are rejected as too short.
                    if (msg_len <= sizeof(int))
                    {
                        RSM.massage = new Wrong("Lenght of a clients message is only " + msg_len.ToString() + " bytes, red from the clients message.");
                        RSM.process = true;
                    }
                    else
                    {
                        byte[] buf = new byte[msg_len];
                        len = await stream.ReadAtLeastAsync(buf, buf.Length, false, ct).ConfigureAwait(false);
                        if (len != buf.Length)
                        {
                            RSM.massage = new Wrong("Could not read all bytes of the clients message body, only " + len.ToString() + " bytes instead of " + buf.Length.ToString() + " has been red.");
                            RSM.process = true;
                        }
                        else
                        {
                            string str = System.Text.Encoding.UTF8.GetString(buf);

                            try
                            {
                                // Any parse error is turned into a Wrong message with process set,
                                // so it is enqueued and the connection stays open.
                                RSM = await TryConvertRfemMessage(str, stream, ct);
                            }
                            catch (JsonReaderException ex)
                            {
                                RSM.massage = new Wrong("Error during message parsing:" + Environment.NewLine + str + Environment.NewLine + ex.Message);
                                RSM.process = true;
                                Console.WriteLine(ex.Message);

                            }
                            catch (Exception e)
                            {
                                RSM.massage = new Wrong("Error during message parsing:" + Environment.NewLine + str + Environment.NewLine + e.ToString());
                                RSM.process = true;
                            }
                        }
                    }
                }
                return RSM;
            }

            /// <summary>
            /// Expects a JSON object whose first property name gives the message kind and whose
            /// value holds its fields, e.g. {"abort":{...}} becomes an RfemAbort.
            /// </summary>
            private static async Task<RSM> TryConvertRfemMessage(string str, NetworkStream stream, CancellationToken ct)
            {
                ComMessage msg = null;
                bool process = true;
                JToken token = JToken.Parse(str);
                // A token with no values, such as "{}", leaves msg null with process true, so
                // EchoAsync enqueues nothing and keeps reading.
                if (token.HasValues)
                {
                    if (token.First is JProperty)
                    {
                        string? type = (token.First as JProperty).Name;
                        switch (type)
                        {
                            case "abort":
                                msg = (token.First as JProperty).First.ToObject<RfemAbort>();
                                break;
                            case "input_file":
                                msg = (token.First as JProperty).First.ToObject<RfemFileInput>();
                                break;
                            case "input_file_path":
                                msg = (token.First as JProperty).First.ToObject<RfemFileInputPath>();
                                break;
                            default:
                                msg = new Wrong("Unknown mesage type \"" + type + "\"");
                                break;
                        }
                    }
                    else
                    {
                        msg = new Wrong("Unknown mesage type:" + Environment.NewLine + str);
                    }
                }
                return new Server.RSM(process, msg);
            }

            /// <summary>
            /// Maps the first property name of the solver's JSON object to a message class and
            /// decides, per kind, whether to reply to the solver and whether to forward the
            /// message.
            /// </summary>
            private static async Task<RSM> TryConvertSolverMessage(string str, NetworkStream stream, CancellationToken ct)
            {
                SolverMessage sm = null;
                bool process = true;
                JToken token = JToken.Parse(str);
                if (token.HasValues)
                {
                    if (token.First is JProperty)
                    {
                        string? type = (token.First as JProperty).Name;
                        switch (type)
                        {
                            // Recognised but carries nothing, so the result holds no message and
                            // nothing is enqueued.
                            case "tcp_client_message":
                                break;
                            case "light_button":
                                sm = (SolverLightButton)(token.First as JProperty).First.ToObject(typeof(SolverLightButton));
                                break;
                            case "nonlinear_calc_progress":
                                sm = (SolverNonlinearCalcProgress)(token.First as JProperty).First.ToObject(typeof(SolverNonlinearCalcProgress));
                                break;
                            case "soilin_calc_progress":
                                sm = (SolverSoilinProgress)(token.First as JProperty).First.ToObject(typeof(SolverSoilinProgress));
                                break;
                            // The error id decides its type text, whether the solver is told to
                            // cancel or keep calculating, and whether the error is forwarded at
                            // all.
                            case "task_analysis_failure":
                                SolverTaskError ste = (SolverTaskError)(token.First as JProperty).First.ToObject(typeof(SolverTaskError));
                                ste.type = SolverTaskError.GetTypeString(ste.id);
                                sm = ste;
                                await SendBackMessageToSolver(stream, ct, SolverTaskError.TerminateCallBack(ste.id));
                                if (SolverTaskError.Ignore(ste.id))
                                    process = false;
                                break;
                            case "set_message":
                                sm = (SetMessage)(token.First as JProperty).First.ToObject(typeof(SetMessage));
                                break;
                            case "task_progress":
                                sm = (SolverTaskProgress)(token.First as JProperty).First.ToObject(typeof(SolverTaskProgress));
                                break;
                            // Answered at once with a calculating reply and not forwarded.
                            case "calculation_state":
                                sm = (SolverTaskState)(token.First as JProperty).First.ToObject(typeof(SolverTaskState));
                                await SendBackMessageToSolver(stream, ct, false);
                                process = false;
                                break;
                            // Not forwarded; because the message is not null, EchoAsync keeps the
                            // connection open until the peer closes it.
                            case "end_of_calculation":
                                sm = (SolverTaskEnd)(token.First as JProperty).First.ToObject(typeof(SolverTaskEnd));
                                process = false;
                                break;
                            case "log_bat_line":
                                sm = (SolverProBatLine)(token.First as JProperty).First.ToObject(typeof(SolverProBatLine));
                                break;
                            case "new_log_bat_data":
                                sm = (SolverNewProBatLine)(token.First as JProperty).First.ToObject(typeof(SolverNewProBatLine));
                                break;
                            default:
                                sm = new Wrong("Unknown mesage type \"" + type + "\"");
                                break;
                        }
                    }
                    else
                    {
                        sm = new Wrong("Unknown mesage type:" + Environment.NewLine + str);
                    }
                }
                return new Server.RSM(process, sm);
            }

            /// <summary>
            /// Sends a one-property JSON reply in the length-and-type frame; cancel selects the
            /// Canceled status, otherwise Calculating.
            /// </summary>
            private static async Task SendBackMessageToSolver(NetworkStream stream, CancellationToken ct, bool cancel)
            {
                string str = string.Empty;
                if (cancel)
                {
                    str = "{\"calculation_back_call\":{\"status\":Canceled}}";
                }
                else
                {
                    str = "{\"calculation_back_call\":{\"status\":Calculating}}";
                }
                await Communication.SendAsciiMessageWithLenghtType(stream, str, ct);
            }

            private async void SendMessageToUI(SolverMessage msg)
            {
            }

            public IPAddress GetIpAddress()
            {
                return ipAddress;
            }

            public int GetPort()
            {
                return port;
            }

            /// <summary>
            /// The position is read after ReadInt64, so the result is the value read plus the
            /// stream offset just past those eight bytes; the following Int32 must be 1 or an
            /// exception is thrown.
            /// </summary>
            private long ReadBinaryReader(BinaryReader br)
            {
                long encode = br.ReadInt64() + br.BaseStream.Position;
                if (br.ReadInt32() != 1)
                {
                    throw new Exception("Unknown Message!");
                }
                return encode;
            }

            /// <summary>
            /// Result of reading one frame: process says whether the message should be forwarded,
            /// and massage holds the parsed message, a Wrong message, or null.
            /// </summary>
            public class RSM
            {
                public bool process;
                public ComMessage massage;

                public RSM() { }
                public RSM(bool process, SolverMessage sm)
                {
                    this.process = process;
                    this.massage = sm;
                }
                public RSM(bool process, ComMessage sm)
                {
                    this.process = process;
                    this.massage = sm;
                }
            }
        }
    }
}
