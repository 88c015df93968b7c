using System;
using System.Windows.Forms;



namespace Solver
{
    /// <summary>
    /// An implementation of the IWin32Window interface for an arbitrary window handle (HWND).
    /// <para>
    /// Use this class to show a modeless WinForms.Form with an arbitrary Win32 window as its parent/owner.
    /// </para>
    /// </summary>
    public class ArbitraryWindow : IWin32Window
    {

        /// <summary>
        /// Builds a new instance wrapping the window defined by the specified handle <paramref name="handle"/>.
        /// </summary>
        /// <param name="handle">a valid window handle for an arbitrary Win32 window.</param>
        public ArbitraryWindow(IntPtr handle)
        {
            // The handle is stored as given and never checked. It must stay valid for as long as
            // any form uses this object as its owner.
            this.Handle = handle;
        }
        /// <summary>
        /// Gets the handle to the window represented by the implementer.
        /// </summary>
        /// <value>A handle to the window represented by the implementer.</value>
        public IntPtr Handle
        {
            get;
            private set;

        }

    }
}
