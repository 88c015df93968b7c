/*
 * Rebuilds and paints the document preview. RefreshPreview clears sizes and page-break states left
 * by the previous pass, has MasterCLC draw the active layout in the current language, takes the
 * resulting paragraphs, places the border label and then calls RePaintPreview. RePaintPreview
 * draws overlays on the EQ canvas: centimetre ticks, the grid line, component and document
 * borders, selection and link marks, collision areas and the format-copy template. All of these
 * are document coordinates scaled by Zoom and shifted by EQ.DeltaX/DeltaY. ScrollPanel moves the
 * canvas vertically.
 */
using System;
using System.Drawing;
using System.Linq;
using Equations4;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.Integration;

namespace CalcEditor
{
  //=================================================================================================
  //  PREVIEW
  //=================================================================================================
  /// <summary>
  /// Класс, отображающий и управляющий результатами компиляции.
  /// Реализован на основе UserControl template
  /// </summary>
  public partial class TPreview : UserControl
  {
    /// <summary>
    /// RefreshPreview resets this to null; RePaintPreview fills each rectangle half-transparent red
    /// when the list is set.
    /// </summary>
    internal List<RectangleF> Collisions; //области накладывающихся инструкций

    /// <summary>
    /// Рефреш документа
    /// </summary>
    public void RefreshPreview()
    {
      //готовими контекст компиляции 
      Collisions = null;

      //сбрасываем выяснённые в процессе компиляции размеры и перемещения визаульных компонентов 
      foreach (VisualComponent VC in Calculation.VisualComponents.Values)
      {
        // Width is reset so sizes from the previous pass do not persist. Page breaks are
        // deactivated, and only breaks reactivated by the new draw are painted or hit-tested.
        VC.Size.Width = 0;
        //если это переход на новую страницу - снимаем "перемещение" 
        if (VC is TPageBreak) (VC as TPageBreak).Active = false;
      }

      //генерируем документ
      CalcEditor.MasterCLC.Draw(ActiveSet, Language);
      //блок абзацев
      Pars = CalcEditor.MasterCLC.Context.MF.Pars;
      //обновляем месторасположение метки у границы документа
      BorderLabel.Location = new Point(Math.Min(10000, Convert.ToInt32(Zoom * CalcEditor.MasterCLC.Context.Size.Width + 50f)),
                                       Math.Min(100000, Convert.ToInt32(Zoom * CalcEditor.MasterCLC.Context.Size.Height + 50f)));
      // The label sits 50 px past the scaled document corner, capped at 10000 horizontally and
      // 100000 vertically. For example, Zoom 1 and width 20000 give x = 10000.
      RePaintPreview();
    }
    //-------------------------------------
    /// <summary>
    /// Перерисовываем документ
    /// </summary>
    public void RePaintPreview()
    {
      // GDI+ ExternalException is ignored. Any other exception replaces the picture with its
      // message on a silver background.
      try
      {
        EQ.G.Clear(Color.White);
        // The strip is drawn only once the context reports its layout as ready; the overlays are
        // drawn in either case.
        if (CalcEditor.MasterCLC.Context.LayoutIsReady) EQ.DrawStrip(0); //отрисовка контролов на полосе

        //рисуем сантиметры
        for (int i = 1; i <= (int)(EQ.Width / 37.8); i++)
          EQ.G.DrawLine(Pens.LightSteelBlue, (float)(Zoom * 37.8 * i) - EQ.DeltaX, 0, (float)(Zoom * 37.8 * i) - EQ.DeltaX, 5);
        
        //линия сетки
        EQ.G.DrawLine(Pens.LightSteelBlue, (float)(Zoom * 3.78 * BuilderSettings.Grid) - EQ.DeltaX, 0, (float)(Zoom * 3.78 * BuilderSettings.Grid) - EQ.DeltaX, 1500);

        //рисуем рамки инструкций
        if (CHB_DrawBorders.Checked)
        {
          // 37.8 px is one centimetre at 96 DPI, so a 400 px wide canvas gets 10 ticks. The grid
          // line uses 3.78 px per millimetre, so Grid 20 at Zoom 1 lands at x = 75.6. Block
          // outlines start at VC.Y and are Size.Down high.
          foreach (VisualComponent VC in Calculation.VisualComponents.Values.Where(VC => VC is TBlock)) EQ.G.DrawRectangle(Silver, Zoom * VC.X - EQ.DeltaX, Zoom * VC.Y - EQ.DeltaY, Zoom * VC.Size.Width, Zoom * VC.Size.Down);

          //рисуем разрывы страниц
          foreach (VisualComponent VC in Calculation.VisualComponents.Values.Where(VC => VC is TPageBreak && (VC as TPageBreak).Active)) EQ.G.DrawLine(Silver, 0, Zoom * VC.Y - EQ.DeltaY, 9999, Zoom * VC.Y - EQ.DeltaY);

          //рамка компиляции
          EQ.G.DrawRectangle(Silver, -EQ.DeltaX, -EQ.DeltaY, Zoom * CalcEditor.MasterCLC.Context.Size.Width, Zoom * CalcEditor.MasterCLC.Context.Size.Height);
        }

        //рисуем ометки выбранных инструкций
        foreach (VisualComponent VC in SelectedComponents)
        {
          // Selected components are outlined from Y - Up to Y + Down. A page break also gets a 6
          // px red band across the full width.
          EQ.G.DrawRectangle(Red, Zoom * VC.X - EQ.DeltaX, Zoom * (VC.Y - VC.Size.Up) - EQ.DeltaY, Zoom * VC.Size.Width, Zoom * (VC.Size.Up + VC.Size.Down));
          if (VC is TPageBreak) EQ.G.DrawRectangle(Red, 0, Zoom * VC.Y - EQ.DeltaY - 3, 9999, 6);
          if (VC.Settings[ActiveSet].Previous != null)
          {
            // The link target is outlined when it has a non-zero size and is otherwise marked with
            // an 8 px blue dot centred on its position.
            if (VC.Settings[ActiveSet].Previous.Size.Width > 0 && VC.Settings[ActiveSet].Previous.Size.Up + VC.Settings[ActiveSet].Previous.Size.Down > 0)
              EQ.G.DrawRectangle(Blue, Zoom * VC.Settings[ActiveSet].Previous.X - EQ.DeltaX, Zoom * (VC.Settings[ActiveSet].Previous.Y - VC.Settings[ActiveSet].Previous.Size.Up) - EQ.DeltaY, Zoom * VC.Settings[ActiveSet].Previous.Size.Width, Zoom * (VC.Settings[ActiveSet].Previous.Size.Up + VC.Settings[ActiveSet].Previous.Size.Down));
            else
             EQ.G.FillEllipse(new SolidBrush(Color.Blue), Zoom * VC.Settings[ActiveSet].Previous.X - EQ.DeltaX - 4, Zoom * (VC.Settings[ActiveSet].Previous.Y - VC.Settings[ActiveSet].Previous.Size.Up) - EQ.DeltaY - 4, 8, 8);
          }
        }

        //рисуем ометки накладывающихся инструкций
        if (Collisions != null) foreach (RectangleF RF in Collisions) EQ.G.FillRectangle(CollisionBrush, Zoom * RF.X - EQ.DeltaX, Zoom * RF.Y - EQ.DeltaY, Zoom * RF.Width, Zoom * RF.Height);

        //рисуем ометки инструкций - образцов для копирования
        if (Template != null)
          EQ.G.DrawRectangle(Green, Zoom * Template.X - EQ.DeltaX, Zoom * (Template.Y - Template.Size.Up) - EQ.DeltaY, Zoom * Template.Size.Width, Zoom * (Template.Size.Up + Template.Size.Down));
      }
      catch (ExternalException)
      {
      }
      catch (Exception ex)
      {
        // The fallback output uses a new 15-point Arial font and the red brush from CF at (50,
        // 50).
        EQ.G.Clear(Color.Silver);
        EQ.G.DrawString(ex.Message, new Font("Arial", 15), CF.RedBrush.Value, 50, 50);
      }
    }
    //---------------------------------------------------------------------------------
    /// <summary>
    /// Скроллируем контроль
    /// </summary>
    public void ScrollPanel(int Delta)
    {
      // A positive Delta scrolls up. The value is clamped to the scrollbar range; for example,
      // value 100 with Delta 30 becomes 70, and with Delta 130 stays at the minimum.
      EQ.AutoScrollPosition = new Point(EQ.HorizontalScroll.Value, EQ.VerticalScroll.Value = Math.Max(EQ.VerticalScroll.Minimum, Math.Min(EQ.VerticalScroll.Maximum, EQ.VerticalScroll.Value - Delta)));
    }
  }
}
