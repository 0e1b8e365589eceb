namespace ABM_6.Forms.Utilites
{
    partial class frmMergedItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblFrom = new System.Windows.Forms.Label();
            this.cmbFromItem = new System.Windows.Forms.ComboBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.cmbToItem = new System.Windows.Forms.ComboBox();
            this.chkAllCompany = new System.Windows.Forms.CheckBox();
            this.btnMerge = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(12, 15);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Text = "Merge Item :";
            // 
            // cmbFromItem
            // 
            this.cmbFromItem.Location = new System.Drawing.Point(110, 12);
            this.cmbFromItem.Name = "cmbFromItem";
            this.cmbFromItem.Size = new System.Drawing.Size(300, 20);
            this.cmbFromItem.TabIndex = 0;
            this.cmbFromItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(12, 45);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "Into Item :";
            // 
            // cmbToItem
            // 
            this.cmbToItem.Location = new System.Drawing.Point(110, 42);
            this.cmbToItem.Name = "cmbToItem";
            this.cmbToItem.Size = new System.Drawing.Size(300, 20);
            this.cmbToItem.TabIndex = 1;
            this.cmbToItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // chkAllCompany
            // 
            this.chkAllCompany.Location = new System.Drawing.Point(110, 72);
            this.chkAllCompany.Name = "chkAllCompany";
            this.chkAllCompany.Size = new System.Drawing.Size(200, 20);
            this.chkAllCompany.TabIndex = 2;
            this.chkAllCompany.Text = "In all companies";
            // 
            // btnMerge
            // 
            this.btnMerge.Location = new System.Drawing.Point(110, 100);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(95, 35);
            this.btnMerge.TabIndex = 3;
            this.btnMerge.Text = "&Merge";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(213, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmMergedItem
            // 
            this.ClientSize = new System.Drawing.Size(440, 150);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.cmbFromItem);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.cmbToItem);
            this.Controls.Add(this.chkAllCompany);
            this.Controls.Add(this.btnMerge);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmMergedItem";
            this.Text = "Merge Items";
            this.Load += new System.EventHandler(this.frmMergedItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.ComboBox cmbFromItem;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.ComboBox cmbToItem;
        private System.Windows.Forms.CheckBox chkAllCompany;
        private System.Windows.Forms.Button btnMerge;
        private System.Windows.Forms.Button btnCancel;
    }
}
