/*
 * Finds and holds one bootstrapper per assembly. The constructors pick the assemblies to scan:
 * every DLL beside the executing assembly, those whose file names match the given names, or
 * assemblies passed in directly. Init hands them to RegisterBootstrappers. Each scanned assembly
 * that exports a concrete IBootstrapper gets it created, verified and stored under that assembly,
 * so a misconfigured container fails construction. Lookups go by assembly or by simple name, and
 * disposal disposes every stored bootstrapper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace GarveNor.IOC
{
    public class BootstrapperOrchestrator : IBootstrapperOrchestrator, IDisposable
    {
        /// <summary>
        /// Keyed by the assembly that exports the bootstrapper; filled once during construction.
        /// </summary>
        private Dictionary<Assembly, IBootstrapper> _bootstrappers;

        public BootstrapperOrchestrator()
        {
            var allAssemblies = GetAllAssembliesFromCurrentDirectory();
            Init(GetAndLoadAssemblies(allAssemblies.Select(x => x.Value).ToArray(), ".dll").ToArray());
        }

        public BootstrapperOrchestrator(params string[] assemblyNamesToScanForBootstrappers)
        {
            var allAssemblies = GetAllAssembliesFromCurrentDirectory();
            // Names are matched against file names without the .dll extension, with case-sensitive
            // comparison.
            Init(GetAndLoadAssemblies(allAssemblies.Where(x => assemblyNamesToScanForBootstrappers.Contains(x.Key)).Select(x => x.Value).ToArray(), ".dll").ToArray());
        }

        public BootstrapperOrchestrator(params Assembly[] assembliesToScanForBootstrappers)
        {
            Init(assembliesToScanForBootstrappers);
        }

        private void Init(params Assembly[] assembliesToScanForBootstrappers)
        {
            _bootstrappers = new Dictionary<Assembly, IBootstrapper>();
            RegisterBootstrappers(assembliesToScanForBootstrappers);
        }

        public IBootstrapper GetBootstrapper(Assembly asm)
        {
            if (_bootstrappers.ContainsKey(asm))
            {
                return _bootstrappers[asm];
            }

            return null;
        }

        public IBootstrapper GetBootstrapper(string assemblyName)
        {
            // Compares against the assembly's simple name rather than its full display name;
            // returns null when none matches.
            if (_bootstrappers.Keys.Any(x => x.GetName().Name == assemblyName))
            {
                return _bootstrappers.Single(x => x.Key.GetName().Name == assemblyName).Value;
            }

            return null;
        }

        #region Implementation

        /// <summary>
        /// Registers the bootstrappers.
        /// </summary>
        /// <param name="assembliesToScanForBootstrappers">Assemblies to scan for bootstrappers.</param>
        private void RegisterBootstrappers(Assembly[] assembliesToScanForBootstrappers)
        {
            foreach (var asm in assembliesToScanForBootstrappers)
            {
                var bootstraperTypes = asm.GetExportedTypes().Where(x => x.IsClass && !x.IsAbstract && typeof(IBootstrapper).IsAssignableFrom(x)).ToArray();
                // An assembly with two or more concrete bootstrappers is rejected outright; one
                // with none is skipped.
                if (bootstraperTypes.Length > 1)
                {
                    throw new Exception("Assembly " + asm.FullName + " contains more then 1 IBootstrapper implementation.");
                }
                if (bootstraperTypes.Length == 1)
                {
                    try
                    {
                        // The bootstrapper type needs a public parameterless constructor, and
                        // Verify throws on a misconfigured container before it is stored.
                        IBootstrapper taskInstance = (IBootstrapper)Activator.CreateInstance(bootstraperTypes[0]);
                        taskInstance.VerifyDependencyInjection();
                        _bootstrappers.Add(asm, taskInstance);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        private IEnumerable<Assembly> GetAndLoadAssemblies(IEnumerable<string> fileList, string postfixFilter, string postfixFilter2 = null)
        {
            // Keeps paths ending in either suffix, ignoring case, loads each and drops those
            // TryLoadFile could not load.
            return fileList.Where(f => f.EndsWith(postfixFilter, StringComparison.OrdinalIgnoreCase) || (postfixFilter2 != null && f.EndsWith(postfixFilter2, StringComparison.OrdinalIgnoreCase))).Select(f => TryLoadFile(f)).Where(a => a != null).ToArray();
        }

        private static Assembly TryLoadFile(string path)
        {
            try
            {
                // Load failures other than BadImageFormatException propagate to the constructor.
                return Assembly.LoadFile(path);
            }
            catch (BadImageFormatException)
            {
                // Native (unmanaged) libraries are not .NET assemblies and are skipped.
                return null;
            }
        }

        private Dictionary<string, string> GetAllAssembliesFromCurrentDirectory()
        {
            var assemblies = System.IO.Directory.GetFiles(GetAssemblyDirectory(), "*.dll");
            // Keys are file names without extension, values full paths, used by the name-filtering
            // constructor.
            return assemblies.ToDictionary(x => Path.GetFileNameWithoutExtension(x), x => x);
        }

        private string GetAssemblyDirectory()
        {
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(codeBase);
            string path = Uri.UnescapeDataString(uri.Path);
            return Path.GetDirectoryName(path);
        }
        #endregion

        #region IDisposable Support

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeat Dispose calls do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    foreach (var bootstrapper in _bootstrappers)
                    {
                        bootstrapper.Value.Dispose();
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
