/*
 * Builds an InvoiceFilter from the period, the prefix box and the bill-type combo, leaving every
 * other criterion blank, 0 or -1. It reads the list through Program.ObjInvoiceDL and binds the
 * table to the grid, whose columns pick their fields by DataPropertyName. The bill and pending
 * totals are summed from that same table into the read-only boxes. Load sets the company period
 * and "All" and then fills once, and Show refills with the current choices.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// Sales list of the inventory companies (the main window's sales report menu): the sales
    /// invoices of a period (sales returns left out), their bill, received and pending amounts,
    /// through InvoiceDL.ReadAll_InvoiceList_Inventory_Datatable, with the bill and pending totals.
    /// Paid / unpaid picks the settled or the open bills.
    /// </summary>
    public partial class frmSalesListInventory : Form
    {
        /// <summary>
        /// This field holds the table the grid is currently bound to. It is replaced by a new table
        /// on every fill.
        /// </summary>
        public DataTable dt;
        string LogMessage;

        public frmSalesListInventory()
        {
            InitializeComponent();
        }

        private void frmSalesListInventory_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                dtpFromDate.Value = LorraTor.Company.FromDate;
                dtpToDate.Value = LorraTor.Company.ToDate;
                // Item 0 is "All", so the first fill sends an empty bill-type filter.
                cmbBillType.Text = cmbBillType.Items[0].ToString();
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                ObjInvoiceFilter.FilterAccType = "Customer";
                ObjInvoiceFilter.CustId = 0;
                // The trimmed prefix text is sent as InvType.
                ObjInvoiceFilter.InvType = txtPrefix.Text.Trim();
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.LRNo = "";
                ObjInvoiceFilter.TransportName = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.City = "";
                ObjInvoiceFilter.Complex = "";
                // "All" becomes an empty string, while the other two choices send their display
                // text as it stands. Renaming a combo item therefore changes the value passed to
                // the data layer.
                ObjInvoiceFilter.BillType = (cmbBillType.Text == "All") ? "" : cmbBillType.Text;
                // A fresh table per fill means rebinding drops the previous rows entirely.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Inventory_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.DataSource = dt;
                double Total = 0, Pending = 0;
                foreach (DataRow r in dt.Rows)
                {
                    // Null amounts are skipped rather than converted, so a bill without an amount
                    // adds nothing. For example, 1000, null and 250.5 give 1250.50.
                    if (r["IM_BillAmt"] != DBNull.Value) Total += Convert.ToDouble(r["IM_BillAmt"]);
                    if (r["PendingAmt"] != DBNull.Value) Pending += Convert.ToDouble(r["PendingAmt"]);
                }
                txtTotal.Text = Total.ToString("0.00");
                txtPending.Text = Pending.ToString("0.00");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
