namespace ABM_6
{
    partial class frmdatabaseChanges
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
            this.lblHeader = new System.Windows.Forms.Label();
            this.lstChanges = new System.Windows.Forms.ListBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(10, 15);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(400, 20);
            this.lblHeader.Text = "Database Changes";
            // 
            // lstChanges
            // 
            this.lstChanges.Location = new System.Drawing.Point(10, 40);
            this.lstChanges.Name = "lstChanges";
            this.lstChanges.Size = new System.Drawing.Size(560, 350);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(380, 400);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(90, 27);
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(480, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.lblHeader);
            this.gbMain.Controls.Add(this.lstChanges);
            this.gbMain.Controls.Add(this.btnUpdate);
            this.gbMain.Controls.Add(this.btnCancel);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(580, 440);
            // 
            // frmdatabaseChanges
            // 
            this.ClientSize = new System.Drawing.Size(580, 440);
            this.Controls.Add(this.gbMain);
            this.Name = "frmdatabaseChanges";
            this.Text = "Database Changes";
            this.Load += new System.EventHandler(this.frmdatabaseChanges_Load);
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ListBox lstChanges;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
    }
}
