namespace ABM_6.Forms.GInvoiceR
{
    partial class frmGSRKTTNew
    {

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;

		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.ComboBox cmbGroup;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.ComboBox cmbSales;
    }
}
