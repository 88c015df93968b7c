/*
 * A dialog component identified by a target IO node string, which is persisted as the
 * TargetNodeURL attribute even though the property is named TargetNodeIO. SetLanguage reapplies
 * localised resources, and SaveValuesToDB is an empty hook for derived classes.
 */
using System.Windows.Forms;
using System.Xml;
using Equations4;
using System.ComponentModel;

namespace ControlsLibrary
{
    public class TLibrary : TDialogComponent
    {
        public override string Identifier { get { return TargetNodeIO; } }

        string _TargetNodeIO = "";
        [SDF, Category("Appearance"), DisplayName("Target IO node"), Browsable(true)]
        public string TargetNodeIO { get => _TargetNodeIO; set => _TargetNodeIO = value; }

        public TLibrary() : base() { }
        public TLibrary(TDialog Dialog) : base(Dialog) { }
        public TLibrary(TDialog Dialog, XmlNode N, Control _Parent) : base(Dialog, N, _Parent)
        {
            // The TargetNodeURL attribute must be present in the node.
            TargetNodeIO = N.Attributes["TargetNodeURL"].Value;

        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            E.SetAttribute("TargetNodeURL", TargetNodeIO);
            return E;
        }

        internal override void SetLanguage(int NewLanguage)
        {
            // Resources are looked up for the runtime type, so each derived class uses its own
            // resources. The culture comes from Dialog.CI, and NewLanguage is not used.
            System.ComponentModel.ComponentResourceManager Res = new System.ComponentModel.ComponentResourceManager(this.GetType());
            ApplyResourceToControl(Res, this, Dialog.CI);
            // "$this" selects the resources set on the component itself, as opposed to its child
            // controls.
            Res.ApplyResources(this, "$this", Dialog.CI);


        }

        /// <summary>
        /// Reads filled variables to the IO database (InputList, OutputList). Implementations in derived classes.
        /// </summary>
        /// <param name="IO"></param>
        internal virtual void SaveValuesToDB(TStructure IO)
        {

        }





    }





}
