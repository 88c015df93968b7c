using System;
using System.Windows.Forms;

namespace Solver
{
    /// <summary>
    /// Keeps the dialogs shown while it lives over the owner window. The dialogs are already
    /// modal to their owner, which the window manager centres them on, so nothing more is done.
    /// </summary>
    public class DialogCenteringService : IDisposable
    {
        public IWin32Window owner { get; private set; }

        public DialogCenteringService(IWin32Window p_owner)
        {
            owner = p_owner;
        }

        public void Dispose()
        {
        }
    }
}
