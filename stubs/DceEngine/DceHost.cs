// Stand-in for the native DCE concrete design-check engine: the table that maps the handles held
// in the unmanaged blocks (NativeHandles.cs) to the managed objects doing the work.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DceEngine
{
    public static unsafe class DceHost
    {
        private static readonly Dictionary<int, object> Objects = new Dictionary<int, object>();
        private static int _next;

        /// <summary>
        /// Allocates an unmanaged block of the given handle type and binds it to the object.
        /// </summary>
        public static T* Create<T>(object target) where T : unmanaged
        {
            var block = (int*)Marshal.AllocHGlobal(sizeof(T));
            *block = Register(target);
            return (T*)block;
        }

        public static TObject Get<TObject>(void* block) where TObject : class => block == null ? null : Get<TObject>(*(int*)block);

        public static TObject Get<TObject>(int handle) where TObject : class
        {
            lock (Objects)
            {
                return Objects.TryGetValue(handle, out var target) ? target as TObject : null;
            }
        }

        /// <summary>
        /// Binds the object to a new handle, for a block that its caller holds (a native object
        /// constructed in place).
        /// </summary>
        public static int Register(object target)
        {
            lock (Objects)
            {
                Objects[++_next] = target;
                return _next;
            }
        }

        public static void Release(int handle)
        {
            lock (Objects)
            {
                Objects.Remove(handle);
            }
        }

        /// <summary>
        /// Binds another block to the object an existing block is bound to.
        /// </summary>
        public static T* Share<T>(void* block) where T : unmanaged => Create<T>(Get<object>(block));

        /// <summary>
        /// Ends the session of a block: its object is unbound, the block itself stays allocated.
        /// </summary>
        public static void Close(void* block)
        {
            if (block != null)
            {
                Release(*(int*)block);
            }
        }

        public static void Free(void* block)
        {
            if (block != null)
            {
                Marshal.FreeHGlobal((System.IntPtr)block);
            }
        }
    }
}
