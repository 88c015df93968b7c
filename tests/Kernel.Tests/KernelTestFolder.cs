/*
 * Gives each caller a new GUID-named folder under the temp path, and makes the whole assembly run
 * its tests one at a time.
 */
using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Kernel.Tests
{
    internal static class KernelTestFolder
    {
        public static string Create()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Kernel.Tests", Guid.NewGuid().ToString("N"))).FullName;
        }
    }
}
