using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Equations4;
using System.Windows.Forms.Integration;

namespace CalcEditor
{
  //=================================================================================================
  //  PREVIEW
  //=================================================================================================
  public partial class TPreview : UserControl
  {
    /// <summary>
    /// Throws InvalidCastException unless MasterCLC is a TCalcInstance.
    /// </summary>
    public TCalculation Calculation { get { return ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc; } }

    //---------------------------------------------------------------------------------
    /// <summary>
    /// Выделяем компоненты
    /// </summary>
    public void SelectVC(VisualComponent NewVC, Boolean Remove, Boolean FireEvent)
    {
      //если этот элемент уже есть в списке выделенных, то удаляем его
      if (this.SelectedComponents.Contains(NewVC))
      {
        // Remove makes a click toggle. Without it a component is only added, never duplicated.
        if (Remove) this.SelectedComponents.Remove(NewVC);
      }
      else
        //если такого элемента нет, то добавляем его
        this.SelectedComponents.Add(NewVC);

      //вызываем событие изменения списка выделенных компонентов
      if (FireEvent && SelectionChanged != null) SelectionChanged(this, null);
    }
    //---------------------------------------------------------------------------------
    public void SelectVC(VisualComponent[] NewVCs, Boolean Remove)
    {
      // The event fires once after the whole array, even when it is empty.
      foreach (VisualComponent C in NewVCs) this.SelectVC(C, Remove, false);
      if (SelectionChanged != null) SelectionChanged(this, null);
    }
    //---------------------------------------------------------------------------------
    /// <summary>
    /// Выделяем компоненты по их ID
    /// </summary>
    public void SelectVCByIDs(List<String> IDs)
    {
      // Unknown IDs are skipped. The event fires after the panels and the picture are updated.
      SelectedComponents.Clear();
      foreach (String VC_ID in IDs)
        if (this.Calculation.VisualComponents.ContainsKey(VC_ID))
          this.SelectVC(this.Calculation.VisualComponents[VC_ID], false, false);
      SetPanels();
      this.RePaintPreview();
      if (SelectionChanged != null) SelectionChanged(this, null);
    }
    //---------------------------------------------------------------------------------
    /// <summary>
    /// Выделяем всё
    /// </summary>
    public void SelectAll()
    {
      SelectedComponents.Clear();
      // Every component is selected, including blocks and page breaks.
      foreach (VisualComponent VC in Calculation.VisualComponents.Values) SelectedComponents.Add(VC);
      RefreshPreview();
      if (SelectionChanged != null) SelectionChanged(this, null);
      SetPanels();
    }
    //---------------------------------------------------------------------------------
    /// <summary>
    /// Определяем, какие визуальные компоненты находятся в области щелчка мышки
    /// </summary>
    private VisualComponent[] GetVCbyLoc(Int32 X, Int32 Y)
    {
      // Hit tests compare mouse position plus scroll offset against document coordinates times
      // Zoom.
      List<VisualComponent> VCs = new List<VisualComponent>();
      //сначала пробуем попасть в заголовки свёрнутых блоков
      foreach (VisualComponent VC in Calculation.VisualComponents.Values.Where(VC => VC is TCollapsibleBlock))
        if (VC.Settings[ActiveSet].Visible)
          if (EQ.DeltaY + Y > Zoom * VC.Y && EQ.DeltaY + Y < Zoom * (VC.Y + 16) && EQ.DeltaX + X > Zoom * VC.X && EQ.DeltaX + X < Zoom * (VC.X + 16))
          {
            (VC as TCollapsibleBlock).Collapsed = !(VC as TCollapsibleBlock).Collapsed;
            // A click in the 16×16 box at a collapsible block's top-left toggles it and returns no
            // hit, so that click selects nothing.
            RefreshPreview();
            return VCs.ToArray();
          }

      //потом ищем коллизии с прочими компонентами
      foreach (VisualComponent VC in Calculation.VisualComponents.Values.Where(VC => !(VC is TBlock)))
        if (VC.Settings[ActiveSet].Visible)
          if (EQ.DeltaY + Y > Zoom * (VC.Y - VC.Size.Up) && EQ.DeltaY + Y < Zoom * (VC.Y + VC.Size.Down) && EQ.DeltaX + X > Zoom * VC.X && EQ.DeltaX + X < Zoom * (VC.X + VC.Size.Width))
            VCs.Add(VC);

      //если попали в сообщения об ошибках - добавляем их тоже
      foreach (TErrorHandler EH in this.CalcEditor.MasterCLC.Context.Errors)
        if (EH.Settings[ActiveSet].Visible)
          if (EQ.DeltaY + Y > Zoom * (EH.Y - EH.Size.Up) && EQ.DeltaY + Y < Zoom * (EH.Y + EH.Size.Down) && EQ.DeltaX + X > Zoom * EH.X && EQ.DeltaX + X < Zoom * (EH.X + EH.Size.Width))
            VCs.Add(EH);

      //определяем - попала ли мышка в зону разрыва страницы
      foreach (TPageBreak VC in Calculation.VisualComponents.Values.Where(VC => VC is TPageBreak))
        if (VC.Active)
          if (EQ.DeltaY + Y > Zoom * (VC.Y - 5) && EQ.DeltaY + Y < Zoom * (VC.Y + 5))
            VCs.Add(VC);

      // или в зону ссылки на норматив
      foreach (VisualComponent VC in Calculation.VisualComponents.Values.Where(VC => VC.NormReference != null))
        if (VC.NormReference.Contains((EQ.DeltaX + X) / Zoom, (EQ.DeltaY + Y) / Zoom))
          VCs.Add(new VisualComponent() { Settings = this.Calculation.NormRefSettings });

      ;//если мы что-то такое нашли - обламываемся
      // Priority: non-block components, errors, page breaks (±5 units around Y at any X), and norm
      // references. A norm-reference hit is a new component sharing NormRefSettings, so edits
      // apply to all norm references. Blocks are tried only when nothing else was hit.
      if (VCs.Count > 0) return VCs.ToArray();

      //если мы ничего не нашли в панезинках - ищем фоном
      foreach (VisualComponent VC in Calculation.VisualComponents.Values.Where(VC => VC is TBlock))
        if (VC.Settings[ActiveSet].Visible)
          if (EQ.DeltaY + Y > Zoom * (VC.Y - VC.Size.Up) && EQ.DeltaY + Y < Zoom * (VC.Y + VC.Size.Down) && EQ.DeltaX + X > Zoom * VC.X && EQ.DeltaX + X < Zoom * (VC.X + VC.Size.Width))
            VCs.Add(VC);

      //а если ничего не нашли - возвращаем пустой набор
      return VCs.ToArray();
    }
    //---------------------------------------------------------------------------------
    /// <summary>
    /// Копируем свойства
    /// </summary>
    private void CopyFormat()
    {
      CalcEditor.SaveUNDO(eUndoAction.VCs);
      // Each component gets its own clone of the template's active-layout settings; other layouts
      // are untouched.
      foreach (VisualComponent VC in this.SelectedComponents) VC.Settings[ActiveSet] = Template.Settings[ActiveSet].Clone();
    }
    //---------------------------------------------------------------------------------
    /// <summary>
    /// Включение/выключение режима копирования свойств
    /// </summary>
    public void PropertiesCopy(Boolean PC_Active)
    {
      // Entering needs a selection and uses the first selected component as template; leaving
      // always works.
      if (PC_Active)
      {
        if (SelectedComponents.Count > 0)
        {
          Template = SelectedComponents[0];
          EQ.Cursor = Cursors.Hand;
        }
      }
      else
      {
        Template = null;
        EQ.Cursor = Cursors.Default;
      }
      RePaintPreview();
    }

    //---------------------------------------------------------------------------------
    private Equations4.VisualComponent Template; // компонент, свойста которого предназначены для копирования
  }
}
