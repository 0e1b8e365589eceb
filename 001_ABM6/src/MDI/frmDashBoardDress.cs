/*
 * Shows four read-only grids of purchases, sales, receipts and payments for a date range, with a
 * totals row at the bottom of each. On the first activation AddColumns builds each grid's columns,
 * Days is set to 6 and FillGV loads the data; after that, pressing Enter anywhere on the form
 * reloads. FillGV turns a nonempty Days value into a date-wise period ending now and passes the
 * period to the invoice data layer. It then binds the four returned tables, writes column sums
 * into each grid's last row and colours the highest and lowest sales rows. Closing the form clears
 * the global selection ids and stores a new instance in Program.frmZdashboard.
 */
using Weldano;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AmisysPeriodL;

namespace ABM_6.MDI
{
    public partial class frmDashBoardDress : Form
    {
        #region Global Objects
        /// <summary>
        /// Holds the text of the most recent caught error; each catch block builds it, shows it in
        /// a message box and writes it to the exception log.
        /// </summary>
        private string LogMessage;
        private bool IsFirstActivated = false;
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// These four tables are replaced with new ones on every FillGV call and become the grids'
        /// DataSource.
        /// </summary>
        private DataTable dtPurchase;
        private DataTable dtSales;
        private DataTable dtReceipt;
        private DataTable dtPayment;
        /// <summary>
        /// The same filter object is reused on every load; only FromDate and ToDate are assigned
        /// here.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        #endregion
        #region Constructors
        public frmDashBoardDress()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Writes a start entry to the form log, applies the current user's rights to this form
        /// through UserStatus, then writes an end entry; any exception is shown and logged rather
        /// than rethrown.
        /// </summary>
        private void frmDashBoardDress_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Must run before FillGV, because FillGV reads cells by column names such as TotalQty,
        /// Cash and Bank, which come from the named layouts applied here. AutoGenerateColumns is
        /// false so binding shows only those layout columns. AllowUserToAddRows is true, so each
        /// grid keeps a blank new-row line at the end, and FillGV uses Rows.Count - 1 as that line
        /// to hold the totals.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dgPurchase.Columns.Clear();
                dgPurchase.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("dashboardPurchase", ref dgPurchase);
                dgPurchase.AllowUserToDeleteRows = false;
                dgPurchase.AutoGenerateColumns = false;
                dgPurchase.AllowUserToAddRows = true;

                dgSales.Columns.Clear();
                dgSales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("dashboardSales", ref dgSales);
                dgSales.AllowUserToDeleteRows = false;
                dgSales.AutoGenerateColumns = false;
                dgSales.AllowUserToAddRows = true;

                dgReceipt.Columns.Clear();
                dgReceipt.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("dashboardReceipt", ref dgReceipt);
                dgReceipt.AllowUserToDeleteRows = false;
                dgReceipt.AutoGenerateColumns = false;
                dgReceipt.AllowUserToAddRows = true;

