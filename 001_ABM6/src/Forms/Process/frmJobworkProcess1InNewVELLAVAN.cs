/*
 * Drives an entry screen for receiving pieces back from a worker against an earlier job-out
 * record, keeping received, damaged, faint and round-off counts per item and saving them through
 * JobworkDL. The first Activated event builds both grids from named layouts, clears the fields and
 * fills the account and item-group combos. Fill_ControlsWithData or Fill_DirectData_FromJobworkOut
 * then loads data, and each ends with Fill_AgainJobwork for the tree of earlier receipts.
 * btnAdd_Click adds or rewrites rows above DataGridView2's closing totals row while
 * txtTotalPendingPcs tracks what may still be received. btnSave_Click maps the form into
 * ObjInvoice through Set_DataObject, validates, saves and may print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using LorraTor;
using IxveRix;
using ABM6_Voucher.Defination;
using Weldano;
using ObbeNix;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Forms.Process;
using ABM6_Item;

namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    using Invoice = ABM6_Invoice.Defination.Invoice;
    public partial class frmJobworkProcess1InNewVELLAVAN : Form
    {
        #region DECALRATION SECTION
        /// <summary>
        /// Shared by every catch block to build the text that is both shown and written to the
        /// exception log; btnSave_Click also reuses it for its success and failure messages.
        /// </summary>
        string LogMessage;

        /// <summary>
        /// Index of the DataGridView2 row picked by double-click in Fill_Controls_From_GridView;
        /// SetAddItemEdit writes the item panel back into this same row, so it must still point at
        /// that row when Add is pressed.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public string Originaldup;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// Add-or-edit switch for the item panel: "N" makes btnAdd_Click insert a new row, and "E"
        /// (set by Fill_Controls_From_GridView) makes it overwrite row IntRow. SetAddItemEdit sets
        /// it back to "N", and DataGridView2_UserDeletingRow allows deletion only while it is "N".
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Mode of the form, compared against "New", "Edit" and "View". It picks the account group
        /// in fill_comboSales, whether the entry date is reset, whether gbContainer is enabled
        /// after a load, and which save branch runs; with any other value btnSave_Click skips both
        /// save branches.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Cleared by AddColumns when the grids are rebuilt and set to true after either load
        /// method has filled them.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Id of the record being edited, 0 for a new entry. It is passed to the duplicate-number
        /// check and to Read_JobworkAgainJonIn, and an edit save sets it from the loaded record's
        /// Id.
        /// </summary>
        public long EditId = 0;
        public string MasterLogString = "";
        /// <summary>
        /// Holds the start message written to the log before Set_DataObject copies the item rows.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Reference id that ties this entry to its source job-out. Fill_ControlsWithData takes it
        /// from the loaded record's RefId and uses it for the stock lines and the tree, and
        /// Set_DataObject writes it into the header RefId and each transaction's RefId.
        /// </summary>
        public long SelectedId = 0;
        public string DirectFlag = "F";
        /// <summary>
        /// When "T" on first activation, the Save button is disabled, so the form can only be
        /// looked at.
        /// </summary>
        public string ClearFlag = "F";
        /// <summary>
        /// Account id that decides which account group fills cmbsales. In New mode it is compared
        /// with Process1OutAcc to choose between the Process 1 and Process 2 in-groups; in other
        /// modes it is used as the group itself.
        /// </summary>
        public long ProcessId = 0;

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Working record. Fill_ControlsWithData replaces it with the stored record and
        /// Set_DataObject overwrites its fields from the form, then btnSave_Click passes it to
        /// SaveToJobInP1. Because an edit keeps the object that was read, its Id is still there to
        /// build the edit's WhereCondition.
        /// </summary>
        ABM6_Invoice.Defination.Jobwork ObjInvoice = new Jobwork();
        /// <summary>
        /// Data layer behind every read, number lookup, duplicate check, save and report-staging
        /// call on this form, built once with the program's company and global objects.
        /// </summary>
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        #endregion

        /// <summary>
        /// Only builds the designer controls; grid columns, combo contents and defaults come later
        /// on the first Activated event.
        /// </summary>
        public frmJobworkProcess1InNewVELLAVAN()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads a saved entry by Id for edit or view. It fills the header fields, the
        /// DataGridView2 item rows plus a closing totals row, the source job-out's stock lines in
        /// dataGridView1 and the header piece counts, then the tree of earlier receipts. Any
        /// exception stops the load where it happened and is shown and logged, so the grids can be
        /// left half filled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                List<Jobwork> LstJobwork = new List<Jobwork>();
                // Replacing ObjInvoice here means a later Set_DataObject updates this same object,
                // so its Id and any fields the form does not show carry through to an edit save.
                ObjInvoice = ObjJobworkDL.Read_JobworkInNew(Id);
                txtInvSuffix.Text = ObjInvoice.To__IM_To;
                // The id goes through ToString and int.Parse, so a value outside the int range
                // throws and ends the load in the catch.
                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjInvoice.CustName.ToString();
                // The entry date is reset only for a new entry; the modified date is stamped on
                // every load and again in Set_DataObject.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // These four "Job Out" fields are the reverse of Set_DataObject's mapping (From,
                // BaleNo, ChallanNo and ChallanDate), so a load followed by a save keeps them
                // unchanged.
                txtprefixji.Text = ObjInvoice.From__IM_From.ToString();
                txtInvNojo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtInvoiceNumJo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpjobworkOut.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstSupp.SelId = int.Parse(ObjInvoice.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = ObjInvoice.SuppName.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                SelectedId = ObjInvoice.RefId__IM_RefId;
                List<JobworkTransaction> LstJobworkTransaction = new List<JobworkTransaction>();
                LstJobworkTransaction = ObjJobworkDL.Read_Transaction_ItemOrderForEdit(Id);
                // The Tot* values sum every row. Pcs and Cut are overwritten on each pass, so
                // after the loop they hold the last row's values, or stay 0 when there are no
                // rows.
                double TotReceived = 0, TotDamaged = 0, TotSorted = 0, TotTotalPcs = 0, Pcs = 0, Cut = 0;
                double TotRate = 0, TotSubTotal = 0;
                // Only rows are cleared; the columns stay as AddColumns built them, so the layout
                // must have at least 36 columns for the indices used below.
                DataGridView2.Rows.Clear();
                for (int i = 0; i < LstJobworkTransaction.Count; i++)
                {
                    DataGridView2.Rows.Add();
                    DataGridView2[0, i].Value = LstJobworkTransaction[i].RefSrNo__IT_RefSrNo.ToString();
                    DataGridView2[1, i].Value = Id;
                    // "I" marks an item row. Set_DataObject, Fill_SequenceNo, SetAddItemNew's
                    // duplicate scan and Fill_Controls_From_GridView act only on rows carrying
                    // this marker in column 10.
                    DataGridView2[10, i].Value = "I";
                    DataGridView2[23, i].Value = LstJobworkTransaction[i].ItemId__IT_ItemId.ToString();
                    DataGridView2[24, i].Value = LstJobworkTransaction[i].ItemName.ToString();
                    Pcs = Convert.ToDouble(LstJobworkTransaction[i].Pcs__IT_Pcs.ToString());
                    Cut = Convert.ToDouble(LstJobworkTransaction[i].Cut__IT_Cut.ToString());
                    DataGridView2[28, i].Value = Convert.ToDouble(LstJobworkTransaction[i].RcvdPcs__IT_RcvdPcs.ToString());
                    TotReceived = TotReceived + Convert.ToDouble(LstJobworkTransaction[i].RcvdPcs__IT_RcvdPcs.ToString());
                    DataGridView2[29, i].Value = Convert.ToDouble(LstJobworkTransaction[i].DamagedPCS__IT_DamagedPCS.ToString());
                    TotDamaged = TotDamaged + Convert.ToDouble(LstJobworkTransaction[i].DamagedPCS__IT_DamagedPCS.ToString());
                    DataGridView2[30, i].Value = Convert.ToDouble(LstJobworkTransaction[i].SortedPcs__IT_SortedPcs.ToString());
                    TotSorted = TotSorted + Convert.ToDouble(LstJobworkTransaction[i].SortedPcs__IT_SortedPcs.ToString());
                    DataGridView2[32, i].Value = Convert.ToDouble(LstJobworkTransaction[i].PTS__IT_PTS.ToString());
                    DataGridView2[33, i].Value = Convert.ToDouble(LstJobworkTransaction[i].TotalPCS__IT_TotalPCS.ToString());
                    TotTotalPcs = TotTotalPcs + Convert.ToDouble(LstJobworkTransaction[i].TotalPCS__IT_TotalPCS.ToString());
                    DataGridView2[34, i].Value = Convert.ToDouble(LstJobworkTransaction[i].Rate__IT_Rate.ToString());
                    TotRate = TotRate + Convert.ToDouble(LstJobworkTransaction[i].Rate__IT_Rate.ToString());
                    DataGridView2[35, i].Value = Convert.ToDouble(LstJobworkTransaction[i].SubTotal__IT_SubTotal.ToString());
                    TotSubTotal = TotSubTotal + Convert.ToDouble(LstJobworkTransaction[i].SubTotal__IT_SubTotal.ToString());
                    // The enable state is set inside the loop, so when the record has no
                    // transaction rows gbContainer keeps whatever state it already had, even in
                    // View mode.
                    if (SaveFlag == "View")
                    {
                        gbContainer.Enabled = false;
                    }
                    else
                    {
                        gbContainer.Enabled = true;
                    }
                }
                // The closing row becomes the totals row; Calculate_BillTotal and the other grid
                // methods treat the last row of DataGridView2 as totals rather than an item.
                DataGridView2.Rows.Add();
                int Index = DataGridView2.Rows.Count;

                DataGridView2[28, Index - 1].Value = TotReceived.ToString();
                DataGridView2[29, Index - 1].Value = TotDamaged.ToString();
                DataGridView2[30, Index - 1].Value = TotSorted.ToString();
                DataGridView2[33, Index - 1].Value = TotTotalPcs.ToString();
                DataGridView2[34, Index - 1].Value = TotRate.ToString();
                DataGridView2[35, Index - 1].Value = TotSubTotal.ToString();
                // Example: with Pcs 100 and Cut 40 from the last row, txtMasterTotal shows 100,
                // TotalRcvdPcs 40 and txttotalPcs 60; if the rows' TotalPCS add to 25, pending
                // shows 60 − 25 = 35.
                txttotalPcs.Text = (Pcs - Cut).ToString();
                txtMasterTotal.Text = Pcs.ToString();
                TotalRcvdPcs.Text = Cut.ToString();
                double PndngPcsNew = Pcs - Cut;
                // Only the Pcs − Cut difference is rounded to two places; the subtraction of
                // TotTotalPcs below is not rounded again.
                PndngPcsNew = Math.Round(PndngPcsNew, 2);
                txtTotalPendingPcs.Text = (PndngPcsNew - TotTotalPcs).ToString();
                // The row added here is removed by the Clear that follows, so the stock-line loop
                // starts from an empty dataGridView1 and its indices line up from 0.
                dataGridView1.Rows.Add();
                List<Stockreference> LstSR = new List<Stockreference>();
                // The stock lines are read with the txtprefixji text set above from the record's
                // From field, together with the record's RefId.
                LstSR = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonInNew(SelectedId, txtprefixji.Text.ToString());
                dataGridView1.Rows.Clear();
                double QTYMTRS = 0;
                dataGridView1.Rows.Clear();
                for (int i = 0; i < LstSR.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = LstSR[i].RefId__SR_RefId.ToString();
                    dataGridView1[2, i].Value = LstSR[i].SrNo__SR_SRNo.ToString();
                    dataGridView1[3, i].Value = LstSR[i].Type__SR_Type.ToString();
                    // Column 4 is left empty for stock lines without an invoice number, instead of
                    // calling ToString on null.
                    if (LstSR[i].InvNo__SR_InvNo != null)
                    {
                        dataGridView1[4, i].Value = LstSR[i].InvNo__SR_InvNo.ToString();
                    }
                    dataGridView1[5, i].Value = LstSR[i].Date__SR_Date.ToShortDateString();
                    dataGridView1[6, i].Value = LstSR[i].ItemId__SR_ItemId.ToString();
                    dataGridView1[7, i].Value = LstSR[i].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[17, i].Value = LstSR[i].Mtrs__SR_Mtrs.ToString();
                    QTYMTRS = QTYMTRS + LstSR[i].Mtrs__SR_Mtrs;
                }
                // A summary row goes below the stock lines. Column 17 gets the sum of their
                // meters, and columns 26 and 28 get the first line's Cut and Pcs only when there
                // is at least one line.
                dataGridView1.Rows.Add();
                int DgIndex = dataGridView1.Rows.Count - 1;
                dataGridView1[17, DgIndex].Value = QTYMTRS.ToString();
                if (LstSR.Count > 0)
                {
                    dataGridView1[26, DgIndex].Value = LstSR[0].Cut.ToString();
                    dataGridView1[28, DgIndex].Value = LstSR[0].Pcs.ToString();
                }
                dataGridView1.Rows[DgIndex].DefaultCellStyle.BackColor = Color.LightBlue;
                // This recomputes DataGridView2's totals row from the visible rows, overwriting
                // the sums written above and also filling column 32, which the loop did not total.
                Calculate_BillTotal();
                blnGridChanged = true;
                // The tree is built for the source reference id, not for this entry's own Id.
                Fill_AgainJobwork(SelectedId);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds DataGridView2's last row as the column totals (28, 29, 30, 32, 33, 34 and 35)
        /// of every visible row above it, treating null or empty cells as 0. A cell that is not a
        /// number throws before anything is written, and the empty catch then leaves the totals row
        /// as it was. With no rows at all, indexing RowCount − 1 throws and is swallowed the same
        /// way.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int RowCount = DataGridView2.Rows.Count;
                double totQty = 0, TotPcsEdit = 0, TotPcsEditReceived = 0, TotPcsEditDamaged = 0;
                double TotPcsEditSorted = 0, TotRate = 0, TotSubTotal = 0, TotPts = 0;

                for (int i = 0; i < RowCount - 1; i++)
                {
                    // Hidden rows are left out of the totals, while rows whose deletion was
                    // cancelled are made visible again, so they still count.
                    if (DataGridView2.Rows[i].Visible)
                    {
                        if (DataGridView2[28, i].Value != null && DataGridView2[28, i].Value.ToString() != "")
                        {
                            TotPcsEditReceived = TotPcsEditReceived + double.Parse(DataGridView2[28, i].Value.ToString());
                        }
                        if (DataGridView2[29, i].Value != null && DataGridView2[29, i].Value.ToString() != "")
                        {
                            TotPcsEditDamaged = TotPcsEditDamaged + double.Parse(DataGridView2[29, i].Value.ToString());
                        }
                        if (DataGridView2[30, i].Value != null && DataGridView2[30, i].Value.ToString() != "")
                        {
                            TotPcsEditSorted = TotPcsEditSorted + double.Parse(DataGridView2[30, i].Value.ToString());
                        }
                        if (DataGridView2[32, i].Value != null && DataGridView2[32, i].Value.ToString() != "")
                        {
                            TotPts = TotPts + double.Parse(DataGridView2[32, i].Value.ToString());
                        }
                        if (DataGridView2[35, i].Value != null && DataGridView2[35, i].Value.ToString() != "")
                        {
                            TotSubTotal = TotSubTotal + double.Parse(DataGridView2[35, i].Value.ToString());
                        }
                        if (DataGridView2[34, i].Value != null && DataGridView2[34, i].Value.ToString() != "")
                        {
                            TotRate = TotRate + double.Parse(DataGridView2[34, i].Value.ToString());
                        }
                        if (DataGridView2[33, i].Value != null && DataGridView2[33, i].Value.ToString() != "")
                        {
                            totQty = totQty + double.Parse(DataGridView2[33, i].Value.ToString());
                        }

                    }
                }
                DataGridView2[28, RowCount - 1].Value = TotPcsEditReceived.ToString();
                DataGridView2[29, RowCount - 1].Value = TotPcsEditDamaged.ToString();
                DataGridView2[30, RowCount - 1].Value = TotPcsEditSorted.ToString();
                DataGridView2[32, RowCount - 1].Value = TotPts.ToString();
                DataGridView2[33, RowCount - 1].Value = totQty.ToString();
                DataGridView2[34, RowCount - 1].Value = TotRate.ToString();
                DataGridView2[35, RowCount - 1].Value = TotSubTotal.ToString();

                // The totals row is recoloured on every call because inserting rows above it can
                // leave the new last row without the colour.
                DataGridView2.Rows[RowCount - 1].DefaultCellStyle.BackColor = Color.LightBlue;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the header controls and every DataGridView2 item row into ObjInvoice, ready for
        /// SaveToJobInP1. Any exception is shown and logged here and is not re-thrown, so
        /// btnSave_Click goes on and relies on its later item-count and quantity checks.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty text; btnSave_Click rejects an empty txtInvNo before
                // calling this method.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.RefId__IM_RefId = SelectedId;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.From__IM_From = txtprefixji.Text.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtInvNojo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtInvoiceNumJo.Text.ToString();
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpjobworkOut.Value.Date;
                ObjInvoice.To__IM_To = txtInvSuffix.Text;
                // The sales account comes from the selected combo item. With nothing selected the
                // cast yields null and this throws; the catch reports it, and the item list below
                // keeps whatever it held before.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // Removing from the end empties the item list, so a second save attempt does not
                // add the grid rows twice.
                int InvRowCount = ObjInvoice.InvoiceItemDetail.Count;
                if (InvRowCount > 0)
                {
                    for (int i = InvRowCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmJobworkProcess1InNewVELLAVAN ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // The loop stops before the totals row. Every row above it must have column 10
                // set, because calling ToString on a null cell throws.
                for (int i = 0; i < (DataGridView2.Rows.Count - 1); i++)
                {
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        JobworkTransaction objinv = new JobworkTransaction();
                        objinv.SrNo__IT_SrNo = Convert.ToInt32(DataGridView2[0, i].Value.ToString());
                        objinv.Id__IT_Id = Convert.ToInt64(DataGridView2[1, i].Value.ToString());
                        objinv.ItemId__IT_ItemId = Convert.ToInt64(DataGridView2[23, i].Value.ToString());
                        // Each transaction's Pcs is the header total from txtMasterTotal, not a
                        // per-row figure.
                        objinv.Pcs__IT_Pcs = Convert.ToDouble(txtMasterTotal.Text.ToString());
                        if (DataGridView2[28, i].Value != null && DataGridView2[28, i].Value.ToString() != "")
                        {
                            objinv.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(DataGridView2[28, i].Value.ToString());
                            // StockQty is filled with the same received count as RcvdPcs.
                            objinv.StockQty__IT_StockQty = Convert.ToDouble(DataGridView2[28, i].Value.ToString());
                        }
                        if (DataGridView2[29, i].Value != null && DataGridView2[29, i].Value.ToString() != "")
                        {
                            objinv.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(DataGridView2[29, i].Value.ToString());
                        }
                        if (DataGridView2[32, i].Value != null && DataGridView2[32, i].Value.ToString() != "")
                        {
                            objinv.PTS__IT_PTS = Convert.ToDouble(DataGridView2[32, i].Value.ToString());
                        }
                        if (DataGridView2[30, i].Value != null && DataGridView2[30, i].Value.ToString() != "")
                        {
                            objinv.SortedPcs__IT_SortedPcs = Convert.ToDouble(DataGridView2[30, i].Value.ToString());
                        }
                        if (DataGridView2[34, i].Value != null && DataGridView2[34, i].Value.ToString() != "")
                        {
                            objinv.Rate__IT_Rate = Convert.ToDouble(DataGridView2[34, i].Value.ToString());
                        }
                        if (DataGridView2[35, i].Value != null && DataGridView2[35, i].Value.ToString() != "")
                        {
                            objinv.SubTotal__IT_SubTotal = Convert.ToDouble(DataGridView2[35, i].Value.ToString());
                        }
                        // A row whose total is "0" adds nothing to InvQty; btnSave_Click refuses
                        // to save when InvQty is still 0 after this loop.
                        if (DataGridView2[33, i].Value != null && DataGridView2[33, i].Value.ToString() != "0")
                        {
                            objinv.TotalPCS__IT_TotalPCS = Convert.ToDouble(DataGridView2[33, i].Value.ToString());
                            ObjInvoice.InvQty = ObjInvoice.InvQty + objinv.TotalPCS__IT_TotalPCS;
                        }
                        objinv.RefId__IT_refId = SelectedId;
                        // The serial number and the reference serial number both come from column
                        // 0, which Fill_SequenceNo and SetAddItemNew keep as the row's position.
                        objinv.RefSrNo__IT_RefSrNo = Convert.ToInt32(DataGridView2[0, i].Value.ToString());
                        ObjInvoice.InvoiceItemDetail.Add(objinv);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Inserts one dataGridView1 row per transaction of Id, starting at index 1, so whatever
        /// row is at index 0 stays on top. The grid must already hold at least one row, because
        /// inserting at index 1 into an empty grid throws.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<JobworkTransaction> LstJobworkTransaction = new List<JobworkTransaction>();
                LstJobworkTransaction = ObjJobworkDL.Read_Transaction_Item(Id);

                for (int i = 0; i < LstJobworkTransaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = LstJobworkTransaction[i].RMItemId__IT_RMItemId.ToString();
                    dataGridView1[3, i + 1].Value = LstJobworkTransaction[i].RMName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = LstJobworkTransaction[i].RMPcs__IT_RMPcs;
                    dataGridView1[7, i + 1].Value = LstJobworkTransaction[i].RMMtrs__IT_RMMtrs;
                    dataGridView1[8, i + 1].Value = LstJobworkTransaction[i].RMExtra1__IT_RMExtra1;
                    dataGridView1[24, i + 1].Value = LstJobworkTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[25, i + 1].Value = LstJobworkTransaction[i].ItemName.ToString();
                    dataGridView1[26, i + 1].Value = System.Convert.ToDouble(LstJobworkTransaction[i].Cut__IT_Cut.ToString());
                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(LstJobworkTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = System.Convert.ToDouble(LstJobworkTransaction[i].Mtrs__IT_Mtrs.ToString());
                    // Column 31 gets "P" on every inserted row, the same marker SetAddItemNew and
                    // SetAddItemEdit write into DataGridView2.
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[32, i + 1].Value = LstJobworkTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(LstJobworkTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[34, i + 1].Value = LstJobworkTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = LstJobworkTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print-preview box from the PrintPreview key in the "JobworkOutNew" section,
        /// with "" as the default. Any value other than "T" or "F", the default included, leaves
        /// the box unchanged.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills cmbsales with the accounts of one group and selects the first one. Example: a
        /// new entry whose ProcessId equals Process1OutAcc lists the Process1InAcc group, any other
        /// ProcessId lists Process2InAcc, and Edit or View lists ProcessId itself.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string SrGrp = "0";
                List<Account> LstAcc = new List<Account>();


                if (SaveFlag == "New")
                {
                    if (ProcessId == Program.oGlobal.Process1OutAcc)
                    {
                        SrGrp = Program.oGlobal.Process1InAcc.ToString();
                    }
                    else
                    {
                        SrGrp = Program.oGlobal.Process2InAcc.ToString();
                    }
                }
                else
                {
                    SrGrp = ProcessId.ToString();
                }
                // The group id is passed as a string; an empty result leaves cmbsales empty and
                // nothing selected.
                LstAcc = Program.ObjAccountDL.ReadAccountAll(SrGrp.ToString());
                if (LstAcc.Count > 0)
                {

                    for (int i = 0; i < LstAcc.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(LstAcc[i].Name__AM_AccName.ToString(), (LstAcc[i].Id__AM_AccId)));
                    }
                    if (cmbsales.Items.Count > 0)
                    {
                        // Setting Text on this drop-down list selects the matching item, which
                        // raises cmbsales_SelectedIndexChanged and so fills the prefix and the
                        // next document number.
                        cmbsales.Text = cmbsales.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds both grids' columns from the "JobworkInNew" and "JobworkInPendingNew" layouts
        /// and leaves DataGridView2 with one empty row, which becomes the totals row. Every row and
        /// column is dropped first, so it must run before any load.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                AmiGridView.SetGridViewList("JobworkInNew", ref DataGridView2);
                AmiGridView.SetGridViewList("JobworkInPendingNew", ref dataGridView1);
                // With user-added rows turned off, the single row added next stays the last row,
                // so the totals-row rule of the other grid methods holds.
                dataGridView1.AllowUserToAddRows = false;
                DataGridView2.AllowUserToAddRows = false;
                DataGridView2.Rows.Add();
                DataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the form's controls through AmiTheme, then puts back the fixed "P1" suffix and
        /// refills cmbsales, which in turn sets the prefix and the next number.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstWorker.Clear();

                txtSuffix.Text = "P1";
                fill_comboSales();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Asks for confirmation before a DataGridView2 row is deleted. On Yes, the current row's
        /// total (column 33) goes back into the pending count, e.g. pending 35 plus a row total of
        /// 20 shows 55. On No, the deletion is cancelled and the row stays visible. It works on
        /// CurrentRow, which is taken to be the row being deleted.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult Result1 = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (Result1)
                {
                    case DialogResult.Yes:
                        DataGridViewRow dgviewResult = new DataGridViewRow();
                        dgviewResult = DataGridView2.CurrentRow;
                        int intRow = dgviewResult.Index;
                        // The row total must be a number, otherwise the catch reports it and the
                        // deletion goes ahead without the pending count being updated.
                        double SubtTotal = Convert.ToDouble(DataGridView2[33, intRow].Value.ToString());
                        double PendingBalance = Convert.ToDouble(txtTotalPendingPcs.Text.ToString());
                        txtTotalPendingPcs.Text = (PendingBalance + SubtTotal).ToString();
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Renumbers column 0 of each "I" row to its position plus one, skipping the totals row.
        /// Rows without the marker keep their number but still take up a position.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long GVCount = DataGridView2.Rows.Count - 1;
                for (int i = 0; i < GVCount; i++)
                {
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        DataGridView2[0, i].Value = (i + 1);

                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a "condition,percent,rate,percentage,type" string, as built by SetChargesPerc,
        /// into the cells of one dataGridView1 row. Example: "A,2,10,B,%" puts A in column 31, 2 in
        /// column 5, B in column 2 and "10%" in column 34, while type "#" leaves column 34 at plain
        /// "10". Fewer than four commas makes a Substring call throw, which the catch reports.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";

                str = strPerc;
                string strCondition = str.Substring(0, str.IndexOf(','));
                // The length passed here is the whole remaining tail after the comma, so the type
                // keeps everything after the fourth comma.
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strCondition.Length - 1);
                string strDVPercent = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strDVPercent.Length - 1);
                double dblDVPercent = Convert.ToDouble(strDVPercent);
                string strRate = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strRate.Length - 1);
                string strType;
                string strPercentage = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strPercentage.Length - 1);
                strType = str;

                dataGridView1[31, intRow].Value = strCondition;
                dataGridView1[5, intRow].Value = dblDVPercent.ToString();
                dataGridView1[34, intRow].Value = strRate;
                dataGridView1[2, intRow].Value = strPercentage;

                if (strType == "#")
                {
                    dataGridView1[34, intRow].Value = strRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strRate + strType;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Writes the stored totals, charges and taxes into the last 33 dataGridView1 rows, counted
        /// from the bottom: TotalAmt01 at Count−33, charges 1–5, TotalAmt02, taxes 1–5, TotalAmt03,
        /// charges 6–10, TotalAmt04, taxes 6–10, TotalAmt05, charges 11–15, TotalAmt06, round-off
        /// at Count−2 and bill amount at the last row. Fewer than 33 rows gives a negative index
        /// and throws.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row gets its description first, then its percent string
                // unpacked by ReversSetChargesPerc, then its amount in column 35.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the same 33-row block back into ObjInvoice, the reverse of FillSetChargesAndTotal.
        /// An empty amount becomes 0 only for TotalAmt01, charges 1–5 and taxes 1–3; every other
        /// amount cell and every description cell must hold a value, or the first null throws and
        /// the remaining fields are left as they were.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.00;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each percent field is the packed string SetChargesPerc builds from that row's
                // condition, percent, rate and percentage cells.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0.00 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one dataGridView1 row into "condition,percent,rate,percentage,type". The rate
        /// cell's last character, if it is *, x, X, % or =, becomes the type and the number before
        /// it the rate: "12.5%" gives rate 12.5 and type %. Any other text parses whole with type
        /// "#" ("7" gives 7 and #), and an empty rate gives 0 and #. On any error it returns "".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 must hold values; a null cell throws and the method returns "".
                string strCondition = dataGridView1[31, intRow].Value.ToString();
                double dblDVPercent;
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    dblDVPercent = 0.00;
                }
                else
                {
                    dblDVPercent = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblRate;
                string strRate;
                if (dataGridView1[34, intRow].Value == null)
                {
                    strRate = "";
                    dblRate = 0;
                }
                else
                {
                    strRate = dataGridView1[34, intRow].Value.ToString();
                }

                string strType;
                string strPercentage = dataGridView1[2, intRow].Value.ToString();

                strType = " ";
                dblRate = 0;
                // A rate of one character parses whole, so a lone "%" fails in double.Parse and
                // the method returns "".
                if (strRate.Length > 1)
                {
                    string sChar = strRate.Substring(strRate.Length - 1, 1);
                    if ((sChar == "*") | (sChar == "x") | (sChar == "X") | (sChar == "%") | (sChar == "="))
                    {
                        strType = sChar;
                        dblRate = double.Parse(strRate.Substring(0, strRate.Length - 1));
                    }
                    else
                    {
                        strType = "#";
                        dblRate = double.Parse(strRate.ToString());
                    }
                }
                else if (strRate.Length == 1)
                {
                    dblRate = double.Parse(strRate);
                    strType = "#";
                }
                else
                {
                    dblRate = 0;
                    strType = "#";
                }

                string strSend;
                // The numbers are concatenated with the current culture's formatting, so
                // ReversSetChargesPerc must read them back under the same culture.
                strSend = strCondition + "," + dblDVPercent + "," + dblRate + "," + strPercentage + "," + strType;
                return strSend;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }

        }

        /// <summary>
        /// Refills cmbgrp with every item group and selects the second one by its text. With
        /// exactly one group, Items[1] is out of range and the catch reports it; with none, nothing
        /// is selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> LstItemGrp = new List<ItemGroup>();
                LstItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbgrp.Items.Clear();
                string Value = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "ItemGroupId", "10100002");

                if (LstItemGrp.Count > 0)
                {
                    for (int i = 0; i < LstItemGrp.Count; i++)
                    {
                        cmbgrp.Items.Add(new AmisysItem(LstItemGrp[i].Name__IM_ItemName.ToString(), (LstItemGrp[i].Id__IM_ItemId)));

                    }
                    cmbgrp.Text = cmbgrp.Items[1].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the user's rights when the form loads; the first Activated event
        /// applies both again before it rebuilds the grids.
        /// </summary>
        private void frmJobworkProcess1InNewVELLAVAN_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares a new receipt from the job-out record Id. The source's worker, supplier and
        /// remarks are copied, its number parts go into the "Job Out" fields and its date into
        /// dtpjobworkOut, and its stock lines go into dataGridView1 with a summary row. The piece
        /// counts come from the first stock line, and the tree of earlier receipts is built for Id.
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(long Id)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                List<Jobwork> LstJobwork = new List<Jobwork>();
                Jobwork ObjJobwork = new Jobwork();

                // The source record is read into a local object, so ObjInvoice stays the fresh
                // object that Set_DataObject later fills for a new save.
                ObjJobwork = ObjJobworkDL.Read_JobworkInNew(Id);
                alstWorker.SelId = int.Parse(ObjJobwork.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjJobwork.CustName.ToString();
                dtpjobworkOut.Value = ObjJobwork.Date__IM_Date;

                txtsuffixJo.Text = ObjJobwork.Suffix__IM_Suffix.ToString();
                txtInvoiceNumJo.Text = ObjJobwork.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNojo.Text = ObjJobwork.InvNo__IM_InvNo.ToString();
                txtprefixji.Text = ObjJobwork.Prefix__IM_Prefix.ToString();
                alstSupp.SelId = int.Parse(ObjJobwork.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = ObjJobwork.SuppName.ToString();
                txtRemarks.Text = ObjJobwork.Remarks1__IM_Remarks1.ToString();

                List<Stockreference> LstSR = new List<Stockreference>();
                // The stock lines are looked up with the source's own prefix, which was just
                // placed in txtprefixji.
                LstSR = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonInNew(Id, txtprefixji.Text.ToString());
                double QTYMTRS = 0;
                // Rows are added after any already in dataGridView1, because this method does not
                // clear the grid first.
                for (int i = 0; i < LstSR.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = LstSR[i].RefId__SR_RefId.ToString();
                    dataGridView1[2, i].Value = LstSR[i].SrNo__SR_SRNo.ToString();
                    dataGridView1[3, i].Value = LstSR[i].Type__SR_Type.ToString();
                    if (LstSR[i].InvNo__SR_InvNo != null)
                    {
                        dataGridView1[4, i].Value = LstSR[i].InvNo__SR_InvNo.ToString();
                    }
                    dataGridView1[5, i].Value = LstSR[i].Date__SR_Date.ToShortDateString();
                    dataGridView1[6, i].Value = LstSR[i].ItemId__SR_ItemId.ToString();
                    dataGridView1[7, i].Value = LstSR[i].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[17, i].Value = LstSR[i].Mtrs__SR_Mtrs.ToString();
                    QTYMTRS = QTYMTRS + LstSR[i].Mtrs__SR_Mtrs;
                }
                dataGridView1.Rows.Add();
                int DgIndex = dataGridView1.Rows.Count - 1;
                dataGridView1[17, DgIndex].Value = QTYMTRS.ToString();

                if (LstSR.Count > 0)
                {
                    // The summary row shows Cut only when it is not zero; Pcs is always shown when
                    // there is at least one line.
                    if (LstSR[0].Cut != 0)
                    {
                        dataGridView1[26, DgIndex].Value = LstSR[0].Cut.ToString();
                    }
                    dataGridView1[28, DgIndex].Value = LstSR[0].Pcs.ToString();
                    // Example: a first stock line with Pcs 100 and RcvdMtrs 30 gives
                    // txtMasterTotal 100, TotalRcvdPcs 30, and 70 in both txttotalPcs and pending;
                    // btnAdd_Click later checks new rows against that 70.
                    txttotalPcs.Text = (LstSR[0].Pcs - LstSR[0].RcvdMtrs).ToString();
                    txtMasterTotal.Text = LstSR[0].Pcs.ToString();
                    TotalRcvdPcs.Text = LstSR[0].RcvdMtrs.ToString();
                    txtTotalPendingPcs.Text = (LstSR[0].Pcs - LstSR[0].RcvdMtrs).ToString();
                }
                dataGridView1.Rows[DgIndex].DefaultCellStyle.BackColor = Color.LightBlue;
                blnGridChanged = true;
                Fill_AgainJobwork(Id);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the ten tree columns, all by position: 0 Bill No (the tree column), 1 Id and 2
        /// Level (hidden), 3 Date, 4 Item, then 5–9 for the pieces, damage, faint, rate and
        /// subtotal figures. Fill_AgainJobwork reads column 2 as the level and sums columns 5–9 by
        /// these positions.
        /// </summary>
        public void AddColumnTreeGrid()
        {
            try
            {
                AdvancedDataGridView.TreeGridColumn NameCol = new AdvancedDataGridView.TreeGridColumn();
                NameCol.Name = "Bill No";
                NameCol.HeaderText = "Bill No";
                treeGridView1.Columns.Add(NameCol);

                DataGridViewTextBoxColumn INVId = new DataGridViewTextBoxColumn();
                INVId.Name = "Id";
                INVId.HeaderText = "Id";
                treeGridView1.Columns.Add(INVId);

                DataGridViewTextBoxColumn INVLevel = new DataGridViewTextBoxColumn();
                INVLevel.Name = "Level";
                INVLevel.HeaderText = "Level";
                treeGridView1.Columns.Add(INVLevel);

                DataGridViewTextBoxColumn INVDate = new DataGridViewTextBoxColumn();
                INVDate.Name = "Date";
                INVDate.HeaderText = "Date";
                treeGridView1.Columns.Add(INVDate);

                DataGridViewTextBoxColumn INVName = new DataGridViewTextBoxColumn();
                INVName.Name = "Item";
                INVName.HeaderText = "Item";
                treeGridView1.Columns.Add(INVName);

                DataGridViewTextBoxColumn BQTY = new DataGridViewTextBoxColumn();
                BQTY.Name = "PCS";
                BQTY.HeaderText = "PCS";
                treeGridView1.Columns.Add(BQTY);

                DataGridViewTextBoxColumn INVQTY = new DataGridViewTextBoxColumn();
                INVQTY.Name = "Damage";
                INVQTY.HeaderText = "Damage";
                treeGridView1.Columns.Add(INVQTY);

                DataGridViewTextBoxColumn MTRS = new DataGridViewTextBoxColumn();
                MTRS.Name = "Faint";
                MTRS.HeaderText = "Faint";
                treeGridView1.Columns.Add(MTRS);

                DataGridViewTextBoxColumn RATE = new DataGridViewTextBoxColumn();
                RATE.Name = "Rate";
                RATE.HeaderText = "Rate";
                treeGridView1.Columns.Add(RATE);

                DataGridViewTextBoxColumn INVTotal = new DataGridViewTextBoxColumn();
                INVTotal.Name = "SubTotal";
                INVTotal.HeaderText = "SubTotal";
                treeGridView1.Columns.Add(INVTotal);

                treeGridView1.Columns[1].Visible = false;
                treeGridView1.Columns[2].Visible = false;

                //Set the Columns width
                treeGridView1.Columns[0].Width = 80;
                treeGridView1.Columns[3].Width = 70;
                treeGridView1.Columns[4].Width = 100;
                treeGridView1.Columns[5].Width = 50;
                treeGridView1.Columns[6].Width = 50;
                treeGridView1.Columns[7].Width = 50;
                treeGridView1.Columns[8].Width = 50;

                //Set the column header style
                treeGridView1.ColumnHeadersHeight = 20;

                //Set the Alingment of Columns
                treeGridView1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                treeGridView1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                treeGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                treeGridView1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                treeGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                treeGridView1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                treeGridView1.DefaultCellStyle.Font = new Font("Calibri", 7, FontStyle.Regular);
                treeGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Calibri", 7, FontStyle.Bold);

                // With the widths set here and column 9 at the standard 100-pixel default, the
                // visible columns add to 550, so the last visible column is switched to Fill only
                // when the grid is wider than that.
                int lastColIndex = treeGridView1.Columns.Count - 1;
                int VWidth = 0;
                for (int i = 0; i < treeGridView1.Columns.Count; i++)
                {
                    if (treeGridView1.Columns[i].Visible) VWidth += treeGridView1.Columns[i].Width;
                }

                if (treeGridView1.Width > VWidth)
                {
                    // The backward search stops at index 1, so the tree column 0 is never the one
                    // set to fill.
                    for (int i = lastColIndex; i > 0; i--)
                    {
                        if (treeGridView1.Columns[i].Visible)
                        {
                            lastColIndex = i;
                            treeGridView1.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the tree of receipts recorded against reference Id. Each record Id gets one
        /// parent row (bill number, id, level 0, date), SubGroup_FillTreeGV adds its child rows at
        /// level 1, and a closing Total row sums columns 5–9 of the level-1 rows only.
        /// </summary>
        public void Fill_AgainJobwork(long Id)
        {
            try
            {
                List<Jobwork> LstJobwork = new List<Jobwork>();
                AddColumnTreeGrid();
                // EditId is passed with the reference id, so the lookup knows which entry, if any,
                // is being edited.
                LstJobwork = ObjJobworkDL.Read_JobworkAgainJonIn(Id, EditId);
                treeGridView1.Rows.Clear();
                long ParentId = 0;

                for (int i = 0; i < LstJobwork.Count; i++)
                {
                    // A parent is added whenever the Id differs from the previous record's. If
                    // records with the same Id are not next to each other, that Id gets a second
                    // parent, and each parent receives every child of that Id because
                    // SubGroup_FillTreeGV scans the whole list. A record with Id 0 never gets a
                    // parent, since ParentId starts at 0.
                    if (!(ParentId == LstJobwork[i].Id__IM_Id))
                    {
                        ParentId = LstJobwork[i].Id__IM_Id;
                        AdvancedDataGridView.TreeGridNode myTreeGridNode = new AdvancedDataGridView.TreeGridNode();
                        myTreeGridNode = treeGridView1.Nodes.Add();
                        int RowIndex = myTreeGridNode.RowIndex;
                        myTreeGridNode.DataGridView[0, RowIndex].Value = LstJobwork[i].InvoiceNumber__IM_InvoiceNo;
                        myTreeGridNode.DataGridView[1, RowIndex].Value = LstJobwork[i].Id__IM_Id;
                        myTreeGridNode.DataGridView[2, RowIndex].Value = 0;
                        myTreeGridNode.DataGridView[3, RowIndex].Value = LstJobwork[i].Date__IM_Date.ToShortDateString();
                        treeGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#CADFF4");

                        // The parent's Id is passed in the Amount parameter; SubGroup_FillTreeGV
                        // matches children on it.
                        SubGroup_FillTreeGV(LstJobwork, myTreeGridNode, i, System.DateTime.Now, Flag, ParentId);
                    }
                }

                int IndexGA = treeGridView1.Rows.Count - 1;
                double RcvdQty = 0;
                double Damagedqty = 0;
                double sortedqty = 0;
                double NetAmt = 0;
                double BillAmt = 0;
                string strtype;
                for (int i = 0; i <= IndexGA; i++)
                {
                    strtype = "";
                    // Parent rows hold 0 in the level column, so only child rows with "1" go into
                    // the Total sums.
                    strtype = treeGridView1[2, i].Value.ToString();
                    if (strtype == "1")
                    {
                        RcvdQty = RcvdQty + Convert.ToDouble(treeGridView1[5, i].Value.ToString());
                        Damagedqty = Damagedqty + Convert.ToDouble(treeGridView1[6, i].Value.ToString());
                        sortedqty = sortedqty + Convert.ToDouble(treeGridView1[7, i].Value.ToString());
                        NetAmt = NetAmt + Convert.ToDouble(treeGridView1[8, i].Value.ToString());
                        BillAmt = BillAmt + Convert.ToDouble(treeGridView1[9, i].Value.ToString());
                    }
                }
                // The values fill the columns in order: "Total" lands in the Date column and the
                // five sums in columns 5–9.
                treeGridView1.Nodes.Add("", "", "", "Total", "", RcvdQty, Damagedqty, sortedqty, NetAmt, BillAmt);
                // The Total row just added means the tree has at least one row, so selecting cell
                // [0,0] has a target.
                treeGridView1.CurrentCell = treeGridView1[0, 0];
                this.treeGridView1.Rows[this.treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.treeGridView1.Rows[this.treeGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds, under the given node, one child row for every record whose Id equals Amount. Each
        /// child holds Amount in the hidden Id column, "1" as its level, the record's type name in
        /// the Item column, and its received, damaged, sorted, net and bill amounts in columns 5–9.
        /// </summary>
        public void SubGroup_FillTreeGV(List<Jobwork> LstJobwork, AdvancedDataGridView.TreeGridNode x, int i, DateTime FromDate, string Flag, double Amount)
        {
            try
            {
                for (int AdTr = 0; AdTr < LstJobwork.Count; AdTr++)
                {
                    AdvancedDataGridView.TreeGridNode myTreeGridNodeC = new AdvancedDataGridView.TreeGridNode();
                    // Amount is turned back into a long through its string form, so it must be a
                    // whole number for long.Parse to accept it.
                    if (LstJobwork[AdTr].Id__IM_Id == long.Parse(Amount.ToString()))
                    {
                        myTreeGridNodeC = x.Nodes.Add("", Amount, "1", "", LstJobwork[AdTr].InvoiceTypeName, LstJobwork[AdTr].RcvdQty, LstJobwork[AdTr].DamagedQty, LstJobwork[AdTr].SortedQty, LstJobwork[AdTr].NetAmt__IM_NetAmt, LstJobwork[AdTr].BillAmt__IM_BillAmt);
                        myTreeGridNodeC.DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#E4EFFA");
                        x.Expand();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the worker picker each time its list is asked for: the popup is placed relative
        /// to gbContainer, given a fixed size, and limited to accounts in the WrpGrp2Acc group.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                alstWorker.X_Axis = gbContainer.Location.X + 130;
                alstWorker.Y_Axis = gbContainer.Location.Y + 125;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420;
                alstWorker.H_Height = 350;
                alstWorker.strSectionName = "UserAccountList12";
                alstWorker.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstWorker_SelIndexChanged()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Saves the entry after a fixed chain of checks: licence date, non-empty number, unique
        /// number, Set_DataObject, at least one item, and a non-zero total quantity. It then saves
        /// as a new entry or as an edit of the loaded record, and finally offers to print. Any
        /// check that fails shows a message, moves focus and returns before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long RetVal = 0;
                string MyFlag = "T";
                string strErrMsg = "";
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strErrMsg))
                {
                    MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                List<Invoice> LstInv = new List<Invoice>();
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The number is checked with its prefix, suffix and txtInvSuffix parts, and EditId
                // is passed along (0 for a new entry).
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(), "", EditId))
                {
                    MessageBox.Show("This Jobwork No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // Set_DataObject reports its own exceptions without re-throwing, so the item-count
                // check that follows is what stops a save when the mapping failed.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbgrp.Focus();
                    return;
                }

                // InvQty is the sum of the rows' total pieces added in Set_DataObject; rows whose
                // total is "0" add nothing to it.
                if (ObjInvoice.InvQty == 0)
                {
                    MessageBox.Show("You can not save this Record.. enter first PcsIn", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }

                // In View mode, or any mode other than New and Edit, neither branch runs and
                // nothing is saved, yet the print prompt below can still appear, with RetVal 0 as
                // the id.
                if (SaveFlag == "New")
                {
                    if (alstWorker.SelText == "")
                    {
                        MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // A new save counts as successful when SaveToJobInP1 returns more than 0.
                    RetVal = ObjJobworkDL.SaveToJobInP1(ObjInvoice);
                    if (RetVal > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not end this method, so the print prompt below still runs
                        // after a successful save, using RetVal as the id of the saved entry.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        MyFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstWorker.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }
                    // Both ids are taken from the record Fill_ControlsWithData read, which
                    // Set_DataObject did not replace.
                    this.ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    this.EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The edit targets the row whose IM_Id equals the loaded record's Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    RetVal = ObjJobworkDL.SaveToJobInP1(ObjInvoice);

                    // An edit needs a return value above 1 to count as updated, unlike the
                    // new-entry branch, which accepts anything above 0.
                    if (RetVal > 1)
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
                        MyFlag = "F";

                    }
                }
                // The settings-file value is read only when the save did not fail, so an "F" set
                // by a failed save skips the print prompt.
                if (MyFlag != "F")
                {
                    MyFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintFlag", "F");
                }
                // MyFlag is handed to Direct_Print_AfterSave, which overwrites it with its own
                // fixed flag.
                if (MyFlag != "F")
                {
                    DialogResult dlgResult = MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dlgResult)
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(RetVal, MyFlag);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the saved entry Id. The report staging data is cleared, the entry is copied into
        /// it as "Jobwork In" with the current prefix, and JobInProcess.rpt is either sent straight
        /// to the printer or opened in the viewer, depending on chkPrintPreview. The machine id is
        /// the report parameter in both paths.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string STemplateName = "";
                string RptName = "";
                long Res = ObjJobworkDL.Delete_rpt_invoice();
                STemplateName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                Originaldup = "Original";
                Invoice objinvoice = new Invoice();
                char OriginalDup = 'Y';
                // The PrintFlag argument is replaced here, so the caller's value never reaches the
                // staging insert.
                PrintFlag = "Jobwork In";
                string Prefix = this.txtPrefix.Text;
                ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(Id, PrintFlag, OriginalDup, Prefix);

                rptViewerCustomer MyP;
                MyP = new rptViewerCustomer();
                MyP.ReportName = "JobInProcess.rpt";
                RptName = "JobInProcess.rpt";
                MyP.ReportPath = Program.oGlobal.RptPath;
                MyP.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled; the direct print passes the array
                // with a count of 3.
                string[] str1 = new string[10];

                str1[0] = Program.oGlobal.MacId.ToString();  //Macid 

                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, str1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    MyP.item[0] = Program.oGlobal.MacId.ToString();  //Macid 
                    MyP.Show();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks before closing; No returns before the try block, leaving the form as it is.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult y = new DialogResult();
            y = MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (y)
            {
                case DialogResult.No:
                    return;
                case DialogResult.Yes:
                    break;

            }

            try
            {
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Looks up the full document number for the typed serial. Empty text asks for serial 0,
        /// and text that is not a number throws and is reported; txtInvNo_KeyPress lets only digits
        /// in from the keyboard, and the five-character limit keeps typed values at or below 99999,
        /// inside the int range.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {

                int InvId = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvId = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvId);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// With KeyPreview on, this handler sees keys typed in any control of the form, and Enter
        /// (13) is turned into a Tab so focus moves to the next field.
        /// </summary>
        private void frmJobworkProcess1InNewVELLAVAN_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the worker picker is turned into a Tab as well, so focus moves on after a
        /// choice.
        /// </summary>
        private void alstWorker_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Guards the one-time setup in the Activated handler.
        /// </summary>
        private bool blnActivated = false;
        /// <summary>
        /// Runs on the first activation only. The grids are rebuilt, every field is cleared, and
        /// the combos are refilled, so anything loaded before the form is shown must be reloaded
        /// afterwards; switching away and back leaves what is filled in place.
        /// </summary>
        private void frmJobworkProcess1InNewVELLAVAN_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnActivated)
                {
                    return;
                }
                blnActivated = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                // This fixed entry is written into the "JobworkInNew" section on every first
                // activation, replacing whatever the key held.
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "JobworkInNew", "C32_Name", "RndOff,RndOff,T,50,1,1");
                // The order matters: AddColumns drops every row and column, Clear_Controls then
                // clears fields and refills cmbsales, and Fill_ComboItemGrp runs last so its group
                // choice is not cleared.
                AddColumns();
                Clear_Controls();
                Fill_ComboItemGrp();
                if (SaveFlag == "New")
                {
                    alstWorker.Focus();
                }
                else
                {

                }
                // Once disabled here, the Save button is not re-enabled anywhere on this form.
                if (ClearFlag == "T")
                {
                    btnSave.Enabled = false;
                }
                // Here the default is "T", so with no PrintPreview key the box starts checked;
                // unknown values leave it as it is.
                string strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintPreview", "T");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
        /// When an account is chosen, its details are read and the ContactPerson1 field becomes the
        /// prefix. The next serial for that prefix goes into txtInvNo, which raises
        /// txtInvNo_TextChanged, and the full number is then looked up once more here. With nothing
        /// selected the cast yields null and the catch reports it.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int GetAcc = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail ObjAcc = new AccountDetail();
                ObjAcc = ObjJobworkDL.Read((long)GetAcc);
                txtPrefix.Text = ObjAcc.ContactPerson1__AD_CtPerson1;
                string Prefix = txtPrefix.Text;
                txtInvNo.Text = System.Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(Prefix));
                int InvId = System.Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvId);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the supplier picker like the worker picker, but 100 pixels lower to match the
        /// supplier box's place on the form, and lists the GrpSupplier group.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = gbContainer.Location.X + 130;
                alstSupp.Y_Axis = gbContainer.Location.Y + 225;
                alstSupp.objCmp = Program.MyCmp2;
                alstSupp.W_Width = 420;
                alstSupp.H_Height = 350;
                alstSupp.strSectionName = "UserAccountList12";
                alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
        /// Fills the item picker each time its list is asked for, using the items of the group
        /// selected in cmbgrp. An empty result shows a message and keeps the previous list. With no
        /// group selected, the cast yields null and the catch reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 500;
                alstItem.Y_Axis = gbContainer.Location.Y + 5;
                alstItem.W_Width = 300; 
                alstItem.H_Height = 400;
                ABM6_Item.Item objGroup = new ABM6_Item.Item();
                string Value = ((AmisysItem)cmbgrp.SelectedItem).Value.ToString();
                List<ABM6_Item.Item> LstItem = new List<ABM6_Item.Item>();
                LstItem = Program.ObjItemDL.comboItemNew(Value, "I");
                List<AmisysItem> result = new List<AmisysItem>();
                if (LstItem.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    for (int i = 0; i < LstItem.Count; i++)
                    {
                        result.Add(new AmisysItem(LstItem[i].Name__IM_ItemName, (Convert.ToInt32(LstItem[i].Id__IM_ItemId))));
                    }
                    alstItem.Items = result;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the item panel and adds or rewrites a DataGridView2 row. The new pieces are in +
        /// damaged + faint + round-off, and they may not exceed the pending count. Example: pending
        /// 35 with 20 in, 5 damaged, 3 faint and 2 round-off gives 30, which passes and leaves 5
        /// pending.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                double Pcs = 0;
                double rate = 0;
                double pcsIn = 0;
                double damagedIn = 0;
                double sorted = 0;
                double RoundOff = 0;


                if ((txtPcsIn.Text != null) && (txtPcsIn.Text.ToString() != ""))
                {
                    pcsIn = double.Parse(txtPcsIn.Text.ToString());
                }
                if ((txtdamagedIn.Text != null) && (txtdamagedIn.Text.ToString() != ""))
                {
                    damagedIn = double.Parse(txtdamagedIn.Text.ToString());
                }
                if ((txtsorted.Text != null) && (txtsorted.Text.ToString() != ""))
                {
                    sorted = double.Parse(txtsorted.Text.ToString());
                }
                if ((txtRoundOff.Text != null) && (txtRoundOff.Text.ToString() != ""))
                {
                    RoundOff = double.Parse(txtRoundOff.Text.ToString());
                }

                if ((txtrate.Text != null) && (txtrate.Text.ToString() != ""))
                {
                    rate = double.Parse(txtrate.Text.ToString());
                }
                Pcs = pcsIn + damagedIn + sorted + RoundOff;

                double PendingBalance = Convert.ToDouble(txtTotalPendingPcs.Text.ToString());


                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter item First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPcsIn.Focus();
                    return;

                }
                // In edit mode, Fill_Controls_From_GridView has already added the picked row's old
                // total back into pending, so the check compares against the count without that
                // row.
                if(Pcs > PendingBalance )
                {
                    MessageBox.Show("your Total Pcs is greater then Pending Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPcsIn.Focus();
                    return;
                }
                if ((Flag == "N"))
                {
                    SetAddItemNew();
                }
                else
                {
                    SetAddItemEdit();
                }


                txtTotalPendingPcs.Text = (PendingBalance - Pcs).ToString();
                clear_ControlGrid();

                alstItem.Focus();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult y = new DialogResult();
                y = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (y)
                {
                    case DialogResult.No:
                        return;
                    case DialogResult.Yes:
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts the item panel as a new row just above the totals row. If the item is already in
        /// the grid, the user is asked whether to add it again, and answering No returns without
        /// adding a row. The new row's total and subtotal are computed and the totals row is
        /// refreshed.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                string Result = "F";
                int RCount = DataGridView2.Rows.Count;
                // The scan covers every row, the totals row included; that row has no marker in
                // column 10 and is skipped.
                for (int i = 0; i < RCount; i++)
                {
                    if (DataGridView2[10, (i)].Value != null)
                    {
                        if (DataGridView2[10, (i)].Value.ToString() == "I")
                        {
                            if (DataGridView2[23, (i)].Value != null && DataGridView2[23, (i)].Value.ToString() == (alstItem.SelId).ToString())
                            {
                                Result = "T";

                            }
                        }
                    }
                }

                if (Result.ToString() == "T")
                {
                    DialogResult y = new DialogResult();
                    y = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (y)
                    {
                        case DialogResult.No:
                            alstItem.Focus();
                            return;
                        case DialogResult.Yes:
                            break;
                    }
                }

                // An empty pieces-in box becomes "0", so column 28 never gets an empty string from
                // this path.
                if (txtPcsIn.Text.ToString() == "")
                {
                    txtPcsIn.Text = "0";
                }


                // RowNo counts the "I" rows. With item rows kept above the totals row, this is the
                // totals row's index: with 3 item rows the new row goes in at 3, gets serial 4,
                // and the totals row moves to 4.
                int RowNo = 0;
                if (DataGridView2.Rows.Count != 0)
                {
                    for (int i = 0; i < DataGridView2.Rows.Count; i++)
                    {
                        if ((DataGridView2[10, i].Value != null) && (DataGridView2[10, i].Value.ToString() != ""))
                        {
                            if (DataGridView2[10, i].Value.ToString() == "I")
                            {
                                RowNo = RowNo + 1;
                            }
                        }
                    }
                }

                DataGridView2.Rows.Insert(RowNo, 1);
                DataGridView2[0, RowNo].Value = (RowNo + 1);
                // Column 1 of a row added here gets the worker's id, and Set_DataObject later
                // reads this column as the transaction Id.
                DataGridView2[1, RowNo].Value = alstWorker.SelId;
                AmisysItem ObjItemGrp = (AmisysItem)cmbgrp.SelectedItem;
                DataGridView2[2, RowNo].Value = ObjItemGrp.Value.ToString();
                DataGridView2[3, RowNo].Value = ObjItemGrp.Text.ToString();
                DataGridView2[10, RowNo].Value = "I";
                DataGridView2[23, RowNo].Value = alstItem.SelId.ToString();
                DataGridView2[24, RowNo].Value = alstItem.SelText.ToString();
                // The raw box texts go into the cells; the numeric sums below treat an empty box
                // as 0.
                DataGridView2[28, RowNo].Value = txtPcsIn.Text.ToString();
                DataGridView2[29, RowNo].Value = txtdamagedIn.Text.ToString();
                DataGridView2[30, RowNo].Value = txtsorted.Text.ToString();
                DataGridView2[31, RowNo].Value = "P";
                DataGridView2[32, RowNo].Value = txtRoundOff.Text.ToString();
                DataGridView2[34, RowNo].Value = txtrate.Text.ToString();

                double InTotal = 0;
                double pcsIn = 0;
                double damagedIn = 0;
                double sorted = 0;
                double rate = 0;
                double RoundOff = 0;
                if ((txtPcsIn.Text != null) && (txtPcsIn.Text.ToString() != ""))
                {
                    pcsIn = double.Parse(txtPcsIn.Text.ToString());
                }
                if ((txtdamagedIn.Text != null) && (txtdamagedIn.Text.ToString() != ""))
                {
                    damagedIn = double.Parse(txtdamagedIn.Text.ToString());
                }
                if ((txtsorted.Text != null) && (txtsorted.Text.ToString() != ""))
                {
                    sorted = double.Parse(txtsorted.Text.ToString());
                }
                if ((txtRoundOff.Text != null) && (txtRoundOff.Text.ToString() != ""))
                {
                    RoundOff = double.Parse(txtRoundOff.Text.ToString());
                }
                if ((txtrate.Text != null) && (txtrate.Text.ToString() != ""))
                {
                    rate = double.Parse(txtrate.Text.ToString());
                }

                // The row total adds all four counts, but the subtotal uses pieces in only: rate
                // 2.5 with 20 in, 5 damaged and 3 faint gives a total of 28 and a subtotal of 50.
                InTotal = pcsIn + damagedIn + sorted + RoundOff;
                InTotal = Math.Round(InTotal, 2);
                DataGridView2[33, RowNo].Value = InTotal.ToString();
                double Subtotal = rate * pcsIn;
                Subtotal = Math.Round(Subtotal, 2);
                DataGridView2[35, RowNo].Value = Subtotal.ToString();
                DataGridView2.CurrentCell = DataGridView2[0, RowNo];
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the item panel back over row IntRow, keeps that row's serial in column 0,
        /// recomputes its total and subtotal the same way as SetAddItemNew, refreshes the totals
        /// row and returns the panel to add mode. Deleting rows after picking one shifts the
        /// indices, so IntRow can then point at a different row.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int RowNo = IntRow;
                DataGridView2[1, RowNo].Value = alstWorker.SelId;
                AmisysItem ObjItemGrp = (AmisysItem)cmbgrp.SelectedItem;
                DataGridView2[2, RowNo].Value = ObjItemGrp.Value.ToString();
                DataGridView2[3, RowNo].Value = ObjItemGrp.Text.ToString();
                DataGridView2[10, RowNo].Value = "I";
                DataGridView2[23, RowNo].Value = alstItem.SelId.ToString();
                DataGridView2[24, RowNo].Value = alstItem.SelText.ToString();
                DataGridView2[28, RowNo].Value = txtPcsIn.Text.ToString();
                DataGridView2[29, RowNo].Value = txtdamagedIn.Text.ToString();
                DataGridView2[30, RowNo].Value = txtsorted.Text.ToString();
                DataGridView2[31, RowNo].Value = "P";
                DataGridView2[32, RowNo].Value = txtRoundOff.Text.ToString();
                DataGridView2[34, RowNo].Value = txtrate.Text.ToString();

                double InTotal = 0;
                double pcsIn = 0;
                double damagedIn = 0;
                double rate = 0;
                double RoundOff = 0;
                double sorted = 0;
                if ((txtPcsIn.Text != null) && (txtPcsIn.Text.ToString() != ""))
                {
                    pcsIn = double.Parse(txtPcsIn.Text.ToString());
                }
                if ((txtdamagedIn.Text != null) && (txtdamagedIn.Text.ToString() != ""))
                {
                    damagedIn = double.Parse(txtdamagedIn.Text.ToString());
                }
                if ((txtsorted.Text != null) && (txtsorted.Text.ToString() != ""))
                {
                    sorted = double.Parse(txtsorted.Text.ToString());
                }
                if ((txtRoundOff.Text != null) && (txtRoundOff.Text.ToString() != ""))
                {
                    RoundOff = double.Parse(txtRoundOff.Text.ToString());
                }
                if ((txtrate.Text != null) && (txtrate.Text.ToString() != ""))
                {
                    rate = double.Parse(txtrate.Text.ToString());
                }

                InTotal = pcsIn + damagedIn + sorted + RoundOff;
                InTotal = Math.Round(InTotal, 2);
                DataGridView2[33, RowNo].Value = InTotal.ToString();
                double Subtotal = rate * pcsIn;
                Subtotal = Math.Round(Subtotal, 2);
                DataGridView2[35, RowNo].Value = Subtotal.ToString();

                DataGridView2.CurrentCell = DataGridView2[0, RowNo];
                Calculate_BillTotal();

                Flag = "N";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters a key press into a numeric box: digits and backspace are allowed, one decimal
        /// point, and at most two digits after it. Example: in "12.3" a typed 4 gives "12.34",
        /// after which further digits are blocked and only backspace works. Other keys, Enter
        /// included, are swallowed here, but with KeyPreview on the form handler has already turned
        /// Enter into a Tab.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        string abc = t.Text;
                        int indexOfDot = abc.IndexOf('.');
                        // The two-decimal limit looks at the whole text, not the caret position,
                        // so once two decimals exist a digit typed before the point is blocked
                        // too.
                        abc = abc.Substring(indexOfDot + 1);
                        if (!(abc.Length < 2))
                        {
                            if (!(e.KeyChar == 8))
                            {
                                e.Handled = true;
                            }
                            else { e.Handled = false; }
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the double-clicked DataGridView2 row into the item panel for editing and sets Flag
        /// to "E". The totals row is ignored. Pending becomes txttotalPcs − grid total + this row's
        /// total: 60 − 45 + 20 = 35, so the row can be re-entered with up to its old share. A row
        /// without the "I" marker leaves Flag unchanged and adds nothing back.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow DgvResult = new DataGridViewRow();
                DgvResult = DataGridView2.CurrentRow;
                IntRow = DgvResult.Index;

                int strValue1 = 0;
                double InTotal = 0;
                int Index = DataGridView2.Rows.Count;
                if ((Index - 1) == IntRow)
                {
                    return;
                }
                GvId = Convert.ToInt64(DataGridView2[1, DgvResult.Index].Value.ToString());
                if (DataGridView2[10, DgvResult.Index].Value.ToString() == "I")
                {
                    Flag = "E";
                    // The group combo is moved only when the row holds a group; rows loaded by
                    // Fill_ControlsWithData have none, and cmbgrp keeps its current group.
                    if (DataGridView2[2, DgvResult.Index].Value != null && DataGridView2[2, DgvResult.Index].Value.ToString() != "")
                    {
                        GrpId = int.Parse(DataGridView2[2, DgvResult.Index].Value.ToString());
                        string M = DataGridView2[3, DgvResult.Index].Value.ToString();
                        cmbgrp.Text = M.ToString();
                    }
                    strValue1 = int.Parse(DataGridView2[23, DgvResult.Index].Value.ToString());
                    string s = DataGridView2[24, DgvResult.Index].Value.ToString();
                    alstItem.SelText = s.ToString();
                    alstItem.SelId = strValue1;
                    // Every one of these cells must hold a value; a null cell throws, the catch
                    // reports it, and pending is left unchanged.
                    txtPcsIn.Text = DataGridView2[28, DgvResult.Index].Value.ToString();
                    txtdamagedIn.Text = DataGridView2[29, DgvResult.Index].Value.ToString();
                    txtsorted.Text = DataGridView2[30, DgvResult.Index].Value.ToString();
                    txtRoundOff.Text = DataGridView2[32, DgvResult.Index].Value.ToString();
                    txtrate.Text = DataGridView2[34, DgvResult.Index].Value.ToString();
                    InTotal = Convert.ToDouble(DataGridView2[33, DgvResult.Index].Value.ToString());
                }
                double allstotal = Convert.ToDouble(txttotalPcs.Text.ToString());
                double GVTotal = Convert.ToDouble(DataGridView2[33, Index - 1].Value.ToString());
                txtTotalPendingPcs.Text = (allstotal - GVTotal + InTotal).ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void DataGridView2_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the item panel after an add: the item is deselected, the count and rate boxes
        /// show "0", and round-off is left empty.
        /// </summary>
        public void clear_ControlGrid()
        {
            try
            {
                alstItem.SelId = 0;
                alstItem.SelText = "";
                txtPcsIn.Text = "0";
                txtdamagedIn.Text = "0";
                txtsorted.Text = "0";
                txtrate.Text = "0";
                txtRoundOff.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Once a row is actually removed, the totals are recomputed without it and the serials are
        /// renumbered.
        /// </summary>
        private void DataGridView2_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Calculate_BillTotal();
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether the user may delete a DataGridView2 row. The totals row can never be
        /// deleted. A deletion is allowed only while Flag is "N" and at least one "I" row exists,
        /// and then only after the confirmation in Delete_RowFrom_ItemGridView; otherwise it is
        /// cancelled and the row kept visible.
        /// </summary>
        private void DataGridView2_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long Count = DataGridView2.Rows.Count;
                string Result = "";
                for (int i = 0; i < (Count - 1); i++)
                {
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        if (Flag == "N")
                        {
                            Result = "T";
                        }
                    }
                }
                DataGridViewRow dgvresult = new DataGridViewRow();
                dgvresult = DataGridView2.CurrentRow;
                int row = dgvresult.Index;
                if (row == (Count - 1))
                {
                    e.Cancel = true;
                    if (e.Cancel)
                    {
                        e.Row.Visible = true;
                    }
                    return;

                }

                if (Result == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // This runs before the row is actually removed, so its totals still include
                    // it; DataGridView2_UserDeletedRow recomputes them afterwards.
                    Calculate_BillTotal();
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }

                else
                {
                    e.Cancel = true;
                    if (e.Cancel)
                    {
                        e.Row.Visible = true;
                    }

                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcsIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Each numeric box on the item panel shares the same decimal filter in
                // KeyPressValidation.
                KeyPressValidation(ref txtPcsIn, e);   
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtdamagedIn_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtsorted_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtsorted, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtdamagedIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtdamagedIn, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtrate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtrate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the photos box at a quarter of the pieces in, rounded to two places: 10 gives 2.5.
        /// Clearing the box leaves the last figure shown, and pasted text that is not a number
        /// throws and is reported.
        /// </summary>
        private void txtPcsIn_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if ((txtPcsIn.Text != null) && (txtPcsIn.Text.ToString() != ""))
                {
                    double a = Convert.ToDouble(txtPcsIn.Text.ToString());
                    double b = a / 4;
                    b = Math.Round(b, 2);
                    txtPhotos.Text = b.ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The serial box accepts digits and backspace only, with no decimal point, so the text
        /// stays a whole number for Convert.ToInt32 and int.Parse.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else { e.Handled = false; }
        }

        /// <summary>
        /// Resets the program-wide selected customer, item, supplier and agent ids to 0 when the
        /// form closes.
        /// </summary>
        private void frmJobworkProcess1InNewVELLAVAN_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
        }

        private void txtRoundOff_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Round-off uses the same decimal filter as the other count boxes.
            KeyPressValidation(ref txtRoundOff, e);
        }
    }
}
