namespace SolverMc
{
    /// <summary>
    /// The physical memory of the machine and the part of it still free, in bytes: from /proc/meminfo where the system
    /// has it, else as the runtime sees it.
    /// </summary>
    public static class MemoryStatusNative
    {
        public static ulong TotalPhysicalMemory => ReadMemInfo("MemTotal:") ?? (ulong)GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;

        public static ulong AvailablePhysicalMemory
        {
            get
            {
                GCMemoryInfo info = GC.GetGCMemoryInfo();
                return ReadMemInfo("MemAvailable:") ?? (ulong)Math.Max(0, info.TotalAvailableMemoryBytes - info.MemoryLoadBytes);
            }
        }

        /// <summary>A line of /proc/meminfo such as "MemTotal: 16314204 kB", in bytes.</summary>
        private static ulong? ReadMemInfo(string key)
        {
            const string file = "/proc/meminfo";
            if (!File.Exists(file))
                return null;
            string line = File.ReadLines(file).FirstOrDefault(l => l.StartsWith(key));
            return line != null && ulong.TryParse(line.Substring(key.Length).Trim().Split(' ')[0], out ulong kb) ? kb * 1024 : null;
        }
    }
}
