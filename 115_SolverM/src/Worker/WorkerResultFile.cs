using Newtonsoft.Json;

namespace SolverM.Worker
{
    /// <summary>
    /// The result that a worker (SolverM -spec ...) leaves for its manager in the working folder: the end state of the
    /// native module (status, n, m, as its end_of_calculation event gives them) and whether the run ended in an exception.
    /// </summary>
    public static class WorkerResultFile
    {
        public class Result
        {
            public int status;
            public int n;
            public int m;
            public bool is_exception;
            public string exception;
        }

        public static string GetPath(string working_directory, string task_name) => Path.Combine(working_directory, task_name + ".SM_WORKER");

        /// <summary>A result left by an earlier run is removed, so that a missing result marks a worker that did not finish.</summary>
        public static void DeleteStale(string working_directory, string task_name)
        {
            string path = GetPath(working_directory, task_name);
            if (File.Exists(path))
                File.Delete(path);
        }

        public static void Write(string path, Result result) => File.WriteAllText(path, JsonConvert.SerializeObject(result));

        public static bool TryRead(string path, out Result result)
        {
            result = null;
            try
            {
                if (File.Exists(path))
                    result = JsonConvert.DeserializeObject<Result>(File.ReadAllText(path));
            }
            catch (JsonException)
            {
            }
            return result != null;
        }
    }
}
