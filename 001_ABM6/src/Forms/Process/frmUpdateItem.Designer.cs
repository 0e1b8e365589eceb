namespace ABM_6.Forms.Process
{
    partial class frmUpdateItem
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
            this.label6 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMRate = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 23);
            this.label6.Name = "label6";
            this.label6.Text = "Item Name: ";
            this.txtName.Location = new System.Drawing.Point(110, 20);
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(243, 23);
            this.txtName.TabIndex = 0;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 58);
            this.label7.Name = "label7";
            this.label7.Text = "S.Rate:";
            this.txtMRate.Location = new System.Drawing.Point(110, 55);
            this.txtMRate.MaxLength = 5;
            this.txtMRate.Name = "txtMRate";
            this.txtMRate.Size = new System.Drawing.Size(93, 23);
            this.txtMRate.TabIndex = 1;
            this.txtMRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMRate_KeyPress);
            this.button1.Location = new System.Drawing.Point(110, 95);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "&Update Item";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.ClientSize = new System.Drawing.Size(380, 140);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtMRate);
            this.Controls.Add(this.button1);
            this.Name = "frmUpdateItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Item";
            this.Load += new System.EventHandler(this.frmUpdateItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMRate;
        private System.Windows.Forms.Button button1;
    }
}
