using XEP_DrawFramework.Canvas.Abstract.CanvasObjects;
using XEP_DrawFramework.Shared.Abstract;

namespace RalviFen.Section.Abstract.Callbacks
{
    /// <summary>
    /// Callback. <see cref="IXEP_VisualCanvas.RenderAll"/>
    /// </summary>
    public delegate void OBVOLOR_RenderAllCallBack();

    /// <summary>
    /// Callback. <see cref="IXEP_VisualCanvas.Create(IXEP_Entity4Draw,int)"/> 
    /// </summary>
    /// <param name="visual">visual</param>
    /// <param name="drawingIndex">drawingIndex</param>
    public delegate void OBVOLOR_CreateVisualCallBack(IXEP_VisualObjectData visual, int drawingIndex);

    /// <summary>
    /// Callback. <see cref="IXEP_VisualCanvas.Change(VisualObjects.IXEP_VisualObjectData,IXEP_Entity4Draw)"/> 
    /// </summary>
    /// <param name="newShape">newShape</param>
    public delegate void OBVOLOR_ChangeShapeCallBack(IXEP_Entity4Draw newShape);

    /// <summary>
    /// Callback. <see cref="IXEP_VisualCanvas.IsRegistred(string)"/> 
    /// </summary>
    /// <param name="visualName">visualName</param>
    public delegate bool OBVOLOR_IsVisualRegistredCallBack(string visualName);

    /// <summary>
    /// Callback. <see cref="IXEP_VisualCanvas.Delete(string)"/> 
    /// </summary>
    /// <param name="name">name</param>
    public delegate void OBVOLOR_DeleteVisualCallBack(string name);

    /// <summary>
    /// Interface for injection callback into source code.
    /// </summary>
    public interface IXEP_DrawingCallbacks
    {
        /// <summary>
        /// see <see cref="OBVOLOR_RenderAllCallBack"/>.        
        /// </summary>
        OBVOLOR_RenderAllCallBack RenderAllCallBack { get; set; }

        /// <summary>
        /// see <see cref="OBVOLOR_CreateVisualCallBack"/>.        
        /// </summary>
        OBVOLOR_CreateVisualCallBack CreateVisualCallBack { get; set; }

        /// <summary>
        /// see <see cref="OBVOLOR_ChangeShapeCallBack"/>.        
        /// </summary>
        OBVOLOR_ChangeShapeCallBack ChangeShapeCallBack { get; set; }

        /// <summary>
        /// see <see cref="OBVOLOR_IsVisualRegistredCallBack"/>.        
        /// </summary>
        OBVOLOR_IsVisualRegistredCallBack IsVisualRegistredCallBack { get; set; }

        /// <summary>
        /// see <see cref="OBVOLOR_DeleteVisualCallBack"/>.        
        /// </summary>
        OBVOLOR_DeleteVisualCallBack DeleteVisualCallBack { get; set; }
    }
}
