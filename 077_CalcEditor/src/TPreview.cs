/*
 * Fills the side panels from the current selection. Position, alignment and visibility come from
 * the last selected component, and font and style buttons from the first. The equation and
 * collapsible-block panels are shown only when such components are selected. All of this runs with
 * SetttingsChangeAllowed off, so the handlers in TPreview.PropertiesAndHandlers do not save undo
 * or write the values back.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Equations4;
namespace CalcEditor
{
  //=================================================================================================
  //  Панель со значениями и параматрами компонентов
  //=================================================================================================
  public partial class TPreview : UserControl
  {
    //---------------------------------------------------------------------------------
    internal void SetPanels()
    {
      if (SelectedComponents.Count > 0) //если компоненты выбраны
      {
        // The guard must stay off until all controls are set; otherwise every assignment below
        // would save an undo step and rewrite the selected components.
        SetttingsChangeAllowed = false;
        Panel_VC.Enabled = Panel_Style.Enabled = true;
        // The last component drives visibility, alignment and the X/Y fields.
        TVCSet VCS_0 = SelectedComponents[SelectedComponents.Count - 1].Settings[ActiveSet]; //копируем настройки последнего компонента в VCS_0 (используется для отображения настроек на панелях кнопок)
        //---------------------------
        CHB_Visible.Checked = VCS_0.Visible;
        //---------------------------
        HorAlignList.SelectedIndex = (byte)VCS_0.Style.HAlignment;
        // Setting the alignment indices runs their handlers, which switch the labels between "X
        // ="/"dX =" and "Y ="/"dY ="; the numeric fields are then filled from the matching field.
        VertAlignList.SelectedIndex = (byte)VCS_0.Style.VAlignment;
        if (HorAlignList.SelectedIndex == 0)
          Numeric_XPos.Value = VCS_0.Style.FixX;
        else
          Numeric_XPos.Value = VCS_0.Style.SpacingX;
        if (VertAlignList.SelectedIndex == 0)
          Numeric_YPos.Value = VCS_0.Style.FixY;
        else
          Numeric_YPos.Value = VCS_0.Style.SpacingY;
        //---------------------------
        Numeric_FontSize.Value = Math.Max(0, (decimal)SelectedComponents[0].Settings[ActiveSet].Style.Font1.Size);
        // If the font family is not in the list, FindString gives -1 and the list shows no
        // selection.
        FontList.SelectedIndex = FontList.FindString(SelectedComponents[0].Settings[ActiveSet].Style.Font1.Name);
        // The button colours written here are the on/off state read by BTN_Bold_Click,
        // BTN_Underline_Click and BTN_Italic_Click.
        if ((SelectedComponents[0].Settings[ActiveSet].Style.Font2.Style & FontStyle.Bold) == 0) BTN_Bold.BackColor = SystemColors.Control;
        else BTN_Bold.BackColor = Color.LightSteelBlue;
        if ((SelectedComponents[0].Settings[ActiveSet].Style.Font2.Style & FontStyle.Underline) == 0) BTN_Underline.BackColor = SystemColors.Control;
        else BTN_Underline.BackColor = Color.LightSteelBlue;
        if ((SelectedComponents[0].Settings[ActiveSet].Style.Font2.Style & FontStyle.Italic) == 0) BTN_Italic.BackColor = SystemColors.Control;
        else BTN_Italic.BackColor = Color.LightSteelBlue;
        //---------------------------
        bool hasTAssignment = false; //есть ли среди выбранных равенство
        bool hasTColBlock = false; //есть ли среди выбранных свернутый блок
        // Walks the selection in order. The draw-style combo ends up showing the last component
        // visited. The loop stops at the first TAssignment, so its flags fill the equation panel,
        // and only collapsible blocks before it can show the block panel.
        foreach (VisualComponent VC in SelectedComponents)
        {
          CB_DrawStyle.SelectedIndex = (byte)VC.Settings[ActiveSet].DrawStyle;
          if (VC is TAssignment)
          {
            CHB_Formula.Checked = VC.Settings[ActiveSet].EqStyle.DrawFormula;
            CHB_Subst.Checked = VC.Settings[ActiveSet].EqStyle.DrawSubst;
            CHB_Result.Checked = VC.Settings[ActiveSet].EqStyle.DrawResult;
            CHB_NormRef.Checked = VC.Settings[ActiveSet].EqStyle.DrawNormRef;
            CHB_Wrap.Checked = VC.Settings[ActiveSet].EqStyle.Wrap;
            hasTAssignment = true;
            break;
          }
          else if (VC is TCollapsibleBlock)
          {
            CHB_ColBlock_DrawCaption.Checked = VC.Settings[ActiveSet].EqStyle.DrawFormula;
            hasTColBlock = true;
          }
        }
        // The equation panel appears only when an assignment was found, and the block panel only
        // when a collapsible block was reached before it.
        Panel_Eq.Visible = hasTAssignment;
        Panel_ColBlock.Visible = hasTColBlock;

        //---------------------------
        CHB_NormRef.Visible = SelectedComponents.Where(VC => VC.NormReference != null).Count() > 0;

        // The norm-reference box is shown only if at least one selected component has a norm
        // reference.
        SetttingsChangeAllowed = true;
      }
      else
      {
        // With no selection, the settings panels are disabled and the equation panel is hidden;
        // the block panel keeps its last visibility.
        Panel_VC.Enabled = Panel_Style.Enabled = false;
        Panel_Eq.Visible = false;
      }
      // Runs for both branches so the editor's style manager reflects the current selection.
      CalcEditor.StyleManager.HighlightStyle();
    }
  }
}
