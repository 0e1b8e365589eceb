namespace ABM_6.Forms.Utilites
{
    partial class reminder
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

        private void InitializeComponent()
        {
            this.dgRemind = new System.Windows.Forms.DataGridView();
            this.RSr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RRemind = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RCleared = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgRemind)).BeginInit();
            this.SuspendLayout();
            // 
            // dgRemind
            // 
            this.dgRemind.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgRemind.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RSr, this.RDate, this.RName, this.RRemind, this.RRemarks, this.RCleared});
            this.dgRemind.Location = new System.Drawing.Point(12, 12);
            this.dgRemind.Name = "dgRemind";
            this.dgRemind.RowHeadersVisible = false;
            this.dgRemind.Size = new System.Drawing.Size(760, 420);
            this.dgRemind.TabIndex = 0;
            this.RSr.Name = "RSr";
            this.RSr.HeaderText = "Sr";
            this.RSr.ReadOnly = true;
            this.RSr.Width = 40;
            this.RDate.Name = "RDate";
            this.RDate.HeaderText = "Date";
            this.RDate.Width = 90;
            this.RName.Name = "RName";
            this.RName.HeaderText = "Name";
            this.RName.Width = 200;
            this.RRemind.Name = "RRemind";
            this.RRemind.HeaderText = "Remind";
            this.RRemind.Width = 150;
            this.RRemarks.Name = "RRemarks";
            this.RRemarks.HeaderText = "Remarks";
            this.RRemarks.Width = 200;
            this.RCleared.Name = "RCleared";
            this.RCleared.HeaderText = "Cleared";
            this.RCleared.Width = 60;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(616, 442);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(697, 442);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // reminder
            // 
            this.ClientSize = new System.Drawing.Size(784, 480);
            this.Controls.Add(this.dgRemind);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "reminder";
            this.Text = "Reminder";
            this.Load += new System.EventHandler(this.reminder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgRemind)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgRemind;
        private System.Windows.Forms.DataGridViewTextBoxColumn RSr;
        private System.Windows.Forms.DataGridViewTextBoxColumn RDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn RName;
        private System.Windows.Forms.DataGridViewTextBoxColumn RRemind;
        private System.Windows.Forms.DataGridViewTextBoxColumn RRemarks;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RCleared;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
