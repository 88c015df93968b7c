/*
 * Base class for dialog components that hold child controls. Its constructors only forward to
 * TDialogComponent, and GetParentAt returns null unless a subclass overrides it.
 */
using System.Windows.Forms;
using System.Xml;

using Equations4;
using System.Drawing;

namespace ControlsLibrary
{
    public class TDialogContainer : TDialogComponent
    {
        public TDialogContainer()
            : base()
        { }

        public TDialogContainer(TDialog Dialog)
            : base(Dialog)
        { }

        public TDialogContainer(TDialog Dialog, XmlNode N, Control _Parent)
            : base(Dialog, N, _Parent)
        { }

        public virtual Control GetParentAt(Point P) { return null; }


    }
}
