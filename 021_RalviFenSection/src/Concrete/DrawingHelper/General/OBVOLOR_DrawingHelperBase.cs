using System;
using System.Collections.Generic;
using System.Windows.Media;
using PrideLor.Exceptions;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using RalviFen.Section.Abstract.Callbacks;
using RalviFen.Section.Abstract.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.General
{
  /// <summary>
  /// Base class for all section editor drawing helpers
  /// </summary>
  internal abstract class OBVOLOR_DrawingHelperBase
  {
    /// <summary>
    /// Resolves a fresh visual data object per registration, keyed by the visual name.
    /// </summary>
    private readonly IXEP_Resolver<IXEP_VisualObjectData> m_resData;
    /// <summary>
    /// Dialog service
    /// </summary>
    protected readonly IXEP_DialogService m_dialogService;
    /// <summary>
    /// Drawing objects
    /// </summary>
    protected readonly List<IXEP_Entity4Draw> m_drawingObjects;
    /// <summary>
    /// Model manager
    /// </summary>
    protected readonly IZalraVanManager m_modelManager;
    /// <summary>
    /// Must be set before any register, unregister or recalculate call, each of which checks this
    /// object for the callback it needs.
    /// </summary>
    private IXEP_DrawingCallbacks m_callbacks;

    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    public OBVOLOR_DrawingHelperBase(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData, IZalraVanManager modelManager)
    {
      // All three dependencies are stored as given, with no null checks here.
      this.m_resData = resData;
      this.m_dialogService = dialogService;
      this.m_modelManager = modelManager;

      // Starts empty. Derived constructors add their single entity, which becomes index 0 for the
      // registration delegates.
      this.m_drawingObjects = new List<IXEP_Entity4Draw>();

      // The helper is on by default. This class does not read the flag itself.
      this.IsOn = true;
    }

    #region IXEP_DrawingHelper members

    /// <summary>
    /// If set visualization helper will be used 
    /// </summary>
    public bool IsOn { get; set; }

    /// <summary>
    /// Method checking if visual is registred
    /// </summary>
    /// <param name="name">name</param>
    protected bool IsVisualRegistred(string name)
    {
      // Fails with an InvalidOperationException when the registration check callback is missing,
      // instead of calling a null delegate.
      XEP_Exceptions.CheckNull<InvalidOperationException>(ResTrans.Language.CREATE_VISUAL_CALLBACK_NOT_SET, this.Callbacks, this.Callbacks.IsVisualRegistredCallBack);

      return this.Callbacks.IsVisualRegistredCallBack(name);
    }

    /// <summary>
    /// Creates visual, assignes draw delegate, calls callback on registration if visual is not registred yet 
    /// </summary>
    /// <param name="name">visual name</param>
    /// <param name="registrationID">registration visual ID</param>
    /// <param name="position">position is list</param>
    /// <param name="drawFce">draw fce. If null DrawInternal method will be used</param>
    protected void RegisterDrawingObject(string name, int registrationID, int position = 0, Action<IXEP_VisualObjectData, IXEP_Entity4Draw> drawFce = null)
    {
      // Registering is idempotent by name: a second call for an existing visual creates nothing
      // and calls no callback.
      if (!this.IsVisualRegistred(name))
      {
        // The create callback is checked only when a new visual is actually needed.
        XEP_Exceptions.CheckNull<InvalidOperationException>(ResTrans.Language.CREATE_VISUAL_CALLBACK_NOT_SET, this.Callbacks, this.Callbacks.CreateVisualCallBack);

        //create shape data
        var dataObj = this.m_resData.Resolve("name", name);

        // The lambdas capture position and read the list when drawing happens, not now. For
        // position 0 with one entity added, Delagate4Draw draws m_drawingObjects[0]. An empty list
        // would throw ArgumentOutOfRangeException at render time.
        if (drawFce == null)
          dataObj.Delagate4Draw = (visualParam) => DrawInternal(visualParam, m_drawingObjects[position]);
        else
          dataObj.Delagate4Draw = (visualParam) => drawFce(visualParam, m_drawingObjects[position]);

        //invoke callback
        this.Callbacks.CreateVisualCallBack(dataObj, registrationID);
      }
    }
    /// <summary>
    /// Callbacks for drawing manager connection
    /// </summary>
    public IXEP_DrawingCallbacks Callbacks
    {
      // A plain backing field with no validation, so it can be replaced or set to null at any
      // time.
      get { return m_callbacks; }
      // A plain backing field with no validation, so it can be replaced or set to null at any
      // time.
      set { m_callbacks = value; }
    }

    /// <summary>
    /// Method to unregister drawing objects
    /// </summary>
    /// <exception cref="System.InvalidOperationException">if callbacks are not set</exception>
    public void UnregistrDrawingObject()
    {
      // The callback is checked once before the loop, so a missing delete callback fails before
      // any visual is removed.
      XEP_Exceptions.CheckNull<InvalidOperationException>(ResTrans.Language.DELETE_VISUAL_CALLBACK_NOT_SET, this.Callbacks, this.Callbacks.DeleteVisualCallBack);

      // Each entity's visual is looked up by its own VisualObjectName, not by the name passed at
      // registration.
      foreach (var obj in this.m_drawingObjects)
      {
        // Visuals that are not registered are skipped, so calling this twice does not call delete
        // twice for the same name.
        if (this.IsVisualRegistred(obj.VisualObjectName))
        {
          // The m_callbacks field is the same object as the Callbacks property.
          m_callbacks.DeleteVisualCallBack(obj.VisualObjectName);
        }
      }
    }
    /// <summary>
    /// Method tu recalculates shapes of drawing objects
    /// </summary>
    public void RecalculateGeometry()
    {
      // Throws before touching any entity if the change-shape callback is missing.
      XEP_Exceptions.CheckNull<InvalidOperationException>(ResTrans.Language.CHANGE_VISUAL_CALLBACK_NOT_SET, m_callbacks, m_callbacks.ChangeShapeCallBack);

      foreach (var drawObj in this.m_drawingObjects)
      {
        // Every entity in the list is passed on, in list order. With the single entity the derived
        // helpers add, this is one call.
        m_callbacks.ChangeShapeCallBack(drawObj);
      }
    }
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public abstract void RegistrDrawingObjects();
    #endregion IXEP_DrawingHelper members

    /// <summary>
    /// Default method that defines which shape will be drwan and how
    /// </summary>
    /// <param name="visual">visual data object</param>
    /// <param name="drawingObject">drawing entity</param>
    protected virtual void DrawInternal(IXEP_VisualObjectData visual, IXEP_Entity4Draw drawingObject)
    {
      // Any failure while drawing is caught and shown through the dialog service, not rethrown, so
      // the canvas keeps running.
      try
      {
        // Shape i is painted with brush i and pen i, so the entity must supply a brush and pen for
        // every shape index the visual holds. Zero shapes draws nothing.
        for (int i = 0; i < visual.GetShapeCount(); i++)
        {
          var shape = visual.GetShape(i);

          // Disposing the DrawingContext is what commits the new content to the visual, replacing
          // whatever it drew before.
          using (DrawingContext vdrCtx = shape.VisualObject.RenderOpen())
          {
            // Either the brush or the pen may be null in WPF's DrawGeometry, which then skips the
            // fill or the outline.
            vdrCtx.DrawGeometry(drawingObject.GetBrush(i), drawingObject.GetPen(i), shape.RenderedGeo);
          }
        }
      }
      catch (Exception ex)
      {
        // The full exception text, including the stack trace, goes to the dialog.
        this.m_dialogService.ShowException(ex.ToString());
      }
    }
  }
}
