/*
 * Owns native memory handed out during marshaling and frees it on Dispose. NativePointerHolder
 * returns its heap block through Module1.ReleaseHeapBlock. UnicodeStringMarshaler copies a managed
 * string into a UTF-16 HGlobal buffer and writes the address into the caller's pointer.
 * marshal_context disposes every IDisposable queued on its cleanup list. Any pointer given out
 * stays valid only until its owner is disposed.
 */
#pragma warning disable 1591

namespace msclr
{
    namespace interop
    {


        using System;
        using System.Collections.Generic;
        using System.Runtime.ExceptionServices;
        using System.Runtime.InteropServices;

        internal class context_node_base
        {
            public static bool _Needs_Context = true;
        }

        internal class NativePointerHolder : context_node_base, IDisposable
        {
            private unsafe sbyte* _ptr;

            private void DisposeCore()
            {
                FreePointer();
            }

            private unsafe void FreePointer()
            {
                Module1.ReleaseHeapBlock(_ptr);
                GC.KeepAlive(this);
            }

            /// <summary>
            /// Both branches end in FreePointer, so the block is released whether the call comes
            /// from Dispose or from another path.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    DisposeCore();
                }
                else
                {
                    FreePointer();
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }

        internal class UnicodeStringMarshaler : context_node_base, IDisposable
        {
            private IntPtr _ip;

            public unsafe UnicodeStringMarshaler(char** _to_object, string _from_object)
            {
                // The buffer is a null-terminated UTF-16 copy; a null string yields IntPtr.Zero.
                IntPtr buffer = Marshal.StringToHGlobalUni(_from_object);
                _ip = buffer;
                *_to_object = (char*)_ip.ToPointer();
                GC.KeepAlive(this);
            }

            private void DisposeCore()
            {
                FreeHandle();
            }

            private void FreeHandle()
            {
                // Skips freeing when the marshaled string was null and no buffer was allocated.
                if (_ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_ip);
                }
                GC.KeepAlive(this);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    DisposeCore();
                }
                else
                {
                    FreeHandle();
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }

        internal class marshal_context : IDisposable
        {
            internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

            private void ReleaseAll()
            {
                // Entries are released head to tail in the order they were added; entries that are
                // not IDisposable are skipped.
                foreach (object current in this._clean_up_list)
                {
                    IDisposable disposable = current as IDisposable;

                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }

                GC.KeepAlive(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                // Only the disposing path releases the list; Dispose(false) leaves the entries
                // untouched.
                if (disposing)
                {
                    ReleaseAll();
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }

            public class ContextToken
            {
            }
        }
    }
}
#pragma warning restore 1591
