/*
 * Holds five settable callback properties that satisfy IXEP_DrawingCallbacks; the class has no
 * logic, so each property keeps its default value until some caller assigns it.
 */
using RalviFen.Section.Abstract.Callbacks;

namespace RalviFen.Section.Concrete.Callbacks
{
    internal class OBVOLOR_DrawingCallbacks : IXEP_DrawingCallbacks
    {
        #region Properties
        //***********************************************************
        public OBVOLOR_RenderAllCallBack RenderAllCallBack { get; set; }
        public OBVOLOR_CreateVisualCallBack CreateVisualCallBack { get; set; }
        public OBVOLOR_ChangeShapeCallBack ChangeShapeCallBack { get; set; }
        public OBVOLOR_IsVisualRegistredCallBack IsVisualRegistredCallBack { get; set; }
        public OBVOLOR_DeleteVisualCallBack DeleteVisualCallBack { get; set; }
        #endregion

    }
}
