using System;
using System.Collections;
using SelectionWrapper;
using msclr.interop;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelectionWrapper
{
    /// <summary>
    /// Wrapper trait for selection changed events
    /// </summary>
    /// <param name="sender">responsible object</param>
    /// <param name="e">arguments of this event</param>
    public delegate void SelectionChanged(
        object sender, EventArgs e);


    /// <summary>
    /// Callers reach the single SelectionWrapper instance through GetSelectionWraper and subscribe
    /// to OnSelectionChanged.
    /// </summary>
    public abstract class ISelectionWrapper
    {
        /// <summary>
        /// get list of guids and select those elements in current model
        /// <para>
        ///     - clearSelection = true, the unselect all elements and select the givent guid list;
        ///     - clearSelection = false, the select the givent guid list without unselect any elements;
        /// </para>
        /// </summary>
        /// <param name="guids">The list of the element's guid</param>
        /// <param name="clearSelection">the bool variable for unselect of select elements</param>
        /// <returns></returns>
        public abstract bool SelectObject (ArrayList guids, bool clearSelection);

        /// <summary>
        ///  get the guids of current selected object in current model
        /// </summary>
        /// <param name="guids">The list of the element's guid</param>
        /// <param name="projectPath">The path of the project</param>
        /// <returns></returns>
        public abstract bool GetCurrentSelObject (ref  ArrayList  guids, ref  String projectPath);

        /// <summary>
        /// Event that notifies clients about the fact that the selection  has changed.
        /// </summary>
        public event SelectionChanged OnSelectionChanged;

        /// <summary>
        /// Triggers the OnSelectionChanged event.
        /// </summary>
        protected void raise_OnSelectionChanged(object value0, EventArgs value1)
        {
           // The delegate is copied to a local before the null check, so a handler removed on
           // another thread between the check and the call cannot leave a null to invoke.
           SelectionChanged ev = OnSelectionChanged;

            // With no subscribers the event is null and raising it does nothing.
            if (ev != null)
            {
                ev(value0, value1);
            }
        }

        /// <summary>
        /// Triggers the OnSelectChange event.
        /// </summary>
        public abstract void OnSelectChange();

        /// <summary>
        /// Exports current selection to IFC file format.
        /// </summary>
        /// <param name="ifcFilePath"> Path to IFC file where to export the selection.</param>   
        /// <returns>true if export was successful, false otherwise.</returns>
        public abstract bool ExportSelectionToIFC(string ifcFilePath);

        /// <summary>
        /// Get the reference to the ISelectionWrapper.
        /// </summary>
        /// <returns>ISelectionWrapper.</returns>
        public static ISelectionWrapper GetSelectionWraper()
        {
            return SelectionWrapper.GetSelectionWraper();
        }
    }

    /// <summary>
    /// Wrapper object for everything to do with TORTETRA Engineer's selection.
    /// </summary>
    public partial class SelectionWrapper:ISelectionWrapper
    {
        /// <summary>
        /// Points to native memory; the CEP_SelectEvent struct below keeps only its 72 byte size.
        /// </summary>
        unsafe CEP_SelectEvent * m_CurrentSelect;

        unsafe NORDEVANSelectWrapper* m_SelectWraper;

        /// <summary>
        /// Raises OnSelectionChanged with this instance as sender and an empty EventArgs.
        /// </summary>
        public override void OnSelectChange()
        {
            EventArgs args = null;
            args = new EventArgs();

            raise_OnSelectionChanged(this, args);
        }

        /// <summary>
        /// Get the reference to the SelectionWrapper.
        /// </summary>
        /// <returns>ISelectionWrapper.</returns>
        public static ISelectionWrapper GetSelectionWraper()
        {
            return s_This;
        }

        /// <summary>
        /// The only instance, created when the type is initialized.
        /// </summary>
        private static readonly SelectionWrapper s_This = new SelectionWrapper();

    }
}

/// <summary>
/// Size = 72 fixes the managed size to match the native object, so pointer arithmetic and copies
/// use 72 bytes though only one long field is declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CEP_SelectEvent
{
    private long data;
}
