/*
 * Connects the preview panel's controls to the visual components of the calculation being edited.
 * Mouse handlers on the EQ canvas build SelectedComponents. Toolbar controls write fonts,
 * alignment, positions and drawing flags into each selected component's settings for the active
 * layout (VC.Settings[ActiveSet]), usually saving an undo step first and calling RefreshPreview
 * afterwards. SetPanels fills the controls back from the selection, and while it does so the
 * SetttingsChangeAllowed flag is cleared so that the change handlers skip writing. The Bold,
 * Underline and Italic button back colours and the X/Y label text carry state from one handler to
 * another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Equations4;
namespace CalcEditor
{
  //=================================================================================================
  //  PREVIEW
  //=================================================================================================
  public partial class TPreview : UserControl, IDisposable
  {
    /// <summary>
    /// Raised with null event args whenever the selection list changes through ClearSelection or
    /// the SelectVC family.
    /// </summary>
    internal event EventHandler SelectionChanged;
    /// <summary>
    /// Order matters: SetPanels reads visibility and position from the last entry and fonts from
    /// the first, and the format-copy template is taken from the first.
    /// </summary>
    internal List<VisualComponent> SelectedComponents = new List<VisualComponent>();

    /// <summary>
    /// Setting the editor also binds the layout combo to the parent calculation's layouts, so
    /// MasterCLC must be a TCalcInstance at that point or the cast throws.
    /// </summary>
    internal TCalcEditor CalcEditor
    {
      get { return _CalcEditor; }
      set
      {
        _CalcEditor = value;
        IM_LayoutList.Layouts = ((TCalcInstance)_CalcEditor.MasterCLC).ParentCalc.Layouts;
      }
    }
    private TCalcEditor _CalcEditor;                       //редактор, которому принадлежит данная панель
    private Point DragStart;                               //точка начала перетаскивания
    /// <summary>
    /// The index of the selected language; -1 means none is selected.
    /// </summary>
    private int _Language = -1;
    /// <summary>
    /// Cleared while controls are filled by code (SetPanels, preset buttons, mouse-up), so handlers
    /// fired by those assignments neither save undo nor write values back to components.
    /// </summary>
    private bool SetttingsChangeAllowed = true;
    private Pen Silver = new Pen(Color.Silver, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot }; //перо, рисующее серые пунктирные границы инструкций
    private Pen Red = new Pen(Color.Red, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot }; //перо, рисующее ометки выделенных инструкций
    private Pen Blue = new Pen(Color.Blue, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot }; //перо, рисующее ометки ручной привязки к выделенным инструкциям
    private Pen Green = new Pen(Color.DarkGreen, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Solid }; //перо, рисующее ометки выделенных инструкций
    /// <summary>
    /// Alpha 128 makes the red fill half transparent, so overlapping content stays visible beneath
    /// it.
    /// </summary>
    private Brush CollisionBrush = new SolidBrush(Color.FromArgb(128, Color.Red)); //кисть, рисующее выделенные инструкции, накладывающиеся на другие инструкции
    //=================================================================================================
    public bool ReadOnly
    {
      // Read-only mode is derived from the enabled state of the settings panel rather than stored
      // separately; setting it also disables the run/compile split button.
      get { return !TopPanel.Enabled; }
      set { TopPanel.Enabled = IM_Refresh.Enabled = !value; }
    }
    //-------------------------------------
    public int ActiveSet
    {
      // The selected layout index; every handler uses it to pick which entry of VC.Settings to
      // read or write.
      get { return IM_LayoutList.SelectedLayout; }
    }
    //-------------------------------------
    public int Language
    {
      get { return _Language; }
      set
      {
        // Clamps into [-1, Count-1]: with 3 languages, 5 becomes 2 and -4 becomes -1; with an
        // empty list every value becomes -1. The layout combo gets the same index, and the preview
        // is redrawn.
        int index = _Language = Math.Max(-1, Math.Min(IM_Language.Items.Count - 1, value));
        IM_Language.SelectedIndex = index;
        IM_LayoutList.Language = index;
        RefreshPreview();
      }
    }
    //-------------------------------------
    public List<TParagraph> Pars
    {
      get { return EQ.Pars; }
      set { EQ.Pars = value; }
    }
    //-------------------------------------
    public string LanguageCode
    {
      // Assumes a TLanguage is selected; with no selection the cast gives null and reading Code
      // throws.
      get { return (IM_Language.SelectedItem as TLanguage).Code; }
    }
    //-------------------------------------
    internal float Zoom
    {
      get { return EQ.Zoom; }
      set { EQ.Zoom = value; }
    }
    //=================================================================================================
    public TPreview(TCalcEditor _CalcEditor)
    {
      // The editor has to be assigned before UpdateLanguageList and Language = 0. The first
      // returns early when CalcEditor is null, and the second triggers RefreshPreview, which draws
      // through CalcEditor.MasterCLC.
      InitializeComponent();

      this.CalcEditor = _CalcEditor;
      this.BorderLabel.Text = " ";
      //заполняем список шрифтов
      foreach (FontFamily FF in FontFamily.Families) this.FontList.Items.Add(FF.Name);
      // FindString returns -1 when no installed family starts with "Arial", which leaves the list
      // without a selection.
      this.FontList.SelectedIndex = this.FontList.FindString("Arial");

      //--------------------------
      //загружаем список языков
      UpdateLanguageList();
      // Selects the first language and performs the first full refresh of the preview.
      Language = 0;
      //--------------------------
      //устанавливаем масштаб
      Zoom = global::CalcEditor.Properties.Settings.Default.Zoom;
      // Shows the saved zoom as a percentage, for example 1.25 is shown as "125%".
      IM_Zoom.Text = (100f * Zoom).ToString("0") + "%";
    }
    //=================================================================================================
    public void Dispose()
    {
      // After the base disposal, drops all SelectionChanged subscribers and the editor reference.
      base.Dispose();
      this.SelectionChanged = null;
      this._CalcEditor = null;
    }
    //=================================================================================================
    /// <summary>
    /// Очищаем предварительний просмотр
    /// </summary>
    public void Clear()
    {
      // Unlike ClearSelection, this does not raise SelectionChanged; it also wipes the canvas to
      // white and reloads the layout combo items.
      this.SelectedComponents.Clear();
      this.EQ.G.Clear(Color.White);
      IM_LayoutList.UpdateItems();
    }
    //=================================================================================================
    /// <summary>
    /// Очищает список выделенных компонентов
    /// </summary>
    public void ClearSelection()
    {
      this.SelectedComponents.Clear();

      if (this.SelectionChanged != null) this.SelectionChanged.Invoke(this, null);
    }
    //=================================================================================================
    /// <summary>
    /// Обновляем список языков
    /// </summary>
    public void UpdateLanguageList()
    {
      if (this.CalcEditor != null)
      {
        // The handler is detached so that refilling the list does not run the Language setter and
        // a preview refresh on each intermediate index change.
        IM_Language.SelectedIndexChanged -= IM_Language_SelectedIndexChanged;
        int index = IM_Language.SelectedIndex;
        IM_Language.Items.Clear();
        foreach (TLanguage L in Calculation.Header.Languages.Values) IM_Language.Items.Add(L);
        // Keeps the previous index where possible: a previous -1 becomes 0, an index past the new
        // end becomes the last item, and an empty list yields -1.
        IM_Language.SelectedIndex = Math.Min(IM_Language.Items.Count - 1, Math.Max(0, index));
        IM_LayoutList.Language = IM_Language.SelectedIndex;
        IM_Language.SelectedIndexChanged += IM_Language_SelectedIndexChanged;
      }
    }
    //=================================================================================================
    /// <summary>
    /// Реадкт шорткаттов
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Shortcuts are active only when editing is allowed; returning true marks the key as handled
      // so it is not passed on to the focused child control.
      if (!ReadOnly)
      {
        if (keyData == (Keys.B | Keys.Control)) { BTN_Bold_Click(null, null); return true; }
        if (keyData == (Keys.U | Keys.Control)) { BTN_Underline_Click(null, null); return true; }
        if (keyData == (Keys.I | Keys.Control)) { BTN_Italic_Click(null, null); return true; }
        if (keyData == (Keys.A | Keys.Control)) { SelectAll(); return true; }
        // Escape leaves format-copy mode by clearing Template.
        if (keyData == Keys.Escape) { PropertiesCopy(false); return true; }
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
    
    //=================================================================================================
    //  ОБРАБОТЧИКИ

    //-------------------------------------
    private void IM_Run_Click(object sender, EventArgs e)
    {
      // Remembering the chosen item as DefaultItem makes a click on the split button's main part
      // repeat the last used action.
      CalcEditor.Compile(true, BuilderSettings.CompileToCS);
      IM_Refresh.DefaultItem = IM_Run;
    }
    //-------------------------------------
    private void IM_RunWithDebugger_Click(object sender, EventArgs e)
    { 
      CalcEditor.RunDebugger(eDebugStep.toNextBreakPoint);
      IM_Refresh.DefaultItem = IM_RunWithDebugger;
    }
    //-------------------------------------
    private void IM_EditLayoutList_Click(object sender, EventArgs e)
    {
      // The dialog is placed 100 px right of and below the preview's top-left corner; afterwards
      // the layout combo is reloaded because the layouts may have been edited.
      LayoutsForm LF = new LayoutsForm();
      LF.StartPosition = FormStartPosition.Manual;
      LF.Location = this.PointToScreen(new Point(100, 100));
      LF.MyShow(((TCalcInstance)CalcEditor.MasterCLC).ParentCalc);
      IM_LayoutList.UpdateItems();
    }
    //-------------------------------------
    private void IM_LayoutList_SelectedIndexChanged(object sender, EventArgs e)
    { 
      RefreshPreview(); 
      SetPanels();
    }
    //-------------------------------------
    private void IM_Language_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Going through the Language property keeps _Language and the layout combo's language in
      // step with the selection.
      Language = IM_Language.SelectedIndex;
      RefreshPreview();
    }
    //-------------------------------------
    private void IM_Zoom_SelectedIndexChanged(object sender, EventArgs e)
    {
      try 
      {
        // Accepts text such as "150 %" or "150%": removing "%" and spaces gives "150", which
        // becomes 1.5. Text that fails to parse is swallowed by the empty catch, and the zoom
        // stays as it was.
        float z = Convert.ToSingle(IM_Zoom.Text.Replace("%", "").Replace(" ", "")) / 100.0f; ;
        if (z != Zoom)
        {
          // The new zoom is stored in the user settings and the text is normalised to the "NNN%"
          // form.
          global::CalcEditor.Properties.Settings.Default.Zoom = Zoom = z;
          IM_Zoom.Text = (100.0f * Zoom).ToString("0") + "%";
          // Moves the border label 50 px beyond the scaled document corner; for example Zoom 1.5
          // and width 800 put it at x = 1250.
          BorderLabel.Location = new Point(Convert.ToInt16(Zoom * CalcEditor.MasterCLC.Context.Size.Width + 50f), Convert.ToInt32(Zoom * CalcEditor.MasterCLC.Context.Size.Height + 50f));
          RePaintPreview();
        }
      }
      catch { }
    }
    //-------------------------------------
    private void IM_Zoom_KeyDown(object sender, KeyEventArgs e)
    {
      // Typed zoom values are applied on Enter through the same handler used for list selection.
      if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        IM_Zoom_SelectedIndexChanged(null, null);
    }
    //-------------------------------------
    private void EQ_Paint(object sender, PaintEventArgs e)
    {
      RePaintPreview();
    }
    //-------------------------------------
    private void EQ_MouseDown(object sender, MouseEventArgs e)
    {
      // Takes keyboard focus away from the numeric and combo inputs when the canvas is clicked.
      this.ActiveControl = CHB_DrawBorders;
      // This anchor is used by EQ_MouseMove to compute drag deltas.
      this.DragStart = new Point(e.X, e.Y);

      //если просто мышка без буферных клавиш
      if (ModifierKeys != Keys.Control && ModifierKeys != Keys.Alt)
      {
        // In normal mode, Shift toggles the clicked components in the current selection (SelectVC
        // with Remove = true), and a click without Shift replaces the selection. Clicking empty
        // space without Shift therefore clears it.
        if (this.Template == null)
        {
          if (ModifierKeys != Keys.Shift) SelectedComponents.Clear();
          SelectVC(GetVCbyLoc(e.X, e.Y), true);
          RePaintPreview();
        }
        else
        {
          // In format-copy mode, the clicked components are selected and receive a clone of the
          // template's settings for the active layout. A full refresh follows because their layout
          // may change.
          SelectedComponents.Clear();
          SelectVC(GetVCbyLoc(e.X, e.Y), true);
          CopyFormat();
          RefreshPreview();
        }
      }

      //если мышка + альтернейт (привязка к компоненту в предыдущих версиях)
      if (ModifierKeys == Keys.Alt && SelectedComponents.Count > 0)
      {
        // Alt+click links every selected component to the first component under the cursor as its
        // Previous in the active layout; Alt+click on empty space removes the link and blanks
        // Previous_ID.
        VisualComponent[] VCs = GetVCbyLoc(e.X, e.Y);
        if (VCs.GetLength(0) > 0) foreach (VisualComponent VC in SelectedComponents) { VC.Settings[ActiveSet].Previous = VCs[0]; VC.Settings[ActiveSet].Previous_ID = VCs[0].VC_ID; }
                             else foreach (VisualComponent VC in SelectedComponents) { VC.Settings[ActiveSet].Previous = null; VC.Settings[ActiveSet].Previous_ID = ""; }
        RefreshPreview();
      }
      // Runs in every case so the side panels show the state of the new selection.
      SetPanels();
    }
    //-------------------------------------
    private void EQ_MouseMove(object sender, MouseEventArgs e)
    {
      // Ctrl + left drag moves the selected components. Only an axis whose alignment is Fix
      // changes; other alignments ignore the drag on that axis.
      if (ModifierKeys == Keys.Control && e.Button == MouseButtons.Left && SelectedComponents.Count > 0)
      {
        foreach (VisualComponent VC in SelectedComponents)
        {
          if (VC.Settings[ActiveSet].Style.HAlignment == eHAlignment.Fix) VC.Settings[ActiveSet].Style.FixX += e.X - DragStart.X;
          if (VC.Settings[ActiveSet].Style.VAlignment == eVAlignment.Fix) VC.Settings[ActiveSet].Style.FixY += e.Y - DragStart.Y;
        }

        // The anchor moves with the mouse so each event adds only the increment: from 100 to 105
        // adds 5, and a following move to 108 adds 3.
        DragStart.X = e.X;
        DragStart.Y = e.Y;
        RefreshPreview();
      }
    }
    //-------------------------------------
    private void EQ_MouseUp(object sender, MouseEventArgs e)
    {
      // After a Ctrl-drag, the last selected component's position (negative values shown as 0) is
      // put into the numeric fields while the guard is off, so their ValueChanged handlers do not
      // save undo or write the value back.
      if (SelectedComponents.Count > 0 && ModifierKeys == Keys.Control)
      {
        SetttingsChangeAllowed = false;
        Numeric_XPos.Value = (decimal)Math.Max(0, SelectedComponents[SelectedComponents.Count - 1].X);
        Numeric_YPos.Value = (decimal)Math.Max(0, SelectedComponents[SelectedComponents.Count - 1].Y);
        SetttingsChangeAllowed = true;
      }
    }
    //-------------------------------------
    private void EQ_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      // A plain double-click outside format-copy mode selects what lies under the cursor and
      // scrolls the code editor to the first selected component's code line.
      if (ModifierKeys != Keys.Shift && ModifierKeys != Keys.Control && ModifierKeys != Keys.Alt && this.Template == null) //если просто мышка без буферных клавиш
      {
        SelectedComponents.Clear();
        SelectVC(GetVCbyLoc(e.X, e.Y), false);
        if (SelectedComponents.Count > 0)
          CalcEditor.CodeEditor.ScrollTo(SelectedComponents[0].CodeLine);
      }
    }
    //-------------------------------------
    private void CHB_Visible_CheckedChanged(object sender, EventArgs e)
    {
      // Each settings handler saves one undo step before the loop, so a change applied to many
      // components is undone as a single step.
      if (SetttingsChangeAllowed)
      {
        CalcEditor.SaveUNDO(eUndoAction.VCs);
        foreach (VisualComponent VC in SelectedComponents) VC.Settings[ActiveSet].Visible = CHB_Visible.Checked;
        RefreshPreview();
      }
    }
    //-------------------------------------
    private void CHB_DrawBorders_CheckedChanged(object sender, EventArgs e)
    {
      RefreshPreview();
    }
    //-------------------------------------
    private void FontList_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Both fonts of each component keep their own size and style and take only the new family
      // name, in pixel units. RemovePredefStyle is called first so a custom change detaches the
      // component from its predefined style.
      if (SetttingsChangeAllowed && SelectedComponents.Count > 0)
      {
        CalcEditor.SaveUNDO(eUndoAction.VCs);
        foreach (VisualComponent VC in SelectedComponents)
        {
          VC.Settings[ActiveSet].RemovePredefStyle();
          VC.Settings[ActiveSet].Style.Font1 = new Font(FontList.Text, VC.Settings[ActiveSet].Style.Font1.Size, VC.Settings[ActiveSet].Style.Font1.Style, GraphicsUnit.Pixel);
          VC.Settings[ActiveSet].Style.Font2 = new Font(FontList.Text, VC.Settings[ActiveSet].Style.Font2.Size, VC.Settings[ActiveSet].Style.Font2.Style, GraphicsUnit.Pixel);
        }
        RefreshPreview();
      }
    }
    //-------------------------------------
    private void Numeric_FontSize_ValueChanged(object sender, EventArgs e)
    {
      // The size field's minimum is 5, so this only applies sizes of 5 px or more to both fonts.
      if (SetttingsChangeAllowed && SelectedComponents.Count > 0)
      {
        CalcEditor.SaveUNDO(eUndoAction.VCs);
        foreach (VisualComponent VC in SelectedComponents)
        {
          VC.Settings[ActiveSet].RemovePredefStyle();
          VC.Settings[ActiveSet].Style.Font1 = new Font(VC.Settings[ActiveSet].Style.Font1.Name, (float)Numeric_FontSize.Value, VC.Settings[ActiveSet].Style.Font1.Style, GraphicsUnit.Pixel);
          VC.Settings[ActiveSet].Style.Font2 = new Font(VC.Settings[ActiveSet].Style.Font2.Name, (float)Numeric_FontSize.Value, VC.Settings[ActiveSet].Style.Font2.Style, GraphicsUnit.Pixel);
        }
        RefreshPreview();
      }
    }
    //-------------------------------------
    private void BTN_Bold_Click(object sender, EventArgs e)
    {
      // The toggle state of the Bold, Underline and Italic buttons lives in their back colour:
      // LightSteelBlue means on and SystemColors.Control means off. With Underline on and Bold
      // off, clicking Bold gives Bold | Underline; only Font2 changes.
      CalcEditor.SaveUNDO(eUndoAction.VCs);
      FontStyle Style = FontStyle.Regular;
      if (BTN_Underline.BackColor == Color.LightSteelBlue) Style |= FontStyle.Underline;
      if (BTN_Italic.BackColor == Color.LightSteelBlue) Style |= FontStyle.Italic;
      if (BTN_Bold.BackColor == SystemColors.Control) { BTN_Bold.BackColor = Color.LightSteelBlue; Style |= FontStyle.Bold; }
      else BTN_Bold.BackColor = SystemColors.Control;
      foreach (VisualComponent VC in SelectedComponents) { VC.Settings[ActiveSet].RemovePredefStyle(); VC.Settings[ActiveSet].Style.Font2 = new Font(VC.Settings[ActiveSet].Style.Font2, Style); }
      RefreshPreview();
    }
    //-------------------------------------
    private void BTN_Underline_Click(object sender, EventArgs e)
    {
      // Builds the style from the Bold and Italic button colours, then flips Underline by its own
      // colour, and applies the result to Font2 of each selected component.
      CalcEditor.SaveUNDO(eUndoAction.VCs);
      FontStyle Style = FontStyle.Regular;
      if (BTN_Bold.BackColor == Color.LightSteelBlue) Style |= FontStyle.Bold;
      if (BTN_Italic.BackColor == Color.LightSteelBlue) Style |= FontStyle.Italic;
      if (BTN_Underline.BackColor == SystemColors.Control) { BTN_Underline.BackColor = Color.LightSteelBlue; Style |= FontStyle.Underline; }
      else BTN_Underline.BackColor = SystemColors.Control;
      foreach (VisualComponent VC in SelectedComponents) { VC.Settings[ActiveSet].RemovePredefStyle(); VC.Settings[ActiveSet].Style.Font2 = new Font(VC.Settings[ActiveSet].Style.Font2, Style); }
      RefreshPreview();
    }
    //-------------------------------------
    private void BTN_Italic_Click(object sender, EventArgs e)
    {
      // Same scheme as the other two style buttons, with Italic as the toggled flag.
      CalcEditor.SaveUNDO(eUndoAction.VCs);
      FontStyle Style = FontStyle.Regular;
      if (BTN_Bold.BackColor == Color.LightSteelBlue) Style |= FontStyle.Bold;
      if (BTN_Underline.BackColor == Color.LightSteelBlue) Style |= FontStyle.Underline;
      if (BTN_Italic.BackColor == SystemColors.Control) { BTN_Italic.BackColor = Color.LightSteelBlue; Style |= FontStyle.Italic; }
      else BTN_Italic.BackColor = SystemColors.Control;
      foreach (VisualComponent VC in SelectedComponents) { VC.Settings[ActiveSet].RemovePredefStyle(); VC.Settings[ActiveSet].Style.Font2 = new Font(VC.Settings[ActiveSet].Style.Font2, Style); }
      RefreshPreview();
    }
    //-------------------------------------
    private void HorAlignList_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 0 is the fixed mode: the field then edits the absolute FixX; other modes edit the
      // spacing SpacingX. The label is set before the value because Numeric_XPos_ValueChanged
      // picks the target field by comparing this label text.
      if (HorAlignList.SelectedIndex == 0)
      {
        L_X.Text = "X =";
        if (SelectedComponents.Count > 0) Numeric_XPos.Value = SelectedComponents[0].Settings[ActiveSet].Style.FixX;
      }
      else
      {
        L_X.Text = "dX =";
        if (SelectedComponents.Count > 0) Numeric_XPos.Value = SelectedComponents[0].Settings[ActiveSet].Style.SpacingX;
      }

      if (SetttingsChangeAllowed)
      {
        CalcEditor.SaveUNDO(eUndoAction.VCs);
        foreach (VisualComponent VC in SelectedComponents)
        {
          VC.Settings[ActiveSet].RemovePredefStyle();
          // The list index is cast directly to eHAlignment, so the item order of HorAlignList must
          // match the enum order.
          VC.Settings[ActiveSet].Style.HAlignment = (eHAlignment)HorAlignList.SelectedIndex;
        }
        RefreshPreview();
      }
    }
    //-------------------------------------
    private void VertAlignList_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Vertical counterpart of HorAlignList_SelectedIndexChanged: "Y =" means FixY and "dY ="
      // means SpacingY, and VertAlignList items must follow the eVAlignment order.
      if (VertAlignList.SelectedIndex == 0)
      {
        L_Y.Text = "Y =";
        if (SelectedComponents.Count > 0) 
          Numeric_YPos.Value = SelectedComponents[0].Settings[ActiveSet].Style.FixY;
      }
      else
      {
        L_Y.Text = "dY =";
        if (SelectedComponents.Count > 0) Numeric_YPos.Value = SelectedComponents[0].Settings[ActiveSet].Style.SpacingY;
      }
      if (SetttingsChangeAllowed)
      {
        CalcEditor.SaveUNDO(eUndoAction.VCs);
        foreach (VisualComponent VC in SelectedComponents)
        {
          VC.Settings[ActiveSet].RemovePredefStyle();
          VC.Settings[ActiveSet].Style.VAlignment = (eVAlignment)VertAlignList.SelectedIndex;
        }
        RefreshPreview();
      }
    }
    //-------------------------------------
    private void Numeric_XPos_ValueChanged(object sender, EventArgs e)
    {
      if (SetttingsChangeAllowed)
      {
        CalcEditor.SaveUNDO(eUndoAction.VCs);
        // One value is written to every selected component, as FixX when the label reads "X =" and
        // as SpacingX otherwise.
        Int16 value = Convert.ToInt16(Numeric_XPos.Value);
        foreach (VisualComponent VC in SelectedComponents)
          VC.Settings[ActiveSet].RemovePredefStyle();
        if (L_X.Text == "X =")
        {
          foreach (VisualComponent VC in SelectedComponents) VC.Settings[ActiveSet].Style.FixX = value;
        } else {
          foreach (VisualComponent VC in SelectedComponents) VC.Settings[ActiveSet].Style.SpacingX = value;
        }
        RefreshPreview();
      }
    }
    //-------------------------------------
    private void Numeric_YPos_ValueChanged(object sender, EventArgs e)
    {
      if (SetttingsChangeAllowed)
      {
        CalcEditor.SaveUNDO(eUndoAction.VCs);
        // Same as the X handler, with the "Y =" label choosing between FixY and SpacingY.
        Int16 value = Convert.ToInt16(Numeric_YPos.Value);
        foreach (VisualComponent VC in SelectedComponents)
          VC.Settings[ActiveSet].RemovePredefStyle(); 
        if (L_Y.Text == "Y =")
        {
          foreach (VisualComponent VC in SelectedComponents) VC.Settings[ActiveSet].Style.FixY = value;
        } else {
          foreach (VisualComponent VC in SelectedComponents) VC.Settings[ActiveSet].Style.SpacingY = value;
        }
        RefreshPreview();
      }
    }
    //-------------------------------------
    private void BTN_Free_Click(object sender, EventArgs e)
    {
      // The guard stays off while the alignment lists are set, so their handlers only update the
      // labels and fields without a second undo step or a second write.
      SetttingsChangeAllowed = false;
      CalcEditor.SaveUNDO(eUndoAction.VCs);
      foreach (VisualComponent VC in SelectedComponents)
      {
        VC.Settings[ActiveSet].RemovePredefStyle();
        VC.Settings[ActiveSet].Style.HAlignment = eHAlignment.Fix;
        VC.Settings[ActiveSet].Style.VAlignment = eVAlignment.Fix;
      }
      // Index 0 in both lists matches the Fix value just written.
      HorAlignList.SelectedIndex = 0;
      VertAlignList.SelectedIndex = 0;
      SetttingsChangeAllowed = true;
      RefreshPreview();
    }
    //-------------------------------------
    private void BTN_OnRow_Click(object sender, EventArgs e)
    {
      SetttingsChangeAllowed = false;
      CalcEditor.SaveUNDO(eUndoAction.VCs);
      foreach (VisualComponent VC in SelectedComponents)
      {
        VC.Settings[ActiveSet].RemovePredefStyle();
        // Row preset: placed on the row with 20 px horizontal spacing and vertically centred with
        // no offset; list indices 4 and 2 are the positions of OnRow and Center in the enums.
        VC.Settings[ActiveSet].Style.HAlignment = eHAlignment.OnRow;
        VC.Settings[ActiveSet].Style.SpacingX = 20;
        VC.Settings[ActiveSet].Style.VAlignment = eVAlignment.Center;
        VC.Settings[ActiveSet].Style.SpacingY = 0;
      }
      HorAlignList.SelectedIndex = 4;
      VertAlignList.SelectedIndex = 2;
      SetttingsChangeAllowed = true;
      RefreshPreview();
    }
    //-------------------------------------
    private void BTN_BlockAlign_Click(object sender, EventArgs e)
    {
      SetttingsChangeAllowed = false;
      CalcEditor.SaveUNDO(eUndoAction.VCs);
      foreach (VisualComponent VC in SelectedComponents)
      {
        VC.Settings[ActiveSet].RemovePredefStyle();
        // Block preset: aligned to the block on both axes with 10 px vertical spacing; indices 1
        // and 4 match OnBlock in the horizontal and vertical enums.
        VC.Settings[ActiveSet].Style.HAlignment = eHAlignment.OnBlock;
        VC.Settings[ActiveSet].Style.SpacingX = 0;
        VC.Settings[ActiveSet].Style.VAlignment = eVAlignment.OnBlock;
        VC.Settings[ActiveSet].Style.SpacingY = 10;
      }
      HorAlignList.SelectedIndex = 1;
      VertAlignList.SelectedIndex = 4;
      SetttingsChangeAllowed = true;
      RefreshPreview();
    }
    //-------------------------------------
    private void BTN_CopyFormat_Click(object sender, EventArgs e)
    {
      // Toggles format-copy mode. Entering it needs a selection, and the first selected component
      // becomes the template.
      if (Template == null) PropertiesCopy(true);
      else PropertiesCopy(false);
    }
    //-------------------------------------
    private void BTN_CopyProperties_Click(object sender, EventArgs e)
    {
      CalcEditor.SaveUNDO(eUndoAction.VCs);
      SetttingsChangeAllowed = false;
      LayoutSelectForm LF = new LayoutSelectForm();
      LF.StartPosition = FormStartPosition.Manual;
      LF.Location = this.PointToScreen(new Point(100, 100));
      // For each target layout chosen in the dialog, each selected component gets a clone of its
      // own template-layout settings. For example, targets {1, 3} with template 0 copy layout 0
      // into layouts 1 and 3. Cloning keeps the layouts from sharing one settings object.
      int TargetsNumber = LF.MyShow(this.Calculation, IM_LayoutList.SelectedLayout);
      for (int i = 0; i < TargetsNumber; i++)
        foreach (VisualComponent VC in SelectedComponents)
          VC.Settings[LF.TargetIndex[i]] = VC.Settings[LF.TemplateIndex].Clone();
      SetPanels();
      SetttingsChangeAllowed = true;
      RefreshPreview();
    }
    //-------------------------------------
    private void BTN_DeleteFormating_Click(object sender, EventArgs e)
    {
      CalcEditor.SaveUNDO(eUndoAction.VCs);
      SetttingsChangeAllowed = false;
      foreach (VisualComponent VC in SelectedComponents)
      {
        VC.Settings[ActiveSet].RemovePredefStyle();
        // Resets to block alignment with 5 px vertical spacing and also removes the manual
        // Previous link that Alt+click creates.
        VC.Settings[ActiveSet].Style.HAlignment = eHAlignment.OnBlock;
        VC.Settings[ActiveSet].Style.SpacingX = 0;
        VC.Settings[ActiveSet].Style.VAlignment = eVAlignment.OnBlock;
        VC.Settings[ActiveSet].Style.SpacingY = 5;
        VC.Settings[ActiveSet].Previous = null;
      }
      HorAlignList.SelectedIndex = 1;
      VertAlignList.SelectedIndex = 4;
      SetttingsChangeAllowed = true;
      RefreshPreview();
    }
    //-------------------------------------
    private void CHB_EquationDef_CheckedChanged(object sender, EventArgs e)
    {
      // Shared by the five equation checkboxes and the draw-style combo, so any single change
      // writes all six current control states to every selected component.
      if (SetttingsChangeAllowed)
      {
        CalcEditor.SaveUNDO(eUndoAction.VCs);
        foreach (VisualComponent VC in SelectedComponents)
        {
          // The combo index is cast directly to eDrawStyle, so the item order must follow that
          // enum.
          VC.Settings[ActiveSet].DrawStyle = (eDrawStyle)CB_DrawStyle.SelectedIndex;
          VC.Settings[ActiveSet].EqStyle.DrawFormula = CHB_Formula.Checked;
          VC.Settings[ActiveSet].EqStyle.DrawSubst = CHB_Subst.Checked;
          VC.Settings[ActiveSet].EqStyle.DrawResult = CHB_Result.Checked;
          VC.Settings[ActiveSet].EqStyle.DrawNormRef = CHB_NormRef.Checked;
          VC.Settings[ActiveSet].EqStyle.Wrap = CHB_Wrap.Checked;
          try
          {
            // Recomputes the component's size with the new flags; an exception for one component
            // is swallowed so the loop and the refresh still run.
            VC.GetSize(CalcEditor.MasterCLC.Context, ActiveSet, Language);
          } catch { }
        }
        RefreshPreview();
      }
    }
    //-------------------------------------
    private void CHB_ColBlock_DrawCaption_Click(object sender, EventArgs e)
    {
      // Only collapsible blocks are changed, and their caption flag is kept in the
      // EqStyle.DrawFormula field.
      foreach (VisualComponent VC in SelectedComponents.Where(VC => VC is TCollapsibleBlock))
      {
        VC.Settings[ActiveSet].EqStyle.DrawFormula = CHB_ColBlock_DrawCaption.Checked;
      }
      RefreshPreview();
    }
  }
  //=================================================================================================
}
