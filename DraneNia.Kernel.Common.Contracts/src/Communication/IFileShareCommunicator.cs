/*
 * Declares reading and trying to write a typed file-share payload, with TryWrite returning a
 * success flag.
 */
using DraneNia.Kernel.Common.Models.Communication;

namespace DraneNia.Kernel.Common.Contracts.Communication
{
    public interface IFileShareCommunicator<T> where T : FileShareCommunicationPayload
    {
        T Read(FileShareCommunicationData communicationData);

        bool TryWrite(FileShareCommunicationData communicationData, T data);
    }
}
