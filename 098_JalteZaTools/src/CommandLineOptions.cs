/*
 * Parses command-line arguments into an options object and checks them against the file system.
 * ParseArgsCore walks the arguments and sends each recognised flag to a handler that parses and
 * stores the value after it. Validate then checks the JalvaVex path and, depending on the caller,
 * the results folder and HTTP port. ParseArgs lets failures escape and needs neither results
 * folder nor port, while TryParseArgs needs both and reports failure as false. Every rejection,
 * from a value parser or from Validate, is an ArgumentException.
 */
using System.Collections.Generic;
using System.IO;
using ModelContextProtocol.Server;
using System;
using System.Runtime.CompilerServices;

namespace JalteZa.Tools
{
    public class CommandLineOptions
    {
        public const int StartupFailureExitCode = 3;
        public const string StartupFailureMessage = "Invalid configuration.";

        /// <summary>
        /// The private constructor means instances only come from ParseArgs or TryParseArgs, so a
        /// caller never holds options that skipped Validate.
        /// </summary>
        private CommandLineOptions()
        {
        }

        /// <summary>
        /// Empty until the path flag is given; Validate rejects an empty value, so a returned
        /// instance always has a non-empty path.
        /// </summary>
        public string JalvaVexPath { get; private set; } = string.Empty;
        /// <summary>
        /// Null when the flag is absent; an absent folder is only an error when TryParseArgs asks
        /// for it.
        /// </summary>
        public string? ResultsFolder { get; private set; }
        /// <summary>
        /// When set, ParsePort has already limited it to 1..65535.
        /// </summary>
        public int? HttpPort { get; private set; }
        public int? NordevanPid { get; private set; }
        public int ModelSnapshotTimeout { get; private set; } = 600;  // Model snapshot generation timeout in seconds
        /// <summary>
        /// Replaced by the parsed list in ParseArgsCore, keeping command-line order and any
        /// duplicates.
        /// </summary>
        public IReadOnlyList<string> AllowedOrigins { get; private set; } = Array.Empty<string>();

        /// <summary>
        /// Throws ArgumentException on any parse or validation failure instead of returning a
        /// result.
        /// </summary>
        public static CommandLineOptions ParseArgs(string[] args)
        {
            var options = ParseArgsCore(args);
            options.Validate(requireResultsFolder: false, requireHttpPort: false);
            return options;
        }

        /// <summary>
        /// Only ArgumentException becomes false with options set to null; any other exception still
        /// propagates to the caller.
        /// </summary>
        public static bool TryParseArgs(string[] args, out CommandLineOptions? options)
        {
            try
            {
                var parsed = ParseArgsCore(args);
                parsed.Validate(requireResultsFolder: true, requireHttpPort: true);
                options = parsed;
                return true;
            }
            catch (ArgumentException)
            {
                options = null;
                return false;
            }
        }

        private static CommandLineOptions ParseArgsCore(string[] args)
        {
            var options = new CommandLineOptions();
            var origins = new List<string>();
            // Scalar handlers overwrite on each call, so a repeated flag keeps its last value,
            // while allowed-origin appends, so each occurrence adds one origin.
            var handlers = new Dictionary<string, Action<string>>
            {
                ["tortetra-path"] = v => options.JalvaVexPath = NormalizePath(v),
                ["results-folder"] = v => options.ResultsFolder = NormalizePath(v),
                ["http-port"] = v => options.HttpPort = ParsePort(v),
                ["allowed-origin"] = v => origins.Add(ParseOrigin(v)),
                ["nordevan-pid"] = v => options.NordevanPid = ParseNordevanPid(v),
                ["model-snapshot-timeout"] = v => options.ModelSnapshotTimeout = ParseModelSnapshotTimeout(v)
            };

            for (int i = 0; i < args.Length; i++)
            {
                // Leading dashes are stripped and case is folded, so "-tortetra-path", "--tortetra-path"
                // and "--TORTETRA-PATH" all reach the same handler.
                var flag = args[i].TrimStart('-').ToLowerInvariant();
                if (handlers.TryGetValue(flag, out var handler))
                {
                    if (i + 1 < args.Length)
                    {
                        var value = args[i + 1];
                        // A following token that starts with '-' is taken as another flag, not a
                        // value, which also rejects negative numbers: "-http-port -1" throws here
                        // before ParsePort ever sees "-1".
                        if (value.StartsWith('-'))
                            throw new ArgumentException($"-{flag} requires a valid value, got: '{value}'");

                        // The pre-increment consumes the value, so the loop does not read it again
                        // as a flag.
                        handler(args[++i]);
                    }
                }
                else if (args[i].StartsWith('-'))
                {
                    // The message shows the flag after dashes were stripped and case folded, so
                    // "--Foo" is reported as "foo".
                    throw new ArgumentException("Unknown flag: " + flag);
                }
            }

            options.AllowedOrigins = origins;
            return options;
        }

        private void Validate(bool requireResultsFolder, bool requireHttpPort)
        {
            // Checks run from cheapest to costliest: presence, then the directory, then the
            // expected DLL inside it, so each message names the first problem found.
            if (string.IsNullOrEmpty(JalvaVexPath))
                throw new ArgumentException("JalvaVex path is required. Use -tortetra-path <path>");

            if (!Directory.Exists(JalvaVexPath))
                throw new ArgumentException("JalvaVex path does not exist: " + JalvaVexPath);

            if (!File.Exists(Path.Combine(JalvaVexPath, "Results64Bind.dll")))
                throw new ArgumentException("Invalid JalvaVex path (Results64Bind.dll not found): " + JalvaVexPath);

            if (requireResultsFolder)
            {
                if (string.IsNullOrEmpty(ResultsFolder))
                    throw new ArgumentException("Results folder is required. Use -results-folder <path>");

                if (!Directory.Exists(ResultsFolder))
                    throw new ArgumentException("Results folder does not exist: " + ResultsFolder);
            }
            else if (!string.IsNullOrEmpty(ResultsFolder) && !Directory.Exists(ResultsFolder))
            {
                throw new ArgumentException("Results folder does not exist: " + ResultsFolder);
            }

            if (requireHttpPort && !HttpPort.HasValue)
                throw new ArgumentException("HTTP port is required. Use -http-port <port>");
        }

        private static int ParsePort(string value)
        {
            // The range check follows TryParse, so "0", "70000" and non-numeric text all give the
            // same error.
            if (!int.TryParse(value, out var port) || port <= 0 || port > 65535)
                throw new ArgumentException("Invalid HTTP port: " + value);
            return port;
        }

        private static int ParseNordevanPid(string value)
        {
            if (!int.TryParse(value, out var pid) || pid <= 0)
                throw new ArgumentException("Invalid NORDEVAN PID: " + value);
            return pid;
        }

        private static int ParseModelSnapshotTimeout(string value)
        {
            if (!int.TryParse(value, out var timeout) || timeout <= 0)
                throw new ArgumentException("Invalid model snapshot timeout (seconds): " + value);
            return timeout;
        }

        private static string ParseOrigin(string value)
        {
            // Only blank values are rejected; the value is stored exactly as given, without
            // trimming.
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException("-allowed-origin requires a non-empty value");
            return value;
        }

        /// <summary>
        /// Turns "C:/Program Files/X/" into "C:\Program Files\X" (on Windows) so Path.Combine and
        /// error messages see one form.
        /// </summary>
        private static string NormalizePath(string path) =>
            path.Replace('/', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
    }
}
