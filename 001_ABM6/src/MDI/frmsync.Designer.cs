namespace ABM_6
{
    partial class frmsync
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
            this.lblServer = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnSync = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(10, 15);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(400, 20);
            this.lblHeader.Text = "Sync Data With Server";
            // 
            // lblServer
            // 
            this.lblServer.Location = new System.Drawing.Point(10, 45);
            this.lblServer.Name = "lblServer";
            this.lblServer.Text = "Server";
            this.lblServer.Size = new System.Drawing.Size(400, 20);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(10, 88);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Status";
            this.lblStatus.Size = new System.Drawing.Size(400, 20);
            // 
            // btnSync
            // 
            this.btnSync.Location = new System.Drawing.Point(230, 110);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(85, 27);
            this.btnSync.Text = "&Sync";
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(325, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.lblHeader);
            this.gbMain.Controls.Add(this.lblServer);
            this.gbMain.Controls.Add(this.lblStatus);
            this.gbMain.Controls.Add(this.btnSync);
            this.gbMain.Controls.Add(this.btnCancel);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(420, 150);
            // 
            // frmsync
            // 
            this.ClientSize = new System.Drawing.Size(420, 150);
            this.Controls.Add(this.gbMain);
            this.Name = "frmsync";
            this.Text = "Sync";
            this.Load += new System.EventHandler(this.frmsync_Load);
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnSync;
        private System.Windows.Forms.Button btnCancel;
    }
}
