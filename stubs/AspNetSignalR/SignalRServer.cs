// Stand-in for the ASP.NET SignalR 2 server: the routes of its protocol under /signalr (negotiate, connect and
// reconnect by server-sent events or long polling, start, send, poll, ping, abort) on an HttpListener, enough
// for the SignalR .NET client to call hub methods and receive client method calls. No web sockets, no groups.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.AspNet.SignalR.Hosting
{
    internal sealed class SignalRServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly HubConfiguration configuration;
        private readonly Dictionary<string, Type> hubs;
        private readonly ConcurrentDictionary<string, BlockingCollection<JObject>> connections = new ConcurrentDictionary<string, BlockingCollection<JObject>>();
        private readonly ConcurrentDictionary<string, int> readers = new ConcurrentDictionary<string, int>();
        private readonly JsonSerializer serializer = JsonSerializer.CreateDefault();
        private long messageId;

        public SignalRServer(string url, HubConfiguration configuration, IEnumerable<Type> hubTypes)
        {
            this.configuration = configuration;
            // Hubs are keyed by class name only; the real server uses the name from a HubName
            // attribute when one is set.
            hubs = hubTypes.ToDictionary(type => type.Name, StringComparer.OrdinalIgnoreCase);
            listener.Prefixes.Add(url.TrimEnd('/') + "/");
            listener.Start();
            Task.Run(Listen);
        }

        public void Dispose()
        {
            listener.Close();
            foreach (var connection in connections.Values)
            {
                connection.CompleteAdding();
            }
        }

        /// <summary>
        /// Queues the call of a client method on each connection that the filter takes.
        /// </summary>
        public void SendToClients(string hubName, string method, object[] args, Func<string, bool> filter)
        {
            var invocation = new JObject { ["H"] = hubName, ["M"] = method, ["A"] = new JArray(args.Select(arg => arg == null ? JValue.CreateNull() : JToken.FromObject(arg, serializer))) };
            foreach (var connection in connections.Where(connection => filter(connection.Key)))
            {
                connection.Value.TryAdd(invocation);
            }
        }

        private async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception exception) when (exception is HttpListenerException || exception is ObjectDisposedException)
                {
                    return;
                }

                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                var query = context.Request.QueryString;
                var token = query["connectionToken"];
                var longPolling = query["transport"] == "longPolling";
                // Only the last segment of the path is matched, so a request to any path ending in
                // a route name is served; the real server maps these routes only under /signalr.
                switch (context.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last())
                {
                    case "negotiate":
                        var id = Guid.NewGuid().ToString();
                        connections[id] = new BlockingCollection<JObject>();
                        // The connection token is the connection ID itself, while the real server
                        // hands out a protected token that differs from the ID. A null
                        // KeepAliveTimeout tells the client that no keep-alive messages come, and
                        // TryWebSockets false keeps clients off web sockets.
                        Write(context, new JObject
                        {
                            ["Url"] = "/signalr", ["ConnectionToken"] = id, ["ConnectionId"] = id, ["KeepAliveTimeout"] = null, ["DisconnectTimeout"] = 30.0,
                            ["ConnectionTimeout"] = 110.0, ["TryWebSockets"] = false, ["ProtocolVersion"] = query["clientProtocol"], ["TransportConnectTimeout"] = 5.0, ["LongPollDelay"] = 0.0,
                        });
                        break;
                    case "connect":
                    case "reconnect":
                        var reader = NewReader(token);
                        if (longPolling)
                        {
                            Write(context, Batch(new List<JObject>(), true));
                        }
                        else
                        {
                            Stream(context, token, connections[token], reader);
                        }

                        break;
                    case "poll":
                        NewReader(token);
                        // A poll answers with an empty batch after five seconds without calls,
                        // while the real server holds a long poll open up to its connection
                        // timeout.
                        Write(context, Batch(Take(connections[token], TimeSpan.FromSeconds(5)), false));
                        break;
                    case "start":
                        Write(context, new JObject { ["Response"] = "started" });
                        break;
                    case "ping":
                        Write(context, new JObject { ["Response"] = "pong" });
                        break;
                    case "send":
                        Write(context, Invoke(token, Form(context.Request)));
                        break;
                    case "abort":
                        if (connections.TryRemove(token, out var aborted))
                        {
                            aborted.CompleteAdding();
                        }

                        Write(context, new JObject());
                        break;
                    default:
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        break;
                }
            }
            catch (Exception exception) when (exception is KeyNotFoundException || exception is ArgumentNullException)
            {
                context.Response.StatusCode = 400;
                context.Response.Close();
            }
            catch (Exception exception) when (exception is HttpListenerException || exception is IOException || exception is ObjectDisposedException)
            {
                // the client has gone
            }
        }

        /// <summary>
        /// A client that connects again (a stream that timed out, or a fall-back to long polling) has a new reader:
        /// the earlier stream stops taking its calls.
        /// </summary>
        private int NewReader(string token) => readers.AddOrUpdate(token ?? string.Empty, 1, (key, count) => count + 1);

        /// <summary>
        /// Server-sent events: the start message, then every queued call until the connection ends or has a newer
        /// reader; calls taken by a stream that is no longer read are queued again.
        /// </summary>
        private void Stream(HttpListenerContext context, string token, BlockingCollection<JObject> queue, int reader)
        {
            context.Response.ContentType = "text/event-stream";
            context.Response.SendChunked = true;
            using (var writer = new StreamWriter(context.Response.OutputStream, new UTF8Encoding(false)))
            {
                writer.Write("data: initialized\n\n");
                writer.Write($"data: {Batch(new List<JObject>(), true).ToString(Formatting.None)}\n\n");
                writer.Flush();
                while (!queue.IsCompleted && readers[token] == reader)
                {
                    var calls = Take(queue, TimeSpan.FromSeconds(10));
                    if (readers[token] != reader)
                    {
                        calls.ForEach(call => queue.TryAdd(call));
                        return;
                    }

                    try
                    {
                        writer.Write($"data: {(calls.Count == 0 ? "{}" : Batch(calls, false).ToString(Formatting.None))}\n\n");
                        writer.Flush();
                    }
                    catch (Exception) when (calls.Count > 0)
                    {
                        calls.ForEach(call => queue.TryAdd(call));
                        throw;
                    }
                }
            }
        }

        private static List<JObject> Take(BlockingCollection<JObject> queue, TimeSpan wait)
        {
            var calls = new List<JObject>();
            if (queue.TryTake(out var call, wait))
            {
                calls.Add(call);
                while (queue.TryTake(out call))
                {
                    calls.Add(call);
                }
            }

            return calls;
        }

        private JObject Batch(List<JObject> calls, bool isStart)
        {
            var batch = new JObject { ["C"] = Interlocked.Increment(ref messageId).ToString(), ["M"] = new JArray(calls) };
            if (isStart)
            {
                batch["S"] = 1;
            }

            return batch;
        }

        /// <summary>
        /// Calls the hub method on a new hub: {"H": hub, "M": method, "A": arguments, "I": call id}; the answer
        /// carries the result (R) or the error (E).
        /// </summary>
        private JObject Invoke(string connectionId, JObject call)
        {
            var answer = new JObject { ["I"] = call["I"] };
            try
            {
                var hubType = hubs[(string)call["H"]];
                var args = (JArray)call["A"] ?? new JArray();
                var method = hubType.GetMethods(BindingFlags.Public | BindingFlags.Instance).Single(candidate => string.Equals(candidate.Name, (string)call["M"], StringComparison.OrdinalIgnoreCase) && candidate.GetParameters().Length == args.Count);
                var hub = (Hub)Activator.CreateInstance(hubType);
                hub.Clients = new HubCallerConnectionContext(this, hubType.Name, connectionId);
                var result = method.Invoke(hub, method.GetParameters().Select((parameter, index) => args[index].ToObject(parameter.ParameterType, serializer)).ToArray());
                if (method.ReturnType != typeof(void))
                {
                    answer["R"] = result == null ? JValue.CreateNull() : JToken.FromObject(result, serializer);
                }
            }
            catch (Exception exception)
            {
                var error = exception is TargetInvocationException ? exception.InnerException : exception;
                answer["E"] = configuration?.EnableDetailedErrors == true ? error.Message : "There was an error invoking Hub method.";
            }

            return answer;
        }

        private static JObject Form(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                var data = reader.ReadToEnd().Split('&').Single(pair => pair.StartsWith("data=", StringComparison.Ordinal));
                return JObject.Parse(WebUtility.UrlDecode(data.Substring("data=".Length)));
            }
        }

        private static void Write(HttpListenerContext context, JObject body)
        {
            var bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            context.Response.ContentType = "application/json; charset=UTF-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
