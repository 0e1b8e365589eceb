/*
 * Lists costing rows for a chosen date range in a grid. Load only sets the two date pickers to the
 * company's dates, and nothing is read until Show. FillGV builds a filter from the pickers, hands
 * the form's table by reference to the data layer and binds the grid to it. Errors are shown in a
 * message box and logged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Reports.MISTransport
{
    /// <summary>
    /// The memo (MF) costing report, LR-wise: every memo of the chosen dates with each LR it
    /// carries, one row per LR (PChallanDL.ReadAll_ChallanList_Costing1_LR), shown in a grid.
    /// </summary>
    public partial class frmMFCostingReport2 : Form
    {
        string LogMessage;
        /// <summary>
        /// Kept for the form's lifetime and passed by ref on every Show; the grid is bound to
        /// whatever it holds afterwards.
        /// </summary>
        DataTable dt = new DataTable();
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        public frmMFCostingReport2()
        {
            InitializeComponent();
        }

        private void frmMFCostingReport2_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                dtpFrom.Value = LorraTor.Company.FromDate;
                dtpTo.Value = LorraTor.Company.ToDate;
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
                // .Date drops the time of day the pickers carry.
                ObjInvoiceFilter.FromDate = dtpFrom.Value.Date;
                ObjInvoiceFilter.ToDate = dtpTo.Value.Date;
                // The second pair of dates is given the same range as the first.
                ObjInvoiceFilter.RFromDate = dtpFrom.Value.Date;
                ObjInvoiceFilter.RToDate = dtpTo.Value.Date;
                ObjInvoiceFilter.InvoiceNo = "";
                // Only the dates change between calls; the amounts stay -1 and the invoice number
                // stays empty.
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjChallanPDL.ReadAll_ChallanList_Costing1_LR(ref dt, ObjInvoiceFilter, 0);
                // Setting DataSource again on each Show rebinds the grid to the table.
                dataGridView1.DataSource = dt;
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
            // Has no try block of its own; FillGV catches and logs its own errors.
            FillGV();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
