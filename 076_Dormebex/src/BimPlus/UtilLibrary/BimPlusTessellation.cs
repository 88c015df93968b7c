/*
 * Wraps a native GLU tessellator pointer and frees it through the dispose pattern: Dispose() runs
 * Dispose(true), which passes a non-null pointer to gluDeleteTess and then nulls the field, so a
 * second Dispose deletes nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace BimPlus.UtilLibrary
{
    public class BimPlusTessellation : IDisposable
    {
        private unsafe GLUtesselator* tessobj;

        private unsafe void ReleaseTessellator()
        {
            GLUtesselator* tessellator = this.tessobj;
            if (tessellator != null)
                global::Module1.gluDeleteTess(tessellator);
            this.tessobj = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.ReleaseTessellator();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
