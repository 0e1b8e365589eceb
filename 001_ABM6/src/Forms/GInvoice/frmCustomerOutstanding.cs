/*
 * Load passes CustId in a Filter to ReadAll_CustomerwiseOutstanding_DataTable_History, which fills
 * the bill, receipt and sales-return tables by ref. The bills go to the grid, CustName to the
 * header and each table's Pending total to its box. CustId and CustName are set by the caller
 * before the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Voucher.Defination;

namespace ABM_6.Forms.GInvoice
{
    /// <summary>
    /// The customer's outstanding, opened from the invoice screens' Outstanding button: the bills
    /// still pending and the receipts and sales returns not yet set against a bill.
    /// </summary>
    public partial class frmCustomerOutstanding : Form
    {
        public int CustId;
        public int ItemId;
        public string CustName = "";

        public frmCustomerOutstanding()
        {
            InitializeComponent();
        }

        private void frmCustomerOutstanding_Load(object sender, EventArgs e)
        {
            Filter ObjFilter = new Filter();
            ObjFilter.CustId = CustId;
            DataTable dtBills = new DataTable();
            DataTable dtRcpt = new DataTable();
            DataTable dtSR = new DataTable();
            Program.ObjInvoiceDL.ReadAll_CustomerwiseOutstanding_DataTable_History(ObjFilter, ref dtBills, ref dtRcpt, ref dtSR);

            dataGridView1.DataSource = dtBills;
            lblHeader.Text = CustName;
            txtPending.Text = Sum(dtBills).ToString("0.00");
            txtRcpt.Text = Sum(dtRcpt).ToString("0.00");
            txtSR.Text = Sum(dtSR).ToString("0.00");
        }

        /// <summary>
        /// Adds up the Pending column and skips nulls; for example 100.5, null and 50 give 150.5,
        /// shown as "150.50". A table with no Pending column throws.
        /// </summary>
        private static double Sum(DataTable dt)
        {
            double Total = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["Pending"] != DBNull.Value)
                    Total += Convert.ToDouble(dr["Pending"]);
            }
            return Total;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
