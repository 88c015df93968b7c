// Stand-in for OWIN (Owin, Microsoft.Owin.Hosting) as SignalR's self-host uses it: the startup class's
// Configuration(IAppBuilder) maps the hubs, and WebApp.Start serves them at the start URL until disposed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hosting;

namespace Owin
{
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }
    }

    public static class OwinExtensions
    {
        public static IAppBuilder MapSignalR(this IAppBuilder builder, HubConfiguration configuration)
        {
            builder.Properties[typeof(HubConfiguration).FullName] = configuration;
            return builder;
        }
    }
}

namespace Microsoft.Owin.Hosting
{
    public class StartOptions
    {
        public StartOptions(string url)
        {
            Urls.Add(url);
        }

        public IList<string> Urls { get; } = new List<string>();

        /// <summary>
        /// The assembly-qualified name of the startup class.
        /// </summary>
        public string AppStartup { get; set; }
    }

    public static class WebApp
    {
        public static IDisposable Start(StartOptions options)
        {
            var builder = new AppBuilder();
            var startup = Type.GetType(options.AppStartup, true);
            startup.GetMethod("Configuration").Invoke(Activator.CreateInstance(startup, true), new object[] { builder });
            builder.Properties.TryGetValue(typeof(HubConfiguration).FullName, out var configuration);
            var hubs = configuration == null ? Enumerable.Empty<Type>()
                : AppDomain.CurrentDomain.GetAssemblies().Where(assembly => !assembly.IsDynamic).SelectMany(Types).Where(type => typeof(Hub).IsAssignableFrom(type) && !type.IsAbstract);
            return new SignalRServer(options.Urls.Single(), (HubConfiguration)configuration, hubs);
        }

        private static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(type => type != null);
            }
        }

        private sealed class AppBuilder : global::Owin.IAppBuilder
        {
            public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        }
    }
}
