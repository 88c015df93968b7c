/*
 * Sequential 32-byte struct whose address ReleaseBlock passes to Module1.pm.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    public struct NativeHandleBlock
    {
        private long _handle;

        public static unsafe void ReleaseBlock(NativeHandleBlock* block)
        {
            Module1.pm(block);
        }
    }
}
