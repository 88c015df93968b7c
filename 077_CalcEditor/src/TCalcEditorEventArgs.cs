using System;
using System.Windows.Forms;

namespace CalcEditor
{
    /// <summary>
    /// Event payload; Type's meaning decides how listeners should read Data1 and Data2.
    /// </summary>
    /// <summary>What a TCalcEditorEventArgs asks of the host: EditExternalClc opens the CLS (Data1) at the line (Data2).</summary>
    public enum eCalcEditorEvent { EditExternalClc }

    public class TCalcEditorEventArgs : System.EventArgs
    {
        public eCalcEditorEvent Type;
        public object Data1;
        public object Data2;
        /// <summary>
        /// Stores the arguments as given, with no checks, so null payloads pass through.
        /// </summary>
        public TCalcEditorEventArgs(eCalcEditorEvent _Type, object _Data1, object _Data2) : base()
        {
            Type = _Type;
            Data1 = _Data1;
            Data2 = _Data2;
        }


    }

}
