/*
 * Keeps the brushes and pens an entity draws with, in two lists addressed by index, and resolves
 * visual data by name; derived classes build the geometry in CreateGeoData. The getters turn a bad
 * index into 0 and fall back to a fixed brush or pen when the list is empty. The setters and
 * resize helpers overwrite or rebuild the lists. CopyColors, GetBrush, GetPen and SetThickness
 * pass exceptions to the dialog service, and only SetThickness rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using PrideLor.Services;
using XEP_Prism.Interfaces;

namespace XEP_DrawFramework.Shared.Abstract
{
  public abstract class XEP_Entity4DrawBase : IXEP_Entity4Draw
  {
    protected readonly IXEP_Resolver<IXEP_VisualObjectData> m_resVisualBase;
    protected readonly IXEP_DialogService m_dialogService;

    public abstract IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context);

    protected IList<Brush> VisualBrushes { get; set; }
    protected IList<Pen> VisualPens { get; set; }
    public string VisualObjectName { get; set; }

    public XEP_Entity4DrawBase(IXEP_Resolver<IXEP_VisualObjectData> resVisualBase,
                               IXEP_DialogService dialogService)
    {
      m_resVisualBase = resVisualBase;
      m_dialogService = dialogService;
      VisualObjectName = string.Empty;
      VisualPens = new List<Pen>();
      VisualBrushes = new List<Brush>();
    }

    public IXEP_VisualObjectData Resolve(string visualTypeName)
    {
      return m_resVisualBase.Resolve(resolvingAttributeName: "name", resolvingAttributeValue: visualTypeName);
    }

    /// <summary>
    /// Assigns the source's list references instead of copying them, so afterwards both entities
    /// share one set of lists. A null source, or one not derived from this class, leaves
    /// clientSource null; the exception is then shown and both lists stay unchanged.
    /// </summary>
    public void CopyColors(IXEP_Entity4Draw source)
    {
      try
      {
        XEP_Entity4DrawBase clientSource = source as XEP_Entity4DrawBase;
        VisualPens = clientSource.VisualPens;
        VisualBrushes = clientSource.VisualBrushes;
      }
      catch (Exception e)
      {
        m_dialogService.ShowException(e.ToString());
      }
    }

    /// <summary>
    /// An index outside 0..Count-1 becomes 0, so GetBrush(5) on a two-element list returns element
    /// 0. An empty list still throws at ElementAt; the exception is shown and a new fixed opaque
    /// SolidColorBrush is returned.
    /// </summary>
    public Brush GetBrush(int index = 0)
    {
      try
      {
        if ((index < 0) || (index >= VisualBrushes.Count))
        {
          index = 0;
        }
        return VisualBrushes.ElementAt(index);
      }
      catch (Exception e)
      {
        m_dialogService.ShowException(e.ToString());
        return new SolidColorBrush(Color.FromArgb(a: 255, r: 53, g: 78, b: 241));
      }
    }

    /// <summary>
    /// Uses the same index handling and fallback as GetBrush; the fallback pen is 1.0 thick.
    /// </summary>
    public Pen GetPen(int index = 0)
    {
      try
      {
        if ((index < 0) || (index >= VisualPens.Count))
        {
          index = 0;
        }
        return VisualPens.ElementAt(index);
      }
      catch (Exception e)
      {
        m_dialogService.ShowException(e.ToString());
        return new Pen(new SolidColorBrush(Color.FromArgb(255, 53, 78, 241)), 1.0);
      }
    }

    /// <summary>
    /// Index -1 sets every pen. Any other index is used as given, so an index out of range throws;
    /// the exception is shown and then rethrown.
    /// </summary>
    public void SetThickness(double value, int index = -1)
    {
      try
      {
        if (index == -1)
        {
          foreach (var pen in VisualPens)
          {
            pen.Thickness = value;
          }
        }
        else
        {
          VisualPens.ElementAt(index).Thickness = value;
        }
      }
      catch (Exception e)
      {
        m_dialogService.ShowException(e.ToString());
        throw;
      }
    }

    /// <summary>
    /// Changes the brush objects themselves, so every entity sharing these lists or brushes sees
    /// the new opacity.
    /// </summary>
    public void SetOpacity(double value)
    {
      foreach (var brush in VisualBrushes)
      {
        brush.Opacity = value;
      }

      foreach (var pen in VisualPens)
      {
        pen.Brush.Opacity = value;
      }
    }

    /// <summary>
    /// Puts the same instance into every slot, or adds it as the only entry when the list is empty;
    /// the count never shrinks.
    /// </summary>
    public void SetBrush(Brush value)
    {
      for (int i = 0; i < VisualBrushes.Count; ++i)
      {
        VisualBrushes[i] = value;
      }

      if (VisualBrushes.Count == 0)
      {
        VisualBrushes.Add(value);
      }
    }

    public void SetPen(Pen value)
    {
      for (int i = 0; i < VisualPens.Count; ++i)
      {
        VisualPens[i] = value;
      }

      if (VisualPens.Count == 0)
      {
        VisualPens.Add(value);
      }
    }

    /// <summary>
    /// Adds the given default only to a list that is empty.
    /// </summary>
    protected void CheckBrushAndPenEmpty(Pen pen, Brush brush)
    {
      if (VisualBrushes.Count == 0)
      {
        VisualBrushes.Add(brush);
      }

      if (VisualPens.Count == 0)
      {
        VisualPens.Add(pen);
      }
    }

    /// <summary>
    /// Fills the list with separate clones, so each pen's thickness can later be set on its own. A
    /// count of 3 gives three pens, and 0 or less still gives one.
    /// </summary>
    protected void ResizePens(Pen value, int count)
    {
      VisualPens.Clear();
      if (count <= 0)
      {
        VisualPens.Add(item: value.Clone());
      }
      for (int i = 0; i < count; ++i)
      {
        VisualPens.Add(item: value.Clone());
      }
    }

    protected void ResizeBrushes(Brush value, int count)
    {
      VisualBrushes.Clear();
      if (count <= 0)
      {
        VisualBrushes.Add(item: value.Clone());
      }
      for (int i = 0; i < count; ++i)
      {
        VisualBrushes.Add(item: value.Clone());
      }
    }
  }
}
