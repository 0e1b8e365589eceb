namespace ABM_6.Forms.Selection
{
    partial class frmPurchaseGSTStatus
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
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlnew = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.rdRejectedbyGst = new System.Windows.Forms.RadioButton();
            this.rdRejected = new System.Windows.Forms.RadioButton();
            this.rdPending = new System.Windows.Forms.RadioButton();
            this.rdNew = new System.Windows.Forms.RadioButton();
            this.rdModified = new System.Windows.Forms.RadioButton();
            this.rdAccepted = new System.Windows.Forms.RadioButton();
            this.pnlnew.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(5, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(77, 21);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(88, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 21);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlnew
            // 
            this.pnlnew.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlnew.Controls.Add(this.pnlButtons);
            this.pnlnew.Location = new System.Drawing.Point(6, 156);
            this.pnlnew.Name = "pnlnew";
            this.pnlnew.Size = new System.Drawing.Size(182, 39);
            this.pnlnew.TabIndex = 183;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Location = new System.Drawing.Point(-2, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(179, 35);
            this.pnlButtons.TabIndex = 0;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.rdRejectedbyGst);
            this.gbMain.Controls.Add(this.rdRejected);
            this.gbMain.Controls.Add(this.pnlnew);
            this.gbMain.Controls.Add(this.rdPending);
            this.gbMain.Controls.Add(this.rdNew);
            this.gbMain.Controls.Add(this.rdAccepted);
            this.gbMain.Controls.Add(this.rdModified);
            this.gbMain.Location = new System.Drawing.Point(-1, -6);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(194, 201);
            this.gbMain.TabIndex = 185;
            this.gbMain.TabStop = false;
            // 
            // rdRejectedbyGst
            // 
            this.rdRejectedbyGst.AutoSize = true;
            this.rdRejectedbyGst.Location = new System.Drawing.Point(48, 131);
            this.rdRejectedbyGst.Name = "rdRejectedbyGst";
            this.rdRejectedbyGst.Size = new System.Drawing.Size(107, 17);
            this.rdRejectedbyGst.TabIndex = 13;
            this.rdRejectedbyGst.TabStop = true;
            this.rdRejectedbyGst.Text = "Rejected by GST";
            this.rdRejectedbyGst.UseVisualStyleBackColor = true;
            // 
            // rdRejected
            // 
            this.rdRejected.AutoSize = true;
            this.rdRejected.Location = new System.Drawing.Point(48, 108);
            this.rdRejected.Name = "rdRejected";
            this.rdRejected.Size = new System.Drawing.Size(68, 17);
            this.rdRejected.TabIndex = 12;
            this.rdRejected.TabStop = true;
            this.rdRejected.Text = "Rejected";
            this.rdRejected.UseVisualStyleBackColor = true;
            // 
            // rdPending
            // 
            this.rdPending.AutoSize = true;
            this.rdPending.Location = new System.Drawing.Point(48, 85);
            this.rdPending.Name = "rdPending";
            this.rdPending.Size = new System.Drawing.Size(64, 17);
            this.rdPending.TabIndex = 11;
            this.rdPending.TabStop = true;
            this.rdPending.Text = "Pending";
            this.rdPending.UseVisualStyleBackColor = true;
            // 
            // rdNew
            // 
            this.rdNew.AutoSize = true;
            this.rdNew.Location = new System.Drawing.Point(48, 62);
            this.rdNew.Name = "rdNew";
            this.rdNew.Size = new System.Drawing.Size(47, 17);
            this.rdNew.TabIndex = 10;
            this.rdNew.TabStop = true;
            this.rdNew.Text = "New";
            this.rdNew.UseVisualStyleBackColor = true;
            // 
            // rdModified
            // 
            this.rdModified.AutoSize = true;
            this.rdModified.Location = new System.Drawing.Point(48, 39);
            this.rdModified.Name = "rdModified";
            this.rdModified.Size = new System.Drawing.Size(65, 17);
            this.rdModified.TabIndex = 9;
            this.rdModified.TabStop = true;
            this.rdModified.Text = "Modified";
            this.rdModified.UseVisualStyleBackColor = true;
            // 
            // rdAccepted
            // 
            this.rdAccepted.AutoSize = true;
            this.rdAccepted.Location = new System.Drawing.Point(48, 16);
            this.rdAccepted.Name = "rdAccepted";
            this.rdAccepted.Size = new System.Drawing.Size(71, 17);
            this.rdAccepted.TabIndex = 8;
            this.rdAccepted.TabStop = true;
            this.rdAccepted.Text = "Accepted";
            this.rdAccepted.UseVisualStyleBackColor = true;
            // 
            // frmPurchaseGSTStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(197, 196);
            this.ControlBox = false;
            this.Controls.Add(this.gbMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "frmPurchaseGSTStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GST STATUS";
            this.Load += new System.EventHandler(this.frmPurchaseGSTStatus_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPurchaseGSTStatus_KeyPress);
            this.pnlnew.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlnew;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.RadioButton rdRejectedbyGst;
        private System.Windows.Forms.RadioButton rdRejected;
        private System.Windows.Forms.RadioButton rdPending;
        private System.Windows.Forms.RadioButton rdNew;
        private System.Windows.Forms.RadioButton rdAccepted;
        private System.Windows.Forms.RadioButton rdModified;
    }
}
