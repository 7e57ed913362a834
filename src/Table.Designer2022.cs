/*
 * Lays out the rename form. A panel fills the upper area and receives the grid at runtime. Along
 * the bottom sit the link labels, the type combo box and the Rename All check box, anchored so
 * they follow the bottom edge when the form is resized. Each link label's LinkClicked event is
 * wired to its handler in Table.
 */
namespace WTRename
{
    partial class Table
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table));
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel_exportexcel = new System.Windows.Forms.LinkLabel();
            this.linkLabel_importexcel = new System.Windows.Forms.LinkLabel();
            this.linkLabel_addce = new System.Windows.Forms.LinkLabel();
            this.linkLabel_applay = new System.Windows.Forms.LinkLabel();
            this.checkBox_renameall = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.linkLabel_clear = new System.Windows.Forms.LinkLabel();
            this.comboBox_filter = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(686, 607);
            this.panel1.TabIndex = 0;
            // 
            // linkLabel_exportexcel
            // 
            this.linkLabel_exportexcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel_exportexcel.AutoSize = true;
            this.linkLabel_exportexcel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_exportexcel.Location = new System.Drawing.Point(331, 616);
            this.linkLabel_exportexcel.Name = "linkLabel_exportexcel";
            this.linkLabel_exportexcel.Size = new System.Drawing.Size(61, 17);
            this.linkLabel_exportexcel.TabIndex = 1;
            this.linkLabel_exportexcel.TabStop = true;
            this.linkLabel_exportexcel.Text = "输出Excel";
            this.linkLabel_exportexcel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_exportexcel_LinkClicked);
            // 
            // linkLabel_importexcel
            // 
            this.linkLabel_importexcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel_importexcel.AutoSize = true;
            this.linkLabel_importexcel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_importexcel.Location = new System.Drawing.Point(408, 616);
            this.linkLabel_importexcel.Name = "linkLabel_importexcel";
            this.linkLabel_importexcel.Size = new System.Drawing.Size(61, 17);
            this.linkLabel_importexcel.TabIndex = 1;
            this.linkLabel_importexcel.TabStop = true;
            this.linkLabel_importexcel.Text = "导入Excel";
            this.linkLabel_importexcel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_importexcel_LinkClicked);
            // 
            // linkLabel_addce
            // 
            this.linkLabel_addce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel_addce.AutoSize = true;
            this.linkLabel_addce.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_addce.Location = new System.Drawing.Point(12, 617);
            this.linkLabel_addce.Name = "linkLabel_addce";
            this.linkLabel_addce.Size = new System.Drawing.Size(51, 17);
            this.linkLabel_addce.TabIndex = 1;
            this.linkLabel_addce.TabStop = true;
            this.linkLabel_addce.Text = "Add CE";
            this.linkLabel_addce.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_addce_LinkClicked);
            // 
            // linkLabel_applay
            // 
            this.linkLabel_applay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel_applay.AutoSize = true;
            this.linkLabel_applay.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_applay.Location = new System.Drawing.Point(643, 617);
            this.linkLabel_applay.Name = "linkLabel_applay";
            this.linkLabel_applay.Size = new System.Drawing.Size(32, 17);
            this.linkLabel_applay.TabIndex = 1;
            this.linkLabel_applay.TabStop = true;
            this.linkLabel_applay.Text = "确认";
            this.linkLabel_applay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_applay_LinkClicked);
            // 
            // checkBox_renameall
            // 
            this.checkBox_renameall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_renameall.AutoSize = true;
            this.checkBox_renameall.Location = new System.Drawing.Point(545, 616);
            this.checkBox_renameall.Name = "checkBox_renameall";
            this.checkBox_renameall.Size = new System.Drawing.Size(92, 21);
            this.checkBox_renameall.TabIndex = 2;
            this.checkBox_renameall.Text = "Rename All";
            this.checkBox_renameall.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 656);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(102, 27);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // linkLabel_clear
            // 
            this.linkLabel_clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel_clear.AutoSize = true;
            this.linkLabel_clear.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_clear.Location = new System.Drawing.Point(484, 616);
            this.linkLabel_clear.Name = "linkLabel_clear";
            this.linkLabel_clear.Size = new System.Drawing.Size(32, 17);
            this.linkLabel_clear.TabIndex = 1;
            this.linkLabel_clear.TabStop = true;
            this.linkLabel_clear.Text = "清空";
            this.linkLabel_clear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_clear_LinkClicked);
            // 
            // comboBox_filter
            // 
            this.comboBox_filter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBox_filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_filter.FormattingEnabled = true;
            this.comboBox_filter.Location = new System.Drawing.Point(69, 613);
            this.comboBox_filter.Name = "comboBox_filter";
            this.comboBox_filter.Size = new System.Drawing.Size(256, 25);
            this.comboBox_filter.TabIndex = 17;
            this.comboBox_filter.DropDown += new System.EventHandler(this.comboBox_filter_DropDown);
            // 
            // Table
            // 
            this.ClientSize = new System.Drawing.Size(687, 695);
            this.Controls.Add(this.comboBox_filter);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.checkBox_renameall);
            this.Controls.Add(this.linkLabel_addce);
            this.Controls.Add(this.linkLabel_applay);
            this.Controls.Add(this.linkLabel_clear);
            this.Controls.Add(this.linkLabel_importexcel);
            this.Controls.Add(this.linkLabel_exportexcel);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "Table";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量重命名 V1.0";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabel_exportexcel;
        private System.Windows.Forms.LinkLabel linkLabel_importexcel;
        private System.Windows.Forms.LinkLabel linkLabel_addce;
        private System.Windows.Forms.LinkLabel linkLabel_applay;
        private System.Windows.Forms.CheckBox checkBox_renameall;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkLabel_clear;
        private System.Windows.Forms.ComboBox comboBox_filter;
    }
}
