namespace ABM_6.Setting
{
    partial class frmAgeingDays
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
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.TextBox[6];
            this.txtTo = new System.Windows.Forms.TextBox[6];
            this.lblBand = new System.Windows.Forms.Label[6];
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(0, 2);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(300, 20);
            this.lblHeader.Text = "Ageing Days Setting";
            // 
            // lblFrom / lblTo
            // 
            this.lblFrom.Location = new System.Drawing.Point(80, 45);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(80, 20);
            this.lblFrom.Text = "From Day";
            this.lblTo.Location = new System.Drawing.Point(180, 45);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(80, 20);
            this.lblTo.Text = "To Day";
            // The header strip at the top of the box, as on the other screens (the theme centres
            // the header label in its parent).
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(300, 25);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.lblFrom);
            this.gbMain.Controls.Add(this.lblTo);
            // 
            // one row per band
            // 
            for (int i = 0; i < 6; i++)
            {
                this.lblBand[i] = new System.Windows.Forms.Label();
                this.lblBand[i].Location = new System.Drawing.Point(10, 73 + i * 30);
                this.lblBand[i].Name = "lblBand" + (i + 1);
                this.lblBand[i].Size = new System.Drawing.Size(60, 20);
                this.lblBand[i].Text = "Band " + (i + 1);
                this.txtFrom[i] = new System.Windows.Forms.TextBox();
                this.txtFrom[i].Location = new System.Drawing.Point(80, 70 + i * 30);
                this.txtFrom[i].Name = "txtF" + (i + 1);
                this.txtFrom[i].Size = new System.Drawing.Size(80, 20);
                this.txtTo[i] = new System.Windows.Forms.TextBox();
                this.txtTo[i].Location = new System.Drawing.Point(180, 70 + i * 30);
                this.txtTo[i].Name = "txtT" + (i + 1);
                this.txtTo[i].Size = new System.Drawing.Size(80, 20);
                this.gbMain.Controls.Add(this.lblBand[i]);
                this.gbMain.Controls.Add(this.txtFrom[i]);
                this.gbMain.Controls.Add(this.txtTo[i]);
            }
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(80, 260);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 27);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(180, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 27);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.gbMain.Controls.Add(this.btnSave);
            this.gbMain.Controls.Add(this.btnCancel);
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(300, 300);
            // 
            // frmAgeingDays
            // 
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gbMain);
            this.Name = "frmAgeingDays";
            this.Text = "Ageing Days";
            this.Load += new System.EventHandler(this.frmAgeingDays_Load);
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label[] lblBand;
        private System.Windows.Forms.TextBox[] txtFrom;
        private System.Windows.Forms.TextBox[] txtTo;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
