/*
 * Holds unmanaged memory created while marshalling and releases it on disposal.
 * HGlobalUnicodeString copies a managed string into HGlobal memory and writes that address into
 * the caller's pointer. UnmanagedBufferHolder keeps a raw byte pointer, which Module1.bcp receives
 * on disposal. marshal_context keeps such objects in a list and disposes each of them when it is
 * disposed itself, so any pointer it handed out stays valid only until then.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context = true;
    }

    internal class UnmanagedBufferHolder : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private void DestroyNode()
        {
            FreeBuffer();
        }

        private unsafe void FreeBuffer()
        {
            Module1.bcp((void*)_ptr);
        }

        /// <summary>
        /// Both branches end in the same release, so the pointer is given up whether disposing is
        /// true or false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyNode();
            }
            else
            {
                FreeBuffer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class HGlobalUnicodeString : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe HGlobalUnicodeString(char** toObject, string fromObject)
        {
            // A null fromObject gives IntPtr.Zero, which FreeBuffer then skips.
            IntPtr buffer = Marshal.StringToHGlobalUni(fromObject);
            _ip = buffer;
            *toObject = (char*)_ip.ToPointer();
        }

        private void DestroyNode()
        {
            FreeBuffer();
        }

        private void FreeBuffer()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyNode();
            }
            else
            {
                FreeBuffer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        private void CleanUp()
        {
            // Disposes items in insertion order and skips any item that is not IDisposable.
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
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class ContextNodeFirst
        {
        }

        public class ContextNodeSecond
        {
        }
    }
}
