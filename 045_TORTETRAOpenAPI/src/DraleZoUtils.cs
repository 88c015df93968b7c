/*
 * Runs a caller-supplied worker function against a prepared Environment on a separate
 * single-threaded-apartment thread, and looks up unresolved assemblies in the engineer folder.
 * RunDraleZo validates the context, attaches the AssemblyResolve handler, starts the STA thread
 * and blocks until it ends. That thread runs RunDraleZoInternal, which empties and recreates the
 * temp folder, builds an Environment over a fresh GUID-named work directory, invokes Worker and
 * stores its result in context.Data. Anything thrown during preparation or by the worker is stored
 * in context.Exception and does not reach the caller. In every case the Environment's active
 * project is closed without saving and the Environment is disposed.
 */
using System;
using System.Threading;
using System.IO;
using System.Reflection;
using GarveNor.CodeContracts;

namespace TORTETRA.OpenAPI
{
    public static class DraleZoUtils
    {
        /// <summary>
        /// Method to run your epsilon code with tortetra openAPI.
        /// </summary>
        public static void RunDraleZo(DraleZoContext context)
        {
            Guard.IsNotNull(context, nameof(context));
            Guard.IsNotNullOrWhiteSpace(context.JalvaVexFullPath, nameof(context.JalvaVexFullPath));
            Guard.IsNotNullOrWhiteSpace(context.TempFolderInTortetraPathName, nameof(context.TempFolderInTortetraPathName));
            Guard.IsExistingDirectory(context.JalvaVexFullPath, "Tortetra directory");
            Guard.IsNotNull(AppDomain.CurrentDomain, nameof(AppDomain.CurrentDomain));

            // Attaches a new handler on every call; handlers attached by earlier runs stay on the
            // domain.
            DraleZoAssemblyResolve(AppDomain.CurrentDomain, context.JalvaVexFullPath);

            var thread = CreateApartmentState_STA(context);

            thread.Start();

            // Join blocks until RunDraleZoInternal finishes, so Data or Exception is already set
            // when RunDraleZo returns.
            thread.Join();

            context.Worker = null;

            thread.Abort();
        }

        internal static Environment PrepareEnvironment(DraleZoContext context)
        {
            var exePath = string.IsNullOrWhiteSpace(context.JalvaVexFullPath) ? System.Environment.CurrentDirectory : context.JalvaVexFullPath;
            var workDir = GetTempActual(context);
            DraleZoUtils.CreateDirectory(workDir);
            var openApiEnv = new Environment(exePath, workDir, "1.0.0.0");

            return openApiEnv;
        }

        internal static bool CreateDirectory(string workDir)
        {
            if (!Directory.Exists(workDir))
            {
                Directory.CreateDirectory(workDir);
                return true;
            }

            return false;
        }

        internal static string GetTempActual(DraleZoContext context)
        {
            var tmppath = string.IsNullOrWhiteSpace(context.YourAppTempFullPath) ? System.Environment.CurrentDirectory : context.YourAppTempFullPath;
            // Format N gives 32 hex digits without hyphens, so each run gets a new folder named by
            // those digits under YourAppTempFullPath. A blank YourAppTempFullPath puts that folder
            // under the current directory instead.
            var workDir = Path.Combine(tmppath, string.Format("{0:N}", Guid.NewGuid()));
            return workDir;
        }

        // This events handle the module location loading
        private static void DraleZoAssemblyResolve(AppDomain currentDomain, string jalvaVexFullPath)
        {
            Guard.IsNotNull(currentDomain, nameof(currentDomain));
            Guard.IsNotNullOrWhiteSpace(jalvaVexFullPath, nameof(jalvaVexFullPath));

            currentDomain.AssemblyResolve += (sender, args) =>
            {
                // Keeps the simple name before the first comma, so "Foo.Bar, Culture=neutral"
                // becomes "Foo.Bar.dll". That file is looked for directly in the engineer folder,
                // not in its subfolders.
                string name = (args.Name.IndexOf(",") < 0 ? args.Name : args.Name.Substring(0, args.Name.IndexOf(","))) + ".dll";
                string resolveAssemblyPath = Path.Combine(jalvaVexFullPath, name);

                if (!File.Exists(resolveAssemblyPath))
                {
                    // Returning null tells the runtime that this handler cannot supply the
                    // assembly.
                    return null;
                }

                Assembly assembly2 = Assembly.LoadFrom(resolveAssemblyPath);
                return assembly2;
            };
        }

        private static Thread CreateApartmentState_STA(DraleZoContext context)
        {

            Thread thread = new Thread(() => RunDraleZoInternal(context));
            thread.SetApartmentState(ApartmentState.STA);
            return thread;
        }

        private static void RunDraleZoInternal(DraleZoContext context)
        {
            Environment openApiEnv = null;
            try
            {
                // The temp folder is emptied before the Environment is created; if that step
                // fails, the worker is skipped and the failure is recorded in context.Exception.
                DeleteTemp(context);

                openApiEnv = PrepareEnvironment(context);

                context.Data = context.Worker?.Invoke(openApiEnv);
            }
            catch (Exception ex)
            {
                context.Exception = ex;
            }
            finally
            {
                // Recall the Close API is only to kill the internal tortetra active engineer project.
                openApiEnv?.CloseActiveProject(SaveMode.SaveChangesNo);

                // Always Dispose the environment
                openApiEnv?.Dispose();
            }
        }

        private static void DeleteTemp(DraleZoContext context)
        {
            // Uses JalvaVexTempFolderImputedByUser when that directory exists, and otherwise the
            // TempFolderInTortetraPathName subfolder of the engineer folder. The chosen folder is
            // deleted and then recreated empty.
            var tempPath = Path.Combine(context.JalvaVexFullPath, context.TempFolderInTortetraPathName);
            if (Directory.Exists(context.JalvaVexTempFolderImputedByUser))
            {
                tempPath = context.JalvaVexTempFolderImputedByUser;
            }

            if (Directory.Exists(tempPath))
            {
                DeleteDirectoryHard(tempPath);
            }

            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
        }

        private static void DeleteDirectoryHard(string targetDir)
        {
            var removed = false;

            // Allows up to 100 attempts, each preceded by a 250 ms sleep, so a folder that stays
            // locked is retried for roughly 25 seconds.
            var MaxAttempts = 4 * 25L;
            do
            {
                try
                {
                    Thread.Sleep(250);
                    DeleteDirectory(targetDir);
                    removed = true;
                }
                catch (Exception)
                {
                    // Almost timeout!
                    if (MaxAttempts <= 0)
                    {
                        throw;
                    }
                }
            }
            while (--MaxAttempts > 0 && !removed);
        }

        private static void DeleteDirectory(string targetDir)
        {
            Guard.IsNotNullOrWhiteSpace(targetDir, nameof(targetDir));

            // Both lists are taken before anything is deleted. Files get Normal attributes first
            // so that read-only files can be deleted, and subdirectories are emptied recursively.
            // The final non-recursive Directory.Delete succeeds only because the folder is empty
            // by then.
            var files = Directory.GetFiles(targetDir);
            var dirs = Directory.GetDirectories(targetDir);

            foreach (var file in files)
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            foreach (var dir in dirs)
            {
                DeleteDirectory(dir);
            }

            Directory.Delete(targetDir, false);
        }
    }
}
