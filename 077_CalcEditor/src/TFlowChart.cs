/*
 * Shows the calculation program as a flow chart: RefreshSchema lays out and draws the program into
 * a metafile, and the panel paints that image scaled by Zoom and shifted by the scroll position.
 * Mouse positions are mapped back to schema coordinates and matched against instructions by
 * walking the program with Program.Visit. Selection lives in CalcEditor.Preview, so picking here
 * selects there, and the preview's SelectionChanged repaints this panel. Left click selects,
 * Ctrl+click adds, a left drag draws a rubber-band rectangle, a double click scrolls the code
 * editor to the instruction's line, and a middle drag pans.
 */
using Equations4;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CalcEditor
{
    public class TFlowChart : UserControl
    {
        /// <summary>
        /// Setting the zoom moves the extent marker and repaints; while no schema exists, only the
        /// repaint has an effect.
        /// </summary>
        private float Zoom
        {
            get { return _Zoom; }
            set { _Zoom = value; ResizeMainPanel(); MainPanel.Invalidate(); }
        }
        private float _Zoom = 1.0f;

        /// <summary>
        /// A hidden scroll bar counts as 0, so the coordinate mappings below stay valid when the
        /// image fits the panel.
        /// </summary>
        private int HorizontalScrollValue { get { return MainPanel.HorizontalScroll.Visible ? MainPanel.HorizontalScroll.Value : 0; } }
        private int VerticalScrollValue { get { return MainPanel.VerticalScroll.Visible ? MainPanel.VerticalScroll.Value : 0; } }

        // Рисование схемы вычислений
        private System.Drawing.Imaging.Metafile MF;
        /// <summary>
        /// Bounds of the metafile in its own units; Left and Top are the schema coordinates shown
        /// at the panel's top-left corner when it is not scrolled.
        /// </summary>
        private RectangleF MFBounds;

        internal TCalcEditor CalcEditor;

        /// <summary>
        /// Mouse position and scroll offsets captured when the middle button goes down, used as the
        /// base for panning.
        /// </summary>
        private Point DragStart = Point.Empty;
        private Point DragScrollStart;

        // Конструкция
        public TFlowChart(TCalcEditor _CalcEditor)
        {
            CalcEditor = _CalcEditor;
            InitializeComponent();
            // Repaints here whenever the preview's selection changes, including selections made
            // from this control.
            CalcEditor.Preview.SelectionChanged += new EventHandler(Preview_SelectionChanged);
            // Index 4 is handled as 100%, so the change handler sets Zoom to 1.0.
            Combo_Zoom.SelectedIndex = 4;
        }

        #region Обновление выбранных-невыбранных компонент
        private void Preview_SelectionChanged(object sender, EventArgs e)
        {
            MainPanel.Invalidate();
        }
        #endregion

        #region Рисование схемы

        private void IM_Run_Click(object sender, EventArgs e)
        {
            RefreshSchema();
        }


        private void RefreshSchema()
        {
            // Each run creates a new metafile that replaces the previous one.
            MF = MetaFiles.CreateMF();

            Font MyFont = new Font("Arial Narrow", 10.0f);

            using (Graphics GR = Graphics.FromImage(MF))
            {
                // Sizes are computed with the same font before drawing, and the schema is drawn at
                // origin 0,0.
                GR.Clear(Color.White);
                ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.Program.IL.GetSchemaSize(MyFont);
                ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.Program.IL.DrawSchema(GR, MyFont, 0, 0);
            }

            // MFBounds must be refreshed with every new metafile, because each mapping between
            // panel and schema coordinates adds or subtracts its Left and Top.
            MFBounds = MF.GetBounds(ref CF.GrUnit);

            ResizeMainPanel();

            MainPanel.Invalidate();
        }

        private void ResizeMainPanel()
        {
            if (MF != null)
            {
                // BorderLabel is a child of MainPanel placed at the bottom-right corner of the
                // zoomed image, so the panel's content reaches the full image size; a 1200x800
                // metafile at zoom 0.5 puts it at (600, 400).
                BorderLabel.Left = Convert.ToInt32(Zoom * MF.Width);
                BorderLabel.Top = Convert.ToInt32(Zoom * MF.Height);
            }
        }

        #endregion

        #region Сохранение изображения
        private void IM_SaveToFile_Click(object sender, EventArgs e)
        {
            SaveDialog.FileName = "Code schema";
            if (SaveDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The upper-cased extension of the chosen name, for example ".PNG", is passed
                    // as the format; any failure is shown as a message.
                    CF.SaveImageToFile(MF, System.IO.Path.GetExtension(SaveDialog.FileName).ToUpper(), SaveDialog.FileName);
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message);
                }
            }
        }
        #endregion

        #region Смена масштаба

        private void Combo_Zoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (Combo_Zoom.SelectedIndex)
            {
                // Fit: the smaller of the two panel-to-image ratios with a 5% margin, so the whole
                // image fits; a panel of 800x600 and an image of 1600x600 give min(0.475, 0.95) =
                // 0.475. Without a schema this choice leaves Zoom unchanged.
                case 0:
                    if (MF != null)
                        Zoom = Math.Min(0.95f * MainPanel.Width / MF.Width, 0.95f * MainPanel.Height / MF.Height);
                    break;
                case 1: Zoom = 0.25f; break;
                case 2: Zoom = 0.5f; break;
                case 3: Zoom = 0.75f; break;
                case 4: Zoom = 1.0f; break;
                case 5: Zoom = 1.5f; break;
                case 6: Zoom = 2.0f; break;
            }
        }

        #endregion

        #region Паниель рисования

        // Рисование схемы
        private void MainPanel_Paint(object sender, PaintEventArgs e)
        {
            if (MF != null)
            {
                e.Graphics.Clear(Color.White);
                // The image is drawn at minus the scroll offsets, so scrolling is handled by this
                // paint code.
                e.Graphics.DrawImage(MF, -HorizontalScrollValue, -VerticalScrollValue, Zoom * MF.Width, Zoom * MF.Height);

                foreach (Instruction I in CalcEditor.Preview.SelectedComponents)
                {
                    // Maps each selected instruction's schema rectangle into panel coordinates,
                    // the inverse of the mouse mapping: subtract MFBounds, multiply by Zoom, then
                    // subtract the scroll offset.
                    float X = Zoom * (I.InstInfo.SchemaSize.X - I.InstInfo.SchemaSize.Left - MFBounds.Left) - HorizontalScrollValue;
                    float Y = Zoom * (I.InstInfo.SchemaSize.Y - MFBounds.Top) - VerticalScrollValue;
                    e.Graphics.DrawRectangle(System.Drawing.Pens.Red, X, Y, Zoom * I.InstInfo.SchemaSize.Width, Zoom * I.InstInfo.SchemaSize.Height);
                }
            }
        }

        // Выбор компоненты из панели вычислений
        private void MainPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // левая кнопка
            if (e.Button == MouseButtons.Left)
            {
                // Panel to schema coordinates: add the scroll offset, divide by Zoom, add
                // MFBounds; with zoom 2, horizontal scroll 100, e.X 50 and MFBounds.Left 0 this
                // gives X 75.
                PointF P = new PointF(MFBounds.Left + (e.X + HorizontalScrollValue) / Zoom, MFBounds.Top + (e.Y + VerticalScrollValue) / Zoom);
                Instruction I = GetInstByLoc(P);
                if (I != null)
                    CalcEditor.CodeEditor.ScrollToLine(I.CodeLine);
            }
        }

        /// <summary>
        /// Rubber-band corners in panel coordinates; RR_Last equal to Point.Empty means no frame is
        /// currently drawn on screen.
        /// </summary>
        private Point RR_Origin, RR_Last;

        private void MainPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // The panel takes focus on any button press.
            ActiveControl = MainPanel;

            // левая кнопка
            if (e.Button == MouseButtons.Left)
            {
                PointF P = new PointF(MFBounds.Left + (e.X + HorizontalScrollValue) / Zoom, MFBounds.Top + (e.Y + VerticalScrollValue) / Zoom);
                Instruction I = GetInstByLoc(P);
                // Only Control pressed alone adds to the selection; a plain click replaces it, and
                // a click on empty space clears it.
                if (I != null)
                    if (ModifierKeys == Keys.Control) Select(I);
                    else { ClearSelection(); Select(I); }
                else
                    ClearSelection();

                // The drag origin is recorded whether or not an instruction was hit.
                RR_Last = RR_Origin = e.Location;
            }

            // середняя кнопка
            if (e.Button == MouseButtons.Middle)
            {
                DragStart = e.Location;
                DragScrollStart = new Point(HorizontalScrollValue, VerticalScrollValue);
            }
        }

        private void MainPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // левая кнопка
            if (e.Button == MouseButtons.Left)
            {
                // A drag of 10 pixels or less counts as a plain click and adds nothing. Otherwise
                // the frame still on screen is erased by drawing it again, and its corners are
                // converted with the same mapping used for clicks.
                if (!RR_Last.IsEmpty && CF.Dist(RR_Last, RR_Origin) > 10.0)
                {
                    DrawReversibleRectangle(RR_Origin, RR_Last);
                    RectangleF R = new RectangleF();
                    R.X = MFBounds.Left + (Math.Min(RR_Origin.X, RR_Last.X) + HorizontalScrollValue) / Zoom;
                    R.Y = MFBounds.Top + (Math.Min(RR_Origin.Y, RR_Last.Y) + VerticalScrollValue) / Zoom;
                    R.Width = Math.Abs(RR_Last.X - RR_Origin.X) / Zoom;
                    R.Height = Math.Abs(RR_Last.Y - RR_Origin.Y) / Zoom;
                    // Intersecting instructions are added to whatever the mouse-down left
                    // selected; the selection is not cleared first.
                    Select(GetInstInRect(R));
                }

                // Resetting both corners ends the drag, so the next move does not erase a stale
                // frame.
                RR_Last = RR_Origin = Point.Empty;
            }
        }

        private void MainPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // The hand cursor shows only while the middle button is held.
            MainPanel.Cursor = Control.MouseButtons == MouseButtons.Middle ? Cursors.Hand : Cursors.Default;

            switch (e.Button)
            {
                // левая кнопка
                case MouseButtons.Left:
                    // The old frame is erased first, because a reversible frame disappears when
                    // drawn a second time.
                    if (!RR_Last.IsEmpty)
                    {
                        DrawReversibleRectangle(RR_Origin, RR_Last);
                        RR_Last = Point.Empty;
                    }

                    // A new frame appears only once the pointer is more than 10 pixels from the
                    // origin, the same threshold MainPanel_MouseUp uses.
                    if (CF.Dist(RR_Origin, e.Location) > 10.0)
                    {
                        RR_Last = e.Location;
                        DrawReversibleRectangle(RR_Origin, e.Location);
                    }
                    break;
                // середняя кнопка
                case MouseButtons.Middle:
                    // The image follows the pointer: moving right by 30 pixels lowers the scroll
                    // value by 30. Values outside the scroll range throw and are ignored, so
                    // panning stops at the edges.
                    try { MainPanel.HorizontalScroll.Value = DragScrollStart.X - (e.X - DragStart.X); }
                    catch { }
                    try { MainPanel.VerticalScroll.Value = DragScrollStart.Y - (e.Y - DragStart.Y); }
                    catch { }
                    break;
            }
        }
        #endregion

        #region Поиск инструкции

        /// <summary>
        /// Where rectangles overlap, the last instruction matched in Visit order wins, since each
        /// match overwrites slot 1. An instruction list is never returned as a hit.
        /// </summary>
        private Instruction GetInstByLoc(PointF P)
        {
            // Slot 0 carries the point into the visitor and slot 1 carries the result out.
            object[] RetVal = {P, null};
            ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.Program.Visit(GetInstByLoc, RetVal);

            Instruction I = RetVal[1] as Instruction;

            if (I is TInstructionList)
                return null;
            else
                return I;
        }

        private bool GetInstByLoc(object Op, TStack<TOperation> Parents, object[] ActionParams)
        {
            if (Op is Instruction)
            {
                Instruction I = Op as Instruction;

                if (I.InstInfo != null && I.InstInfo.SchemaSize.Contains((PointF)(ActionParams[0])))
                    ActionParams[1] = I;

                return true;
            }

            return false;
        }

        private List<Instruction> GetInstInRect(RectangleF R)
        {
            // Same pattern as GetInstByLoc, but slot 1 is a list that collects every instruction
            // whose rectangle meets R.
            object[] RetVal = {R, new List<Instruction>()};
            ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.Program.Visit(GetInstInRect, RetVal);

            return RetVal[1] as List<Instruction>;
        }

        private bool GetInstInRect(object Op, TStack<TOperation> Parents, object[] ActionParams)
        {
            if (Op is Instruction)
            {
                Instruction I = Op as Instruction;

                if (I.InstInfo != null && I.InstInfo.SchemaSize.IntersectWith((RectangleF)(ActionParams[0])))
                    (ActionParams[1] as List<Instruction>).Add(I);

                return true;
            }

            return false;
        }
        #endregion

        #region Выбор-невыбор инструкции

        /// <summary>
        /// Only instructions that are visual components get selected, and an empty list does
        /// nothing at all. The preview is repainted once after the loop rather than once per item.
        /// </summary>
        private void Select(IList<Instruction> Insts)
        {
            if (Insts.Count > 0)
            {
                foreach (Instruction I in Insts)
                    if (I is VisualComponent)
                        CalcEditor.Preview.SelectVC(I as VisualComponent, false, true);

                CalcEditor.Preview.RePaintPreview();

                MainPanel.Invalidate();
            }
        }

        /// <summary>
        /// Unlike the list version, this also calls SetPanels and does not invalidate MainPanel
        /// itself.
        /// </summary>
        private void Select(Instruction Inst)
        {
            if (Inst is VisualComponent)
            {
                CalcEditor.Preview.SelectVC(Inst as VisualComponent, false, true);
                CalcEditor.Preview.SetPanels();
                CalcEditor.Preview.RePaintPreview();
            }
        }

        /// <summary>
        /// Same calls as Select, but with the first flag of SelectVC set to true.
        /// </summary>
        private void UnSelect(Instruction Inst)
        {
            if (Inst is VisualComponent)
            {
                CalcEditor.Preview.SelectVC(Inst as VisualComponent, true, true);
                CalcEditor.Preview.SetPanels();
                CalcEditor.Preview.RePaintPreview();
            }
        }

        private void ClearSelection()
        {
            CalcEditor.Preview.ClearSelection();
            CalcEditor.Preview.SetPanels();
            CalcEditor.Preview.RePaintPreview();
        }

        #endregion

        #region Рисование  и стирание  прямоугольника напильником

        /// <summary>
        /// DrawReversibleFrame works in screen coordinates, so both corners are converted first;
        /// the rectangle is normalised so a drag in any direction gives a positive size.
        /// </summary>
        private void DrawReversibleRectangle(Point P1, Point P2)
        {
            P1 = MainPanel.PointToScreen(P1);
            P2 = MainPanel.PointToScreen(P2);
            ControlPaint.DrawReversibleFrame(new Rectangle
                (Math.Min(P1.X, P2.X), Math.Min(P1.Y, P2.Y), Math.Abs(P2.X - P1.X), Math.Abs(P2.Y - P1.Y)),
                Color.Yellow, FrameStyle.Dashed);
        }

        #endregion

        #region Компоненты формы

        private System.ComponentModel.IContainer components = null;
        private ToolStrip IconMenu;
        private ToolStripButton IM_Run;
        private Panel MainPanel;
        private Label BorderLabel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton IM_SaveToFile;
        private SaveFileDialog SaveDialog;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripComboBox Combo_Zoom;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The zoom list texts come from resources; their order must match the indices handled in
        /// Combo_Zoom_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TFlowChart));
            this.IconMenu = new ToolStrip();
            this.IM_Run = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.IM_SaveToFile = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.Combo_Zoom = new ToolStripComboBox();
            this.MainPanel = new Panel();
            this.BorderLabel = new Label();
            this.SaveDialog = new SaveFileDialog();
            this.IconMenu.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new ToolStripItem[] {
                this.IM_Run,
                this.toolStripSeparator1,
                this.IM_SaveToFile,
                this.toolStripSeparator2,
                this.Combo_Zoom});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // IM_Run
            // 
            this.IM_Run.Image = global::CalcEditor.Properties.Resources.Play;
            resources.ApplyResources(this.IM_Run, "IM_Run");
            this.IM_Run.Name = "IM_Run";
            this.IM_Run.Click += new EventHandler(this.IM_Run_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // IM_SaveToFile
            // 
            this.IM_SaveToFile.Image = global::CalcEditor.Properties.Resources.Save;
            resources.ApplyResources(this.IM_SaveToFile, "IM_SaveToFile");
            this.IM_SaveToFile.Name = "IM_SaveToFile";
            this.IM_SaveToFile.Click += new EventHandler(this.IM_SaveToFile_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // Combo_Zoom
            // 
            this.Combo_Zoom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Combo_Zoom.Items.AddRange(new object[] {
                resources.GetString("Combo_Zoom.Items"),
                resources.GetString("Combo_Zoom.Items1"),
                resources.GetString("Combo_Zoom.Items2"),
                resources.GetString("Combo_Zoom.Items3"),
                resources.GetString("Combo_Zoom.Items4"),
                resources.GetString("Combo_Zoom.Items5"),
                resources.GetString("Combo_Zoom.Items6")});
            this.Combo_Zoom.Name = "Combo_Zoom";
            resources.ApplyResources(this.Combo_Zoom, "Combo_Zoom");
            this.Combo_Zoom.SelectedIndexChanged += new EventHandler(this.Combo_Zoom_SelectedIndexChanged);
            // 
            // MainPanel
            // 
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.BackColor = Color.White;
            this.MainPanel.Controls.Add(this.BorderLabel);
            this.MainPanel.Cursor = Cursors.Hand;
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Paint += new PaintEventHandler(this.MainPanel_Paint);
            this.MainPanel.MouseDoubleClick += new MouseEventHandler(this.MainPanel_MouseDoubleClick);
            this.MainPanel.MouseDown += new MouseEventHandler(this.MainPanel_MouseDown);
            this.MainPanel.MouseMove += new MouseEventHandler(this.MainPanel_MouseMove);
            this.MainPanel.MouseUp += new MouseEventHandler(this.MainPanel_MouseUp);
            // 
            // BorderLabel
            // 
            resources.ApplyResources(this.BorderLabel, "BorderLabel");
            this.BorderLabel.Name = "BorderLabel";
            // 
            // SaveDialog
            // 
            resources.ApplyResources(this.SaveDialog, "SaveDialog");
            // 
            // TFlowChart
            // 
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.IconMenu);
            this.Name = "TFlowChart";
            resources.ApplyResources(this, "$this");
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
