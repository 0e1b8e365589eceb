namespace ABM_6.MDI
{
    partial class frmYearChanges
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
            this.lblYear = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblYear
            // 
            this.lblYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.lblYear.Location = new System.Drawing.Point(15, 25);
            this.lblYear.Name = "lblYear";
            this.lblYear.Text = "Year";
            this.lblYear.Size = new System.Drawing.Size(400, 25);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(15, 65);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(400, 23);
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(215, 105);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(110, 27);
            this.btnChange.Text = "C&hange Year";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(335, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 27);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.lblYear);
            this.gbMain.Controls.Add(this.progressBar1);
            this.gbMain.Controls.Add(this.btnChange);
            this.gbMain.Controls.Add(this.btnCancel);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(430, 150);
            // 
            // frmYearChanges
            // 
            this.ClientSize = new System.Drawing.Size(430, 150);
            this.Controls.Add(this.gbMain);
            this.Name = "frmYearChanges";
            this.Text = "Year Changes";
            this.Load += new System.EventHandler(this.frmYearChanges_Load);
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Button btnCancel;
    }
}
