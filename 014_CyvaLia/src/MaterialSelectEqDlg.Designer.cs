using CyvaLia.Properties;
using WELBENEX.Mapping;
using System.Collections.Generic;
namespace CyvaLia
{
    public partial class MaterialSelectEqDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialSelectEqDlg));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.EtabsMtrlList = new System.Windows.Forms.ListBox();
            this.EsaMtrlList = new System.Windows.Forms.ListBox();
            this.SelectMtrlBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // EtabsMtrlList
            // 
            this.EtabsMtrlList.FormattingEnabled = true;
            resources.ApplyResources(this.EtabsMtrlList, "EtabsMtrlList");
            this.EtabsMtrlList.Name = "EtabsMtrlList";
            this.EtabsMtrlList.SelectedIndexChanged += new System.EventHandler(this.EtabsMtrlList_SelectedIndexChanged);
            // 
            // EsaMtrlList
            // 
            this.EsaMtrlList.FormattingEnabled = true;
            resources.ApplyResources(this.EsaMtrlList, "EsaMtrlList");
            this.EsaMtrlList.Name = "EsaMtrlList";
            this.EsaMtrlList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.EsaMtrlList_MouseDoubleClick);
            this.EsaMtrlList.SelectedIndexChanged += new System.EventHandler(this.EsaMtrlList_SelectedIndexChanged);
            // 
            // SelectMtrlBtn
            // 
            resources.ApplyResources(this.SelectMtrlBtn, "SelectMtrlBtn");
            this.SelectMtrlBtn.Name = "SelectMtrlBtn";
            this.SelectMtrlBtn.UseVisualStyleBackColor = true;
            this.SelectMtrlBtn.Click += new System.EventHandler(this.SelectMtrlBtn_Click);
            // 
            // OkBtn
            // 
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.TabStop = false;
            // 
            // MaterialSelectEqDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.SelectMtrlBtn);
            this.Controls.Add(this.EsaMtrlList);
            this.Controls.Add(this.EtabsMtrlList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Name = "MaterialSelectEqDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox EtabsMtrlList;
        private System.Windows.Forms.ListBox EsaMtrlList;
        private System.Windows.Forms.Button SelectMtrlBtn;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.TextBox textBox2;

        private List<EtabsMaterialMap> m_materials;
        private List<MaterialMapImpl> m_allMaterials;
    }
}
