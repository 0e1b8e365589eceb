/*
 * Lists the agent commission bills on the purchase side for a date range. On load the form applies
 * the theme and user rights, sets both pickers to the company period and fills the grid; Show
 * fills it again with the picked dates. Fill_GridView reads a DataTable through PurchaseDL, adds
 * one row per bill and then a colored totals row. Errors in load or fill are shown in a message
 * box and written to the exception log instead of being thrown.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// Agent commission bills on the purchase side in the chosen period: each bill with its
    /// amount, what has been paid against it and what is still pending, and a totals row.
    /// </summary>
    public partial class frmAgentcommListPurchase : Form
    {
        /// <summary>
        /// Keeps the last error text built in a catch block, which is both shown and logged.
        /// </summary>
        private String LogMessage;
        /// <summary>
        /// Created once with the form and reused by every refresh.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        public frmAgentcommListPurchase()
        {
            InitializeComponent();
        }

        private void frmAgentcommListPurchase_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Both pickers start at the company period bounds, so the first fill covers the
                // whole period.
                dtpFromDate.Value = LorraTor.Company.FromDate;
                dtpToDate.Value = LorraTor.Company.ToDate;
                Fill_GridView();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid from the agent commission purchase bills (a bill without payments
        /// counts 0 received) and totals bill, received and pending amounts in the last row.
        /// </summary>
        public void Fill_GridView()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                // Only the date part of each picker goes into the filter.
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;

                DataTable dt = new DataTable();
                ObjPurchaseDL.ReadAll_AgentCommPurchaseList_DataTable(ref dt, ObjInvoiceFilter);

                // Clearing first keeps repeated Show clicks from stacking old rows and a second
                // totals row.
                dataGridView1.Rows.Clear();
                double BillTotal = 0, RcvdTotal = 0, PendingTotal = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    double RcvdAmt = 0;
                    if (dt.Rows[i]["RcvdAmount"].ToString() != "")
                    {
                        RcvdAmt = Convert.ToDouble(dt.Rows[i]["RcvdAmount"].ToString());
                    }
                    // The pending amount is taken as stored, not worked out here as bill minus
                    // received.
                    double PendingAmt = Convert.ToDouble(dt.Rows[i]["PendingAmt"].ToString());
                    // Values follow the grid's column order: the hidden Id, a serial number from
                    // 1, the date as dd/MM/yyyy, the invoice number, CustName in the Agent column,
                    // then three amounts with two decimals.
                    dataGridView1.Rows.Add(dt.Rows[i]["IM_Id"].ToString(), (i + 1).ToString(), Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString()).ToString("dd/MM/yyyy"),
                        dt.Rows[i]["IM_InvoiceNo"].ToString(), dt.Rows[i]["CustName"].ToString(), BillAmt.ToString("0.00"), RcvdAmt.ToString("0.00"), PendingAmt.ToString("0.00"));
                    BillTotal = BillTotal + BillAmt;
                    RcvdTotal = RcvdTotal + RcvdAmt;
                    PendingTotal = PendingTotal + PendingAmt;
                }
                // For example, bills of 1000 and 500 with 300 paid on the first, pending 700 and
                // 500, give 1500.00, 300.00 and 1200.00. With no bills the row still appears,
                // showing 0.00.
                dataGridView1.Rows.Add("0", "", "", "", "Total", BillTotal.ToString("0.00"), RcvdTotal.ToString("0.00"), PendingTotal.ToString("0.00"));
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            Fill_GridView();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
