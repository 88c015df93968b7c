/*
 * Shows a calculation's output paragraphs either as pages in a zoomable grid or as one continuous
 * strip, and exports them as an image or to the clipboard. RefreshPreview asks MasterCLC to draw
 * the selected layout and then assigns the resulting paragraphs to Pars. The Pars setter clears
 * the page cache and repaints, and Pages rebuilds that cache lazily from the project's page
 * settings. Paint events go through RePaintPreview, which calls DrawPages or DrawStrip. Zoom
 * changes must clear each page's cached bitmap and recompute the scroll size. When IsMain is set,
 * layout, paragraphs and pages are also copied into CC.ProjectItem.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using ControlsLibrary;
using Equations4;

namespace User
	{
	public partial class TOutput : UserControl
		{
		internal TMasterCLC MasterCLC { get { return CC.ProjectItem.MasterCLC; } }
		private bool _UsePageLayout = true;
		/// <summary>
		/// The setter checks exactly one of the two layout buttons, enables the fit buttons only in
		/// page mode and redraws through a full RefreshPreview.
		/// </summary>
		public bool UsePageLayout
			{
			get
				{
				return _UsePageLayout;
				}
			set
				{
				_UsePageLayout = value;
				IM_PageLayout.Checked = value;
				IM_ConceptLayout.Checked = !value;
				IM_FitPage.Enabled = IM_FitPageWidth.Enabled = value;
				RefreshPreview();
				}
			}

		/// <summary>
		/// Setting Pars drops _Pages so Pages is rebuilt for the new paragraphs. Invoke runs the
		/// scroll and paint work on the UI thread, and it is skipped until the control's handle
		/// exists.
		/// </summary>
		public List<TParagraph> Pars
			{
			get { return EQ.Pars; }
			set
				{
				EQ.Pars = value;
				if (IsMain)
					CC.ProjectItem.Pars = value;
				_Pages = null;
				if (EQ.Pars != null && IsHandleCreated)
					Invoke(new Action(() =>
						{
						SetScrollMax();
						RePaintPreview(true);
						}));
				}
			}

		List<TOutputPage> _Pages;
		/// <summary>
		/// Built on first use and cached until the Pars setter or ProjectSettings_Changed sets
		/// _Pages back to null.
		/// </summary>
		internal List<TOutputPage> Pages
			{
			get
				{
				if (_Pages == null)
					{
					_Pages = TOutputPage.ReformatPages(CC.Project.ProjectSettings, Pars);
					if (IsMain) CC.ProjectItem.Pages = _Pages;
					}
				return _Pages;
				}
			}

		/// <summary>
		/// A new metafile is built from Pars on every read.
		/// </summary>
		public Metafile MF
			{
			get
				{
				return CF.GetMF(Pars);
				}
			}

		internal TProjectSettings ProjectSettings { get { return CC.Project.ProjectSettings; } }
		/// <summary>
		/// The setter only updates the combo text, for example 1.25 becomes "125%". Callers must
		/// still recompute the scroll size and clear page bitmaps.
		/// </summary>
		public float Zoom
			{
			get
				{
				return EQ.Zoom;
				}
			set
				{
				if (value != EQ.Zoom)
					{
					EQ.Zoom = value;
					IM_ZoomList.Text = (100.0F * Zoom).ToString("0") + "%";
					}
				}
			}

		Pen BorderPen = new Pen(Color.Green, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
		private List<TCollapsibleBlock> _CollapsibleBlocks;
		/// <summary>
		/// Filled once, on first use, by visiting the parent calculation with GetCollapsibleBlocks.
		/// </summary>
		private List<TCollapsibleBlock> CollapsibleBlocks
			{
			get
				{
				if (_CollapsibleBlocks == null)
					{
					_CollapsibleBlocks = new List<TCollapsibleBlock>();
					MasterCLC.ParentCalc.Visit(GetCollapsibleBlocks);
					}
				return _CollapsibleBlocks;
				}
			}

		internal bool IsMain;

		internal CalcControl CC;
		/// <summary>
		/// Subscribes to settings changes before the designer controls exist. Layouts come from the
		/// parent calculation, the language from the project item and the start zoom from saved
		/// user settings.
		/// </summary>
		public TOutput(CalcControl _CC, bool _IsMain)
			{
			CC = _CC;
			IsMain = _IsMain;
			CC.Project.ProjectSettings.Changed += ProjectSettings_Changed;
			
			InitializeComponent();
			
			ContMenu.Renderer = new TMenuRenderer() { MenuBackColor1 = Color.White, MenuBackColor2 = Color.White };
			IM_LayoutList.Layouts = MasterCLC.ParentCalc.Layouts;
			IM_LayoutList.Language = CC.ProjectItem.Language;

			EQ.Zoom = Properties.Settings.Default.Zoom;
			IM_ZoomList.Text = (100.0F * EQ.Zoom).ToString("0") + "%";
			}

		/// <summary>
		/// Position is in unzoomed content units, and the target is placed one third of the way
		/// down the view. In page mode the page containing Position is used, with one unit of slack
		/// at its top, or else the first page below it. Example: PageRect.Top 1200, ContentRect.Top
		/// 100, Zoom 1.5, EQ.Height 600, Position 500 gives 1200 + 1.5 × (500 − 100 − 200) = 1500.
		/// The result is then clamped to the scroll range.
		/// </summary>
		public void ScrollTo(float Position)
			{
			if (UsePageLayout)
				{
				var Page = Pages.Find(P => P.ContentRect.Top - 1 <= Position && Position <= P.ContentRect.Bottom);
				if (Page == null) Page = Pages.Where(P => P.ContentRect.Bottom > Position).FirstOrDefault();
				if (Page == null) return;
				Position = Page.PageRect.Top + Zoom * (Position - Page.ContentRect.Top - EQ.Height / 3);
				}
			else
				Position = Convert.ToInt32(Zoom * Position - EQ.Height / 3);

			Position = Math.Max(EQ.VerticalScroll.Minimum, Math.Min(EQ.VerticalScroll.Maximum, Position));
			EQ.VerticalScroll.Value = Convert.ToInt32(Position);
			EQ.VerticalScroll.Value = Convert.ToInt32(Position);
			}

		/// <summary>
		/// Ctrl+C copies the paragraphs only when the preview panel has focus, and the key is still
		/// passed on to the base class.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{//CTRL+C
			if (keyData == (Keys.C | Keys.Control) && EQ.Focused) ParagraphsToClipBoard();
			return base.ProcessCmdKey(ref msg, keyData);
			}

		/// <summary>
		/// Both Layout and Zoom attributes must be present, because a missing one makes .Value
		/// throw.
		/// </summary>
		public void LoadFromXml(XmlNode OutputNode)
			{
			IM_LayoutList.SelectedLayout = Convert.ToInt32(OutputNode.Attributes["Layout"].Value);
			if (IsMain) CC.ProjectItem.Layout = IM_LayoutList.SelectedIndex;
			Zoom = OutputNode.Attributes["Zoom"].Value.StrToFloat();
			IM_ZoomList.Text = (100.0F * Zoom).ToString("0") + "%";
			}

		/// <summary>
		/// Stores the layout index and the zoom with two decimals under a new Output element.
		/// </summary>
		public void SaveToXml(XmlNode SettingsNode)
			{
			XmlElement OutputNode = SettingsNode.AppendChild(SettingsNode.OwnerDocument.CreateElement("Output")) as XmlElement;
			OutputNode.SetAttribute("Layout", IM_LayoutList.SelectedIndex.ToString());
			OutputNode.SetAttribute("Zoom", ((double)Zoom).DoubleToStr(2));
			}

		private void TOutput_Load(object sender, EventArgs e)
			{
			RefreshPreview();
			}

		/// <summary>
		/// Only clears the page cache, and Invalidate then triggers EQ_Paint to redraw.
		/// </summary>
		private void ProjectSettings_Changed(object sender, EventArgs e)
			{
			_Pages = null;
			EQ.Invalidate();
			}

		private void IM_LayoutList_SelectedIndexChanged(object sender, EventArgs e)
			{
			if (IsMain) CC.ProjectItem.Layout = IM_LayoutList.SelectedIndex;
			EQ.Focus();
			RefreshPreview();
			}

		/// <summary>
		/// Parses the typed or selected text after removing "%" and spaces, so "150 %" becomes 1.5.
		/// Text that fails to parse is ignored and the zoom stays as it was. Page bitmaps are
		/// cleared because CacheBMP renders them at the current zoom.
		/// </summary>
		private void IM_Zoom_SelectedIndexChanged(object sender, EventArgs e)
			{
			try
				{
				var Z = Convert.ToSingle(IM_ZoomList.Text.Replace("%", "").Replace(" ", ""))/100.0F;
				if (Z != EQ.Zoom)
					{
					EQ.Zoom = Z;
					IM_ZoomList.Text = (100.0F * Zoom).ToString("0") + "%";
					SetScrollMax();
					if (UsePageLayout) foreach (TOutputPage Page in Pages) Page.BMP = null;
					EQ.Invalidate();
					EQ.Focus();
					}
				}
			catch { }
			}

		/// <summary>
		/// Enter applies text typed into the zoom box, which does not raise SelectedIndexChanged by
		/// itself.
		/// </summary>
		private void IM_Zoom_KeyDown(object sender, KeyEventArgs e)
			{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) IM_Zoom_SelectedIndexChanged(null, null);
			}

		private void IM_PageLayout_Click(object sender, EventArgs e)
			{
			UsePageLayout = true;
			}

		private void IM_ConceptLayout_Click(object sender, EventArgs e)
			{
			UsePageLayout = false;
			}

		/// <summary>
		/// Uses the smaller of the width and height ratios and leaves 20 px for a visible vertical
		/// scroll bar. Example: width 820 − 20 = 800 over page width 400 gives 2, height 900 over
		/// 300 gives 3, so Zoom becomes 2.
		/// </summary>
		private void IM_FitPage_Click(object sender, EventArgs e)
			{
			Zoom = Math.Min((EQ.Width - (EQ.VerticalScroll.Visible ? 20 : 0)) / ProjectSettings.PageSettings.Page.Width, EQ.ClientSize.Height / ProjectSettings.PageSettings.Page.Height);
			SetScrollMax();
			foreach (TOutputPage Page in Pages) Page.BMP = null;
			RePaintPreview(true);
			}

		private void IM_FitPageWidth_Click(object sender, EventArgs e)
			{
			Zoom = (EQ.Width - (EQ.VerticalScroll.Visible ? 20 : 0)) / ProjectSettings.PageSettings.Page.Width;
			SetScrollMax();
			foreach (TOutputPage Page in Pages) Page.BMP = null;
			RePaintPreview(true);
			}

		private void EQ_Paint(object sender, PaintEventArgs e)
			{
			RePaintPreview(false);
			}

		/// <summary>
		/// In strip mode only, maps the click to content coordinates by adding the scroll offset,
		/// dividing by Zoom and removing the left margin plus the 5 px strip offset. Only blocks
		/// whose Status is Ending are tested, and the first hit is toggled and redrawn.
		/// </summary>
		private void EQ_MouseDown(object sender, MouseEventArgs e)
			{
			EQ.Focus();
			if (!UsePageLayout)
				foreach (TCollapsibleBlock _Block in CollapsibleBlocks)
					if (_Block.Status == eBlockStatus.Ending && _Block.ButtonRect.Contains((EQ.DeltaX + e.X) / Zoom - ProjectSettings.PageSettings.Margins.Left - 5, (EQ.DeltaY + e.Y) / Zoom))
						{
						_Block.Collapsed = !_Block.Collapsed;
						RefreshPreview();
						break;
						}
			}

		/// <summary>
		/// In page mode, checks the mouse against each page's header and footer rectangles in
		/// screen coordinates and opens the main form's header/footer command on the first hit.
		/// </summary>
		private void EQ_DoubleClick(object sender, EventArgs e)
			{
			
			if (UsePageLayout)
				{
				Point MP = EQ.PointToClient(new Point(MousePosition.X, MousePosition.Y));
				for (int i = 0; i < Pages.Count; i++)
					{
					var HeaderRect = new RectangleF(-EQ.DeltaX + Pages[i].PageRect.Left + Pages[i].HeaderRect.Left + Zoom * ProjectSettings.PageSettings.Margins.Left,
						-EQ.DeltaY + Pages[i].PageRect.Top + Pages[i].HeaderRect.Top + Zoom * ProjectSettings.PageSettings.Margins.Top,
						Pages[i].HeaderRect.Width, Pages[i].HeaderRect.Height);
					var FooterRect = new RectangleF(-EQ.DeltaX + Pages[i].PageRect.Left + Pages[i].FooterRect.Left + Zoom * ProjectSettings.PageSettings.Margins.Left,
						-EQ.DeltaY + Pages[i].PageRect.Top + Pages[i].FooterRect.Top + Zoom * ProjectSettings.PageSettings.Margins.Top,
						Pages[i].FooterRect.Width, Pages[i].FooterRect.Height);
					if (HeaderRect.Contains(MP) || FooterRect.Contains(MP))
						{
						(ParentForm as MainForm).MM_SetHF_Click(this, null);
						break;
						}
					}
				}
			
			}

		/// <summary>
		/// The upper-cased file extension selects the output format. The filter index is saved
		/// whether or not the dialog was confirmed.
		/// </summary>
		private void CM_SaveAsImage_Click(object sender, EventArgs e)
			{
			SaveDialog.FileName = Parent.Text;
			if (SaveDialog.ShowDialog() == DialogResult.OK)
				{
				var FileExtention = Path.GetExtension(SaveDialog.FileName).ToUpper();
				try
					{
					CF.SaveImageToFile(MF, FileExtention, SaveDialog.FileName);
					}
				catch (Exception Ex)
					{
					MessageBox.Show(SM.Get("CCSavePreviewError") + SaveDialog.FileName + "\n" + SM.Get("CalcEditor_ErrorDescription") + ": " + Ex.Message, SM.Get("MainForm_Error"));
					}
				}
			Properties.Settings.Default.ImageFormat = SaveDialog.FilterIndex;
			}

		private void CM_EntirePreview_Click(object sender, EventArgs e)
			{
			try
				{
				if (!MetaFiles.SavetoClipBoard(MF)) 
					MessageBox.Show(SM.Get("SetClipBoardFailed"));
				}
			catch (Exception Ex) 
				{
				MessageBox.Show(SM.Get("SetClipBoardFailed") + Ex.Message);
				}
			}

		private void CM_CopyParagraphs_Click(object sender, EventArgs e)
			{
			ParagraphsToClipBoard();
			}

		internal void SetLanguage(int LangIndex)
			{
			IM_LayoutList.Language = LangIndex;
			RefreshPreview();
			}

		/// <summary>
		/// Clears the shown paragraphs first and resets block status in strip mode. On the UI
		/// thread, Draw runs in a task that is waited on, so the thread still blocks until it
		/// finishes. Pars is replaced only when the layout is ready, and otherwise EQ.Pars stays
		/// null. The return value reports readiness.
		/// </summary>
		internal bool RefreshPreview()
			{
			EQ.Pars = null;

			if (!UsePageLayout) 
				foreach (TCollapsibleBlock Block in CollapsibleBlocks) 
					Block.Status = eBlockStatus.NotSet;
			MasterCLC.Context.IsExporting = UsePageLayout;
			if (InvokeRequired) MasterCLC.Draw(IM_LayoutList.SelectedLayout, IM_LayoutList.Language);
			else Task.Factory.StartNew(new Action(() => MasterCLC.Draw(IM_LayoutList.SelectedLayout, IM_LayoutList.Language))).Wait();

			if (MasterCLC.Context.LayoutIsReady) Pars = MasterCLC.Context.MF.Pars;
			return MasterCLC.Context.LayoutIsReady;
			}

		/// <summary>
		/// GDI+ ExternalExceptions are silently dropped. Any other error is painted as text on a
		/// silver background in place of the preview.
		/// </summary>
		private void RePaintPreview(bool ClearBG)
			{
			try
				{
				if (ClearBG) EQ.G.Clear(EQ.BackColor);
				if (UsePageLayout) DrawPages();
				else DrawStrip();
				}
			catch (ExternalException) { }
			catch (Exception Ex)
				{
				EQ.G.Clear(Color.Silver);
				EQ.G.DrawString(Ex.Message, new Font("Arial", 15), CF.RedBrush.Value, 50, 50);
				}
			}

		/// <summary>
		/// Columns are the number of zoomed pages plus 20 px gaps that fit across, at least 1, and
		/// rows round up. Example: width 1000, Zoom 0.5, page width 800 gives 420 per column, so 2
		/// columns, and 5 pages need 3 rows. DrawPages uses the same column formula, so the two
		/// must be kept in step.
		/// </summary>
		private void SetScrollMax()
			{
			if (UsePageLayout)
				{
				int Cols = 0, Rows = 0;
				Cols = Math.Max(1, Convert.ToInt32(Math.Floor(EQ.Width / (Zoom * ProjectSettings.PageSettings.Page.Width + 20F))));
				Rows = Math.DivRem(Pages.Count, Cols, out int Rest);
				if (Rest > 0) Rows++;
				EQ.AutoScrollMinSize = new Size(Convert.ToInt32(Zoom * ProjectSettings.PageSettings.Page.Width) + 50, Convert.ToInt32(Rows * (Zoom * ProjectSettings.PageSettings.Page.Height + 20F)) + 50);
				}
			else
				EQ.AutoScrollMinSize = new Size(Convert.ToInt32(Zoom*(ProjectSettings.PageSettings.Margins.Left + MasterCLC.Context.Size.Width)) + 50, Convert.ToInt32(Zoom * MasterCLC.Context.Size.Height) + 50);
			}

		/// <summary>
		/// R1 is the paper and R2 the text column inside the left and right margins. The border
		/// lines are shifted by the horizontal scroll offset.
		/// </summary>
		private void DrawStrip()
			{
			RectangleF R1 = new RectangleF(5, 0, Zoom * ProjectSettings.PageSettings.Page.Width, EQ.Height);
			RectangleF R2 = new RectangleF(5 + Zoom * ProjectSettings.PageSettings.Margins.Left, 
				0, Zoom * (ProjectSettings.PageSettings.Page.Width - ProjectSettings.PageSettings.Margins.Left - ProjectSettings.PageSettings.Margins.Right), EQ.Height);

			EQ.G.Clear(Color.Silver);
			EQ.G.FillRectangle(Brushes.White, R1);
			EQ.DrawStrip(R2.Left);
			EQ.G.DrawLine(Pens.Black, R1.Left - EQ.DeltaX, 0, R1.Left - EQ.DeltaX, EQ.Height);
			EQ.G.DrawLine(Pens.Black, R1.Right - EQ.DeltaX, 0, R1.Right - EQ.DeltaX, EQ.Height);
			EQ.G.DrawLine(Pens.Silver, R2.Left - EQ.DeltaX, 0, R2.Left - EQ.DeltaX, EQ.Height);
			EQ.G.DrawLine(Pens.Silver, R2.Right - EQ.DeltaX, 0, R2.Right - EQ.DeltaX, EQ.Height);
			}

		/// <summary>
		/// Lays pages out on a grid from a 5 px origin with 20 px gaps and stores each PageRect in
		/// content coordinates for ScrollTo and EQ_DoubleClick. Only pages that intersect the view
		/// get a bitmap cached and drawn.
		/// </summary>
		private void DrawPages()
			{
			int Cols = 0, Rows = 0;
			RectangleF VisibleRect = new RectangleF(0, 0, Math.Max(100, EQ.Width), Math.Max(100, EQ.Height));
			Cols = Math.Max(1, Convert.ToInt32(Math.Floor(EQ.Width / (Zoom * ProjectSettings.PageSettings.Page.Width + 20F))));

			for (int i = 0; i < Pages.Count; i++)
				{
				int Col = 0;
				Rows = Math.DivRem(i, Cols, out Col);
				Pages[i].PageRect = new RectangleF(5 + Col * (Zoom * ProjectSettings.PageSettings.Page.Width + 20F),
					5 + Rows * (Zoom * ProjectSettings.PageSettings.Page.Height + 20F),
					Zoom * ProjectSettings.PageSettings.Page.Width, Zoom * ProjectSettings.PageSettings.Page.Height);
				RectangleF ScreenRect = Pages[i].PageRect;
				ScreenRect.Offset(-EQ.DeltaX, -EQ.DeltaY);

				if (VisibleRect.IntersectsWith(ScreenRect))
					{
					if (Pages[i].BMP == null) Pages[i].CacheBMP(i, Pages.Count, Zoom);
					EQ.G.DrawImage(Pages[i].BMP, Convert.ToInt32(ScreenRect.Left), Convert.ToInt32(ScreenRect.Top));
					EQ.G.DrawRectangle(Pens.Black, ScreenRect.Left, ScreenRect.Top, ScreenRect.Width, ScreenRect.Height);
					}

				}
			}

		/// <summary>
		/// Writes each paragraph to its own temporary metafile. Insert(0) reverses the order, so
		/// the last paragraph comes first in the drop list. Any failure shows a message and returns
		/// false.
		/// </summary>
		private bool ParagraphsToClipBoard()
			{
			try
				{
				var FileList = new StringCollection();

				foreach (TParagraph Par in Pars)
					{
					string path = CF.GetTempFileName(true);
					MetaFiles.SaveToFile(Par.GetMF(), path);
					FileList.Insert(0, path);
					}


				Clipboard.SetFileDropList(FileList);
				return true;
				}
			catch (Exception EXC)
				{
				MessageBox.Show(SM.Get("SetClipBoardFailed") + EXC.Message);
				return false;
				}
			}

		/// <summary>
		/// Callback for Visit that collects each collapsible block. It returns true only for
		/// Instruction and OE_Calculation nodes.
		/// </summary>
		private bool GetCollapsibleBlocks(object Op, TStack<TOperation> Parents, params object[] ActionParams)
			{
			if (Op is TCollapsibleBlock) _CollapsibleBlocks.Add(Op as TCollapsibleBlock);
			return Op is Instruction || Op is OE_Calculation;
			}
		}
	}
