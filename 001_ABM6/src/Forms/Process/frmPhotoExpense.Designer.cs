namespace ABM_6.Forms.Process
{
    partial class frmPhotoExpense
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
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label100 = new System.Windows.Forms.Label();
            this.txtExtraRemarks = new System.Windows.Forms.TextBox();
            this.label96 = new System.Windows.Forms.Label();
            this.cmbManual = new System.Windows.Forms.ComboBox();
            this.label95 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.dg2 = new System.Windows.Forms.DataGridView();
            this.label93 = new System.Windows.Forms.Label();
            this.btnManualAdd = new System.Windows.Forms.Button();
            this.txtManualRate = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.txtManualMtrs = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.alstManual = new ObbeNix.WeldanoItemListGrid();
            this.pnlHeader.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(1, 1);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(630, 48);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(1, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(621, 35);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "UPDATE PHOTO EXPENSE";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label100);
            this.panel1.Controls.Add(this.txtExtraRemarks);
            this.panel1.Controls.Add(this.label96);
            this.panel1.Controls.Add(this.cmbManual);
            this.panel1.Controls.Add(this.label95);
            this.panel1.Controls.Add(this.groupBox15);
            this.panel1.Controls.Add(this.label93);
            this.panel1.Controls.Add(this.btnManualAdd);
            this.panel1.Controls.Add(this.txtManualRate);
            this.panel1.Controls.Add(this.label92);
            this.panel1.Controls.Add(this.txtManualMtrs);
            this.panel1.Controls.Add(this.alstManual);
            this.panel1.Location = new System.Drawing.Point(2, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(641, 203);
            this.panel1.TabIndex = 1;
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(4, 33);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(49, 13);
            this.label100.TabIndex = 4;
            this.label100.Text = "Reamrks";
            // 
            // txtExtraRemarks
            // 
            this.txtExtraRemarks.Location = new System.Drawing.Point(82, 31);
            this.txtExtraRemarks.Name = "txtExtraRemarks";
            this.txtExtraRemarks.Size = new System.Drawing.Size(149, 20);
            this.txtExtraRemarks.TabIndex = 2;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(258, 33);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(23, 13);
            this.label96.TabIndex = 4;
            this.label96.Text = "Qty";
            // 
            // cmbManual
            // 
            this.cmbManual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManual.FormattingEnabled = true;
            this.cmbManual.Location = new System.Drawing.Point(82, 3);
            this.cmbManual.Name = "cmbManual";
            this.cmbManual.Size = new System.Drawing.Size(149, 21);
            this.cmbManual.TabIndex = 0;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(364, 33);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(30, 13);
            this.label95.TabIndex = 6;
            this.label95.Text = "Rate";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.dg2);
            this.groupBox15.Location = new System.Drawing.Point(7, 68);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(621, 123);
            this.groupBox15.TabIndex = 6;
            this.groupBox15.TabStop = false;
            // 
            // dg2
            // 
            this.dg2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dg2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg2.Location = new System.Drawing.Point(3, 11);
            this.dg2.MultiSelect = false;
            this.dg2.Name = "dg2";
            this.dg2.ReadOnly = true;
            this.dg2.RowHeadersVisible = false;
            this.dg2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg2.Size = new System.Drawing.Size(574, 108);
            this.dg2.TabIndex = 0;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(260, 6);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(27, 13);
            this.label93.TabIndex = 2;
            this.label93.Text = "Item";
            // 
            // btnManualAdd
            // 
            this.btnManualAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnManualAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManualAdd.Location = new System.Drawing.Point(461, 33);
            this.btnManualAdd.Name = "btnManualAdd";
            this.btnManualAdd.Size = new System.Drawing.Size(25, 20);
            this.btnManualAdd.TabIndex = 5;
            this.btnManualAdd.Text = "::";
            this.btnManualAdd.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnManualAdd.UseVisualStyleBackColor = true;
            this.btnManualAdd.Click += new System.EventHandler(this.btnManualAdd_Click);
            // 
            // txtManualRate
            // 
            this.txtManualRate.Location = new System.Drawing.Point(406, 31);
            this.txtManualRate.Name = "txtManualRate";
            this.txtManualRate.Size = new System.Drawing.Size(53, 20);
            this.txtManualRate.TabIndex = 4;
            this.txtManualRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtManualRate_KeyPress);
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(4, 6);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(59, 13);
            this.label92.TabIndex = 0;
            this.label92.Text = "Item &Group";
            // 
            // txtManualMtrs
            // 
            this.txtManualMtrs.Location = new System.Drawing.Point(304, 31);
            this.txtManualMtrs.Name = "txtManualMtrs";
            this.txtManualMtrs.Size = new System.Drawing.Size(54, 20);
            this.txtManualMtrs.TabIndex = 3;
            this.txtManualMtrs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtManualMtrs_KeyPress);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(218, 285);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Update";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(298, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // alstManual
            // 
            this.alstManual.Location = new System.Drawing.Point(304, 6);
            this.alstManual.Name = "alstManual";
            this.alstManual.SelGroup = "";
            this.alstManual.SelGroupId = ((long)(0));
            this.alstManual.SelId = ((int)(0));
            this.alstManual.SelText = "";
            this.alstManual.Size = new System.Drawing.Size(182, 22);
            this.alstManual.TabIndex = 1;
            this.alstManual.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstManual_ShowList);
            // 
            // frmPhotoExpense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 322);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmPhotoExpense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmPhotoExpense";
            this.Load += new System.EventHandler(this.frmPhotoExpense_Load);
            this.Activated += new System.EventHandler(this.frmPhotoExpense_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPhotoExpense_KeyPress);
            this.pnlHeader.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.TextBox txtExtraRemarks;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.ComboBox cmbManual;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.DataGridView dg2;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Button btnManualAdd;
        private System.Windows.Forms.TextBox txtManualRate;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.TextBox txtManualMtrs;
        private ObbeNix.WeldanoItemListGrid alstManual;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
