using System;
using GarveNor.CodeContracts;
using NLog;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Implementation.Json;
using DraneNia.Kernel.Common.Implementation.Logs;
using DraneNia.Kernel.Common.Models.Logs;
using ILogger = DraneNia.Kernel.Common.Contracts.Logs.ILogger;

namespace DraneNia.Kernel.Common.Implementation.App
{
    /// <summary>
    /// base class for console app
    /// </summary>
    public sealed class ConsoleAppBase
    {
        /// <summary>
        /// instance of boostrapp
        /// </summary>
        private BootstrapperBase bootstrapper;

        /// <summary>
        /// logger
        /// </summary>
        private ILoggerForApp logger;

        /// <summary>
        /// logger ioc
        /// </summary>
        private ILogger loggerIoc;

        /// <summary>
        /// proxy to concrete logger
        /// </summary>
        /// <returns></returns>
        private ILoggerForApp LoggerProxy()
        {
            // The logger is created lazily on first use. The NLog logger name is "LoggerForNLog",
            // so NLog rules must target that name.
            return logger ?? (logger = new LoggerForNLog(LogManager.GetLogger(nameof(LoggerForNLog))));
        }

        /// <summary>
        /// logger object
        /// </summary>
        public ILoggerForApp Logger => LoggerProxy();

        /// <summary>
        /// console logger
        /// </summary>
        public ILogger LoggerIoc => loggerIoc ?? (loggerIoc = Container.Resolve<ILogger>());

        /// <summary>
        /// everything is in ioc before boostraping
        /// </summary>
        public IInversionOfControlResolver Container => bootstrapper.Container;

        /// <summary>
        /// boostrapping
        /// </summary>
        /// <typeparam name="TModule">type of module</typeparam>
        /// <returns>container in resolver </returns>
        public void Boostrapp<TModule>() where TModule : IntegrationModuleBase, new()
        {
            // Container, LoggerIoc, Log and LogIntoConsole all read this bootstrapper, so they
            // throw NullReferenceException until this method has run.
            bootstrapper = new BootstrapperBase();
            bootstrapper.Boostrapp<TModule>((message, category) =>
            {
                // Container log messages are forwarded to NLog as category, colon, message, for
                // example "Exception:" followed by the text.
                Logger.Log($"{category}:{message}", category);
            });
        }

        /// <summary>
        /// converts all loging into console, before using this make sure boostrap was called !!!
        /// </summary>
        public void LogIntoConsole()
        {
            // Boostrapp must have run first, because Container reads the bootstrapper directly.
            Guard.IsNotNull(Container, nameof(Container));
            LoggerIoc.RegisterLogAction(((message, category) =>
            {
                // The format matches the NLog forwarding: category, colon, message.
                Console.WriteLine($"{category}:{message}");
            }));
        }

        /// <summary>
        /// log massage with category
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="category">category</param>
        public void Log(string message, Category category)
        {
            // This goes through the container's logger, so it also requires Boostrapp first.
            LoggerIoc.Log(message, category);
        }

        /// <summary>
        /// tries to read first input file
        /// </summary>
        /// <param name="args">input program args</param>
        /// <returns>path for file</returns>
        public string ReadInputFilePathJson(string[] args)
        {
            return ReadInputFilePathJsonStatic(args);
        }

        /// <summary>
        /// tries to read first input file
        /// </summary>
        /// <param name="args">input program args</param>
        /// <returns>path for file</returns>
        public static string ReadInputFilePathJsonStatic(string[] args)
        {
            // Missing or empty args give null, the same result as an unusable file.
            if (null == args || args.Length < 1)
            {
                return null;
            }

            var firstInputFile = args[0];
            // Only the first argument is considered. The extension check is an ordinal,
            // case-sensitive comparison, so "input.JSON" is rejected.
            if (false == System.IO.File.Exists(firstInputFile) ||
                ".json" != System.IO.Path.GetExtension(firstInputFile))
            {
                return null;
            }

            return firstInputFile;

        }

        /// <summary>
        /// reads json
        /// </summary>
        /// <param name="inputFileJsonPath"></param>
        /// <typeparam name="TData"></typeparam>
        /// <returns></returns>
        public TData ReadInputFile<TData>(string inputFileJsonPath) where TData : class, new()
        {
            var easyJson = new EasyJsonMaker<TData>();
            // A null or missing path yields a new default TData instead of failing, so callers
            // cannot tell a missing file from default settings.
            return inputFileJsonPath != null && System.IO.File.Exists(inputFileJsonPath)
                ? easyJson.ReadJson(inputFileJsonPath)
                : new TData();
        }

        /// <summary>
        /// write json
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="userSetting">data</param>
        /// <typeparam name="TData">type of data</typeparam>
        public void WriteOutpuFile<TData>(string filePath, TData userSetting) where TData : class, new()
        {
            var easyJson = new EasyJsonMaker<TData>();
            easyJson.WriteJson(filePath, userSetting);
        }
    }
}
