/*
 * Lists the jobwork purchase bills of a period in a grid and opens, edits or deletes them.
 * Fill_GridView builds a filter from the two date pickers, adding Suffix unless ProcessFlag is
 * "T". It reads the bills through the shared PurchaseDL and writes one row per bill plus a
 * coloured total row. Edit, Delete and double-click take the bill id from hidden column 0 of the
 * current row through Selected_Id. Delete first clears the jobwork-out entries tied to the bill's
 * challans, then deletes the bill and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// Jobwork purchase (Process) bills of one process: the bills whose suffix is this list's
    /// Suffix ("P1", "P2" ...) on the jobwork purchase account, in the chosen period. New and Edit
    /// open frmJobworkPurchaseMATNew for that suffix; Delete removes the bill as a Quadalio
    /// jobwork bill (its jobwork-out entries are set pending again). With ProcessFlag "T" the
    /// bills of all processes are listed.
    /// </summary>
    public partial class frmJobworkPurchaseMATList : Form
    {
        /// <summary>
        /// Holds the error text built in each catch block, which is then shown to the user and
        /// written to the exception log.
        /// </summary>
        private String LogMessage;
        /// <summary>
        /// Must be set before the form loads, because Load puts it in the header and uses it for
        /// the first fill, and New and Edit pass it on.
        /// </summary>
        public String Suffix = "";
        // "T" lists the bills of every process, whatever their suffix.
        public String ProcessFlag = "F";
        /// <summary>
        /// One data-layer object, built when the form is created, serves the list read, the jobwork
        /// read and both delete steps.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        public frmJobworkPurchaseMATList()
        {
            InitializeComponent();
        }

        private void frmJobworkPurchaseMATList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The pickers start at the company's period, so the first fill covers the whole
                // period.
                dtpFromDate.Value = LorraTor.Company.FromDate;
                dtpToDate.Value = LorraTor.Company.ToDate;
                lblHeader.Text = "JOB WORK PURCHASE LIST " + Suffix;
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
        /// Reloads the grid: one row per bill (hidden id, sr no, date, invoice no, worker, supplier
        /// bill no, bill amount) and a last row with the total of the bill amounts.
        /// </summary>
        public void Fill_GridView()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                // Only the date part is passed, so any time of day on the pickers does not narrow
                // the range.
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                // When ProcessFlag is "T", Suffix is left at the filter's own default.
                if (ProcessFlag != "T")
                {
                    ObjInvoiceFilter.Suffix = Suffix;
                }

                List<Purchase> LstInvoice = new List<Purchase>();
                ObjPurchaseDL.ReadAll_JobworkInvoiceList_Process_MILEVIA(ref LstInvoice, ObjInvoiceFilter, Program.oGlobal.jobworkpurchaseAcc);

                // Clearing first means each Show press or reload replaces the rows instead of
                // appending to them.
                dataGridView1.Rows.Clear();
                double BillTotal = 0;
                for (int i = 0; i < LstInvoice.Count; i++)
                {
                    // Sr no is i + 1, so the first bill shows 1. Column 0 holds the id that
                    // Selected_Id parses back.
                    dataGridView1.Rows.Add(LstInvoice[i].Id__IM_Id.ToString(), (i + 1).ToString(), LstInvoice[i].Date__IM_Date.ToString("dd/MM/yyyy"),
                        LstInvoice[i].InvoiceNumber__IM_InvoiceNo, LstInvoice[i].CustName, LstInvoice[i].CustRefNo__IM_CustRefNo,
                        LstInvoice[i].BillAmt__IM_BillAmt.ToString("0.00"));
                    // For example, bills of 100.50 and 200 give a total of 300.50.
                    BillTotal = BillTotal + LstInvoice[i].BillAmt__IM_BillAmt;
                }
                // The total row's id cell is "0", so Selected_Id returns 0 for it and Edit and
                // Delete refuse it.
                dataGridView1.Rows.Add("0", "", "", "", "Total", "", BillTotal.ToString("0.00"));
                // Colours the row at Rows.Count - 1, the total row just added.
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

        /// <summary>The id of the bill on the current row, 0 for the total row or no row.</summary>
        private long Selected_Id()
        {
            if (dataGridView1.CurrentRow == null)
            {
                return 0;
            }
            // Column 0 must hold numeric text, because long.Parse throws otherwise.
            return long.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            Fill_GridView();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                frmJobworkPurchaseMATNew frm = new frmJobworkPurchaseMATNew();
                frm.Suffix = Suffix;
                frm.SaveFlag = "New";
                // Sharing the list's MdiParent opens the entry screen in the same container. Show
                // is not modal, so this method returns at once.
                frm.MdiParent = this.MdiParent;
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                long GvId = Selected_Id();
                // Zero covers both the total row and the case where no row is current.
                if (GvId <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // As the other lists do: the entry screen is shown first, then given the bill.
                frmJobworkPurchaseMATNew frm = new frmJobworkPurchaseMATNew();
                frm.Suffix = Suffix;
                frm.SaveFlag = "Edit";
                // ItemId is also the id that Validate_Entry passes to its duplicate checks when
                // the bill is saved.
                frm.Flag = "N";
                frm.ItemId = GvId;
                frm.GvId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // Loads the bill into the already-shown screen's controls.
                frm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                long GvId = Selected_Id();
                if (GvId <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (MessageBox.Show("Are You Sure To Delete This Record ?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The jobs its jobwork ins were received against (CUTING OUT LIST's invoice) are invoiced no more.
                    string ins = ObjPurchaseDL.Read_Jobwork(GvId).ChallanId__IM_ChallanIds, outs = "";
                    // A bill with no challan ids reads no jobwork records, so outs stays empty and
                    // the clearing step is skipped.
                    if (!string.IsNullOrEmpty(ins))
                        outs = string.Join(",", new JobworkDL(Program.MyCmp2, Program.oGlobal).Read_JobworkNewFOrDirectNew("", ins).Select(j => j.RefId__IM_RefId));
                    // This runs before the delete, while the bill still exists.
                    if (outs != "")
                        ObjPurchaseDL.UpdateJobworkOutClear_BELSAREX(outs, GvId, "Delete");
                    // The grid is reloaded only after the delete call returns. If either step
                    // throws, the catch reports the error and the grid is left as it was.
                    ObjPurchaseDL.DeleteJobwork_GST(GvId, "Quadalio", "PurchasejobworkNew");
                    Fill_GridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click has RowIndex -1 and is ignored. Otherwise Edit uses the
            // current row, and a double-click on the total row shows its warning.
            if (e.RowIndex >= 0)
            {
                btnEdit_Click(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
