/*
 * Manages the images stored in the current calculation's Images dictionary. Each image gets a grid
 * row with a thumbnail, its width and height, and an editable name. The dictionary is keyed by
 * image name. Adding, renaming and deleting change the dictionary and the rows together, and each
 * row's Tag holds its TCalculationImage. The toolbar imports files under unique names, deletes the
 * selected rows after confirmation, and exports the selected images as PNG files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Equations4;

namespace CalcEditor
{
    public class TImageLibrary : UserControl
    {
        /// <summary>
        /// Assigned by the owner. UpdateGrid, the name check and the toolbar actions read MasterCLC
        /// through it, so it must be set before any of them run.
        /// </summary>
        internal TCalcEditor CalcEditor;

        private IContainer components;
        private DataGridView Grid;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private ToolStrip IconMenu;
        private ToolStripButton IM_AddImage;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton IM_DeleteImage;
        private OpenFileDialog OpenDialog;
        private DataGridViewImageColumn Images_Thumbnail;
        private DataGridViewTextBoxColumn Images_Width;
        private DataGridViewTextBoxColumn Images_Height;
        private DataGridViewTextBoxColumn Images_Name;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton IM_SaveToDisc;

        public TImageLibrary()
        {
            InitializeComponent();
        }

        public void Clear()
        {
            // The handler is detached while rows are cleared so that clearing does not trigger the
            // rename check.
            Grid.CellValidating -= Grid_CellValidating;
            
            Grid.Rows.Clear();

            Grid.CellValidating += Grid_CellValidating;
        }

        /// <summary>
        /// Rebuilds every row from the dictionary, one row per image, in the dictionary's
        /// enumeration order.
        /// </summary>
        public void UpdateGrid()
        {
            Grid.Rows.Clear();

            foreach (TCalculationImage IMG in CalcEditor.MasterCLC.ParentCalc.Images.Values)
            {
                AddRow(IMG);
            }
        }

        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the name column, index 3, is checked. Other columns are read-only.
            if (e.ColumnIndex == 3 && e.RowIndex >= 0 && e.RowIndex < Grid.Rows.Count)
            {
                try
                {
                    var NewName = e.FormattedValue.ToString();

                    // Empty or whitespace names throw here. The catch below shows the message and
                    // cancels the edit, so the old name stays in the cell.
                    if (string.IsNullOrWhiteSpace(NewName))
                    {
                        throw new ArgumentException(SM.Get("EmptyImageName"));
                    }

                    var IMG = Grid.Rows[e.RowIndex].Tag as TCalculationImage;

                    // If the name is unchanged, no dictionary work is done.
                    if (NewName != IMG.Name)
                    {
                        // The image is inserted under the new key before the old key is removed.
                        // If Add throws, for example because the name is taken, the old entry and
                        // IMG.Name stay untouched.
                        CalcEditor.MasterCLC.ParentCalc.Images.Add(NewName, IMG);

                        CalcEditor.MasterCLC.ParentCalc.Images.Remove(IMG.Name);

                        IMG.Name = NewName;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                    e.Cancel = true;
                }
            }
        }

        private void Grid_Layout(object sender, LayoutEventArgs e)
        {
            // Widths are reapplied on every layout pass. The 120-pixel thumbnail column fits the
            // 100-pixel thumbnails.
            Grid.Columns[0].Width = 120;
            Grid.Columns[1].Width = 50;
            Grid.Columns[2].Width = 50;
        }

        private void IM_AddImage_Click(object sender, EventArgs e)
        {
            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                // AddImage catches its own errors, so one bad file is reported without stopping
                // the remaining files.
                foreach (string FileName in OpenDialog.FileNames)
                {
                    AddImage(FileName);
                }
            }
        }

        private void IM_DeleteImage_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(SM.Get("DeleteImages"), "Delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Counts down because each removed row leaves SelectedRows. Indices below i stay
                // valid, and the dictionary entry is deleted before its row.
                for (int i = Grid.SelectedRows.Count - 1; i >= 0; i--)
                {
                    DeleteImage(Grid.SelectedRows[i].Tag as TCalculationImage);
                    Grid.Rows.RemoveAt(Grid.SelectedRows[i].Index);
                }
            }
        }

        private void IM_SaveToDisc_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog FDlg = new FolderBrowserDialog();
            // The folder dialog starts in the directory of the calculation's file.
            FDlg.SelectedPath = Path.GetDirectoryName(CalcEditor.MasterCLC.FileName);

            if (FDlg.ShowDialog() == DialogResult.OK)
            {
                foreach (DataGridViewRow GridRow in Grid.SelectedRows)
                {
                    var IMG = GridRow.Tag as TCalculationImage;

                    // The file name is the name cell plus ".png". The image is always re-encoded
                    // as PNG, whatever its source format.
                    IMG.IMG.Save(FDlg.SelectedPath + @"\" + GridRow.Cells[3].Value?.ToString() + ".png", ImageFormat.Png);
                }
            }
        }


        private void AddImage(String FileName)
        {
            try
            {
                String ImgName = Path.GetFileNameWithoutExtension(FileName);

                int i = 1;
                // A taken name gets a suffix built from the base name. For example, "logo.png"
                // tries "logo", then "logo_1", then "logo_2", and so on, without stacking
                // suffixes.
                while (CalcEditor.MasterCLC.ParentCalc.Images.ContainsKey(ImgName))
                {
                    ImgName = Path.GetFileNameWithoutExtension(FileName) + "_" + i.ToString();
                    i++;
                }

                // A blank base name is rejected here. Nothing is added, and the catch shows the
                // message.
                if (string.IsNullOrWhiteSpace(ImgName))
                {
                    throw new Exception(SM.Get("EmptyImageName"));
                }

                TCalculationImage IMG = new TCalculationImage(ImgName, Image.FromFile(FileName));

                // The dictionary entry is added before the row. If loading the file fails, neither
                // is created.
                CalcEditor.MasterCLC.ParentCalc.Images.Add(IMG.Name, IMG);

                AddRow(IMG);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }


        private void AddRow(TCalculationImage IMG)
        {
            int NewRow = Grid.Rows.Add();

            // The Tag links the row to its image, so delete, save and rename can find it whatever
            // the name cell shows.
            Grid.Rows[NewRow].Tag = IMG;
            Grid.Rows[NewRow].Cells[0].Value = ThumbNail(IMG.IMG);
            Grid.Rows[NewRow].Cells[1].Value = IMG.IMG.Size.Width;
            Grid.Rows[NewRow].Cells[2].Value = IMG.IMG.Size.Height;
            Grid.Rows[NewRow].Cells[3].Value = IMG.Name;
        }

        private void DeleteImage(TCalculationImage IMG)
        {
            CalcEditor.MasterCLC.ParentCalc.Images.Remove(IMG.Name);
        }

        private Bitmap ThumbNail(Image src)
        {
            // Fits the image into a 100x100 canvas, keeping its aspect ratio, centering it, and
            // never enlarging it. For example, a 400x200 image gets Ratio min(1, 0.25, 0.5) = 0.25
            // and is drawn 100x50 at (0, 25). A 40x30 image keeps Ratio 1 and is drawn at (30,
            // 35).
            var bmp = new Bitmap(100, 100);

            double Ratio = Math.Min(1, Math.Min(100.0 / src.Size.Width, 100.0 / src.Size.Height));

            float ImageWidth = (float)(Ratio * src.Size.Width);
            float ImageHeight = (float)(Ratio * src.Size.Height);

            float OffSetX = ((float)100 - ImageWidth) / 2;
            float OffSetY = ((float)100 - ImageHeight) / 2;

            Graphics.FromImage(bmp).DrawImage(src, OffSetX,  OffSetY, ImageWidth, ImageHeight);

            return bmp;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TImageLibrary));
            DataGridViewCellStyle NameCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle Column3CellStyle = new DataGridViewCellStyle();
            this.Grid = new DataGridView();
            this.Images_Thumbnail = new DataGridViewImageColumn();
            this.Images_Width = new DataGridViewTextBoxColumn();
            this.Images_Height = new DataGridViewTextBoxColumn();
            this.Images_Name = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.IconMenu = new ToolStrip();
            this.IM_AddImage = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.IM_DeleteImage = new ToolStripButton();
            this.OpenDialog = new OpenFileDialog();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.IM_SaveToDisc = new ToolStripButton();
            ((ISupportInitialize)(this.Grid)).BeginInit();
            this.IconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Columns.AddRange(new DataGridViewColumn[] {
                this.Images_Thumbnail,
                this.Images_Width,
                this.Images_Height,
                this.Images_Name});
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.Name = "Grid";
            this.Grid.RowTemplate.Height = 100;
            this.Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Grid.CellValidating += new DataGridViewCellValidatingEventHandler(this.Grid_CellValidating);
            this.Grid.Layout += new LayoutEventHandler(this.Grid_Layout);
            // 
            // Images_Thumbnail
            // 
            resources.ApplyResources(this.Images_Thumbnail, "Images_Thumbnail");
            this.Images_Thumbnail.Name = "Images_Thumbnail";
            this.Images_Thumbnail.ReadOnly = true;
            // 
            // Images_Width
            // 
            this.Images_Width.FillWeight = 50F;
            resources.ApplyResources(this.Images_Width, "Images_Width");
            this.Images_Width.Name = "Images_Width";
            this.Images_Width.ReadOnly = true;
            // 
            // Images_Height
            // 
            this.Images_Height.FillWeight = 50F;
            resources.ApplyResources(this.Images_Height, "Images_Height");
            this.Images_Height.Name = "Images_Height";
            this.Images_Height.ReadOnly = true;
            // 
            // Images_Name
            // 
            NameCellStyle.NullValue = " ";
            this.Images_Name.DefaultCellStyle = NameCellStyle;
            this.Images_Name.FillWeight = 400F;
            resources.ApplyResources(this.Images_Name, "Images_Name");
            this.Images_Name.Name = "Images_Name";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            // 
            // dataGridViewTextBoxColumn3
            // 
            Column3CellStyle.NullValue = " ";
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = Column3CellStyle;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new ToolStripItem[] {
                this.IM_AddImage,
                this.toolStripSeparator1,
                this.IM_DeleteImage,
                this.toolStripSeparator2,
                this.IM_SaveToDisc});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // IM_AddImage
            // 
            this.IM_AddImage.Image = global::CalcEditor.Properties.Resources.InsertPicture;
            resources.ApplyResources(this.IM_AddImage, "IM_AddImage");
            this.IM_AddImage.Name = "IM_AddImage";
            this.IM_AddImage.Click += new EventHandler(this.IM_AddImage_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // IM_DeleteImage
            // 
            this.IM_DeleteImage.Image = global::CalcEditor.Properties.Resources.Delete;
            resources.ApplyResources(this.IM_DeleteImage, "IM_DeleteImage");
            this.IM_DeleteImage.Name = "IM_DeleteImage";
            this.IM_DeleteImage.Click += new EventHandler(this.IM_DeleteImage_Click);
            // 
            // OpenDialog
            // 
            resources.ApplyResources(this.OpenDialog, "OpenDialog");
            this.OpenDialog.Multiselect = true;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // IM_SaveToDisc
            // 
            this.IM_SaveToDisc.Image = global::CalcEditor.Properties.Resources.Save;
            resources.ApplyResources(this.IM_SaveToDisc, "IM_SaveToDisc");
            this.IM_SaveToDisc.Name = "IM_SaveToDisc";
            this.IM_SaveToDisc.Click += new EventHandler(this.IM_SaveToDisc_Click);
            // 
            // TImageLibrary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.IconMenu);
            this.Name = "TImageLibrary";
            ((ISupportInitialize)(this.Grid)).EndInit();
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
