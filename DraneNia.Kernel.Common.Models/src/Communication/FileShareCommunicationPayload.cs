namespace DraneNia.Kernel.Common.Models.Communication
{
    /// <summary>
    /// base of data exchanged through a shared file
    /// </summary>
    public class FileShareCommunicationPayload
    {
    }
}