                dgPayment.Columns.Clear();
                dgPayment.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("dashboardPayment", ref dgPayment);
                dgPayment.AllowUserToDeleteRows = false;
                dgPayment.AutoGenerateColumns = false;
                dgPayment.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Event
        /// <summary>
        /// Closing raises FormClosed, which resets the global selections.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Activated fires every time the window regains focus; Days is set to 6 and the four grids
        /// are loaded only on the first activation, so a later return keeps the chosen range.
        /// </summary>
        private void frmDashBoardDress_Activated(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                if (!IsFirstActivated)
                {
                    IsFirstActivated = true;
                    AddColumns();
                    txtDays.Text = "6";
                    FillGV();
                    txtDays.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the grids using the current Days value or the chosen period.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            FillGV();
        }
        public void FillGV()
        {
            try
            {
                // Fresh tables keep rows from an earlier range from being mixed with the new
                // result.
                dtPurchase = new DataTable();
                dtSales = new DataTable();
                dtReceipt = new DataTable();
                dtPayment = new DataTable();
                // When Days is empty, the period control's own FromDate and ToDate are used
                // unchanged. Otherwise the range ends at the current moment and starts that many
                // days earlier at the same time of day. For example, Days 6 at 10:00 gives a range
                // from six days ago at 10:00 up to now.
                if (txtDays.Text != "")
                {
                    Int32 days = int.Parse(txtDays.Text.ToString());
                    amPeriod.Period = "DATEWISE";
                    amPeriod.FromDate = DateTime.Now.AddDays(-days);
                    amPeriod.ToDate = DateTime.Now;
                }
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                ObjInvoiceFilter.ToDate = amPeriod.ToDate;
                // The data layer fills all four tables through the ref parameters, using the
                // filter's dates.
                Program.ObjInvoiceDL.Readall_Invoice_dashboardDress(ref dtSales, ref dtPurchase, ref dtReceipt, ref dtPayment, ObjInvoiceFilter);
                dgSales.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dgSales.DataSource = dtSales;

                dgPurchase.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dgPurchase.DataSource = dtPurchase;

                dgReceipt.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dgReceipt.DataSource = dtReceipt;

                dgPayment.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dgPayment.DataSource = dtPayment;

                // Compute over no rows, or over rows that are all null, returns DBNull, whose
                // ToString is empty, so the total is written only when there is something to add.
                // For example, TotalQty values of 3 and 5 put 8 in the last row.
                if (dtSales.Compute("Sum([TotalQty])", "") != null && dtSales.Compute("Sum([TotalQty])", "").ToString() != "")
                {
                    dgSales["TotalQty", dgSales.Rows.Count - 1].Value = dtSales.Compute("Sum([TotalQty])", "");
                }
                if (dtSales.Compute("Sum([TotalAmt])", "") != null && dtSales.Compute("Sum([TotalAmt])", "").ToString() != "")
                {
                    dgSales["TotalAmt", dgSales.Rows.Count - 1].Value = dtSales.Compute("Sum([TotalAmt])", "");
                }
                if (dtPurchase.Compute("Sum([TotalQty])", "") != null && dtPurchase.Compute("Sum([TotalQty])", "").ToString() != "")
                {
                    dgPurchase["TotalQty", dgPurchase.Rows.Count - 1].Value = dtPurchase.Compute("Sum([TotalQty])", "");
                }
                if (dtPurchase.Compute("Sum([TotalAmt])", "") != null && dtPurchase.Compute("Sum([TotalAmt])", "").ToString() != "")
                {
                    dgPurchase["TotalAmt", dgPurchase.Rows.Count - 1].Value = dtPurchase.Compute("Sum([TotalAmt])", "");
                }
                if (dtReceipt.Compute("Sum([Cash])", "") != null && dtReceipt.Compute("Sum([Cash])", "").ToString() != "")
                {
                    dgReceipt["Cash", dgReceipt.Rows.Count - 1].Value = dtReceipt.Compute("Sum([Cash])", "");
                }
                if (dtPayment.Compute("Sum([Cash])", "") != null && dtPayment.Compute("Sum([Cash])", "").ToString() != "")
                {
                    dgPayment["Cash", dgPayment.Rows.Count - 1].Value = dtPayment.Compute("Sum([Cash])", "");
                }
                if (dtReceipt.Compute("Sum([Bank])", "") != null && dtReceipt.Compute("Sum([Bank])", "").ToString() != "")
                {
                    dgReceipt["Bank", dgReceipt.Rows.Count - 1].Value = dtReceipt.Compute("Sum([Bank])", "");
                }
                if (dtPayment.Compute("Sum([Bank])", "") != null && dtPayment.Compute("Sum([Bank])", "").ToString() != "")
                {
                    dgPayment["Bank", dgPayment.Rows.Count - 1].Value = dtPayment.Compute("Sum([Bank])", "");
                }

                // The last row is the totals line, so it gets the program-wide last-row colours.
                dgSales.Rows[dgSales.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dgSales.Rows[dgSales.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                dgPurchase.Rows[dgPurchase.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dgPurchase.Rows[dgPurchase.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                dgReceipt.Rows[dgReceipt.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dgReceipt.Rows[dgReceipt.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                dgPayment.Rows[dgPayment.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dgPayment.Rows[dgPayment.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Select with min and max finds the sales rows whose TotalAmt equals the lowest
                // and highest values. Only the first match supplies the value to compare against,
                // but every grid row with that amount is coloured.
                DataRow[] salesMinRow = dtSales.Select("[TotalAmt] = min([TotalAmt])");
                DataRow[] salesMaxRow = dtSales.Select("[TotalAmt] = max([TotalAmt])");
                // The loop stops before the totals row. When the grid has no data rows, it does
                // not run at all. If only one data row exists, its amount is both the max and the
                // min, so it ends up red because the min check runs second.
                for (int i = 0; i < dgSales.Rows.Count - 1; i++)
                {
                    if (double.Parse(dgSales["TotalAmt", i].Value.ToString()) == double.Parse(salesMaxRow[0]["TotalAmt"].ToString()))
                    {
                        dgSales.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                    }
                    if (double.Parse(dgSales["TotalAmt", i].Value.ToString()) == double.Parse(salesMinRow[0]["TotalAmt"].ToString()))
                    {
                        dgSales.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through only the digits 0 to 9 (character codes 48 to 57) and backspace (8); any
        /// other key is marked handled and discarded.
        /// </summary>
        private void txtDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8)) //numbers and backspace
            {
                e.Handled = true; return;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Code 13 is Enter. KeyPreview is on, so this handler also sees Enter typed in child
        /// controls such as txtDays and reloads the grids.
        /// </summary>
        private void frmDashBoardDress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                FillGV();
            }
        }


        /// <summary>
        /// Sets the selected customer, item, supplier and agent ids to 0. It then replaces
        /// Program.frmZdashboard with a new, unshown instance so that reference no longer points at
        /// this closed form.
        /// </summary>
        private void frmDashBoardDress_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZdashboard = new frmDashBoardDress();
        }
        #endregion
    }
}
