using System.Windows.Forms;
using ABM6_Reference;

namespace ABM_6.Forms.Order
{
    partial class frmOrderAgencyNew : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtBales;
        private System.Windows.Forms.TextBox txtSize;
        private System.Windows.Forms.TextBox txtItemRemarks2;
        private ObbeNix.ObbeNixGrid alstCustomer1;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private ObbeNix.WeldanoItemListGrid alstItem;
    }
}
