/*
 * Ties unmanaged memory to managed objects so it can be released through Dispose or a finalizer.
 * GlobalUnicodeString copies a string into unmanaged memory and frees it on disposal.
 * NativePointerHolder passes its pointer to Module1.FreeHeapBlock. marshal_context disposes every
 * IDisposable item held in its clean-up list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    //--------------------------------------------------------------------------------
    internal class context_node_base
    {
        public static bool _Needs_Context = true;

        public context_node_base()
        { }
    }
    //--------------------------------------------------------------------------------
    internal class NativePointerHolder : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        ~NativePointerHolder()
        {
            Dispose(false);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            // Runs from both Dispose and the finalizer, so the same free happens either way.
            Module1.FreeHeapBlock(_ptr);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    //--------------------------------------------------------------------------------
    internal class GlobalUnicodeString : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe GlobalUnicodeString(char** _to_object, string _from_object)
        {
            // Allocates an unmanaged null-terminated UTF-16 copy and hands its address back
            // through _to_object; the caller's pointer stays valid until this object is disposed
            // or finalized.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        ~GlobalUnicodeString()
        {
            Dispose(false);
        }

        private void ReleaseString()
        {
            // StringToHGlobalUni gives IntPtr.Zero for a null string, and this check skips it.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            ReleaseString();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    //--------------------------------------------------------------------------------
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        { }

        private void DisposeCleanUpList()
        {
            // Items without IDisposable are skipped, and the rest are disposed in list order.
            foreach (object item in _clean_up_list)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the list's items; the false path disposes nothing.
            if (disposing)
            {
                DisposeCleanUpList();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class MarshalNodeA
        {
            public MarshalNodeA()
            { }
        }

        public class MarshalNodeB
        {
            public MarshalNodeB()
            { }
        }
    }
}
