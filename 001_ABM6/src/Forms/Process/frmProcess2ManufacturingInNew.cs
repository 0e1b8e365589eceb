/*
 * Records the finished pieces a worker returns against one manufacturing out entry. Load builds
 * the grid and resets the header to the next JI number. Fill_DirectData_FromJobworkOut then copies
 * the out entry into ObjInvoice and adds one row with the pieces sent, received and pending. The
 * user edits Pcs and Rate, and each edit recomputes amounts and totals. Save validates the entry,
 * builds the header, its lines and one stock reference per line in Set_DataObject, and closes on
 * success. The fill has to come after Load, because Clear_Controls replaces ObjInvoice and empties
 * the grid; SelectedId and MtrsPerPcs, set by the fill, are read again at save time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using Weldano;
using LorraTor;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Manufacturing jobwork in (prefix JI): the finished pieces a worker sends back against a
    /// manufacturing out entry (JO, frmProcess2ManufacturingNew). frmProcess2ManufacturingList's JobIn
    /// opens it on the current row and calls Fill_DirectData_FromJobworkOut, which shows the pieces sent
    /// and already received (JobworkDL.Read_JobworkProcess1_Manufacturing); the entry is saved through
    /// JobworkDL.SaveToJobInP2_Manufacuring with one level-0 stock reference per line against the out
    /// entry (SR_RefType 'JO'), which is what the list counts as received.
    /// </summary>
    public partial class frmProcess2ManufacturingInNew : Form
    {
        /// <summary>
        /// Holds the last message shown and logged by any handler.
        /// </summary>
        String LogMessage;

        /// <summary>
        /// SaveFlag is copied into the entry as its save mode in Set_DataObject.
        /// </summary>
        public string SaveFlag = "New", Flag = "N", DirectFlag = "F";

        /// <summary>The out entry (JO) being received.</summary>
        public long SelectedId = 0;

        /// <summary>What the list counts a piece of the out entry as (IM_PackingCharges / IM_Pcs): 1 for a
        /// manufacturing out, its metres (pieces x cut) for a job of Jobwork Process2 New.</summary>
        double MtrsPerPcs = 1;

        /// <summary>
        /// Data layer used to number, read, check and save entries.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// The in entry being built. Clear_Controls replaces it, the fill copies the out entry's
        /// worker, process, finished item and lot into it, and Set_DataObject adds the rest.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        public frmProcess2ManufacturingInNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the grid and starts a blank entry with the next JI number.
        /// </summary>
        private void frmProcess2ManufacturingInNew_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            AddColumns();
            Clear_Controls();
        }

        /// <summary>
        /// Only Pcs and Rate can be edited. Sent, received and pending come from the out entry, and
        /// Amount is computed by Calculate_Total.
        /// </summary>
        public void AddColumns()
        {
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add("ItemId", "ItemId");
            dataGridView1.Columns["ItemId"].Visible = false;
            dataGridView1.Columns.Add("ItemName", "Item");
            dataGridView1.Columns["ItemName"].Width = 220;
            dataGridView1.Columns.Add("SentPcs", "Sent Pcs");
            dataGridView1.Columns.Add("RcvdPcs", "Rcvd Pcs");
            dataGridView1.Columns.Add("Pending", "Pending");
            dataGridView1.Columns.Add("Pcs", "Pcs");
            dataGridView1.Columns.Add("Rate", "Rate");
            dataGridView1.Columns.Add("Amount", "Amount");
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                col.ReadOnly = !(col.Name == "Pcs" || col.Name == "Rate");
            }
        }

        /// <summary>
        /// SelectedId and MtrsPerPcs are not reset here, so they keep any out entry already loaded.
        /// </summary>
        public void Clear_Controls()
        {
            ObjInvoice = new Jobwork();
            txtPrefix.Text = "JI";
            // The next free number for the JI prefix.
            txtInvNo.Text = ObjJobworkDL.GetInvNoTypeWise(txtPrefix.Text, "", "", "").ToString();
            dtpEntryDate.Value = DateTime.Now;
            txtWorker.Text = "";
            txtOutNo.Text = "";
            txtProcess.Text = "";
            txtLotNo.Text = "";
            txtChallanNo.Text = "";
            txtRemarks.Text = "";
            dataGridView1.Rows.Clear();
            Calculate_Total();
        }

        /// <summary>
        /// Fills the entry from out entry Id: its worker, process, lot and number, and one row for its
        /// finished item with the pieces sent, received so far and pending (offered as the pieces to receive).
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(long Id)
        {
            try
            {
                // SelectedId is set before the read, so it keeps Id even when the read finds
                // nothing. Save still refuses such an entry, because its grid is empty.
                SelectedId = Id;
                Jobwork head = ObjJobworkDL.Read_JobworkProcess1_Manufacturing(Id);
                // No entry found leaves the form blank.
                if (head == null || head.Id__IM_Id == 0)
                    return;
                // These head fields are copied so the in entry carries the same worker, process
                // account, finished item and lot as the out entry.
                ObjInvoice.CustomerId__IM_CustId = head.CustomerId__IM_CustId;
                ObjInvoice.SalesAccId__IM_SalesAccId = head.SalesAccId__IM_SalesAccId;
                ObjInvoice.AgentId__IM_AgentId = head.AgentId__IM_AgentId;
                ObjInvoice.CustRefNo__IM_CustRefNo = head.CustRefNo__IM_CustRefNo;
                txtWorker.Text = head.CustName;
                txtProcess.Text = head.SalesAccName;
                txtLotNo.Text = head.CustRefNo__IM_CustRefNo;
                txtOutNo.Text = head.Prefix__IM_Prefix + "-" + head.InvoiceNumber__IM_InvoiceNo;

                // For example, 40 pieces with IM_PackingCharges 40 give 1, and 40 pieces with
                // IM_PackingCharges 120 give 3. When either value is 0 the ratio falls back to 1,
                // which avoids a division by zero.
                MtrsPerPcs = head.Pcs__IM_Pcs > 0 && head.PackinCharges__IM_PackingCharges > 0 ? head.PackinCharges__IM_PackingCharges / head.Pcs__IM_Pcs : 1;
                // Received quantity and returned metres are converted back to pieces. For example,
                // (60 + 0) / 3 gives 20 pieces received.
                double Rcvd = (head.RcvdQty + head.RetrunMtrs) / MtrsPerPcs;
                // For example, 40 sent less 20 received leaves 20 pending. The clamp keeps pending
                // at 0 when more has come back than was sent.
                double Pending = head.Pcs__IM_Pcs - Rcvd;
                if (Pending < 0) Pending = 0;
                dataGridView1.Rows.Clear();
                // The row holds the finished item's id and name, sent, received, pending, the
                // pieces to receive (offered as the pending count), rate 0 and amount 0.
                dataGridView1.Rows.Add(head.AgentId__IM_AgentId, head.AgentName, head.Pcs__IM_Pcs, Rcvd, Pending, Pending, 0, 0);
                Calculate_Total();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Each row's amount is its Pcs x rate; the totals sum pieces and amounts.</summary>
        public void Calculate_Total()
        {
            double TotalPcs = 0, TotalAmt = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                double Pcs = 0, Rate = 0;
                // Empty or non-numeric cells count as 0.
                double.TryParse(Convert.ToString(dataGridView1["Pcs", i].Value), out Pcs);
                double.TryParse(Convert.ToString(dataGridView1["Rate", i].Value), out Rate);
                // Rounded to two places. For example, 12.5 pieces at 3.333 give 41.6625, shown as
                // 41.66.
                double Amt = Math.Round(Pcs * Rate, 2);
                // An empty Amount cell converts to 0, and the cell is written only when its value
                // differs from the new amount.
                if (Convert.ToDouble(dataGridView1["Amount", i].Value) != Amt)
                    dataGridView1["Amount", i].Value = Amt;
                TotalPcs += Pcs;
                TotalAmt += Amt;
            }
            txtTotalPcs.Text = TotalPcs.ToString();
            txtBillAmt.Text = TotalAmt.ToString("0.00");
        }

        /// <summary>
        /// Runs after each edit of a cell, so totals follow the Pcs and Rate the user types.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Calculate_Total();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Check Date
                String session = "";
                // The entry date is checked first, and the message to show comes back through
                // session.
                if (MyString.Validate_Date_License(dtpEntryDate.Value, ref session) == false)
                {
                    MessageBox.Show(session, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }
                // A missing out entry and an out entry whose read found nothing both end here.
                if (SelectedId == 0 || dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("Please Select Jobwork Out", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Totals are recomputed first, so the pieces check reads the current cells.
                Calculate_Total();
                if (Convert.ToDouble(txtTotalPcs.Text) <= 0)
                {
                    MessageBox.Show("Please Enter Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                if (txtInvNo.Text == "0" || txtInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter Challan No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The duplicate check leaves out the entry's own Id.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvNo.Text.ToString(), txtPrefix.Text.ToString(), "", "", "", ObjInvoice.Id__IM_Id))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // On success the form closes. On failure it stays open with what was entered.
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
        /// Fills the entry from the controls and saves it through JobworkDL.SaveToJobInP2_Manufacuring:
        /// the rows with pieces become lines against the out entry, each with a level-0 stock reference
        /// (SR_RefId the out entry, SR_RefType 'JO', SR_Mtrs the pieces). Returns the entry's Id, or 0.
        /// </summary>
        public long Set_DataObject()
        {
            try
            {
                // EntryDate is set to the current time on every save of this form.
                ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                ObjInvoice.SaveFlag = SaveFlag;
                // The update condition is built from the entry's own Id.
                ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // A non-numeric number throws here. The catch then returns 0, so the user sees
                // both the error and "Record Not Saved".
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.Date__IM_Date = dtpEntryDate.Value.Date;
                // Links the in entry to the out entry it receives.
                ObjInvoice.RefId__IM_RefId = SelectedId;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // The header's Pcs is the total of pieces received, taken from the text that
                // Calculate_Total wrote.
                ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(txtTotalPcs.Text);
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtBillAmt.Text);

                List<Stockreference> lststockReference = new List<Stockreference>();
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    double Pcs = 0, Rate = 0;
                    double.TryParse(Convert.ToString(dataGridView1["Pcs", i].Value), out Pcs);
                    double.TryParse(Convert.ToString(dataGridView1["Rate", i].Value), out Rate);
                    // Rows with no pieces are left out of the entry.
                    if (Pcs <= 0)
                        continue;
                    JobworkTransaction ObjItem = new JobworkTransaction();
                    // Serial numbers count only the lines kept, so they stay consecutive when rows
                    // are skipped.
                    ObjItem.SrNo__IT_SrNo = ObjInvoice.InvoiceItemDetail.Count + 1;
                    ObjItem.RefId__IT_refId = SelectedId;
                    ObjItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1["ItemId", i].Value);
                    ObjItem.RMItemId__IT_RMItemId = ObjItem.ItemId__IT_ItemId;
                    ObjItem.Pcs__IT_Pcs = Pcs;
                    ObjItem.StockQty__IT_StockQty = Pcs;
                    ObjItem.Rate__IT_Rate = Rate;
                    // The line total comes from the Amount cell, which Calculate_Total refreshed
                    // during Save.
                    ObjItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1["Amount", i].Value);
                    ObjInvoice.InvoiceItemDetail.Add(ObjItem);

                    // One stock reference per line ties the received pieces to the out entry.
                    Stockreference ObjRef = new Stockreference();
                    ObjRef.Date__SR_Date = ObjInvoice.Date__IM_Date;
                    ObjRef.SrNo__SR_SRNo = ObjItem.SrNo__IT_SrNo;
                    ObjRef.ItemId__SR_ItemId = ObjItem.ItemId__IT_ItemId;
                    ObjRef.RefId__SR_RefId = SelectedId;
                    ObjRef.RefType__SR_RefType = "JO";
                    ObjRef.Qty__SR_Qty = Pcs;
                    // Pieces are converted into the unit the out entry's IM_PackingCharges is
                    // counted in. For example, 20 pieces at a ratio of 3 give 60.
                    ObjRef.Mtrs__SR_Mtrs = Pcs * MtrsPerPcs;
                    ObjRef.Rate__SR_Rate = Rate;
                    ObjRef.SalesAccId__SR_SalesAccId = ObjInvoice.SalesAccId__IM_SalesAccId;
                    ObjRef.Level__SR_Level = 0;
                    ObjRef.JobType__SR_JobType = "";
                    ObjRef.Color__SR_Color = "F";
                    lststockReference.Add(ObjRef);
                }
                // Returns whatever Id the data layer gives for the saved entry.
                return ObjJobworkDL.SaveToJobInP2_Manufacuring(ObjInvoice, lststockReference);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            long No = 0;
            long.TryParse(txtInvNo.Text, out No);
            // Rebuilds the displayed invoice number from the numeric one. Text that does not parse
            // is treated as 0.
            txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(No);
        }

        private void frmProcess2ManufacturingInNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves to the next control like Tab, except in the grid, where Enter keeps its
            // normal behaviour.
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
