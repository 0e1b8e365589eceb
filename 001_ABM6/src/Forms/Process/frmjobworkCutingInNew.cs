/*
 * Records the pieces and metres a cutting worker returns against one earlier out challan. After
 * the form has loaded, the caller runs Fill_DirectData_FromJobworkOut. It sets SelectedId and the
 * worker from the challan head, and adds one grid row per challan line showing the metres sent and
 * the metres already received. The user types Pcs, Mtrs and Rate, and every committed cell edit
 * recomputes the amounts and totals. Save checks the licence date, the challan, the quantities and
 * that the number is unique. Set_DataObject then copies the controls and the non-empty rows into
 * the shared ObjInvoice and hands it to the data layer.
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
    /// Cutting jobwork in (prefix JI-C): the pieces a cutting worker sends back against a cutting out
    /// challan (JO-C). frmJobworkCutingOutList's JobIn opens it on the challan of the current row and
    /// calls Fill_DirectData_FromJobworkOut, which lists the challan's lines with the metres already
    /// received (JobworkDL.Read_JobworkInNew_Cuting); the entry keeps each line's item, lot and SrNo,
    /// and is saved through JobworkDL.SaveToJobInCutting (pieces into stock, out challan cleared when
    /// all its metres are back).
    /// </summary>
    public partial class frmjobworkCutingInNew : Form
    {
        String LogMessage;

        /// <summary>
        /// SaveFlag is copied into ObjInvoice.SaveFlag at save time. Flag and DirectFlag are not
        /// read on this screen.
        /// </summary>
        public string SaveFlag = "New", Flag = "N", DirectFlag = "F";

        /// <summary>The out challan (JO-C) being received, and the item, metres and number of the list row.</summary>
        public long SelectedId = 0, ItemId = 0;
        public int SrNo = 0;
        public double KG = 0;
        public string ItemName = "";

        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// The entry being built. Clear_Controls replaces it, the fill sets only its customer, and
        /// Set_DataObject fills in everything else.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        public frmjobworkCutingInNew()
        {
            InitializeComponent();
        }

        private void frmjobworkCutingInNew_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            // The load rebuilds the columns and empties the grid and ObjInvoice, so the fill from
            // the out challan has to come after the form has loaded, or its rows and worker are
            // wiped.
            AddColumns();
            Clear_Controls();
        }

        /// <summary>
        /// Hidden ItemId and SrNo carry each out line's keys through to the save. Sent and Rcvd
        /// Mtrs are for reference only, and the values passed to Rows.Add must follow this column
        /// order.
        /// </summary>
        public void AddColumns()
        {
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add("ItemId", "ItemId");
            dataGridView1.Columns["ItemId"].Visible = false;
            dataGridView1.Columns.Add("SrNo", "SrNo");
            dataGridView1.Columns["SrNo"].Visible = false;
            dataGridView1.Columns.Add("ItemName", "Item");
            dataGridView1.Columns["ItemName"].Width = 200;
            dataGridView1.Columns.Add("Lot", "Lot No");
            dataGridView1.Columns.Add("SentMtrs", "Sent Mtrs");
            dataGridView1.Columns.Add("RcvdMtrs", "Rcvd Mtrs");
            dataGridView1.Columns.Add("Pcs", "Pcs");
            dataGridView1.Columns.Add("Mtrs", "Mtrs");
            dataGridView1.Columns.Add("Rate", "Rate");
            dataGridView1.Columns.Add("Amount", "Amount");
            // Every column except Pcs, Mtrs and Rate is set read-only, so Amount can only change
            // through Calculate_Total.
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                col.ReadOnly = !(col.Name == "Pcs" || col.Name == "Mtrs" || col.Name == "Rate");
            }
        }

        public void Clear_Controls()
        {
            ObjInvoice = new Jobwork();
            txtPrefix.Text = "JI-C";
            // The prefix is set before the next number is asked for, because the number is looked
            // up by that prefix.
            txtInvNo.Text = ObjJobworkDL.GetInvNoTypeWise(txtPrefix.Text, "", "", "").ToString();
            dtpEntryDate.Value = DateTime.Now;
            txtWorker.Text = "";
            txtOutNo.Text = "";
            txtChallanNo.Text = "";
            txtRemarks.Text = "";
            dataGridView1.Rows.Clear();
            // Recomputing on the empty grid shows the totals as 0, 0 and 0.00.
            Calculate_Total();
        }

        /// <summary>
        /// Fills the entry from out challan Id: its worker and number, and one row per line with the
        /// metres sent (the line's metres) and the metres already received on earlier JI-C entries.
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(long Id)
        {
            try
            {
                // SelectedId is set before the read. If no head is found, the grid stays empty,
                // and the save refuses it.
                SelectedId = Id;
                InvoiceFilter ObjFilter = new InvoiceFilter();
                ObjFilter.Id = Id;
                // The widest period, so the challan is found whatever its date.
                ObjFilter.FromDate = DateTime.MinValue;
                ObjFilter.ToDate = DateTime.MaxValue;
                ObjFilter.AmountFrom = -1;
                ObjFilter.AmountTo = -1;
                List<Jobwork> lstHead = ObjJobworkDL.ReadAll_JobworkCutting(ObjFilter);
                if (lstHead == null || lstHead.Count == 0)
                    return;
                Jobwork head = lstHead[0];
                // Only the worker's Id goes into ObjInvoice here. Set_DataObject sets no customer
                // of its own, so this is the customer the entry is saved with.
                ObjInvoice.CustomerId__IM_CustId = head.CustomerId__IM_CustId;
                txtWorker.Text = head.CustName;
                // Example: prefix "JO-C" and invoice number "15" show as "JO-C-15".
                txtOutNo.Text = head.Prefix__IM_Prefix + "-" + head.InvoiceNumber__IM_InvoiceNo;

                List<JobworkTransaction> lines = ObjJobworkDL.Read_Transaction_Item_Cutting(Id);
                dataGridView1.Rows.Clear();
                for (int i = 0; i < lines.Count; i++)
                {
                    // Received metres are read per challan, item and SrNo, so two lines of the
                    // same item stay apart. A null result counts as 0 received.
                    Jobwork ObjRcvd = ObjJobworkDL.Read_JobworkInNew_Cuting(Id, lines[i].ItemId__IT_ItemId, lines[i].SrNo__IT_SrNo);
                    double Rcvd = ObjRcvd != null ? ObjRcvd.RcvdQty : 0;
                    // Pcs, Mtrs and Amount start at 0, and the rate comes from the out line.
                    // Example: a line of 100 metres with 40 already received shows Sent 100 and
                    // Rcvd 40.
                    int n = dataGridView1.Rows.Add(lines[i].ItemId__IT_ItemId, lines[i].SrNo__IT_SrNo, lines[i].ItemName, lines[i].Extra4__IT_Extra4,
                        lines[i].Mtrs__IT_Mtrs, Rcvd, 0, 0, lines[i].Rate__IT_Rate, 0);
                    // The row of the list's item gets the focus.
                    if (lines[i].ItemId__IT_ItemId == ItemId)
                    {
                        // If several lines share the item, the last matching row ends up as the
                        // current cell.
                        dataGridView1.CurrentCell = dataGridView1["Pcs", n];
                    }
                }
                Calculate_Total();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Each row's amount is its Pcs x rate; the totals sum pieces, metres and amounts.</summary>
        public void Calculate_Total()
        {
            // Amount is pieces times rate, not metres. Cells that don't parse count as 0. Example:
            // 25 pcs at 12.5 give 312.50, whatever the metres.
            double TotalPcs = 0, TotalMtrs = 0, TotalAmt = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                double Pcs = 0, Mtrs = 0, Rate = 0;
                double.TryParse(Convert.ToString(dataGridView1["Pcs", i].Value), out Pcs);
                double.TryParse(Convert.ToString(dataGridView1["Mtrs", i].Value), out Mtrs);
                double.TryParse(Convert.ToString(dataGridView1["Rate", i].Value), out Rate);
                double Amt = Math.Round(Pcs * Rate, 2);
                if (Convert.ToDouble(dataGridView1["Amount", i].Value) != Amt)
                    dataGridView1["Amount", i].Value = Amt;
                TotalPcs += Pcs;
                TotalMtrs += Mtrs;
                TotalAmt += Amt;
            }
            // Pieces and metres use general formatting and the bill amount always shows two
            // decimals. The save parses these boxes back.
            txtTotalPcs.Text = TotalPcs.ToString();
            txtTotalMtrs.Text = TotalMtrs.ToString();
            txtBillAmt.Text = TotalAmt.ToString("0.00");
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after each committed cell edit, so the amounts and totals follow the typing.
            Calculate_Total();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Check Date
                String session = "";
                // The entry date must pass the licence date check first, and the message it
                // returns is shown as given.
                if (MyString.Validate_Date_License(dtpEntryDate.Value, ref session) == false)
                {
                    MessageBox.Show(session, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }
                // SelectedId 0 means no challan was filled. An empty grid means the fill found no
                // head or no lines.
                if (SelectedId == 0 || dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("Please Select Cutting Out Challan", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Recomputed so that the total boxes checked below, and the bill amount saved,
                // match the grid as it is now.
                Calculate_Total();
                // The save stops only when both totals are zero or below, so metres alone are
                // enough. Example: 0 pcs with 12.5 mtrs passes.
                if (Convert.ToDouble(txtTotalPcs.Text) <= 0 && Convert.ToDouble(txtTotalMtrs.Text) <= 0)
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
                // ObjInvoice's Id is passed so that the entry does not count as its own duplicate.
                // Here it comes from Clear_Controls and is never loaded from a saved entry.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvNo.Text.ToString(), txtPrefix.Text.ToString(), "", "", "", ObjInvoice.Id__IM_Id))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject shows and logs its own error and returns 0, so a failed save
                // shows two messages.
                long Id = Set_DataObject();
                if (Id > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // After a successful save the form closes rather than clearing for another
                    // entry.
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
        /// Fills the entry from the controls and saves it through JobworkDL.SaveToJobInCutting: the
        /// rows with pieces or metres become lines that keep the out line's item, lot (IT_Extra4) and
        /// SrNo, with the metres used as IT_RMMtrs of the cloth item (IT_RMItemId), which is what the
        /// out challan's clearing sums. Returns the entry's Id, or 0 when nothing was saved.
        /// </summary>
        public long Set_DataObject()
        {
            try
            {
                // The entry time is stamped on every call, whatever SaveFlag holds.
                ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                ObjInvoice.SaveFlag = SaveFlag;
                // The condition text is built from the Id that ObjInvoice holds at this moment.
                ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Text that isn't a whole number throws here. The save handler has ruled out only
                // "0" and empty, so such text lands in the catch below and the method returns 0.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.Date__IM_Date = dtpEntryDate.Value.Date;
                // RefId ties the entry to the out challan it receives against, and each line
                // repeats it in RefId__IT_refId.
                ObjInvoice.RefId__IM_RefId = SelectedId;
                ObjInvoice.SalesAccId__IM_SalesAccId = (int)Program.oGlobal.Process2InAcc;
                // Cutting is process 2: its jobwork invoice, which takes this suffix, is listed by the cutting's Jobwork Invoice List (P2).
                ObjInvoice.Suffix__IM_Suffix = "P2";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtBillAmt.Text);

                // Lines are rebuilt from the grid on every call, so a save that is tried again
                // does not duplicate them.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    double Pcs = 0, Mtrs = 0, Rate = 0;
                    double.TryParse(Convert.ToString(dataGridView1["Pcs", i].Value), out Pcs);
                    double.TryParse(Convert.ToString(dataGridView1["Mtrs", i].Value), out Mtrs);
                    double.TryParse(Convert.ToString(dataGridView1["Rate", i].Value), out Rate);
                    // Rows with neither pieces nor metres are skipped, so challan lines the user
                    // left alone are not saved.
                    if (Pcs <= 0 && Mtrs <= 0)
                        continue;
                    JobworkTransaction ObjItem = new JobworkTransaction();
                    // SrNo is the out line's own SrNo, kept in the hidden column, and RefSrNo
                    // repeats it. Each in line therefore points back to the exact out line.
                    ObjItem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1["SrNo", i].Value);
                    ObjItem.RefSrNo__IT_RefSrNo = ObjItem.SrNo__IT_SrNo;
                    ObjItem.RefId__IT_refId = SelectedId;
                    ObjItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1["ItemId", i].Value);
                    ObjItem.RMItemId__IT_RMItemId = ObjItem.ItemId__IT_ItemId;
                    ObjItem.Extra4__IT_Extra4 = Convert.ToString(dataGridView1["Lot", i].Value);
                    ObjItem.Pcs__IT_Pcs = Pcs;
                    ObjItem.TotalPCS__IT_TotalPCS = Pcs;
                    // The pieces received, which the jobwork invoice made from this entry bills (JobworkDL.Read_Transaction_ItemForDirectToInvocie).
                    ObjItem.RcvdPcs__IT_RcvdPcs = Pcs;
                    // Stock is counted in pieces, while the metres go to both Mtrs and RMMtrs.
                    ObjItem.StockQty__IT_StockQty = Pcs;
                    ObjItem.Mtrs__IT_Mtrs = Mtrs;
                    ObjItem.RMMtrs__IT_RMMtrs = Mtrs;
                    ObjItem.Rate__IT_Rate = Rate;
                    // The amount is the value Calculate_Total last wrote into the cell, which is
                    // pieces times rate.
                    ObjItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1["Amount", i].Value);
                    ObjInvoice.InvoiceItemDetail.Add(ObjItem);
                    // While HasteId is still 0, the first saved line sets it. Skipped rows don't
                    // count. Example: if row 1 is blank and row 2 holds item 57, HasteId becomes
                    // 57.
                    if (ObjInvoice.HasteId__IM_HasteId == 0)
                        ObjInvoice.HasteId__IM_HasteId = (int)ObjItem.ItemId__IT_ItemId;
                }
                return ObjJobworkDL.SaveToJobInCutting(ObjInvoice);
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
            // Text that isn't a number is sent as 0.
            long.TryParse(txtInvNo.Text, out No);
            txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(No);
        }

        private void frmjobworkCutingInNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves on like Tab everywhere except in the grid, where Enter keeps its own
            // grid behaviour.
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
