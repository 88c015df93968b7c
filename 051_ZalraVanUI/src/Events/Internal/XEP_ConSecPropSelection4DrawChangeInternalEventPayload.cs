/*
 * Describes what to draw as selected in one target view. ViewName picks the view, and the
 * manager's publish methods fill at most one of the four selection slots. When all four are null,
 * the payload is an empty selection.
 */
using Microsoft.Practices.Prism.Events;
using ZalraVan.Model.Abstract.Selection;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropSelection4DrawChangeInternalEventPayload
    {
        public XEP_ConSecPropSelection4DrawChangeInternalEventPayload()
        {
            // Starting from an empty string means a payload built without a name never carries a
            // null ViewName.
            ViewName = string.Empty;
        }

        /// <summary>
        /// region name of destination view
        /// </summary>
        public string ViewName { get; set; }

        public IXEP_SelectionPoint PointSelection
        {
            get;
            set;
        }
        public IXEP_FreeStirrupSelection FreeStirrupSelection
        {
            get;
            set;
        }

        public IXEP_LayerSelection LayerSelection
        {
            get;
            set;
        }

        public IXEP_StirrupLayoutSelection LayoutStirrupSelection
        {
            get;
            set;
        }
    }
}
