/*
 * Lets a user edit or view one saved challan and its lines in a five-column grid, then write the
 * changes back. Load builds the grid columns, and the caller then calls Fill_ControlsWithData,
 * which keeps the header in ObjInvoice and the line objects in lstLines, one per grid row in the
 * same order. Each finished cell edit reruns Calculate_Total. Save checks the date, then
 * Set_DataObject copies the grid values back into those same line objects and passes the header to
 * the data layer. A positive Id closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Dyeing jobwork out (prefix JO): cloth of a purchase challan (IM_RefId) sent to a dyeing worker.
    /// frmJobworkDyeingOutList opens it to edit or view one challan: Fill_ControlsWithData loads it
    /// (JobworkDL.Read_JobworkNew_Dyeing, Read_Transaction_Item_Dyeing) and the edit is saved through
    /// JobworkDL.Save_Dyeing, which rewrites its lines and '-' stock rows and clears the purchase
    /// challan again. Its lines keep what they were saved with; rolls, metres and rate can be changed.
    /// </summary>
    public partial class frmjobworkDyeingOutNew : Form
    {
        String LogMessage;

        /// <summary>
        /// SaveFlag is read only by Fill_ControlsWithData, so the caller must set "View" before
        /// calling it for the form to open read-only.
        /// </summary>
        public string SaveFlag = "Edit", Flag = "N";

        public long ItemId = 0;

        /// <summary>
        /// One data-layer object is used for the whole form, for both the reads and the save.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// It stays an empty Jobwork, with Id 0, until Fill_ControlsWithData loads a challan;
        /// btnSave_Click treats Id 0 as nothing to save.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        /// <summary>
        /// Row i of dataGridView1 stands for lstLines[i]. Set_DataObject depends on this pairing,
        /// so rows must not be added, removed or sorted apart from this list.
        /// </summary>
        List<JobworkTransaction> lstLines = new List<JobworkTransaction>();

        public frmjobworkDyeingOutNew()
        {
            InitializeComponent();
        }

        private void frmjobworkDyeingOutNew_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            // The columns must exist before Fill_ControlsWithData adds rows, because Rows.Add
            // fills cells by column position.
            AddColumns();
        }

        public void AddColumns()
        {
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add("ItemName", "Item");
            dataGridView1.Columns["ItemName"].Width = 220;
            dataGridView1.Columns.Add("Pcs", "Rolls");
            dataGridView1.Columns.Add("Mtrs", "Mtrs");
            dataGridView1.Columns.Add("Rate", "Rate");
            dataGridView1.Columns.Add("Amount", "Amount");
            // Item names come from the saved lines, and Amount is always computed, so only rolls,
            // metres and rate can be typed.
            dataGridView1.Columns["ItemName"].ReadOnly = true;
            dataGridView1.Columns["Amount"].ReadOnly = true;
        }

        /// <summary>Each row's amount is its metres x rate; the totals sum rolls, metres and amounts.</summary>
        public void Calculate_Total()
        {
            double TotalPcs = 0, TotalMtrs = 0, TotalAmt = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                double Pcs = 0, Mtrs = 0, Rate = 0;
                // A blank or non-numeric cell leaves the value at 0, so a half-typed row adds
                // nothing to the totals instead of throwing.
                double.TryParse(Convert.ToString(dataGridView1["Pcs", i].Value), out Pcs);
                double.TryParse(Convert.ToString(dataGridView1["Mtrs", i].Value), out Mtrs);
                double.TryParse(Convert.ToString(dataGridView1["Rate", i].Value), out Rate);
                // Rolls play no part in the amount. For example, 12.5 metres at rate 40.3 gives
                // 503.75.
                double Amt = Math.Round(Mtrs * Rate, 2);
                // The cell is written only when the value differs, which avoids rewriting every
                // Amount cell on each pass.
                if (Convert.ToDouble(dataGridView1["Amount", i].Value) != Amt)
                    dataGridView1["Amount", i].Value = Amt;
                TotalPcs += Pcs;
                TotalMtrs += Mtrs;
                TotalAmt += Amt;
            }
            txtTotalPcs.Text = TotalPcs.ToString();
            txtTotalMtrs.Text = TotalMtrs.ToString();
            // Set_DataObject parses this text back into the bill amount, so the text must stay a
            // plain number.
            txtBillAmt.Text = TotalAmt.ToString("0.00");
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Recalculating all rows after any edit keeps the amounts and the three totals in step
            // with the grid.
            Calculate_Total();
        }

        /// <summary>Loads challan Id and its lines into the screen for edit or view.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                Jobwork head = ObjJobworkDL.Read_JobworkNew_Dyeing(Id);
                // A missing challan leaves the screen and ObjInvoice empty, so a later Save
                // returns without doing anything.
                if (head == null || head.Id__IM_Id == 0)
                    return;
                ObjInvoice = head;
                txtPrefix.Text = head.Prefix__IM_Prefix;
                txtInvNo.Text = head.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = head.InvoiceNumber__IM_InvoiceNo;
                dtpEntryDate.Value = head.Date__IM_Date;
                txtWorker.Text = head.CustName;
                txtChallanNo.Text = head.ChallanNo__IM_ChallanNo;
                txtRemarks.Text = head.Remarks1__IM_Remarks1;

                // The list is kept in the field, not a local variable, so that Set_DataObject can
                // update the same objects with their ids and other unshown fields intact.
                lstLines = ObjJobworkDL.Read_Transaction_Item_Dyeing(Id);
                dataGridView1.Rows.Clear();
                for (int i = 0; i < lstLines.Count; i++)
                {
                    // Values go in the column order set by AddColumns: item, rolls, metres, rate,
                    // amount.
                    dataGridView1.Rows.Add(lstLines[i].ItemName, lstLines[i].Pcs__IT_Pcs, lstLines[i].Mtrs__IT_Mtrs, lstLines[i].Rate__IT_Rate, lstLines[i].SubTotal__IT_SubTotal);
                }
                // The saved SubTotal is shown first, then replaced by metres x rate wherever the
                // two differ.
                Calculate_Total();
                // The View lock is applied after the rows are filled, and it disables both saving
                // and grid editing.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Check Date
                String session = "";
                // The entry date must pass the licence and session check before anything else; on
                // failure its message is shown and focus returns to the date.
                if (MyString.Validate_Date_License(dtpEntryDate.Value, ref session) == false)
                {
                    MessageBox.Show(session, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }
                // With no challan loaded or no lines, nothing is sent to the data layer and no
                // message is shown.
                if (ObjInvoice.Id__IM_Id == 0 || dataGridView1.Rows.Count == 0)
                {
                    return;
                }
                long Id = Set_DataObject();
                if (Id > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    this.Close();
                }
                else
                {
                    LogMessage = "Record Not Saved.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the edited date, party challan, remarks and the rows' rolls, metres and rates into the
        /// loaded challan and saves it through JobworkDL.Save_Dyeing. Returns the challan's Id, or 0.
        /// </summary>
        public long Set_DataObject()
        {
            try
            {
                // Calculate_Total runs first so that every Amount cell and the bill amount text
                // match the grid before they are read below.
                Calculate_Total();
                // The challan always goes as an edit of the existing record, selected by the
                // WhereCondition on its Id.
                ObjInvoice.SaveFlag = "Edit";
                // The prefix cannot be changed on this screen, so the old and new prefixes are the
                // same.
                ObjInvoice.OldPrefix = ObjInvoice.Prefix__IM_Prefix;
                ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Only the date part is kept, so the time of day from the picker is not saved.
                ObjInvoice.Date__IM_Date = dtpEntryDate.Value.Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtBillAmt.Text);

                // The detail list is rebuilt on each save, so pressing Save again after a failed
                // save does not add the lines twice.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The loaded line object is reused and only rolls, metres, rate and subtotal
                    // are overwritten. These objects are changed even if the save later fails.
                    JobworkTransaction ObjItem = lstLines[i];
                    double Pcs = 0, Mtrs = 0, Rate = 0;
                    double.TryParse(Convert.ToString(dataGridView1["Pcs", i].Value), out Pcs);
                    double.TryParse(Convert.ToString(dataGridView1["Mtrs", i].Value), out Mtrs);
                    double.TryParse(Convert.ToString(dataGridView1["Rate", i].Value), out Rate);
                    ObjItem.Pcs__IT_Pcs = Pcs;
                    ObjItem.Mtrs__IT_Mtrs = Mtrs;
                    ObjItem.Rate__IT_Rate = Rate;
                    // SubTotal comes from the Amount cell, which Calculate_Total refreshed just
                    // above.
                    ObjItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1["Amount", i].Value);
                    ObjInvoice.InvoiceItemDetail.Add(ObjItem);
                }
                // The data layer returns the challan Id on success. Any exception is caught below
                // and returns 0, which btnSave_Click reports as not saved.
                return ObjJobworkDL.Save_Dyeing(ObjInvoice);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        private void frmjobworkDyeingOutNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter acts like Tab and moves to the next control, except inside the grid, where
            // Enter keeps its own behaviour.
            if (e.KeyChar == (char)13 && !(ActiveControl is DataGridView))
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
