/*
 * Records pieces that come back from a worker against one job-out slip and saves them as a job-in
 * record. A caller sets SaveFlag, and EditId for edits, then calls Fill_DirectData_FromJobworkOut
 * to start a new record or Fill_ControlsWithData to edit or view one. The first Activated event
 * rebuilds both grids and clears the controls, so anything filled before that first activation is
 * wiped. The user fills the entry boxes and presses Add: btnAdd_Click checks the pieces against
 * txtTotalPendingPcs, then SetAddItemNew or SetAddItemEdit writes a row to DataGridView2 and
 * Calculate_BillTotal refreshes its last row, which is always the totals row. Save runs
 * btnSave_Click, which validates, copies the form into ObjInvoice through Set_DataObject, calls
 * SaveToJobInP1 and may print through Direct_Print_AfterSave. State shared across these steps is
 * ObjInvoice, SelectedId, EditId, Flag, IntRow and the running pending figure in
 * txtTotalPendingPcs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM6_Voucher.Defination;
using ABM6_Voucher;
using ABM6_Account;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
namespace ABM_6.Forms.Process
{
    public partial class frmJobworkInNewForQuadalio : Form
    {
        /// <summary>
        /// Every catch block in the form builds this text as "Err ~ form ~ method() : message
        /// Source : source", then shows it in a message box and writes it to the exception log.
        /// Status lines after a save also pass through it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Index of the DataGridView2 row that Fill_Controls_From_GridView opened for edit.
        /// SetAddItemEdit writes to this index, so it points at the intended row only while no row
        /// has been inserted or deleted in between.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public string Originaldup;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// Flag "N" makes the next Add insert a row and "E" makes it overwrite row IntRow. SaveFlag
        /// picks the save path in btnSave_Click: "New" inserts, "Edit" updates, and "View" disables
        /// the entry area when a record is loaded.
        /// </summary>
        public string Flag = "N",SaveFlag = "New";

        bool blnGridChanged = false;
        /// <summary>
        /// Header id of the record being edited, or 0 for a new one. It is passed to the
        /// duplicate-number check and to the history read. The Edit path of btnSave_Click also
        /// copies the loaded header id into it.
        /// </summary>
        public long EditId = 0;

        public string MasterLogString = "",  TransactionLogString = "";
        /// <summary>
        /// Fill_ControlsWithData sets this from the loaded header, but
        /// Fill_DirectData_FromJobworkOut does not set it. For a new record it therefore keeps
        /// whatever the caller assigned, 0 by default, and Set_DataObject saves that value as the
        /// reference.
        /// </summary>
        public long SelectedId = 0;
        /// <summary>
        /// When ClearFlag is "T", the first activation disables the Save button, so the form can
        /// only be looked at.
        /// </summary>
        public string DirectFlag = "F", ClearFlag = "F";

        ABM6_Account.baseAccount ObjAccount = new baseAccount();

        /// <summary>
        /// The data layer behind every read and save in the form. It is built once, with the field,
        /// from the program's company object and globals.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// The header object that is saved. Fill_ControlsWithData replaces it with the loaded
        /// record, so an edit keeps that record's id. For a new record it stays the empty object
        /// created here, because Fill_DirectData_FromJobworkOut reads into a local of the same
        /// name.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();
        public frmJobworkInNewForQuadalio()
        {
            // Only creates and lays out the controls. No data is read until one of the fill
            // methods is called.
            InitializeComponent();
        }

        /// <summary>
        /// Loads a saved job-in record into the form for edit or view. Id is the job-in record's
        /// own key. SelectedId becomes the key of the job-out slip it refers to, and the
        /// pending-stock grid and the history tree are filled from that slip.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                List<Jobwork> LstInvoice = new List<Jobwork>();
                // The loaded header replaces the form's object. Its id therefore survives until
                // btnSave_Click builds the Edit WhereCondition from it.
                ObjInvoice = ObjJobworkDL.Read_JobworkInNew(Id);
                // The header's To field goes into txtInvSuffix, which is one of the four parts
                // btnSave_Click passes to the duplicate-number check.
                txtInvSuffix.Text = ObjInvoice.To__IM_To;
                // The id is turned into text and parsed as int. A customer id above int.MaxValue
                // throws here, and the catch reports the error with the form only partly filled.
                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjInvoice.CustName.ToString();
                // Only a new record gets a fresh entry date. Both paths stamp the modified date,
                // so loading always moves the modified time to now.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // A DateTimePicker rejects a value outside its MinDate..MaxDate range with an
                // exception, which the catch below reports.
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();

                // The four job-out fields come from the header's From, BaleNo, ChallanNo and
                // ChallanDate. Set_DataObject writes the same boxes back to those fields, so they
                // round-trip unchanged on an edit save.
                txtprefixji.Text = ObjInvoice.From__IM_From.ToString();
                txtInvNojo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtInvoiceNumJo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpjobworkOut.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstSupp.SelId = int.Parse(ObjInvoice.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = ObjInvoice.SuppName.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();

                // SelectedId is the link to the job-out slip. Set_DataObject writes it back to the
                // header and to every line, so it must be set before saving.
                SelectedId = ObjInvoice.RefId__IM_RefId;
                List<JobworkTransaction> LstTransaction = new List<JobworkTransaction>();
                // Reads this record's own lines for editing by the job-in Id. The slip's stock is
                // read further down by SelectedId instead.
                LstTransaction = ObjJobworkDL.Read_Transaction_ItemOrderForEdit(Id);
                // Running sums for the totals row. Rate is added up like the quantities, so the
                // totals row shows the sum of the line rates, not an average.
                double MRP = 0, Rate = 0, item_qty = 0,totalsubTotal=0,item_SortedQty=0,item_DamagedQty=0;
                double item_TQty = 0,  item_plain = 0, item_qty1 = 0;
                // This clears every row, including the empty totals row left by AddColumns. The
                // loop can then fill rows from index 0, and a fresh totals row is appended after
                // it.
                DataGridView2.Rows.Clear();

                for (int i = 0; i < LstTransaction.Count; i++)
                {
                    // With AllowUserToAddRows off, the appended row lands at index i, which the
                    // writes below rely on.
                    this.DataGridView2.Rows.Add();
                    // Column 0 gets the stored RefSrNo. Set_DataObject later saves this same cell
                    // as both the line's SrNo and its RefSrNo.
                    DataGridView2[0, i].Value = LstTransaction[i].RefSrNo__IT_RefSrNo.ToString();
                    // Column 1 holds the job-in id on loaded rows, but it holds the worker id on
                    // rows added through SetAddItemNew. Set_DataObject reads it as the line Id
                    // either way.
                    DataGridView2[1, i].Value = Id;
                    // "I" marks a real item row. Totals and blank rows have no "I" and are skipped
                    // by saving, numbering and duplicate checks.
                    DataGridView2[10, i].Value = "I";

                    // Column 23 holds the design's item id. SetAddItemNew compares it with the
                    // pick list's SelId to spot duplicates, and Set_DataObject saves it as ItemId.
                    DataGridView2[23, i].Value = LstTransaction[i].ItemId__IT_ItemId.ToString();
                    DataGridView2[24, i].Value = LstTransaction[i].ItemName.ToString();

                    // item_plain and item_qty1 are overwritten on every pass rather than summed.
                    // After the loop they hold the Pcs and Cut of the last line read.
                    item_plain = Convert.ToDouble(LstTransaction[i].Pcs__IT_Pcs.ToString());
                    item_qty1 = Convert.ToDouble(LstTransaction[i].Cut__IT_Cut.ToString());
                    // Loaded cells hold doubles, while SetAddItemNew stores strings.
                    // Calculate_BillTotal and Set_DataObject read every cell through ToString, so
                    // both kinds parse the same way.
                    DataGridView2[28, i].Value = Convert.ToDouble(LstTransaction[i].RcvdPcs__IT_RcvdPcs.ToString());
                    item_TQty = item_TQty + Convert.ToDouble(LstTransaction[i].RcvdPcs__IT_RcvdPcs.ToString());
                    DataGridView2[29, i].Value =Convert.ToDouble(LstTransaction[i].DamagedPCS__IT_DamagedPCS.ToString());
                    item_DamagedQty = item_DamagedQty + Convert.ToDouble(LstTransaction[i].DamagedPCS__IT_DamagedPCS.ToString());
                    DataGridView2[30, i].Value = Convert.ToDouble(LstTransaction[i].SortedPcs__IT_SortedPcs.ToString());
                    item_SortedQty = item_SortedQty + Convert.ToDouble(LstTransaction[i].SortedPcs__IT_SortedPcs.ToString());
                    // On load, column 32 is filled from the line's MRP field. SetAddItemNew fills
                    // the same column from the round-off box, and Set_DataObject saves it as PTS.
                    DataGridView2[32, i].Value = Convert.ToDouble(LstTransaction[i].MRP__IT_MRP.ToString());
                    MRP = MRP + Convert.ToDouble(LstTransaction[i].MRP__IT_MRP.ToString());
                    DataGridView2[33, i].Value = Convert.ToDouble(LstTransaction[i].TotalPCS__IT_TotalPCS.ToString());

                    item_qty = item_qty + Convert.ToDouble(LstTransaction[i].TotalPCS__IT_TotalPCS.ToString());
                    DataGridView2[34, i].Value = Convert.ToDouble(LstTransaction[i].Rate__IT_Rate.ToString());
                    Rate =Rate+ Convert.ToDouble(LstTransaction[i].Rate__IT_Rate.ToString());
                    DataGridView2[35, i].Value = Convert.ToDouble(LstTransaction[i].SubTotal__IT_SubTotal.ToString());
                    totalsubTotal = totalsubTotal + Convert.ToDouble(LstTransaction[i].SubTotal__IT_SubTotal.ToString());
                    // The enabled state depends only on SaveFlag, so setting it once per row gives
                    // the same result as setting it once. With no lines the container keeps its
                    // previous state.
                    if (SaveFlag == "View")
                    {
                        gbContainer.Enabled = false;
                    }
                    else
                    {
                        gbContainer.Enabled = true;
                    }
                }

                // Appends the totals row. It must stay last because every loop and index in the
                // form treats Rows.Count - 1 as the totals row.
                DataGridView2.Rows.Add();
                // J is the row count after the append, so J - 1 is the totals row.
                int J = DataGridView2.Rows.Count;
                DataGridView2[28, J - 1].Value = item_TQty.ToString();
                DataGridView2[29, J - 1].Value = item_DamagedQty.ToString();
                DataGridView2[30, J - 1].Value = item_SortedQty.ToString();
                DataGridView2[33, J - 1].Value = item_qty.ToString();
                DataGridView2[34, J - 1].Value = Rate.ToString();
                DataGridView2[35, J - 1].Value = totalsubTotal.ToString();
                // Pieces still open before this record = slip pieces minus pieces received
                // earlier. Example: Pcs 100 and Cut 40 give 60.
                txttotalPcs.Text = (item_plain - item_qty1).ToString();
                // txtMasterTotal keeps the slip's piece count from the last line read.
                // TotalRcvdPcs keeps the pieces already received before this record.
                txtMasterTotal.Text = item_plain.ToString();
                TotalRcvdPcs.Text = item_qty1.ToString();
                // The pending figure shown also subtracts this record's own lines. Example: 60
                // open minus 25 on this record leaves 35, which btnAdd_Click then checks new rows
                // against.
                double d = item_plain - item_qty1;
                // Only the open figure is rounded, before this record's pieces are taken away.
                // Example: 60.004 becomes 60.
                d = Math.Round(d, 2);
                txtTotalPendingPcs.Text = ((d) - item_qty).ToString();

                // The row added here is removed again by the Clear that follows, so only the rows
                // added in the loop and the totals row remain.
                dataGridView1.Rows.Add();
                List<Stockreference> LstTransaction3 = new List<Stockreference>();
                // Reads the slip's pending stock by the job-out key and by the job-out prefix.
                // That prefix is the header's From field, placed in txtprefixji a few lines above.
                LstTransaction3 = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonInNew(SelectedId, txtprefixji.Text.ToString());
                dataGridView1.Rows.Clear();
                // Rate3 adds up the metres in column 17, not rates. The sum goes into the stock
                // grid's totals row.
                double Rate3 = 0;
                dataGridView1.Rows.Clear();
                for (int i = 0; i < LstTransaction3.Count; i++)
                {
                    dataGridView1.Rows.Add();

                    // The stock rows are numbered 1, 2, 3… in column 0 in read order.
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = LstTransaction3[i].RefId__SR_RefId.ToString();
                    dataGridView1[2, i].Value = LstTransaction3[i].SrNo__SR_SRNo.ToString();
                    dataGridView1[3, i].Value = LstTransaction3[i].Type__SR_Type.ToString();
                    // InvNo is the only stock field checked for null. A null in any other field
                    // used here throws on ToString.
                    if (LstTransaction3[i].InvNo__SR_InvNo != null)
                    {
                        dataGridView1[4, i].Value = LstTransaction3[i].InvNo__SR_InvNo.ToString();
                    }
                    dataGridView1[5, i].Value = LstTransaction3[i].Date__SR_Date.ToShortDateString();

                    dataGridView1[6, i].Value = LstTransaction3[i].ItemId__SR_ItemId.ToString();
                    dataGridView1[7, i].Value = LstTransaction3[i].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[17, i].Value = LstTransaction3[i].Mtrs__SR_Mtrs.ToString();

                    Rate3 = Rate3 + LstTransaction3[i].Mtrs__SR_Mtrs;
                }
                dataGridView1.Rows.Add();
                // kj is the stock grid's own totals row, appended after the loop.
                int kj = dataGridView1.Rows.Count - 1;
                dataGridView1[17, kj].Value = Rate3.ToString();
                // The slip's Cut and Pcs are read from the first entry. If the list is empty this
                // throws, and the outer catch reports it after the grids are already half filled.
                dataGridView1[26, kj].Value = LstTransaction3[0].Cut.ToString();
                dataGridView1[28, kj].Value = LstTransaction3[0].Pcs.ToString();
                // Light blue marks the stock totals row, the same colour Calculate_BillTotal gives
                // the item totals row.
                this.dataGridView1.Rows[kj].DefaultCellStyle.BackColor = Color.LightBlue;
                // Recomputes the item totals row from the loaded lines. It writes the same sums as
                // the lines above, plus the column-32 sum that those lines leave out.
                Calculate_BillTotal();
                // blnGridChanged is cleared in AddColumns and set here once the grids hold data.
                // dataGridView1_CurrentCellChanged returns early while it is false.
                blnGridChanged = true;
                // The history tree is built last. It needs SelectedId, and EditId lets the data
                // layer tell this record apart from the earlier returns.
                Fill_AgainJobwork(SelectedId);
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the totals row, which is always the last row of DataGridView2. Every row
        /// above it is summed into the same column of that row.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                // The last row is the totals row, so the loop below stops one row short of it. If
                // the grid has no rows at all, rc is 0 and writing to row rc - 1 throws, which the
                // empty catch swallows.
                int rc = DataGridView2.Rows.Count;
                // TotalMRP adds up column 32, which holds round-off on rows added here and MRP on
                // loaded rows.
                double TotalMRP = 0;
                double TRcvdPcs = 0;
                double tdamage = 0;
                double tsortedPcs = 0;
                double ttotal_mtr = 0;
                // Rates are summed, not averaged. Example: rows at rate 10 and 12 show 22 in the
                // totals row.
                double trate = 0;
                double MasterAmt = 0;
                // Row rc - 1 is excluded, so the old totals are never added into the new ones.
                for (int i = 0; i < rc-1; i++)
                {
                    // Hidden rows are left out, so a row hidden during deletion no longer counts
                    // toward the totals.
                    if (DataGridView2.Rows[i].Visible == true)
                    {
                        // Empty or null cells count as zero. A cell holding text that is not a
                        // number throws, and the empty catch leaves the totals row as it was
                        // before.
                        if (DataGridView2[28, i].Value != null && DataGridView2[28, i].Value.ToString() != "")
                        {
                            TRcvdPcs = TRcvdPcs + double.Parse(DataGridView2[28, i].Value.ToString());
                        }
                        if (DataGridView2[29, i].Value != null && DataGridView2[29, i].Value.ToString() != "")
                        {
                            tdamage = tdamage + double.Parse(DataGridView2[29, i].Value.ToString());
                        }
                        if (DataGridView2[30, i].Value != null && DataGridView2[30, i].Value.ToString() != "")
                        {
                            tsortedPcs = tsortedPcs + double.Parse(DataGridView2[30, i].Value.ToString());
                        }
                        if (DataGridView2[35, i].Value != null && DataGridView2[35, i].Value.ToString() != "")
                        {
                            MasterAmt = MasterAmt + double.Parse(DataGridView2[35, i].Value.ToString());
                        }
                        if (DataGridView2[34, i].Value != null && DataGridView2[34, i].Value.ToString() != "")
                        {
                            trate = trate + double.Parse(DataGridView2[34, i].Value.ToString());
                        }
                        if (DataGridView2[32, i].Value != null && DataGridView2[32, i].Value.ToString() != "")
                        {
                            TotalMRP = TotalMRP + double.Parse(DataGridView2[32, i].Value.ToString());
                        }
                        if (DataGridView2[33, i].Value != null && DataGridView2[33, i].Value.ToString() != "")
                        {
                            ttotal_mtr = ttotal_mtr + double.Parse(DataGridView2[33, i].Value.ToString());
                        }
                    }
                }

                // Column 28 is received pieces, 29 damaged, 30 faint (sorted), 32 round-off, 33
                // total pieces of the row, 34 rate and 35 amount. These are the same indices that
                // SetAddItemNew writes.
                DataGridView2[28, rc - 1].Value = TRcvdPcs.ToString();
                DataGridView2[29, rc - 1].Value = tdamage.ToString();
                DataGridView2[30, rc - 1].Value = tsortedPcs.ToString();
                DataGridView2[33, rc - 1].Value = ttotal_mtr.ToString();
                DataGridView2[32, rc - 1].Value = TotalMRP.ToString();
                DataGridView2[34, rc - 1].Value = trate.ToString();
                DataGridView2[35, rc - 1].Value = MasterAmt.ToString();
                
                // The totals row is recoloured on each call, because rows inserted above it can
                // shift which row carries the colour.
                DataGridView2.Rows[rc - 1].DefaultCellStyle.BackColor = Color.LightBlue;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the form into ObjInvoice ready for SaveToJobInP1. The item list is rebuilt from
        /// the grid, so every save writes the full current set of lines.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Writes start and end markers to the program log around the copy.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The user and year come from the running program, not from the loaded record, so
                // an edit save stamps the current user.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // Entry date is set only on new records. An edited record keeps the entry date it
                // was loaded with.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // The worker picked in alstWorker is saved as the header's customer, and alstSupp
                // is saved as the supplier.
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                // txtPrefix was set by cmbsales_SelectedIndexChanged from the chosen account, so
                // the saved prefix follows the account selection.
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty number. btnSave_Click checks txtInvNo for empty
                // text before calling this method.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.RefId__IM_RefId = SelectedId;
                // This is the display text that GetInvoiceNumber built from txtInvNo, saved next
                // to the numeric InvNo.
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                ObjInvoice.From__IM_From = txtprefixji.Text.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtInvNojo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtInvoiceNumJo.Text.ToString();

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpjobworkOut.Value.Date;
                // The suffix box is saved as the header's To field, and Fill_ControlsWithData
                // reads it back from there.
                ObjInvoice.To__IM_To = txtInvSuffix.Text;

                // Throws if no account is selected in cmbsales. fill_comboSales normally selects
                // the default account.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // The detail list is emptied from the end backwards, so removals never shift an
                // index that is still to be visited.
                int ItemCount = ObjInvoice.InvoiceItemDetail.Count;
                if (ItemCount > 0)
                {
                    for (int i = ItemCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                // InvQty starts at 0 and collects line pieces below. btnSave_Click refuses to save
                // while it stays 0.
                ObjInvoice.InvQty = 0;
                TransactionLogString = "frmJobworkInNewForQuadalio ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // The totals row is excluded by the loop bound, and only rows marked "I" become
                // lines.
                for (int i = 0; i < DataGridView2.Rows.Count - 1; i++)
                {
                    // Column 10 is read without a null check, so a row whose column 10 is empty
                    // throws. The catch then leaves the detail list partly rebuilt.
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        JobworkTransaction ObjItemTransaction = new JobworkTransaction();
                        // The serial in column 0 must be an integer. Fill_SequenceNo and
                        // SetAddItemNew write whole numbers there.
                        ObjItemTransaction.SrNo__IT_SrNo = Convert.ToInt32(DataGridView2[0, i].Value.ToString());
                        ObjItemTransaction.Id__IT_Id = Convert.ToInt64(DataGridView2[1, i].Value.ToString());
                        // Column 23 must hold a whole-number id, which both fill paths write.
                        ObjItemTransaction.ItemId__IT_ItemId = Convert.ToInt64(DataGridView2[23, i].Value.ToString());
                        // Every line gets the slip total from txtMasterTotal, not a per-line
                        // figure.
                        ObjItemTransaction.Pcs__IT_Pcs = Convert.ToDouble(txtMasterTotal.Text.ToString());

                        // Each optional cell is skipped when blank, so that property keeps its
                        // default value on the line.
                        if (DataGridView2[28, i].Value != null && DataGridView2[28, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(DataGridView2[28, i].Value.ToString());
                            ObjItemTransaction.StockQty__IT_StockQty = Convert.ToDouble(DataGridView2[28, i].Value.ToString());
                        }
                        if (DataGridView2[29, i].Value != null && DataGridView2[29, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(DataGridView2[29, i].Value.ToString());
                        }
                        if (DataGridView2[30, i].Value != null && DataGridView2[30, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.SortedPcs__IT_SortedPcs = Convert.ToDouble(DataGridView2[30, i].Value.ToString());
                        }

                        if (DataGridView2[32, i].Value != null && DataGridView2[32, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.PTS__IT_PTS = Convert.ToDouble(DataGridView2[32, i].Value.ToString());
                        }
                        if (DataGridView2[34, i].Value != null && DataGridView2[34, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.Rate__IT_Rate = Convert.ToDouble(DataGridView2[34, i].Value.ToString());
                        }
                        if (DataGridView2[35, i].Value != null && DataGridView2[35, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(DataGridView2[35, i].Value.ToString());
                        }
                        // The skip test here is the text "0" rather than empty. A zero line adds
                        // nothing to InvQty and leaves TotalPCS at its default.
                        if (DataGridView2[33, i].Value != null && DataGridView2[33, i].Value.ToString() != "0")
                        {
                            ObjItemTransaction.TotalPCS__IT_TotalPCS = Convert.ToDouble(DataGridView2[33, i].Value.ToString());
                            // The line's pieces are added to InvQty, which is reset before the loop.
                            ObjInvoice.InvQty = ObjInvoice.InvQty + ObjItemTransaction.TotalPCS__IT_TotalPCS;
                        }
                        ObjItemTransaction.RefId__IT_refId = SelectedId;
                        // RefSrNo repeats the serial from column 0, so after Fill_SequenceNo
                        // renumbers rows, both numbers follow the new order.
                        ObjItemTransaction.RefSrNo__IT_RefSrNo = Convert.ToInt32(DataGridView2[0, i].Value.ToString());
                        // Lines are added in grid order, top to bottom, which is the order the
                        // data layer receives them.
                        ObjInvoice.InvoiceItemDetail.Add(ObjItemTransaction);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                // When the copy fails partway, the catch reports it and returns normally.
                // btnSave_Click then goes on to its item and quantity checks with whatever was
                // built.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts the item lines of a record into dataGridView1 starting at row 1, leaving row 0
        /// in place. Index i + 1 assumes at least one row already exists.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                // Reads the record's lines by Id, including its raw-material fields.
                List<JobworkTransaction> LstTransaction = new List<JobworkTransaction>();
                LstTransaction = ObjJobworkDL.Read_Transaction_Item(Id);
                for (int i = 0; i < LstTransaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    // In this fill, columns 2 and 3 hold the raw-material id and name. The stock
                    // fills put the serial and type in those columns.
                    dataGridView1[2, i + 1].Value = LstTransaction[i].RMItemId__IT_RMItemId.ToString();
                    dataGridView1[3, i + 1].Value = LstTransaction[i].RMName.ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = LstTransaction[i].RMPcs__IT_RMPcs;
                    dataGridView1[7, i + 1].Value = LstTransaction[i].RMMtrs__IT_RMMtrs;
                    dataGridView1[8, i + 1].Value = LstTransaction[i].RMExtra1__IT_RMExtra1;

                    dataGridView1[24, i + 1].Value = LstTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[25, i + 1].Value = LstTransaction[i].ItemName.ToString();

                    dataGridView1[26, i + 1].Value = Convert.ToDouble(LstTransaction[i].Cut__IT_Cut.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(LstTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(LstTransaction[i].Mtrs__IT_Mtrs.ToString());
                    // Column 31 gets "P", the same marker SetAddItemNew writes into
                    // DataGridView2's column 31.
                    dataGridView1[31, i + 1].Value = "P";

                    dataGridView1[32, i + 1].Value = LstTransaction[i].PTS__IT_PTS.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(LstTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[34, i + 1].Value = LstTransaction[i].Rate__IT_Rate.ToString();
                    // Amounts and rates are stored as text here, while the piece columns are
                    // stored as doubles.
                    dataGridView1[35, i + 1].Value = LstTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the preview setting from the JobworkOutNew section. A value other than "T" or "F",
        /// including the empty default, leaves the checkbox as it is.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The section read here is JobworkOutNew. Activated reads the same key from the
                // JobworkInNew section with a default of "T".
                string Yesno = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "");
                if (Yesno == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Yesno == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the accounts for the configured process account and selects the one whose id
        /// matches it. Choosing it raises cmbsales_SelectedIndexChanged, which fills the prefix and
        /// the next number.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                // Clearing the list drops the selection, so the prefix and number are set again
                // only when a matching account is selected below.
                cmbsales.Items.Clear();
                string strDefParty = "0";
                // The configured process account id is both the filter passed to ReadAccountAll
                // and the id that is preselected.
                strDefParty = Program.oGlobal.Process1InAcc.ToString();
                List<ABM6_Account.Account> lstParty = new List<ABM6_Account.Account>();
                    lstParty = Program.ObjAccountDL.ReadAccountAll(strDefParty);
                if (lstParty.Count > 0)
                {
                    for (int i = 0; i < lstParty.Count; i++)
                    {
                        // Each entry shows the account name and carries the account id as its
                        // value. cmbsales_SelectedIndexChanged and Set_DataObject parse that
                        // value.
                        cmbsales.Items.Add(new AmisysItem(lstParty[i].Name__AM_AccName.ToString(), lstParty[i].Id__AM_AccId));
                        if (lstParty[i].Id__AM_AccId.ToString() == strDefParty.ToString())
                        {
                            // On a drop-down list, setting Text selects the item with that display
                            // text. If two accounts share a name, the first one found is selected.
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds both grids from the saved column layouts and leaves DataGridView2 with one
        /// empty row, which then serves as its totals row. blnGridChanged is cleared so grid events
        /// ignore the rebuild.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Both grids lose their rows and columns before the saved layouts are applied, so
                // no earlier column set remains.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // DataGridView2 takes the JobworkInNew layout and dataGridView1 takes the
                // JobworkInPendingNew layout. Every column index in the form refers to these
                // layouts.
                Weldano.AmiGridView.SetGridViewList("JobworkInNew", ref DataGridView2);
                Weldano.AmiGridView.SetGridViewList("JobworkInPendingNew", ref dataGridView1);

                // The stock grid also disallows user-added rows, so its last row stays the totals
                // row the fill methods append.
                dataGridView1.AllowUserToAddRows = false;
                // User-added rows are turned off so that the last row is always the totals row the
                // code writes.
                DataGridView2.AllowUserToAddRows = false;
                DataGridView2.Rows.Add();
                // Full-row selection makes a double-click or a delete act on the whole current
                // row, which Fill_Controls_From_GridView and the delete handlers read.
                DataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the controls and restores the "P1" suffix that is used in the duplicate-number
        /// check.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Clears the form controls in one pass. The suffix and account lines below run
                // after it, so the values they set are not cleared.
                Weldano.AmiTheme.ClearFormControls(this);
                // The worker pick list is cleared on its own, after the general clear.
                alstWorker.Clear();
                txtSuffix.Text = "P1";
                // Refilling the accounts reselects the default one, which runs
                // cmbsales_SelectedIndexChanged and fetches a fresh prefix and next number.
                fill_comboSales();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks before a line is deleted. On Yes, the row's total pieces go back into the pending
        /// figure. Example: 35 pending plus a 10-piece row gives 45. On No, the delete is cancelled
        /// and the row stays visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // The new row created here is replaced at once by the current row on the
                        // next line.
                        DataGridViewRow Curr_Row = new DataGridViewRow();
                        // The grid's current row is read, not e.Row. The two match when the user
                        // deletes the selected row in full-row mode.
                        Curr_Row = DataGridView2.CurrentRow;
                        int intRow = Curr_Row.Index;
                        // Column 33 is the row's total of received, damaged, faint and round-off
                        // pieces.
                        double PendingPcs = Convert.ToDouble(DataGridView2[33, intRow].Value.ToString());
                        // The pending box must hold a number. If it does not, the catch reports
                        // the error and the delete goes ahead, because e.Cancel is still false.
                        double Total = Convert.ToDouble(txtTotalPendingPcs.Text.ToString());
                        txtTotalPendingPcs.Text = ((Total+PendingPcs)).ToString();
                    
                        break;

                    case System.Windows.Forms.DialogResult.No:
                        // Cancelling keeps the row in the grid, and the pending figure is left as
                        // it was.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers the item rows 1, 2, 3… after a delete. The totals row is skipped. Rows without
        /// "I" keep their number but still take up a position in the count.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Count stops before the totals row.
                long Count = DataGridView2.Rows.Count - 1;
                for (int i = 0; i < Count; i++)
                {
                    // Rows without "I" keep their old number. Example: "I", blank, "I" become 1,
                    // unchanged, 3.
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        DataGridView2[0, i].Value = (i + 1);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a "Flag,Perc,Rate,Description,Symbol" string, as built by SetChargesPerc, back
        /// into the charge row. Each field ends at the next comma, so a description containing a
        /// comma shifts the symbol. A string with fewer than four commas makes Substring throw.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string ReversString = "";
                ReversString = strPerc;
                // Example: "P,5,12.5,Freight,%" gives flag "P", and the rest becomes
                // "5,12.5,Freight,%".
                string strFlag = ReversString.Substring(0, ReversString.IndexOf(','));
                // The length argument is what is left after removing the field and its comma.
                // Example: 18 − 1 − 1 = 16 characters, "5,12.5,Freight,%".
                ReversString = ReversString.Substring(ReversString.IndexOf(',') + 1, ReversString.Length - strFlag.Length - 1);

                string strTempValue = ReversString.Substring(0, ReversString.IndexOf(','));
                ReversString = ReversString.Substring(ReversString.IndexOf(',') + 1, ReversString.Length - strTempValue.Length - 1);
                // Only the percent is turned into a number, and text that is not a number throws.
                // The rate and description stay text.
                double dblPerc = Convert.ToDouble(strTempValue);

                string strRate = ReversString.Substring(0, ReversString.IndexOf(','));
                ReversString = ReversString.Substring(ReversString.IndexOf(',') + 1, ReversString.Length - strRate.Length - 1);

                string strSymbol;

                string strDescription = ReversString.Substring(0, ReversString.IndexOf(','));
                ReversString = ReversString.Substring(ReversString.IndexOf(',') + 1, ReversString.Length - strDescription.Length - 1);
                // Everything after the fourth comma becomes the symbol. Example: "%" in the sample
                // string.
                strSymbol = ReversString;


                // The parts go to the charge row's cells: flag in 31, percent in 5, rate in 34 and
                // description in 2.
                dataGridView1[31, intRow].Value = strFlag;
                dataGridView1[5, intRow].Value = dblPerc.ToString();
                dataGridView1[34, intRow].Value = strRate;
                dataGridView1[2, intRow].Value = strDescription;

                // "#" means the rate has no suffix. Any other symbol is written back after the
                // rate. Example: rate 12.5 with "%" shows as "12.5%".
                if (strSymbol == "#")
                {
                    // With "#" the rate cell keeps the plain rate written at the line above.
                    dataGridView1[34, intRow].Value = strRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strRate + strSymbol;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the header's charge and tax fields into the bottom 33 rows of dataGridView1.
        /// Counting up from the last row: bill amount, round-off, TotalAmt06, Charges15…11,
        /// TotalAmt05, Tax10…06, TotalAmt04, Charges10…06, TotalAmt03, Tax05…01, TotalAmt02,
        /// Charges05…01, TotalAmt01. The grid needs at least 33 rows or the indices go negative.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                {

                    // Each offset is measured from the current row count. Adding or removing rows
                    // below the charges block moves every one of these targets.
                    dataGridView1[35, dataGridView1.Rows.Count - 33].Value =
                        ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                    dataGridView1[3, dataGridView1.Rows.Count - 32].Value =
                        ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                    // Each charge row gets its description in column 3, its packed settings
                    // unpacked by ReversSetChargesPerc and its amount in column 35. The unpacked
                    // description also lands in column 2.
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 32].Value =
                        ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 31].Value =
                        ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 31].Value =
                        ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 30].Value =
                        ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 30].Value =
                        ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 29].Value =
                        ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 29].Value =
                        ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 28].Value =
                        ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 28].Value =
                        ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                    // Subtotal rows get only an amount in column 35. They have no description or
                    // settings.
                    dataGridView1[35, dataGridView1.Rows.Count - 27].Value =
                        ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 26].Value =
                        ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 26].Value =
                        ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 25].Value =
                        ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 25].Value =
                        ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 24].Value =
                        ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 24].Value =
                        ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 23].Value =
                        ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 23].Value =
                        ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 22].Value =
                        ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 22].Value =
                        ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                    dataGridView1[35, dataGridView1.Rows.Count - 21].Value =
                        ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 20].Value =
                        ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 20].Value =
                        ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 19].Value =
                        ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 19].Value =
                        ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 18].Value =
                        ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 18].Value =
                        ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 17].Value =
                        ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 17].Value =
                        ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 16].Value =
                        ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 16].Value =
                        ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                    dataGridView1[35, dataGridView1.Rows.Count - 15].Value =
                        ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value =
                       ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 14].Value =
                        ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value =
                       ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 13].Value =
                        ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 12].Value =
                       ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 12].Value =
                        ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 11].Value =
                       ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 11].Value =
                        ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 10].Value =
                       ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 10].Value =
                        ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                    dataGridView1[35, dataGridView1.Rows.Count - 9].Value =
                        ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 8].Value =
                      ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 8].Value =
                        ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 7].Value =
                      ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 7].Value =
                        ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 6].Value =
                        ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 6].Value =
                        ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 5].Value =
                        ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 5].Value =
                        ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                    dataGridView1[3, dataGridView1.Rows.Count - 4].Value =
                        ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                    dataGridView1[35, dataGridView1.Rows.Count - 4].Value =
                        ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                    dataGridView1[35, dataGridView1.Rows.Count - 3].Value =
                        ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                    // The round-off amount goes into the second-to-last row.
                    dataGridView1[35, dataGridView1.Rows.Count - 2].Value =
                        ObjInvoice.RoundOff__IM_RndOff.ToString();

                    // The bill amount goes into the last row of dataGridView1, the one the stock
                    // fills use as their totals row.
                    dataGridView1[35, dataGridView1.Rows.Count - 1].Value =
                        ObjInvoice.BillAmt__IM_BillAmt.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The reverse of FillSetChargesAndTotal: it reads the same 33 bottom rows back into the
        /// header using the same offsets. Only some amount cells have a null guard. A null in an
        /// unguarded cell throws, and the catch stops the copy partway through.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 =
                        Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                ObjInvoice.Charges01Desc__IM_Charges01Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The charge row is packed back into the "Flag,Perc,Rate,Description,Symbol" text
                // by SetChargesPerc.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt =
                        Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt =
                        Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt =
                        Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt =
                        Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // This cell has no null guard, so a null here ends the copy with TotalAmt02 and
                // every later field left unchanged.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt =
                        Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt =
                        Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt =
                        Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc =
                    dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                ObjInvoice.tax06Desc__IM_Tax06Desc =
                   dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc =
                   dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc =
                   dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc =
                   dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc =
                   dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                ObjInvoice.TotalAmt05__IM_TotalAmt05 =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc =
                  dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc =
                   dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc =
                   dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc =
                   dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc =
                   dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                ObjInvoice.TotalAmt06__IM_TotalAmt06 =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                ObjInvoice.RoundOff__IM_RndOff =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                // The bill amount is read from the last row, the same row FillSetChargesAndTotal
                // writes.
                ObjInvoice.BillAmt__IM_BillAmt =
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs a charge row into "Flag,Perc,Rate,Description,Symbol" for storage. Example: perc
        /// 5, rate cell "12.5%", text "Freight" and flag "P" give "P,5,12.5,Freight,%".
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            try
            {
                // The flag in column 31 is read without a null check, so a charge row with no flag
                // throws. The catch then returns "".
                string Flag = dataGridView1[31, intRow].Value.ToString();

                double strRate;
                string str;

                double Netrate;


                // A blank percent counts as 0.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    strRate = 0;
                }
                else
                {
                    strRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                // A null rate cell becomes empty text, which takes the last branch below and packs
                // rate 0 with symbol "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    str = "";
                    Netrate = 0;
                }
                else
                {
                    str = dataGridView1[34, intRow].Value.ToString();
                }
                string strsymbol;
                // The description is read from column 2, the same column ReversSetChargesPerc
                // writes.
                string strText = dataGridView1[2, intRow].Value.ToString();
                // The symbol starts as a space, and every branch below replaces it.
                strsymbol = " ";
                Netrate = 0;
                // A final *, x, X, % or = is treated as the symbol and stripped before the number
                // is parsed. Any other ending means the whole text is the rate and the symbol is
                // "#".
                if (str.Length > 1)
                {
                    // Example: "12.5%" has last character "%", so the symbol is "%" and "12.5" is
                    // parsed.
                    string strn = str.Substring(str.Length - 1, 1);
                    if (strn == "*" || strn == "x" || strn == "X" || strn == "%" || strn == "=")
                    {
                        strsymbol = strn;
                        Netrate = double.Parse(str.Substring(0, str.Length - 1));
                    }
                    else
                    {
                        strsymbol = "#";
                        Netrate = double.Parse(str.ToString());
                    }
                }
                else if (str.Length == 1)
                {
                    // A one-character rate must be a digit. Example: "%" alone fails to parse, and
                    // the method returns "".
                    Netrate = double.Parse(str);
                    strsymbol = "#";
                }
                else
                {
                    Netrate = 0;
                    strsymbol = "#";
                }


                // Numbers are turned into text with the current culture. ReversSetChargesPerc
                // splits on commas, so a decimal comma in that culture would break the fields.
                string strStr = Flag + "," + strRate + "," + Netrate + "," + strText + "," + strsymbol;
                return strStr;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure an empty string is returned. Passing it to ReversSetChargesPerc fails
                // at its first Substring.
                return "";
            }
        }

        /// <summary>
        /// Lists the item groups and selects the second entry, index 1. With only one group,
        /// Items[1] throws. The group id read from the settings file is not used to choose the
        /// entry.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> LstItemGrp = new List<ItemGroup>();
                // Reads every item group for the group combo.
                LstItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbgrp.Items.Clear();
                string strgrpid = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "ItemGroupId", "10100002");
                if (LstItemGrp.Count > 0)
                {
                    for (int i = 0; i < LstItemGrp.Count; i++)
                    {
                        // Each entry shows the group name and carries the group id. SetAddItemNew
                        // and alstItem_ShowList read that id.
                        cmbgrp.Items.Add(new AmisysItem(LstItemGrp[i].Name__IM_ItemName.ToString(), LstItemGrp[i].Id__IM_ItemId));
                    }
                    // Setting Text on the drop-down list selects the second group by its display
                    // text.
                    cmbgrp.Text = cmbgrp.Items[1].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmJobworkInNewForQuadalio_Load(object sender, EventArgs e)
        {
            try
            {
                // Load applies the theme and user rights. The first Activated event applies them
                // again before the grids are built.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                // The user's rights are applied to this form's controls.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Starts a new job-in from a job-out slip. Id is the job-out record. Header fields are
        /// copied into the job-out fields, and the slip's pending stock is listed with a totals row
        /// at the end.
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(long Id)
        {
            try
            {
               // The stock grid is made read-only, so the pending stock can be looked at but not
               // edited.
               dataGridView1.ReadOnly=true;
                List<Jobwork> LstInvoice = new List<Jobwork>();
                // This local ObjInvoice hides the form field. The record read here is used only
                // for display and does not become the object that is later saved.
                Jobwork ObjInvoice = new Jobwork();
                // Id is the job-out slip, read with the same reader Fill_ControlsWithData uses for
                // job-in records.
                ObjInvoice = ObjJobworkDL.Read_JobworkInNew(Id);
                
                // The slip's worker and supplier are carried over, so a new job-in starts with the
                // same parties.
                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjInvoice.CustName.ToString();
                // The slip's own date and number parts fill the job-out boxes. The job-in number
                // boxes keep what Clear_Controls and cmbsales set.
                dtpjobworkOut.Value = ObjInvoice.Date__IM_Date;
                txtsuffixJo.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNumJo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNojo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtprefixji.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                alstSupp.SelId = int.Parse(ObjInvoice.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = ObjInvoice.SuppName.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                List<Stockreference> LstTransaction = new List<Stockreference>();
                // The stock is read by the slip id and by the slip's prefix, which was just placed
                // in txtprefixji.
                LstTransaction = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonInNew(Id, txtprefixji.Text.ToString());
                double Rate = 0;
                for (int i = 0; i < LstTransaction.Count; i++)
                {
                    // Rows are appended without clearing first. The grid is empty only because
                    // AddColumns cleared it on the first activation.
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = LstTransaction[i].RefId__SR_RefId.ToString();
                    dataGridView1[2, i].Value = LstTransaction[i].SrNo__SR_SRNo.ToString();
                    dataGridView1[3, i].Value = LstTransaction[i].Type__SR_Type.ToString();
                    if (LstTransaction[i].InvNo__SR_InvNo != null)
                    {
                        dataGridView1[4, i].Value = LstTransaction[i].InvNo__SR_InvNo.ToString();
                    }
                    dataGridView1[5, i].Value = LstTransaction[i].Date__SR_Date.ToShortDateString();

                    dataGridView1[6, i].Value = LstTransaction[i].ItemId__SR_ItemId.ToString();
                    dataGridView1[7, i].Value = LstTransaction[i].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";

                    dataGridView1[17, i].Value = LstTransaction[i].Mtrs__SR_Mtrs.ToString();

                    // Rate sums metres, as in Fill_ControlsWithData.
                    Rate = Rate + LstTransaction[i].Mtrs__SR_Mtrs;
                    
                }
                dataGridView1.Rows.Add();
                int kj = dataGridView1.Rows.Count-1;
                // The metre total sits in the stock totals row under column 17.
                dataGridView1[17, kj].Value = Rate.ToString();
                // Pending pieces = slip pieces minus pieces already received. Example: Pcs 100 and
                // RcvdMtrs 40 give 60. With no stock rows the pending box stays empty, and
                // btnAdd_Click then fails converting it.
                if (LstTransaction.Count > 0)
                {
                    // A zero cut leaves the cell blank instead of showing 0.
                    if (LstTransaction[0].Cut != 0)
                    {
                        dataGridView1[26, kj].Value = LstTransaction[0].Cut.ToString();
                    }
                    dataGridView1[28, kj].Value = LstTransaction[0].Pcs.ToString();
                    // txttotalPcs keeps the open figure. Fill_Controls_From_GridView later
                    // computes the pending figure for an edit from it.
                    txttotalPcs.Text = (LstTransaction[0].Pcs - (LstTransaction[0].RcvdMtrs)).ToString();
                    txtMasterTotal.Text = LstTransaction[0].Pcs.ToString();
                    TotalRcvdPcs.Text = LstTransaction[0].RcvdMtrs.ToString();
                    // For a new record the pending figure starts equal to the open figure, because
                    // no lines exist yet.
                    txtTotalPendingPcs.Text = (LstTransaction[0].Pcs - (LstTransaction[0].RcvdMtrs)).ToString();
                }
                this.dataGridView1.Rows[kj].DefaultCellStyle.BackColor = Color.LightBlue;
                blnGridChanged = true;
                // The history tree is filled with EditId, which is 0 for a new record, so every
                // earlier return on the slip is listed.
                Fill_AgainJobwork(Id);
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Fill_Again Process2
        /// <summary>
        /// Builds the history tree columns. Column order matters because Fill_AgainJobwork reads by
        /// index: 0 bill no, 1 id, 2 level, 3 date, 4 item, 5 pieces, 6 damage, 7 faint, 8 rate and
        /// 9 subtotal. Columns 1 and 2 are hidden.
        /// </summary>
        public void AddColumnTreeGrid()
        {
            try
            {

                // The first column is the tree column, which draws the expand and collapse marks
                // for parent rows.
                AdvancedDataGridView.TreeGridColumn oBillNoCol = new AdvancedDataGridView.TreeGridColumn();

                oBillNoCol.Name = "Bill No"; oBillNoCol.HeaderText = oBillNoCol.Name;
                treeGridView1.Columns.Add(oBillNoCol);

                DataGridViewTextBoxColumn oBillQty = new DataGridViewTextBoxColumn();
                oBillQty.Name = "Id";
                oBillQty.HeaderText = "Id";
                treeGridView1.Columns.Add(oBillQty);

                DataGridViewTextBoxColumn oBillQtyu = new DataGridViewTextBoxColumn();
                oBillQtyu.Name = "Level";
                oBillQtyu.HeaderText = "Level";
                treeGridView1.Columns.Add(oBillQtyu);

                DataGridViewTextBoxColumn oBillQty1 = new DataGridViewTextBoxColumn();
                oBillQty1.Name = "Date";
                oBillQty1.HeaderText = "Date";
                treeGridView1.Columns.Add(oBillQty1);
                DataGridViewTextBoxColumn oBillQty2 = new DataGridViewTextBoxColumn();
                oBillQty2.Name = "Item";
                oBillQty2.HeaderText = "Item";
                treeGridView1.Columns.Add(oBillQty2);

                DataGridViewTextBoxColumn oBillQty3 = new DataGridViewTextBoxColumn();
                oBillQty3.Name = "PCS";
                oBillQty3.HeaderText = "PCS";
                this.treeGridView1.Columns.Add(oBillQty3);
                 
                DataGridViewTextBoxColumn oBillQty32 = new DataGridViewTextBoxColumn();
                oBillQty32.Name = "Damage";
                oBillQty32.HeaderText = "Damage";
                this.treeGridView1.Columns.Add(oBillQty32);

                DataGridViewTextBoxColumn oBillQty33 = new DataGridViewTextBoxColumn();
                oBillQty33.Name = "Faint";
                oBillQty33.HeaderText = "Faint";
                this.treeGridView1.Columns.Add(oBillQty33);

                DataGridViewTextBoxColumn oBillQty6 = new DataGridViewTextBoxColumn();
                oBillQty6.Name = "Rate";
                oBillQty6.HeaderText = "Rate";
                this.treeGridView1.Columns.Add(oBillQty6);


                DataGridViewTextBoxColumn oBillQty7 = new DataGridViewTextBoxColumn();
                oBillQty7.Name = "SubTotal";
                oBillQty7.HeaderText = "SubTotal";
                this.treeGridView1.Columns.Add(oBillQty7);

                // The id and level columns are hidden but still hold values. Fill_AgainJobwork
                // reads the level from column 2.
                this.treeGridView1.Columns[1].Visible = false;
                this.treeGridView1.Columns[2].Visible = false;
                
                // Column 9 gets no width here, so it keeps the default width of 100.
                this.treeGridView1.Columns[0].Width = 80;
                this.treeGridView1.Columns[3].Width = 70;
                this.treeGridView1.Columns[4].Width = 100;
                this.treeGridView1.Columns[5].Width = 50;
                this.treeGridView1.Columns[6].Width = 50;
                this.treeGridView1.Columns[7].Width = 50;
                this.treeGridView1.Columns[8].Width = 50;
                this.treeGridView1.ColumnHeadersHeight = 20;

                this.treeGridView1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; 
                this.treeGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.treeGridView1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.treeGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                this.treeGridView1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.treeGridView1.DefaultCellStyle.Font = new Font("Calibri", 7.0f, FontStyle.Regular);
                this.treeGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Calibri", 7.0f, FontStyle.Bold);
                // Starts from the last column index, and the search below moves down from there.
                int LastVisibleColumn = this.treeGridView1.Columns.Count - 1;
                int TotalWidth = 0;
                // Sums the widths of the visible columns. Example: 80 + 70 + 100 + 4 × 50 + 100 =
                // 550.
                for (int p = 0; p < this.treeGridView1.Columns.Count; p++)
                {
                    if (this.treeGridView1.Columns[p].Visible)
                        TotalWidth += this.treeGridView1.Columns[p].Width;
                }
                // If the visible columns are narrower than the grid, the last visible column is
                // set to fill the spare width. Column 0 is never chosen because the loop stops
                // above index 0.
                if (this.treeGridView1.Width > TotalWidth)
                {
                    // At the designer width of 502, the 550 above is wider than the grid, so no
                    // column is set to fill.
                    for (int t = LastVisibleColumn; t > 0; t--)
                    {
                        if (this.treeGridView1.Columns[t].Visible)
                        {
                            LastVisibleColumn = t;
                            this.treeGridView1.Columns[t].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lists earlier returns against the same job-out slip as a tree: one parent per return and
        /// its lines beneath it, then a totals node. The columns are added here on every call, so
        /// each fill adds another set of ten.
        /// </summary>
        public void Fill_AgainJobwork(long Id)
        {
            try
            {
                List<Jobwork> Bill = new List<Jobwork>();

                AddColumnTreeGrid();
 
                // The history is read by slip id, and EditId is passed along with it.
                Bill = ObjJobworkDL.Read_JobworkAgainJonIn(Id,EditId);
                // Only the rows are cleared. The columns added just above stay in place.
                treeGridView1.Rows.Clear();
                // LastInv starts at 0, so a first row whose id is 0 would not start a parent.
                long LastInv = 0;

                for (int i = 0; i < Bill.Count; i++)
                {

                    // A new parent is started only when the id changes from the row before. This
                    // assumes the data layer returns rows grouped by id, so non-adjacent rows with
                    // the same id would make a second parent.
                    if (!(LastInv == Bill[i].Id__IM_Id))
                    {
                        LastInv = Bill[i].Id__IM_Id;
                        AdvancedDataGridView.TreeGridNode Node = new AdvancedDataGridView.TreeGridNode();
                        // The parent is added at the top level, and its row index is used to write
                        // the cells below.
                        Node = treeGridView1.Nodes.Add();
                        int RowNumber = Node.RowIndex;
                        // The parent row shows the return's display number, its id, level 0 and
                        // its date.
                        Node.DataGridView[0, RowNumber].Value = Bill[i].InvoiceNumber__IM_InvoiceNo;
                        Node.DataGridView[1, RowNumber].Value = Bill[i].Id__IM_Id;
                        // Parents get level 0 and children get level 1. Only level-1 rows are
                        // summed below, so parent rows never count twice.
                        Node.DataGridView[2, RowNumber].Value = 0;
                        Node.DataGridView[3, RowNumber].Value = Bill[i].Date__IM_Date.ToShortDateString();
                        // Parent rows get their own background colour, and child rows get another
                        // one in SubGroup_FillTreeGV.
                        treeGridView1.Rows[RowNumber].DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#CADFF4");
                        // LastInv is passed as the Amount argument, and the child rows are matched
                        // on it.
                        SubGroup_FillTreeGV(Bill, Node, i, System.DateTime.Now, Flag, LastInv);
                    }
                }


                // Fcount is the last row index, so the loop below visits every row in the tree.
                int Fcount = treeGridView1.Rows.Count - 1;
                double total_qty = 0;
                double total_recvdpcs= 0;
                double total_damage = 0;
                double total_faint = 0;

                double total_MasterAmt = 0;



                for (int j = 0; j <= Fcount; j++)
                {
                    string level = "";
                    // Every row must have a level value. A null in column 2 throws and leaves the
                    // tree without its totals node.
                    level = this.treeGridView1[2, j].Value.ToString();
                    if (level == "1")
                    {
                        // The level-1 rows carry received, damaged and faint pieces from column 5
                        // onward. The total variables are named one column off from what they
                        // hold. Example: children with 10 and 5 pieces give 15 under PCS.
                        total_qty = total_qty + Convert.ToDouble(this.treeGridView1[5, j].Value.ToString());
                        total_recvdpcs = total_recvdpcs + Convert.ToDouble(this.treeGridView1[6, j].Value.ToString());
                        total_damage = total_damage + Convert.ToDouble(this.treeGridView1[7, j].Value.ToString());
                        total_faint = total_faint + Convert.ToDouble(this.treeGridView1[8, j].Value.ToString());
                        total_MasterAmt = total_MasterAmt + Convert.ToDouble(this.treeGridView1[9, j].Value.ToString());
                    }

                }

                // The totals node leaves the level cell empty and puts "Total" under the Date
                // column. A later pass of the level loop skips it.
                this.treeGridView1.Nodes.Add("", "", "", "Total","", total_qty, total_recvdpcs, total_damage, total_faint, total_MasterAmt);

                // Setting CurrentCell at [0, 0] throws on an empty tree. Even with no history, the
                // tree still holds the totals node at this point.
                this.treeGridView1.CurrentCell = this.treeGridView1[0, 0];
            // The totals row takes the program-wide last-row colours.
            treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds every line whose id equals Amount under node x. Amount carries an id, and it
        /// round-trips through text to long, which works while the id fits exactly in a double. The
        /// whole list is scanned for each parent.
        /// </summary>
        public void SubGroup_FillTreeGV(List<Jobwork> LstJobwork, AdvancedDataGridView.TreeGridNode x, int i, DateTime FromDate,  string Flag, double Amount)
        {
            try
            {
                // The whole list is scanned for each parent, so a return with n lines among m rows
                // costs m checks per parent.
                for (int j = 0; j < LstJobwork.Count; j++)
                {
                    AdvancedDataGridView.TreeGridNode NewNode2 = new AdvancedDataGridView.TreeGridNode();
                    // Amount is printed and parsed back as a long before being compared with each
                    // row's id.
                    if ((LstJobwork[j].Id__IM_Id) == long.Parse(Amount.ToString()))
                    {
                        // Each child shows Amount as its id, level "1", the type name under Item,
                        // then received, damaged and faint quantities, net amount and bill amount.
                        NewNode2 = x.Nodes.Add("", Amount, "1", "", LstJobwork[j].InvoiceTypeName,LstJobwork[j].RcvdQty,
                            LstJobwork[j].DamagedQty, LstJobwork[j].SortedQty,
                            LstJobwork[j].NetAmt__IM_NetAmt, LstJobwork[j].BillAmt__IM_BillAmt);
                        NewNode2.DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#E4EFFA");
                        // The parent is expanded after each child is added, so its children show
                        // in the tree.
                        x.Expand();

                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Positions and configures the worker pick list. Only accounts in the configured worker
        /// group are offered.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                // The list opens at a position relative to the container group box.
                alstWorker.X_Axis = gbContainer.Location.X + 130;
                alstWorker.Y_Axis = gbContainer.Location.Y + 125;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420;
                alstWorker.H_Height = 350;
                // The section name selects the saved layout for the pick list.
                alstWorker.strSectionName = "UserAccountList12";
                // Only accounts in the configured worker group are offered.
                alstWorker.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstWorker_SelIndexChanged()
        {
            try
            {
                // The chosen worker is stored as the global selected supplier. FormClosed resets
                // it to 0.
                Program.oGlobal.SelectedSupplierId = alstWorker.SelId;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks that both dates fall within the licence period, that a number is entered and not
        /// already used, and that at least one line with pieces exists. It then saves, and may
        /// offer to print.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // intRet holds the data layer's return value. It is the id passed to printing.
                long intRet = 0;
                // Printing is on unless a save fails or the settings file says "F".
                string PrintFlag = "T";
                string logmsg = "";
                // The job-in date is checked first, and a failure focuses that picker.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref  logmsg))
                {
                    MessageBox.Show(logmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                // logmsg is emptied so the second check shows only its own message.
                logmsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpjobworkOut.Value, ref  logmsg))
                {
                    MessageBox.Show(logmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpjobworkOut.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> LstInvCHK = new List<ABM6_Invoice.Defination.Invoice>();
                // An empty number stops the save before Set_DataObject can fail parsing it.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The duplicate check passes EditId so a record being edited is not matched
                // against itself.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(),txtPrefix.Text.ToString(),txtSuffix.Text.ToString(),txtInvSuffix.Text.ToString(),"",EditId))
                {
                    MessageBox.Show("This Jobwork No Is alredy exist","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
               
                // Set_DataObject must run before the two checks below because it fills
                // InvoiceItemDetail and InvQty from the grid.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    cmbgrp.Focus();
                    return;
                }
                if (ObjInvoice.InvQty == 0)
                {
                    MessageBox.Show("You can not save this Record.. enter first PcsIn", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }


                if (SaveFlag == "New")
                {
                    // This worker check runs after Set_DataObject has already copied the worker id
                    // into ObjInvoice.
                    if (alstWorker.SelText == "")
                    {
                        MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }
                    // SaveFlag "New" with an empty WhereCondition tells the data layer to insert.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // For a new record, a return above 0 counts as saved and is passed to printing
                    // as the new id.
                    intRet = ObjJobworkDL.SaveToJobInP1(ObjInvoice);

                    if (intRet > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // The clear runs fill_comboSales again, which fetches the next number
                        // before the form closes.
                        Clear_Controls();
                        // The form is closed before the print question below is asked, so printing
                        // reads no controls except chkPrintPreview and txtPrefix.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A failed save marks "F", so the print question is skipped.
                        PrintFlag = "F";

                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstWorker.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    // EditId is set to the id of the record just saved.
                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets the header id loaded by Fill_ControlsWithData.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    intRet = ObjJobworkDL.SaveToJobInP1(ObjInvoice);
                    // An edit counts as saved only when the return is above 1, a stricter limit
                    // than the one used for new records.
                    if (intRet > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }
                // The settings-file value is read only when the save did not fail, so an "F" set
                // by a failed save skips the print prompt.
                if (PrintFlag != "F")
                {
                    // The settings file can turn the print question off. Its default is "F", which
                    // means no question.
                    PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintFlag", "F");
                }
                if (PrintFlag != "F")
                {
                    switch (
                        MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question))
                    {

                        case DialogResult.Yes:
                            // intRet is passed as the record id. For an edit it is whatever value
                            // above 1 the update returned.
                            Direct_Print_AfterSave(intRet, PrintFlag);
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
                // The end marker is written to the log after the save and print handling.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report table for record Id and prints it. The table is emptied first so that
        /// only this record appears. The report receives the machine id as its first parameter,
        /// with preview or a direct print chosen by the checkbox.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string InvTypeOption = "";
                string RptFileName = "";
                // The report table is emptied first, and its returned count is not used.
                int i = ObjJobworkDL.Delete_rpt_invoice();
                InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                Originaldup = "Original";
                ABM6_Invoice.Defination.Invoice INV = new ABM6_Invoice.Defination.Invoice();
                // 'Y' is passed as the direct flag when the report rows are inserted.
                char direct_flag = 'Y';

                // The PrintFlag argument is replaced by the report type name, so the value passed
                // in does not affect printing.
                PrintFlag = "Jobwork In";
                // The prefix is passed to the data layer, which chooses the print layout from it.
                string oldOrNewJobworkPrint = this.txtPrefix.Text;
                // Copies record Id into the report table that the report file reads.
                ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(Id, PrintFlag, direct_flag, oldOrNewJobworkPrint);
                // The viewer is created on both paths but is shown only when the preview box is
                // checked.
                ABM_6.Reports.Master.rptViewerCustomer MyFormObj = new ABM_6.Reports.Master.rptViewerCustomer();
                MyFormObj.ReportName = "JobInProcess.rpt";
                RptFileName = "JobInProcess.rpt";
                MyFormObj.ReportPath = Program.oGlobal.RptPath;
                    // Three parameters are declared, but only index 0 of the array is filled, with
                    // the machine id. The rest stay null.
                    MyFormObj.ParameterFieldCount = 3;
                string[] PramaterValue = new string[10];


                PramaterValue[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    // With preview off, the report is sent straight to the printer with the same
                    // file, path and parameters.
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3,
                        PramaterValue);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // The preview passes the machine id through the viewer's item array before
                    // showing it.
                    MyFormObj.item[0] = Program.oGlobal.MacId.ToString();
                    MyFormObj.Show();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      

        private void btnCancel_Click(object sender, EventArgs e)
        {

            try
            {
                // Closing asks first. Choosing No keeps the form open with nothing changed.
                DialogResult result = MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
                // The form closes for every save mode, after the confirmation.
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the displayed number from the typed number. Empty text gives 0. Only digits and
        /// backspace can be typed, but pasted text can still reach Convert.ToInt32.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int I = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // The text is converted to an int. Text longer than int can hold throws, but
                    // MaxLength 5 keeps typed input small.
                    I = Convert.ToInt32(txtInvNo.Text);
                }
                // Empty text gives 0, so the display number shows the data layer's text for 0.
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(I);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == false)
                {
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmJobworkInNewForQuadalio_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // With KeyPreview on, the form sees Enter before the control does and turns it
                // into Tab, moving to the next control.
                if (e.KeyChar == (Char)Keys.Enter)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstWorker_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)Keys.Enter)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private bool blnActivated = false;
        /// <summary>
        /// Runs on the first activation only. It rebuilds both grids, clears the controls and
        /// writes the round-off column setting, so switching away and back leaves anything filled
        /// before in place.
        /// </summary>
        private void frmJobworkInNewForQuadalio_Activated(object sender, EventArgs e)
        {
            try
            {
                // Later activations return here, so work done in between is not undone.
                if (blnActivated)
                {
                    return;
                }
                blnActivated = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Esc now triggers btnCancel_Click, which asks before closing.
                this.CancelButton = btnCancel;
                // Builds both grid layouts and the empty totals row before anything is loaded.
                AddColumns();
                // Writes the round-off column definition into the settings file before the grid
                // layout is next read.
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "JobworkInNew", "C32_Name", "RndOff,RndOff,T,50,1,1");
                // Clearing selects the default account, which fills the prefix and next number.
                Clear_Controls();
                // The item group combo must be filled before alstItem_ShowList and SetAddItemNew
                // read its selection.
                Fill_ComboItemGrp();
                if (SaveFlag == "New")
                {
                    // New records start at the worker pick list.
                    alstWorker.Focus();
                }

                if (ClearFlag == "T")
                {
                    btnSave.Enabled = false;
                }

                // The JobworkInNew section defaults to "T", so preview is on unless the settings
                // file says "F".
                string Yesno = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintPreview", "T");
                if (Yesno == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Yesno == "F")
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {
        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The selected account's first contact person becomes the number prefix. The next number
        /// for that prefix is then fetched and turned into the displayed number.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The account id is parsed from the selected entry. With no entry selected, the
                // cast fails and the catch reports it.
                int Id = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail Obj = new AccountDetail();
                Obj = ObjJobworkDL.Read(Id); 
                // The account's first contact person becomes the prefix.
                txtPrefix.Text = Obj.ContactPerson1__AD_CtPerson1;
                string strPrefix = txtPrefix.Text;
                // Setting txtInvNo also raises txtInvNo_TextChanged, which builds the same display
                // number that the next lines build.
                txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(strPrefix));
                // The next number is parsed as int and widened to long before being turned into
                // the display text.
                long I = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text =ObjJobworkDL.GetInvoiceNumber(I);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupp_ShowList()
        {
            try
            {
                // The supplier list opens 100 pixels lower than the worker list. Both use the same
                // width, height and layout section.
                alstSupp.X_Axis = gbContainer.Location.X + 130;
                alstSupp.Y_Axis = gbContainer.Location.Y + 225;
                alstSupp.objCmp = Program.MyCmp2;
                alstSupp.W_Width = 420;
                alstSupp.H_Height = 350;
                alstSupp.strSectionName = "UserAccountList12";
                // Only accounts in the supplier group are offered.
                alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

        private void gbContainer_Enter(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void alstSupp_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the design list from the selected item group. An empty group shows a message and
        /// keeps the old list.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The design list opens near the top of the container, to the right of the header
                // fields.
                alstItem.X_Axis = gbContainer.Location.X + 500;
                alstItem.Y_Axis = gbContainer.Location.Y + 5;
                alstItem.W_Width = 300;
                alstItem.H_Height = 400;
                ABM6_Item.Item obj = new ABM6_Item.Item();
                // The group id comes from the selected group. With no group selected, the cast
                // fails and the catch reports it.
                string Group = ((AmisysItem)cmbgrp.SelectedItem).Value.ToString();
                List<ABM6_Item.Item> LstItem = new List<ABM6_Item.Item>();
                // Reads the group's items, passing "I" as the item type.
                LstItem = Program.ObjItemDL.comboItemNew(Group, "I");
                List<AmisysItem> LstItemName = new List<AmisysItem>();
                if (LstItem.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                for (int i = 0; i < LstItem.Count; i++)
                {
                    // Each item id is narrowed to int to fit the pick list entries.
                    LstItemName.Add(new AmisysItem(LstItem[i].Name__IM_ItemName, Convert.ToInt32(LstItem[i].Id__IM_ItemId)));
                }
                // The list is replaced only after a non-empty read.
                alstItem.Items = LstItemName;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or updates a line. Received, damaged, faint and round-off pieces together must not
        /// exceed the pending pieces. Example: 20 + 2 + 1 + 0 = 23 is refused when only 20 are
        /// pending. On success the pending figure drops by that sum.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
     
                double PcsIn = 0;
                double Rate = 0;

                double txtPcs = 0;

                double txtdamaged = 0;
                double txtsort = 0;

                double txtroundoff = 0;
                // Blank boxes count as 0. Non-numeric text throws, the catch reports it, and no
                // row is added.
                if (txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "")
                {
                    txtPcs = double.Parse(txtPcsIn.Text.ToString());

                }
                if (txtdamagedIn.Text != null && txtdamagedIn.Text.ToString() != "")
                {
                    txtdamaged = double.Parse(txtdamagedIn.Text.ToString());

                }
                if (txtsorted.Text != null && txtsorted.Text.ToString() != "")
                {
                    txtsort = double.Parse(txtsorted.Text.ToString());

                }
                if (txtRoundoff.Text != null && txtRoundoff.Text.ToString() != "")
                {
                    txtroundoff = double.Parse(txtRoundoff.Text.ToString());

                }
               
                if (txtrate.Text != null && txtrate.Text.ToString() != "")
                {
                    Rate = double.Parse(txtrate.Text.ToString());

                }

                // The sum is not rounded here. SetAddItemNew rounds the same sum to 2 places
                // before storing it.
                PcsIn = txtPcs + txtdamaged + txtsort + txtroundoff;
                // The pending box must hold a number. An empty box throws here and nothing is
                // added.
                double Pending = Convert.ToDouble(txtTotalPendingPcs.Text.ToString());
                if (alstItem.SelId==0)
                {
                    MessageBox.Show("Enter item First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPcsIn.Focus();
                    return;
                }
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter item First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPcsIn.Focus();
                    return;
                }
                 // For an edit, Fill_Controls_From_GridView has already put the row's old pieces
                 // back into the pending figure before this comparison.
                 if (PcsIn > Pending)
                {
                    MessageBox.Show("your Total Pcs is greater then Pending Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPcsIn.Focus();
                    return;
                }
                // Flag is "E" after a row is opened by double-click. That row is then overwritten
                // instead of a new row being added.
                if (Flag == "N")
                {
                    // A new row is inserted above the totals row.
                    SetAddItemNew();
                }
                else
                {
                    // The open row IntRow is overwritten.
                    SetAddItemEdit();
                }
                // SetAddItemNew can return early when a duplicate is declined, but the pending
                // figure is still reduced here.
                txtTotalPendingPcs.Text = (Pending - PcsIn).ToString();
                // After the add, the entry boxes reset to "0" and the design to none. Example for
                // an edit: 45 pending, re-entered as 12, leaves 33.
                clear_ControlGrid();
                alstItem.Focus();
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts a new item row above the totals row. The new index equals the number of existing
        /// "I" rows, so it also serves as the row's serial number minus one.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                string DupStatus = "F";
                // iCheck includes the totals row, whose column 10 is empty, so the null check
                // skips it.
                int iCheck = DataGridView2.Rows.Count;
                for (int i = 0; i < iCheck; i++)
                {
                    if (DataGridView2[10, i].Value != null)
                    {
                        if (DataGridView2[10, i].Value.ToString() == "I")
                        {
                            // The same design on an earlier row triggers a confirmation. Declining
                            // adds nothing.
                            if (this.DataGridView2[23, i].Value.ToString() == alstItem.SelId.ToString() )
                            {
                                DupStatus = "T";
                            }
                        }
                    }
                }

                if (DupStatus.ToString() == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // A blank pieces box is written as "0", so column 28 never holds empty text for a
                // new row.
                if (txtPcsIn.Text.ToString() == "")
                {
                    txtPcsIn.Text = "0";
                }

                int rowIndex;
                rowIndex = 0;
                // rowIndex counts the item rows. Example: two item rows plus the totals row give
                // index 2, so the new row goes above the totals row with serial 3.
                if (DataGridView2.Rows.Count != 0)
                {
                    for (int i = 0; i < DataGridView2.Rows.Count; i++)
                    {
                        if (DataGridView2[10, i].Value != null && DataGridView2[10, i].Value.ToString() != "")
                        {
                            if (DataGridView2[10, i].Value.ToString() == "I")
                            {
                                rowIndex = rowIndex + 1;
                            }
                        }
                    }
                }
                    DataGridView2.Rows.Insert(rowIndex, 1);
                    DataGridView2[0, rowIndex].Value = rowIndex + 1;
                    // Column 1 holds the worker id for rows added here. Set_DataObject saves it as
                    // the line Id.
                    DataGridView2[1, rowIndex].Value = alstWorker.SelId;
                    AmisysItem VGrp = (AmisysItem)cmbgrp.SelectedItem;
                    // Rows added here store the group id and name in columns 2 and 3.
                    // Fill_Controls_From_GridView uses them to reselect the group.
                    DataGridView2[2, rowIndex].Value = VGrp.Value.ToString();
                    DataGridView2[3, rowIndex].Value = VGrp.Text.ToString(); //Group
                    DataGridView2[10, rowIndex].Value = "I";                    // MType

                    DataGridView2[23, rowIndex].Value =alstItem.SelId.ToString();
                    DataGridView2[24, rowIndex].Value = alstItem.SelText.ToString();
                    DataGridView2[28, rowIndex].Value = txtPcsIn.Text.ToString();
                    DataGridView2[29, rowIndex].Value = txtdamagedIn.Text.ToString();
                    DataGridView2[30, rowIndex].Value = txtsorted.Text.ToString();
                    // Column 31 gets the "P" marker.
                    DataGridView2[31, rowIndex].Value ="P";//ratepara
                    // The round-off text goes into column 32, which Set_DataObject saves as PTS.
                    DataGridView2[32, rowIndex].Value = txtRoundoff.Text.ToString();
                     // The rate is stored as the typed text, and the amount below uses its parsed
                     // value.
                     DataGridView2[34, rowIndex].Value = txtrate.Text.ToString();
                     double PcsIn = 0;
                     double Rate = 0;

                     double txtPcs = 0;
                     
                     double txtdamaged = 0;
                     double txtsort = 0;
                    
                    double txtroundoff = 0;
                     if (txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "")
                     {
                         txtPcs = double.Parse(txtPcsIn.Text.ToString());

                     }
                    if (txtdamagedIn.Text != null && txtdamagedIn.Text.ToString() != "")
                    {
                        txtdamaged = double.Parse(txtdamagedIn.Text.ToString());

                    }
                    if (txtsorted.Text != null && txtsorted.Text.ToString() != "")
                    {
                        txtsort = double.Parse(txtsorted.Text.ToString());

                    }
                    if (txtRoundoff.Text != null && txtRoundoff.Text.ToString() != "")
                    {
                        txtroundoff = double.Parse(txtRoundoff.Text.ToString());

                    }
                     if (txtrate.Text != null && txtrate.Text.ToString() != "")
                     {
                         Rate = double.Parse(txtrate.Text.ToString());

                     }
                     
                     // The row's total pieces are the four counts added together and rounded to 2
                     // places. Example: 10 + 1.5 + 0.25 + 0 = 11.75.
                     PcsIn = txtPcs + txtdamaged + txtsort +txtroundoff;
                     PcsIn = Math.Round(PcsIn, 2);
                    DataGridView2[33, rowIndex].Value = PcsIn.ToString(); 
                    // The amount charges only received pieces at the rate. Damaged, faint and
                    // round-off pieces are left out. Example: rate 12.5 × 8 pieces = 100.
                    double SebTotal = Rate * txtPcs;
                    SebTotal = Math.Round(SebTotal, 2);
                    DataGridView2[35, rowIndex].Value = SebTotal.ToString(); // Amount

                    // The new row becomes the current row, so a following double-click or delete
                    // acts on it.
                    DataGridView2.CurrentCell = DataGridView2[0, rowIndex];
                    // The totals are recomputed with the new row included.
                    Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites the row at IntRow, which was set by Fill_Controls_From_GridView, with the
        /// entry boxes. Afterwards Flag is set back to "N" so the next Add inserts a new row.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int rowIndex;
                // rowIndex is whatever IntRow was set to when the row was opened.
                rowIndex = IntRow;
                DataGridView2[1, rowIndex].Value = alstWorker.SelId;
                AmisysItem VGrp = (AmisysItem)cmbgrp.SelectedItem;
                DataGridView2[2, rowIndex].Value = VGrp.Value.ToString();
                DataGridView2[3, rowIndex].Value = VGrp.Text.ToString(); //Group
                DataGridView2[10, rowIndex].Value = "I";

                DataGridView2[23, rowIndex].Value = alstItem.SelId.ToString();
                DataGridView2[24, rowIndex].Value = alstItem.SelText.ToString();
                // The raw texts are stored, so a blank box leaves a blank cell that the totals
                // count as 0.
                DataGridView2[28, rowIndex].Value = txtPcsIn.Text.ToString();
                DataGridView2[29, rowIndex].Value = txtdamagedIn.Text.ToString();
                DataGridView2[30, rowIndex].Value = txtsorted.Text.ToString();
                DataGridView2[31, rowIndex].Value = "P";//ratepara
                DataGridView2[32, rowIndex].Value = txtRoundoff.Text.ToString();
                DataGridView2[34, rowIndex].Value = txtrate.Text.ToString();

                double PcsIn = 0;
                double Rate = 0;

                double txtPcs = 0;

                double txtdamaged = 0;
                double txtsort = 0;

                double txtroundoff = 0;
                if (txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "")
                {
                    txtPcs = double.Parse(txtPcsIn.Text.ToString());

                }
                if (txtdamagedIn.Text != null && txtdamagedIn.Text.ToString() != "")
                {
                    txtdamaged = double.Parse(txtdamagedIn.Text.ToString());

                }
                if (txtsorted.Text != null && txtsorted.Text.ToString() != "")
                {
                    txtsort = double.Parse(txtsorted.Text.ToString());

                }
                if (txtRoundoff.Text != null && txtRoundoff.Text.ToString() != "")
                {
                    txtroundoff = double.Parse(txtRoundoff.Text.ToString());

                }
                if (txtrate.Text != null && txtrate.Text.ToString() != "")
                {
                    Rate = double.Parse(txtrate.Text.ToString());

                }

                PcsIn = txtPcs + txtdamaged + txtsort +txtroundoff;
                PcsIn = Math.Round(PcsIn, 2);
                // Example: 10 + 1.5 + 0.25 + 0 gives 11.75 in column 33, the same way as for a new
                // row.
                DataGridView2[33, rowIndex].Value = PcsIn.ToString();

                double SebTotal = Rate * txtPcs;
                SebTotal = Math.Round(SebTotal, 2);
                DataGridView2[35, rowIndex].Value = SebTotal.ToString(); // Amount
                DataGridView2.CurrentCell = DataGridView2[0, rowIndex];
                Calculate_BillTotal();
                // Resetting Flag also lets DataGridView2_UserDeletingRow allow deletes again.
                Flag = "N";
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and one decimal point with at most two digits after it.
        /// Example: "12.3" accepts one more digit, but "12.34" accepts only backspace. The check
        /// ignores caret position and selection.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                System.Windows.Forms.TextBox UnitQty1_TextBox = t;
                if (UnitQty1_TextBox.Text.Contains('.'))
                {
                    // Once the text has a point, anything other than a digit or backspace is
                    // blocked, and that includes a second point.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        string Check = UnitQty1_TextBox.Text;
                        // Counts the digits after the point. Example: "12.3" has one, "12.34" has
                        // two.
                        int length = Check.IndexOf('.');
                        Check = Check.Substring(length + 1);
                        if (Check.Length < 2)
                        {
                            e.Handled = false;
                            if (e.KeyChar == 8)
                            {
                                e.Handled = false;
                            }
                            else
                            {
                                e.Handled = false;
                            }
                        }
                        else
                        {
                            if (e.KeyChar == 8)
                            {
                                e.Handled = false;
                            }
                            else
                            {
                                e.Handled = true;
                            }
                        }
                    }
                }
                else
                {
                    // 46 is the decimal point. It is allowed only while the text has no point yet.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current row into the entry boxes for editing and sets Flag to "E". The totals
        /// row is ignored.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {

                DataGridViewRow CRow = new DataGridViewRow();
                // With no current row, reading Index throws and the catch reports it.
                CRow = DataGridView2.CurrentRow;
                IntRow = CRow.Index;
                int intProd = 0;
                double PendingPcs = 0;
              
                int No_Of_Rows = DataGridView2.Rows.Count;
                // Double-clicking the totals row does nothing.
                if ((No_Of_Rows - 1) == IntRow)
                {
                    return;
                }
               
                // Column 1 must hold a whole number. Both fill paths write one there.
                GvId = Convert.ToInt64(DataGridView2[1, CRow.Index].Value.ToString());
                if (DataGridView2[10, CRow.Index].Value.ToString() == "I")
                {
                    Flag = "E";
                    // Loaded rows have no group cells, so cmbgrp keeps its current selection for
                    // them.
                    if (DataGridView2[2, CRow.Index].Value != null && DataGridView2[2, CRow.Index].Value.ToString() != "")
                    {
                        GrpId = int.Parse(DataGridView2[2, CRow.Index].Value.ToString());
                        String GroupName = DataGridView2[3, CRow.Index].Value.ToString();
                        // The group is selected by its display text.
                        cmbgrp.Text = GroupName.ToString();
                    }
                    intProd = int.Parse(DataGridView2[23, CRow.Index].Value.ToString());
                    String GroupName1 = DataGridView2[24, CRow.Index].Value.ToString();
                    alstItem.SelText = GroupName1.ToString();
                    alstItem.SelId = intProd;

                    // The five boxes are filled from the row. A null in any of these cells throws
                    // partway through, after Flag is already "E".
                    txtPcsIn.Text = DataGridView2[28, CRow.Index].Value.ToString();
                    txtdamagedIn.Text = DataGridView2[29, CRow.Index].Value.ToString();//txtdamage
                    txtsorted.Text = DataGridView2[30, CRow.Index].Value.ToString();//txtsorted
                    txtrate.Text = DataGridView2[34, CRow.Index].Value.ToString();//Rate   
                    txtRoundoff.Text = DataGridView2[32, CRow.Index].Value.ToString();
                    // The row's own total is kept so it can be added back into the pending figure
                    // below.
                    PendingPcs = Convert.ToDouble( DataGridView2[33, CRow.Index].Value.ToString());
                }

                // Pending for the edit = open pieces minus all pieces on this record plus this
                // row's own pieces. The row can be re-entered up to its old size plus what is
                // still open. Example: 60 − 25 + 10 = 45.
                double No_Of_Prod2 = System.Convert.ToDouble(txttotalPcs.Text.ToString());
                // Column 33 of the totals row holds the pieces on every row of this record.
                double No_Of_Prod1 = System.Convert.ToDouble(DataGridView2[33, No_Of_Rows - 1].Value.ToString());
                txtTotalPendingPcs.Text = ((No_Of_Prod2 - No_Of_Prod1)+PendingPcs).ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The edit boxes are filled from the double-clicked row.
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void clear_ControlGrid()
        {
            try
            {
                // The design and all five boxes are reset, so an Add with no typing makes a
                // zero-piece line.
                alstItem.SelId = 0;
                alstItem.SelText = "";
                
                // Setting the pieces box to "0" raises txtPcsIn_TextChanged, which sets photos to
                // 0.
                txtPcsIn.Text = "0";
                txtdamagedIn.Text = "0";
                txtsorted.Text = "0";
                 txtrate.Text = "0";
                txtRoundoff.Text = "0";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // By now the row is gone, so the totals no longer include it.
                Calculate_BillTotal();
                // The remaining item rows are renumbered after the totals.
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Guards deletes: the totals row can never be deleted. Item rows can be deleted only while
        /// Flag is "N", which means no row is open for edit. Otherwise the delete is cancelled.
        /// </summary>
        private void DataGridView2_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Count includes the totals row, which is index Count - 1.
                long Count = DataGridView2.Rows.Count;
                string blnIsOrdered = "";
                // The flag becomes "T" when at least one item row exists and no row is open for
                // edit.
                for (int i = 0; i < Count - 1; i++)
                {
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        if (Flag == "N")
                            blnIsOrdered = "T";
                    }
                }
                DataGridViewRow CurrRow = new DataGridViewRow();
                CurrRow = DataGridView2.CurrentRow;
                int CurrRowIndex = CurrRow.Index;
                // The totals row is found by index and is never removed.
                if (CurrRowIndex == Count - 1)
                {
                    e.Cancel = true;
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
                    return;
                }
                if (blnIsOrdered == "T")
                {
                    // Asks for confirmation and, on Yes, puts the row's pieces back into the
                    // pending figure.
                    Delete_RowFrom_ItemGridView(sender, e);
                    // At this point the row still exists, so the totals still count it.
                    // DataGridView2_UserDeletedRow recomputes them after the row is removed.
                    Calculate_BillTotal();
                    // This log line reads dataGridView1's current cell, not the row being deleted.
                    // It throws when that grid has no current cell.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " +
                                                    dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcsIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The pieces box accepts digits, backspace and one point with at most two
                // decimals.
                KeyPressValidation(ref txtPcsIn, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtdamagedIn_TextChanged(object Sender, EventArgs e)
        {

        }

        private void txtsorted_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The faint box uses the same rule as the pieces box.
                KeyPressValidation(ref txtsorted, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtdamagedIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The damaged box uses the same rule.
                KeyPressValidation(ref txtdamagedIn, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtrate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The rate box uses the same rule, so a rate can have at most two decimals.
                KeyPressValidation(ref txtrate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Photos are received pieces divided by 4, rounded to 2 places. Example: 10 pieces give
        /// 2.5.
        /// </summary>
        private void txtPcsIn_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "")
                {
                    // Text that does not convert, such as a lone ".", goes to the catch, and the
                    // previous photo count stays.
                    double dbl = Convert.ToDouble(txtPcsIn.Text.ToString());
                   double photos = dbl / 4;
                   photos = Math.Round(photos,2);
                   txtPhotos.Text = photos.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only digits and backspace can be typed in the number box, which has MaxLength 5.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 48 to 57 are the digits and 8 is backspace. Everything else, including a point, is
            // blocked.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Clears the global selections that this form and the pick lists set, so the next form
        /// starts with none.
        /// </summary>
        private void frmJobworkInNewForQuadalio_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The customer, item, supplier and agent selections are all reset to 0, whichever of
            // them this form set.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
        }

        private void txtRoundoff_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Round-off uses the same rule as the other piece boxes. No minus sign can be typed,
            // so a typed round-off is never negative.
            KeyPressValidation(ref txtRoundoff, e);
        }
    }
}
