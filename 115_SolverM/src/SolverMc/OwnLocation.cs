namespace SolverMc
{
    /// <summary>The folder of the running program, where the native engines beside it are looked for.</summary>
    public static class OwnLocation
    {
        public static string Directory => AppContext.BaseDirectory;
    }
}
