/*
 * A modal window that shows a test's sample and generated metafiles as bitmaps so they can be
 * compared by eye. The metafiles are rasterized at the zoom chosen in the toolbar combo box. Mode
 * selects how they are painted: side by side with shared scroll offsets, or alternating on a 500
 * ms timer. Scroll bar ranges are recomputed whenever the bitmaps or the window size change, and
 * every change ends by invalidating the double-buffered panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Equations4;

namespace CalcEditor
{
	public class TBitmapComparer : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip IconMenu;
		private TDisplayPanel MainPanel;
		private System.Windows.Forms.ToolStripComboBox IM_Zoom;
		private Bitmap BMP1;
		private Bitmap BMP2;
		private Bitmap CurrentBMP;

		private Metafile MF1;
		private Metafile MF2;


		private System.Windows.Forms.ToolStripButton IM_TwoImages;
		private System.Windows.Forms.ToolStripButton IM_Blinking;
		private System.Windows.Forms.ToolStripButton IM_Difference;
		private System.Windows.Forms.VScrollBar VerticalSB;
		private System.Windows.Forms.HScrollBar HorizontalSB;
		private System.Windows.Forms.Timer Timer;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

		/// <summary>
		/// Scale factor passed to MetaFiles.ConvertToBMP each time the bitmaps are rebuilt.
		/// </summary>
		public float Zoom = 1;
		public TBitmapComparer()
		{
			this.InitializeComponent();
			this.MainPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MainPanel_MouseWheel);
		}

		/// <summary>
		/// Opens the dialog only when both the sample and the generated metafile exist. The zoom
		/// handler is called once first to rasterize them and set the scroll bars.
		/// </summary>
		public void MyShow(TTest Test)
		{
			MF1 = Test.SampleMF;
			MF2 = Test.GeneratedMF;

			if (MF1 != null && MF2 != null)
			{
				//Figure out if there is something to see...
				this.IM_Zoom_SelectedIndexChanged(null, null);    //Read initial values

				//Show the comparison dialog
				this.ShowDialog();
			}
		}

		private void TBitmapComparer_ResizeEnd(object sender, System.EventArgs e)
		{
			UpdateScrollBars();
		}





		private void MainPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			switch (this.Mode)
			{
				// The panel is split in half around a 4-pixel gap. Each image is clipped to its
				// half and moved by the same scroll offsets, so both halves scroll together.
				case 0:    //dual screen comparison
					int Width2 = this.MainPanel.Width / 2;
					e.Graphics.SetClip(new Rectangle(0, 0, Width2 - 2, MainPanel.Height));
					e.Graphics.DrawImage(BMP1, -HorizontalSB.Value, -VerticalSB.Value);
					e.Graphics.SetClip(new Rectangle(Width2 + 2, 0, Width2, MainPanel.Height));
					e.Graphics.DrawImage(BMP2, Width2 - HorizontalSB.Value, -VerticalSB.Value);
					e.Graphics.ResetClip();
					e.Graphics.DrawLine(Pens.Black, Width2 - 2, 0, Width2 - 2, MainPanel.Height);
					e.Graphics.DrawLine(Pens.Black, Width2 + 2, 0, Width2 + 2, MainPanel.Height);
					break;

				case 1:    //blinking images
					// CurrentBMP is switched between the two bitmaps by Timer_Tick.
					e.Graphics.DrawImage(CurrentBMP, -HorizontalSB.Value, -VerticalSB.Value);
					break;
			}
		}

		private void MainPanel_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (VerticalSB.Visible)
			{
				// Each wheel notch moves one LargeChange against the wheel direction, clamped to
				// the bar's range. The vertical bar takes priority when both are shown.
				VerticalSB.Value = System.Math.Max(VerticalSB.Minimum, System.Math.Min(VerticalSB.Maximum, VerticalSB.Value - VerticalSB.LargeChange * Math.Sign(e.Delta)));
				MainPanel.Invalidate();
			}
			else if (HorizontalSB.Visible)
			{
				HorizontalSB.Value = System.Math.Max(HorizontalSB.Minimum, System.Math.Min(HorizontalSB.Maximum, HorizontalSB.Value - HorizontalSB.LargeChange * Math.Sign(e.Delta)));
				MainPanel.Invalidate();
			}
		}

		private void MainPanel_Resize(object sender, System.EventArgs e)
		{
			MainPanel.Invalidate();
		}

		private void ScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			MainPanel.Invalidate();
		}

		private void Timer_Tick(object sender, System.EventArgs e)
		{
			if (CurrentBMP == BMP1)
			{
				CurrentBMP = BMP2;
			}
			else
			{
				CurrentBMP = BMP1;
			}
			MainPanel.Invalidate();
		}

		private void IM_Zoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (IM_Zoom.SelectedIndex)
			{
				case 0:    //Fit both images next to each other
					// Cases 0 and 1 multiply the current Zoom by the ratio of panel size to BMP1's
					// current size. Cases 2 to 8 set a fixed factor.
					Zoom *= System.Convert.ToSingle(0.5 * this.MainPanel.Width / BMP1.Width);
					break;

				case 1:    //Fit one image
					Zoom *= System.Convert.ToSingle(System.Math.Min(0.5 * this.MainPanel.Width / BMP1.Width, 1.0 * this.MainPanel.Height / BMP1.Height));
					break;

				case 2:
					this.Zoom = 0.25f;
					break;

				case 3:
					this.Zoom = 0.5f;
					break;

				case 4:
					this.Zoom = 0.75f;
					break;

				case 5:
					this.Zoom = 1;
					break;

				case 6:
					this.Zoom = 1.25f;
					break;

				case 7:
					this.Zoom = 1.5f;
					break;

				case 8:
					this.Zoom = 2;
					break;
			}

			// Both metafiles are rasterized again at the new zoom, so the bitmap sizes change and
			// the scroll bars have to be updated.
			this.BMP1 = MetaFiles.ConvertToBMP(MF1, Zoom);
			this.BMP2 = MetaFiles.ConvertToBMP(MF2, Zoom);
			UpdateScrollBars();
		}

		private void IM_TwoImages_Click(object sender, System.EventArgs e)
		{
			this.Mode = 0;
		}

		private void IM_Blinking_Click(object sender, System.EventArgs e)
		{
			this.Mode = 1;
		}

		private void IM_Difference_Click(object sender, System.EventArgs e)
		{
			this.Mode = 2;
		}

		private void UpdateScrollBars()
		{
			int Width = BMP1.Width + BMP2.Width;
			// The assignment sets Visible and tests it at once. Example: two 600-pixel images in
			// an 800-pixel panel give Width 1200 and Maximum (1200 - 800) / 2 = 200, since each
			// half scrolls by the same offset.
			if (HorizontalSB.Visible = (MainPanel.Width < Width))
			{
				HorizontalSB.Minimum = 0;
				HorizontalSB.Maximum = (Width - MainPanel.Width) / 2;
			}
			else
			{
				HorizontalSB.Value = 0;
			}

			int Height = System.Math.Max(BMP1.Height, BMP2.Height);
			// Vertical scrolling uses the taller image; when everything fits, the offset is reset
			// to 0.
			if (VerticalSB.Visible = (MainPanel.Height < Height))
			{
				VerticalSB.Minimum = 0;
				VerticalSB.Maximum = Height - MainPanel.Height;
			}
			else
			{
				VerticalSB.Value = 0;
			}

			// Focus is taken so the panel receives mouse wheel events.
			MainPanel.Focus();
			MainPanel.Invalidate();
		}

		/// <summary>
		/// Builds an image the size of BMP1 by copying BMP1 into it through GDI and then combining
		/// BMP2 on top with a second raster operation.
		/// </summary>
		private Bitmap GetDiff(Metafile MF1, Metafile MF2)
		{
			Bitmap BMP = new Bitmap(BMP1.Width, BMP1.Height);
			using (Graphics G = Graphics.FromImage(BMP))
			{
				using (Graphics G1 = Graphics.FromImage(BMP1))
				{
					using (Graphics G2 = Graphics.FromImage(BMP2))
					{
						IntPtr hdc = G.GetHdc();
						IntPtr hdc1 = G1.GetHdc();
						IntPtr hdc2 = G2.GetHdc();

						SelectObject(hdc1, BMP1.GetHbitmap());
						BitBlt(hdc, 0, 0, BMP.Width, BMP.Height, hdc1, 0, 0, 0xCC0020);

						SelectObject(hdc2, BMP2.GetHbitmap());
						BitBlt(hdc, 0, 0, BMP.Width, BMP.Height, hdc2, 0, 0, 0x660046);

						G.ReleaseHdc(hdc);
						G1.ReleaseHdc(hdc1);
						G2.ReleaseHdc(hdc2);
					}
				}
			}

			return BMP;
		}

		public int Mode
		{
			get
			{
				return _Mode;
			}
			set
			{
				// Entering mode 1 starts from BMP1 and starts the blink timer; any other mode
				// stops it.
				_Mode = value;
				if (_Mode == 1)
				{
					CurrentBMP = BMP1;
					Timer.Start();
				}
				else
				{
					Timer.Stop();
				}
				MainPanel.Invalidate();
			}
		}
		private int _Mode = 0;


		[DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hObject, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hObjSource, int nXSrc, int nYSrc, uint dwRop);

		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr h);





		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The order of the IM_Zoom items is what the index switch in IM_Zoom_SelectedIndexChanged
		/// relies on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TBitmapComparer));
			this.IconMenu = new System.Windows.Forms.ToolStrip();
			this.IM_TwoImages = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_Blinking = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_Difference = new System.Windows.Forms.ToolStripButton();
			this.IM_Zoom = new System.Windows.Forms.ToolStripComboBox();
			this.Timer = new System.Windows.Forms.Timer(this.components);
			this.HorizontalSB = new System.Windows.Forms.HScrollBar();
			this.VerticalSB = new System.Windows.Forms.VScrollBar();
			this.MainPanel = new TDisplayPanel();
			this.IconMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// IconMenu
			// 
			this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_TwoImages,
            this.toolStripSeparator2,
            this.IM_Blinking,
            this.toolStripSeparator1,
            this.IM_Difference,
            this.IM_Zoom});
			resources.ApplyResources(this.IconMenu, "IconMenu");
			this.IconMenu.Name = "IconMenu";
			// 
			// IM_TwoImages
			// 
			this.IM_TwoImages.Image = global::CalcEditor.Properties.Resources.TwoScreens;
			resources.ApplyResources(this.IM_TwoImages, "IM_TwoImages");
			this.IM_TwoImages.Name = "IM_TwoImages";
			this.IM_TwoImages.Click += new System.EventHandler(this.IM_TwoImages_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// IM_Blinking
			// 
			this.IM_Blinking.Image = global::CalcEditor.Properties.Resources.Rotating;
			resources.ApplyResources(this.IM_Blinking, "IM_Blinking");
			this.IM_Blinking.Name = "IM_Blinking";
			this.IM_Blinking.Click += new System.EventHandler(this.IM_Blinking_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// IM_Difference
			// 
			this.IM_Difference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.IM_Difference, "IM_Difference");
			this.IM_Difference.Name = "IM_Difference";
			this.IM_Difference.Click += new System.EventHandler(this.IM_Difference_Click);
			// 
			// IM_Zoom
			// 
			this.IM_Zoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IM_Zoom.DropDownWidth = 150;
			this.IM_Zoom.Items.AddRange(new object[] {
            resources.GetString("IM_Zoom.Items"),
            resources.GetString("IM_Zoom.Items1"),
            resources.GetString("IM_Zoom.Items2"),
            resources.GetString("IM_Zoom.Items3"),
            resources.GetString("IM_Zoom.Items4"),
            resources.GetString("IM_Zoom.Items5"),
            resources.GetString("IM_Zoom.Items6"),
            resources.GetString("IM_Zoom.Items7"),
            resources.GetString("IM_Zoom.Items8")});
			this.IM_Zoom.Name = "IM_Zoom";
			resources.ApplyResources(this.IM_Zoom, "IM_Zoom");
			this.IM_Zoom.SelectedIndexChanged += new System.EventHandler(this.IM_Zoom_SelectedIndexChanged);
			// 
			// Timer
			// 
			this.Timer.Interval = 500;
			this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
			// 
			// HorizontalSB
			// 
			resources.ApplyResources(this.HorizontalSB, "HorizontalSB");
			this.HorizontalSB.Name = "HorizontalSB";
			this.HorizontalSB.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollBar_Scroll);
			// 
			// VerticalSB
			// 
			resources.ApplyResources(this.VerticalSB, "VerticalSB");
			this.VerticalSB.Name = "VerticalSB";
			this.VerticalSB.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollBar_Scroll);
			// 
			// MainPanel
			// 
			this.MainPanel.BackColor = System.Drawing.Color.Silver;
			this.MainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.MainPanel, "MainPanel");
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.MainPanel_Paint);
			this.MainPanel.Resize += new System.EventHandler(this.MainPanel_Resize);
			// 
			// TBitmapComparer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.HorizontalSB);
			this.Controls.Add(this.VerticalSB);
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.IconMenu);
			this.Name = "TBitmapComparer";
			this.ResizeEnd += new System.EventHandler(this.TBitmapComparer_ResizeEnd);
			this.IconMenu.ResumeLayout(false);
			this.IconMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

	public class TDisplayPanel : System.Windows.Forms.Panel
	{
		public TDisplayPanel() : base()
		{
			// Double buffering keeps the frequent repaints from scrolling and blinking from
			// flickering.
			DoubleBuffered = true;
		}
	}
}
