namespace SolverM.Worker
{
    /// <summary>A message of the worker to its host: written as the JSON text sent over the TCP connection.</summary>
    public interface ITcpStream
    {
        string ToJson();
    }
}
