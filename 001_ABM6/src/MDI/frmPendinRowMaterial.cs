/*
 * Reads the uncleared raw-material lines for the chosen period through JobworkDL. It applies the
 * challan-number and bill-number boxes as filters and writes the rows into the grid one by one,
 * adding a coloured total row at the end. Load first sets the period to the company's year range
 * and fills once, and Show refills with whatever filters are current. An error on either path is
 * shown in a message box and written to the exception log, not rethrown, so the form stays open.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;

namespace ABM_6.MDI
{
    /// <summary>
    /// Pending raw material report: the uncleared raw-material receipt lines of the purchase
    /// challans in the chosen period (optionally of one challan number or supplier bill number),
    /// with the metres received, the metres issued or returned against them, and what is still
    /// pending.
    /// </summary>
    public partial class frmPendinRowMaterial : Form
    {
        private String LogMessage;
        /// <summary>
        /// One data-layer object is built per form from the shared company connection and globals,
        /// and every fill reuses it.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        public frmPendinRowMaterial()
        {
            InitializeComponent();
        }

        private void frmPendinRowMaterial_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The dates are set before the first fill so the opening view covers the company's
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
        /// Reloads the grid. A line with nothing issued yet counts 0 issued, so its whole metres are
        /// pending. The last row totals the three metre columns.
        /// </summary>
        public void Fill_GridView()
        {
            try
            {
                DataTable dt = new DataTable();
                // The filter texts are trimmed, and only the date part of each picker is passed,
                // so a picker's time of day never narrows the range.
                ObjJobworkDL.ReadAll_PendingRowMaterial_DataTable(ref dt, 0, 0, txtInvNo.Text.Trim(), txtPInvNo.Text.Trim(), dtpFromDate.Value.Date, dtpToDate.Value.Date);

                // Clearing first also removes the previous total row, so pressing Show again
                // replaces the results instead of stacking them.
                dataGridView1.Rows.Clear();
                double MtrsTotal = 0, IssuedTotal = 0, PendingTotal = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A value that does not convert to a number makes Convert throw. The catch
                    // then reports it, and the rows already added stay in the grid.
                    double Mtrs = Convert.ToDouble(dt.Rows[i]["SR_Mtrs"].ToString());
                    double Issued = 0;
                    // A database null gives "" through ToString, so it keeps Issued at 0. For
                    // example, 120.5 received with no RcvdMtrs shows 0.00 issued and 120.50
                    // pending.
                    if (dt.Rows[i]["RcvdMtrs"].ToString() != "")
                    {
                        Issued = Convert.ToDouble(dt.Rows[i]["RcvdMtrs"].ToString());
                    }
                    // The cell values are positional, so their order has to follow the grid's
                    // column order. The date is parsed from its string form and redisplayed as
                    // dd/MM/yyyy.
                    dataGridView1.Rows.Add((i + 1).ToString(), Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString()).ToString("dd/MM/yyyy"),
                        dt.Rows[i]["IM_InvoiceNo"].ToString(), dt.Rows[i]["IM_CustRefNo"].ToString(), dt.Rows[i]["SuppName"].ToString(), dt.Rows[i]["ItemName"].ToString(),
                        Mtrs.ToString("0.00"), Issued.ToString("0.00"), (Mtrs - Issued).ToString("0.00"));
                    MtrsTotal = MtrsTotal + Mtrs;
                    IssuedTotal = IssuedTotal + Issued;
                    // Each row adds its own difference, so a line issued beyond its receipt lowers
                    // the pending total. For example, rows 100/40 and 50/0 give totals of 150.00,
                    // 40.00 and 110.00.
                    PendingTotal = PendingTotal + (Mtrs - Issued);
                }
                // The total row is added even when nothing matches, and then it shows 0.00 in all
                // three columns.
                dataGridView1.Rows.Add("", "", "", "", "", "Total", MtrsTotal.ToString("0.00"), IssuedTotal.ToString("0.00"), PendingTotal.ToString("0.00"));
                // This colours the total row just added, so the same colour pair used by other
                // grids marks the totals.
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
