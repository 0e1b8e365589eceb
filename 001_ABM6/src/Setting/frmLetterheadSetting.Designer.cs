namespace ABM_6.Setting
{
    partial class frmLetterheadSetting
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
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.dgvLetterHead = new System.Windows.Forms.DataGridView();
            this.colLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGanesh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCmpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTerm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLetterHead)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(0, 2);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(400, 20);
            this.lblHeader.Text = "Letter Head Setting";
            // 
            // columns
            // 
            this.colLine.HeaderText = "Line";
            this.colLine.Name = "colLine";
            this.colLine.ReadOnly = true;
            this.colLine.Width = 40;
            this.colGanesh.HeaderText = "Heading";
            this.colGanesh.Name = "colGanesh";
            this.colGanesh.Width = 150;
            this.colCmpName.HeaderText = "Company Name";
            this.colCmpName.Name = "colCmpName";
            this.colCmpName.Width = 180;
            this.colAddress.HeaderText = "Address";
            this.colAddress.Name = "colAddress";
            this.colAddress.Width = 220;
            this.colPhone.HeaderText = "Phone No";
            this.colPhone.Name = "colPhone";
            this.colPhone.Width = 130;
            this.colTerm.HeaderText = "Terms";
            this.colTerm.Name = "colTerm";
            this.colTerm.Width = 200;
            // 
            // dgvLetterHead
            // 
            this.dgvLetterHead.AllowUserToAddRows = false;
            this.dgvLetterHead.AllowUserToDeleteRows = false;
            this.dgvLetterHead.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLine, this.colGanesh, this.colCmpName, this.colAddress, this.colPhone, this.colTerm});
            this.dgvLetterHead.Location = new System.Drawing.Point(10, 40);
            this.dgvLetterHead.Name = "dgvLetterHead";
            this.dgvLetterHead.RowHeadersVisible = false;
            this.dgvLetterHead.Size = new System.Drawing.Size(960, 160);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(780, 210);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 27);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(880, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbMain
            // 
            // The header strip at the top of the box, as on the other screens (the theme centres
            // the header label in its parent).
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(400, 25);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.dgvLetterHead);
            this.gbMain.Controls.Add(this.btnSave);
            this.gbMain.Controls.Add(this.btnCancel);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(980, 250);
            // 
            // frmLetterheadSetting
            // 
            this.ClientSize = new System.Drawing.Size(980, 250);
            this.Controls.Add(this.gbMain);
            this.Name = "frmLetterheadSetting";
            this.Text = "Letterhead Setting";
            this.Load += new System.EventHandler(this.frmLetterheadSetting_Load);
            this.gbMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLetterHead)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.DataGridView dgvLetterHead;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGanesh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCmpName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTerm;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
