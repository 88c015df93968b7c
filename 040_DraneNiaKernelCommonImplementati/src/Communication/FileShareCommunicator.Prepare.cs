namespace DraneNia.Kernel.Common.Implementation.Communication
{
    internal partial class FileShareCommunicator<T>
    {
        /// <summary>
        /// A copy is written, so the caller may change its data while the write is retried.
        /// </summary>
        private static T PrepareDataForWrite(T data)
        {
            return data.Clone() as T;
        }
    }
}
