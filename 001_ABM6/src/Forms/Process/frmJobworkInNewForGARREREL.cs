/*
 * Records a job-in entry against an earlier job-out: dataGridView1 shows the job-out's stock
 * lines, DataGridView2 the lines received now, and treeGridView1 earlier receipts for the same
 * job-out. The first Activated event builds both grids' columns and clears the controls, so
 * Fill_DirectData_FromJobworkOut (new entry) or Fill_ControlsWithData (stored entry) must run
 * after it. Summary boxes hold total, received and pending quantity, in pieces when chkFlag is
 * checked and in metres otherwise. btnAdd_Click moves typed quantities into DataGridView2 and
 * lowers pending, deleting or reloading a row raises it again, and btnSave_Click copies everything
 * into ObjInvoice for the data layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using ABM6_Invoice;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Account;
using ABM6_Reports;
using LorraTor;
using ABM6_Item;
using ABM_6.Reports.Master;
using System.Drawing;

namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    public partial class frmJobworkInNewForGARREREL : Form
    {
        /// <summary>
        /// Holds the last error text built in the catch blocks, in the form "Err ~ form ~ method()
        /// : message Source : source", and also the save result messages in btnSave_Click; it is
        /// shown to the user and written to the program log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Add mode for btnAdd_Click: "N" inserts a new row through SetAddItemNew, "E" overwrites
        /// row IntRow through SetAddItemEdit. Fill_Controls_From_GridView sets "E" when an item row
        /// is loaded for editing, and SetAddItemEdit sets it back to "N". While it is "E",
        /// DataGridView2_UserDeletingRow refuses every deletion.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Index of the DataGridView2 row that Fill_Controls_From_GridView loaded into the input
        /// boxes; SetAddItemEdit writes the edited values back into this row. The deletion handlers
        /// declare a local IntRow of their own, so they never change this field.
        /// </summary>
        public int IntRow = 0;
        /// <summary>
        /// Set from column 1 of the row loaded by Fill_Controls_From_GridView; column 1 holds the
        /// worker's SelId for rows added in this session and the job-in header Id for rows read
        /// back by Fill_ControlsWithData.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// "New", "Edit" or "View", set by the caller. It picks the save branch in btnSave_Click,
        /// makes Fill_ControlsWithData disable gbContainer for "View", decides whether EntryDate is
        /// stamped, and moves focus to the worker list on first activation for "New".
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// False while AddColumns rebuilds the grids and true once either fill method has filled
        /// dataGridView1; dataGridView1_CurrentCellChanged tests it.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Id of the stored job-in being edited. btnSave_Click passes it to
        /// Check_Invoice_Duplication and Fill_AgainJobwork passes it to Read_JobworkAgainJonIn;
        /// after an edit save it is set to the saved header's Id.
        /// </summary>
        public long EditId = 0;
        /// <summary>
        /// Set to the header Id in the edit branch of btnSave_Click, together with EditId.
        /// </summary>
        public long ItemId = 0;
        public string MasterLogString = "";
        /// <summary>
        /// Holds the start-of-lines log line written in Set_DataObject.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Id of the job-out this job-in refers to. Fill_ControlsWithData takes it from the stored
        /// RefId and reads the stock lines and earlier receipts by it, while
        /// Fill_DirectData_FromJobworkOut does not set it, so for a new entry the caller must set
        /// it. Set_DataObject writes it into the header's RefId and into every line's RefId.
        /// </summary>
        public long SelectedId = 0;
        public string DirectFlag = "F";
        /// <summary>
        /// When "T", the first Activated event disables btnSave.
        /// </summary>
        public string ClearFlag = "F";
        public string Originaldup;
        /// <summary>
        /// Item group Id read from column 2 of the row loaded for editing; cmbgrp itself is matched
        /// by the group name in column 3.
        /// </summary>
        public int GrpId;
        public int DesginId;
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Snapshot taken by Fill_DirectData_FromJobworkOut from the first stock line: job-out
        /// pieces, the received quantity, and the metres summed over all stock lines.
        /// chkFlag_CheckedChanged rebuilds the summary boxes from these three values when the unit
        /// is switched. Fill_ControlsWithData does not set them, but it also disables chkFlag, so
        /// the user cannot switch units on a stored entry.
        /// </summary>
        double TPcs = 0;
        double TRcvdPcs = 0;
        double TMtrs = 0;
        public frmJobworkInNewForGARREREL()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Data layer for every read and save on this form, built once with the program's company
        /// context and global settings.
        /// </summary>
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Header object shared by loading and saving. A new entry starts with this empty Jobwork;
        /// Fill_ControlsWithData replaces it with the stored record, so its Id__IM_Id later builds
        /// the edit WhereCondition. Set_DataObject overwrites the header fields and rebuilds the
        /// line list in place, and btnSave_Click hands the result to SaveToJobInP1.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        /// <summary>
        /// Loads a stored job-in by its Id for editing or viewing. It copies header fields into the
        /// controls, rebuilds DataGridView2 from the saved lines with a totals row, rebuilds
        /// dataGridView1 from the job-out's stock lines, sets the summary boxes for the stored
        /// unit, then recalculates totals and lists other receipts. Any exception is shown and
        /// logged, and whatever was filled before it stays on screen.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                List<Jobwork> Lst = new List<Jobwork>();
                // Replacing ObjInvoice carries the stored record's Id, so the edit branch of
                // btnSave_Click builds its WhereCondition from this record.
                ObjInvoice = ObjJobworkDL.Read_JobworkInNew(Id);

                this.txtInvSuffix.Text = ObjInvoice.To__IM_To;
                // The worker and supplier Ids are parsed from their string form into the int SelId
                // the list controls take; SelText supplies the name shown without opening the
                // list.
                this.alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstWorker.SelText = ObjInvoice.CustName.ToString();

                // EntryDate is stamped only for a new record, so an edit keeps the stored one;
                // Set_DataObject applies the same rule again just before saving.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                this.txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                this.txtprefixji.Text = ObjInvoice.From__IM_From.ToString();
                this.txtInvNojo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                this.txtInvoiceNumJo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.dtpjobworkOut.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                this.alstSupp.SelId=int.Parse(ObjInvoice.SuppId__IM_SuppId.ToString());
                this.alstSupp.SelText=ObjInvoice.SuppName.ToString();
                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                // The unit stored in Note3 cannot be changed on a stored entry: "T" means pieces,
                // in which txtCut is read-only, and any other value means metres with cut
                // editable. Setting Checked here also runs chkFlag_CheckedChanged, whose summary
                // values are overwritten further down.
                chkFlag.Enabled = false;
                if (ObjInvoice.Note3__IM_Note3 == "T")
                {
                    this.chkFlag.Checked = true;
                    txtCut.ReadOnly = true;
                }
                else
                {
                    txtCut.ReadOnly = false;
                    this.chkFlag.Checked = false;
                }
               
                // The job-out Id; the stock-line read and Fill_AgainJobwork below both use it.
                SelectedId = ObjInvoice.RefId__IM_RefId;

                List<JobworkTransaction> Lst2 = new List<JobworkTransaction>();
                Lst2 = ObjJobworkDL.Read_Transaction_ItemOrderForEdit(Id);

                double Qty = 0, RcvdQty = 0, DamagedQty = 0,SortedQty=0,NetAmt=0,BillAmt=0,RoundedOffAmt=0,MtrsTotal=0,MRPTotal=0,Cut=0;
                // Clearing also removes the empty totals row AddColumns added, so the loop index i
                // always equals the row just added. Column positions come from the "JobworkInNew"
                // layout: 0 serial, 1 Id, 10 the "I" item marker, 23 and 24 item Id and name, 26
                // cut, 28 received, 29 damaged, 30 faint, 31 metres, 32 the round-off box value,
                // 33 total pieces, 34 rate, 35 subtotal.
                this.DataGridView2.Rows.Clear();
                for (int i = 0; i < Lst2.Count; i++)
                {

                    this.DataGridView2.Rows.Add();
                    this.DataGridView2[0, i].Value = Lst2[i].RefSrNo__IT_RefSrNo.ToString();
                    this.DataGridView2[1, i].Value = Id;
                    // Every loaded line is marked "I"; Set_DataObject, Fill_SequenceNo and the
                    // deletion check only treat rows with this marker as items.
                    this.DataGridView2[10, i].Value = "I";
                    this.DataGridView2[23, i].Value = Lst2[i].ItemId__IT_ItemId.ToString();
                    this.DataGridView2[24, i].Value = Lst2[i].ItemName.ToString();
                    Qty = Convert.ToDouble(Lst2[i].Pcs__IT_Pcs.ToString());
                    // A zero cut leaves column 26 blank; Set_DataObject and
                    // Fill_Controls_From_GridView then fall back to the cut in dataGridView1's
                    // totals row.
                    if(Lst2[i].Cut>0)
                    {
                         this.DataGridView2[26, i].Value = Lst2[i].Cut.ToString();
                    }
                    
                    Cut = Convert.ToDouble(Lst2[i].Cut__IT_Cut.ToString());

                    // Each quantity column is written to the row and added to a running sum that
                    // becomes the totals row below; for example received values 20 and 15 give a
                    // totals-row column 28 of 35.
                    this.DataGridView2[28, i].Value = Convert.ToDouble(Lst2[i].RcvdPcs__IT_RcvdPcs.ToString());
                    RcvdQty = RcvdQty + Convert.ToDouble(Lst2[i].RcvdPcs__IT_RcvdPcs.ToString());

                    this.DataGridView2[29, i].Value = Convert.ToDouble(Lst2[i].DamagedPCS__IT_DamagedPCS.ToString());
                    DamagedQty = DamagedQty + Convert.ToDouble(Lst2[i].DamagedPCS__IT_DamagedPCS.ToString());

                    this.DataGridView2[30, i].Value = Convert.ToDouble(Lst2[i].SortedPcs__IT_SortedPcs.ToString());
                    SortedQty = SortedQty + Convert.ToDouble(Lst2[i].SortedPcs__IT_SortedPcs.ToString());


                    this.DataGridView2[31, i].Value = Convert.ToDouble(Lst2[i].Mtrs__IT_Mtrs.ToString());
                    MtrsTotal = MtrsTotal + Convert.ToDouble(Lst2[i].Mtrs__IT_Mtrs.ToString());

                    this.DataGridView2[32, i].Value = Convert.ToDouble(Lst2[i].MRP__IT_MRP.ToString());
                    MRPTotal = MRPTotal + Convert.ToDouble(Lst2[i].MRP__IT_MRP.ToString());

                    this.DataGridView2[33, i].Value = Convert.ToDouble(Lst2[i].TotalPCS__IT_TotalPCS.ToString());
                    NetAmt = NetAmt + Convert.ToDouble(Lst2[i].TotalPCS__IT_TotalPCS.ToString());

                    this.DataGridView2[34, i].Value = Convert.ToDouble(Lst2[i].Rate__IT_Rate.ToString());
                    BillAmt = BillAmt + Convert.ToDouble(Lst2[i].Rate__IT_Rate.ToString());

                    this.DataGridView2[35, i].Value = Convert.ToDouble(Lst2[i].SubTotal__IT_SubTotal.ToString());
                    RoundedOffAmt = RoundedOffAmt + Convert.ToDouble(Lst2[i].SubTotal__IT_SubTotal.ToString());
                    // gbContainer is only enabled or disabled inside the loop, so a record with no
                    // lines leaves it as it was.
                    if (SaveFlag == "View")
                    {
                        gbContainer.Enabled = false;
                    }
                    else
                    {
                        gbContainer.Enabled = true;
                    }
                }
                // The totals row goes last; Calculate_BillTotal, Set_DataObject and SetAddItemNew
                // all treat the final row as the totals row and keep it out of item handling.
                DataGridView2.Rows.Add();
                int intCount = DataGridView2.Rows.Count;
                DataGridView2[28, intCount - 1].Value = RcvdQty.ToString();
                DataGridView2[29, intCount - 1].Value = DamagedQty.ToString();
                DataGridView2[30, intCount - 1].Value = SortedQty.ToString();
                DataGridView2[31, intCount - 1].Value = MtrsTotal.ToString();
                DataGridView2[33, intCount - 1].Value = NetAmt.ToString();
                DataGridView2[34, intCount - 1].Value = BillAmt.ToString();
                DataGridView2[35, intCount - 1].Value = RoundedOffAmt.ToString();
                // Provisional summary values; the chkFlag branch below replaces all four once the
                // stock lines have been read.
                txttotalPcs.Text = (Qty - Cut).ToString();
                txtMasterTotal.Text = Qty.ToString();
                TotalRcvdPcs.Text = Cut.ToString();
                double TotalPendingPcs = Qty - Cut;
                TotalPendingPcs = Math.Round(TotalPendingPcs,2);
                txtTotalPendingPcs.Text = (TotalPendingPcs - NetAmt).ToString();

                dataGridView1.Rows.Add();
                List<Stockreference> Lst1 = new List<Stockreference>();
                // Reads the job-out's stock lines by SelectedId and the job-out prefix held in
                // txtprefixji.
                Lst1 = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonInNew(this.SelectedId, txtprefixji.Text.ToString());
                dataGridView1.Rows.Clear();
                double mtrs = 0;
                dataGridView1.Rows.Clear();
                for (int i = 0; i < Lst1.Count; i++)
                {
                    this.dataGridView1.Rows.Add();
                    // dataGridView1 uses the "JobworkInPendingNew" layout: 0 serial, 1 reference
                    // Id, 2 SrNo, 3 type, 4 number, 5 date, 6 and 7 item Id and name, 10 the "I"
                    // marker and 17 metres. Its totals row also carries 26 cut and 28 pieces for
                    // the whole job-out.
                    this.dataGridView1[0, i].Value = (i + 1);
                    this.dataGridView1[1, i].Value = Lst1[i].RefId__SR_RefId.ToString();
                    this.dataGridView1[2, i].Value = Lst1[i].SrNo__SR_SRNo.ToString();
                    this.dataGridView1[3, i].Value = Lst1[i].Type__SR_Type.ToString();
                    // InvNo can be null on a stock line, and then column 4 stays empty instead of
                    // ToString being called on null.
                    if (Lst1[i].InvNo__SR_InvNo != null)
                    {
                        this.dataGridView1[4, i].Value = Lst1[i].InvNo__SR_InvNo.ToString();
                    }
                    this.dataGridView1[5, i].Value = Lst1[i].Date__SR_Date.ToShortDateString();
                    this.dataGridView1[6, i].Value = Lst1[i].ItemId__SR_ItemId.ToString();
                    this.dataGridView1[7, i].Value = Lst1[i].ItemName.ToString();
                    this.dataGridView1[10, i].Value = "I";
                    this.dataGridView1[17, i].Value = Lst1[i].Mtrs__SR_Mtrs.ToString();
                    mtrs = mtrs + Lst1[i].Mtrs__SR_Mtrs;
                }
                // Totals row for the stock grid. Its column 26 cut is the fallback whenever a
                // received line has no cut of its own.
                dataGridView1.Rows.Add();
                int TotalRow = dataGridView1.Rows.Count - 1;

                dataGridView1[17, TotalRow].Value = mtrs.ToString();
                // Cut and pieces for the whole job-out are taken from the first stock line only.
                dataGridView1[26, TotalRow].Value = Lst1[0].Cut.ToString();
                dataGridView1[28, TotalRow].Value = Lst1[0].Pcs.ToString();
                // Pieces mode: pending is job-out pieces less the received quantity, and
                // txttotalPcs is pending plus this entry's received, damaged and faint counts.
                // Example: 100 pieces with 60 received give pending 40; with this entry's 20, 3
                // and 2 txttotalPcs becomes 65. Fill_Controls_From_GridView uses that figure as
                // its base.
                if (chkFlag.Checked)
                {
                    txtMasterTotal.Text = Lst1[0].Pcs.ToString();
                    TotalRcvdPcs.Text = Lst1[0].RcvdMtrs.ToString();
                    txtTotalPendingPcs.Text = Math.Round(Lst1[0].Pcs - Lst1[0].RcvdMtrs,2).ToString();
                    txttotalPcs.Text=(Convert.ToDouble(txtTotalPendingPcs.Text.ToString())+RcvdQty+DamagedQty+SortedQty).ToString();
                }
                else
                {
                    txtMasterTotal.Text = Lst1[0].Mtrs__SR_Mtrs.ToString();
                    TotalRcvdPcs.Text = Lst1[0].RcvdMtrs.ToString();
                    txtTotalPendingPcs.Text = Math.Round(Lst1[0].Mtrs__SR_Mtrs - Lst1[0].RcvdMtrs,2).ToString();
                    txttotalPcs.Text = (Convert.ToDouble(txtTotalPendingPcs.Text.ToString())+MtrsTotal).ToString();
                }
                this.dataGridView1.Rows[TotalRow].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                // txtCut shows the job-out cut in either unit mode.
                txtCut.Text = Lst1[0].Cut.ToString();
                
                // Recomputing fills the totals-row column 32 as well, which the totals block above
                // leaves empty.
                Calculate_BillTotal();
                blnGridChanged = true;
                // Lists receipts recorded against the same job-out in treeGridView1.
                Fill_AgainJobwork(this.SelectedId);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sums the visible item rows of DataGridView2 into its last row, which is always the
        /// totals row. Null or empty cells count as zero. Example: received 20 and 15 with rates
        /// 12.5 and 10 give totals 35 in column 28 and 22.5 in column 34, since rates are added
        /// like any other column. Exceptions are caught and nothing is reported.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int TotalRow = DataGridView2.Rows.Count;
                double Qty = 0, RcvdQty = 0, DamagedQty = 0, SortedQty = 0, NetAmt = 0, BillAmt = 0, RoundedOffAmt = 0, MtrsTotal = 0, MRPTotal = 0;

                // Stopping one short of the row count keeps the totals row out of its own sum.
                for (int i = 0; i < TotalRow - 1; i++)
                {
                    if (DataGridView2.Rows[i].Visible)
                    {
                        if (DataGridView2[28, i].Value != null && DataGridView2[28, i].Value.ToString() != "")
                        {
                            RcvdQty = RcvdQty + double.Parse(DataGridView2[28, i].Value.ToString());
                        }
                        if (DataGridView2[29, i].Value != null && DataGridView2[29, i].Value.ToString() != "")
                        {
                            DamagedQty = DamagedQty + double.Parse(DataGridView2[29, i].Value.ToString());
                        }
                        if (DataGridView2[30, i].Value != null && DataGridView2[30, i].Value.ToString() != "")
                        {
                            SortedQty = SortedQty + double.Parse(DataGridView2[30, i].Value.ToString());
                        }
                        if (DataGridView2[35, i].Value != null && DataGridView2[35, i].Value.ToString() != "")
                        {
                            RoundedOffAmt = RoundedOffAmt + double.Parse(DataGridView2[35, i].Value.ToString());
                        }
                        if (DataGridView2[34, i].Value != null && DataGridView2[34, i].Value.ToString() != "")
                        {
                            BillAmt = BillAmt + double.Parse(DataGridView2[34, i].Value.ToString());
                        }
                        if (DataGridView2[31, i].Value != null && DataGridView2[31, i].Value.ToString() != "")
                        {
                            MtrsTotal = MtrsTotal + double.Parse(DataGridView2[31, i].Value.ToString());
                        }
                        if (DataGridView2[32, i].Value != null && DataGridView2[32, i].Value.ToString() != "")
                        {
                            MRPTotal = MRPTotal + double.Parse(DataGridView2[32, i].Value.ToString());
                        }
                        if (DataGridView2[33, i].Value != null && DataGridView2[33, i].Value.ToString() != "")
                        {
                            NetAmt = NetAmt + double.Parse(DataGridView2[33, i].Value.ToString());
                        }
                    }
                }
                DataGridView2[28, TotalRow - 1].Value = RcvdQty.ToString();
                DataGridView2[29, TotalRow - 1].Value = DamagedQty.ToString();
                DataGridView2[30, TotalRow - 1].Value = SortedQty.ToString();
                DataGridView2[33, TotalRow - 1].Value = NetAmt.ToString();
                DataGridView2[31, TotalRow - 1].Value = MtrsTotal.ToString();
                DataGridView2[32, TotalRow - 1].Value = MRPTotal.ToString();
                DataGridView2[34, TotalRow - 1].Value = BillAmt.ToString();
                DataGridView2[35, TotalRow - 1].Value = RoundedOffAmt.ToString();
                // LightBlue marks the totals row, matching dataGridView1's totals row.
                DataGridView2.Rows[TotalRow - 1].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Copies the header controls into ObjInvoice and rebuilds its line list from the item rows
        /// of DataGridView2. It returns false when the object is filled and true after an exception
        /// has been shown and logged, so btnSave_Click stops when the result is true.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.CustomerId__IM_CustId = this.alstWorker.SelId;
                ObjInvoice.SuppId__IM_SuppId = this.alstSupp.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse needs digits: btnSave_Click has already rejected an empty box,
                // txtInvNo_KeyPress admits only digits and backspace, and MaxLength 5 keeps the
                // value within int range.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                // Links the header to the job-out; each line gets the same value below.
                ObjInvoice.RefId__IM_RefId = SelectedId;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // Taking the Date part removes the time of day, so only the
                // date is stored.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.From__IM_From = this.txtprefixji.Text.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = this.txtInvNojo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = this.txtInvoiceNumJo.Text.ToString();
                ObjInvoice.ChallanDate__IM_ChallanDate = this.dtpjobworkOut.Value.Date;
                ObjInvoice.To__IM_To = this.txtInvSuffix.Text;
                // The sales account Id comes from the selected combo item; with nothing selected
                // the cast yields null, the exception is caught, and the method returns true, so
                // nothing is saved.
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // Note3 stores the unit mode; Fill_ControlsWithData reads "T" as pieces, while
                // Fill_DirectData_FromJobworkOut treats anything other than "F" as pieces.
                if (chkFlag.Checked)
                {
                    ObjInvoice.Note3__IM_Note3 = "T";
                }
                else
                {
                    ObjInvoice.Note3__IM_Note3 = "F";
                }
                // Lines are removed from the end so index shifts skip none, leaving the list
                // empty. Without this, a second Save click after a refused save, or lines already
                // on the object, would be added again.
                int intDltRow = ObjInvoice.InvoiceItemDetail.Count;
                if (intDltRow > 0)
                {
                    for (int i = intDltRow - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                // InvQty is rebuilt from zero in the loop below; btnSave_Click refuses to save
                // while it stays zero.
                ObjInvoice.InvQty = 0;
                TransactionLogString = "frmJobworkInNewForGARREREL ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // The last row is the totals row and is left out. Every row above it needs a
                // non-null column 10, since ToString is called on it.
                for (int i = 0; i < DataGridView2.Rows.Count - 1; i++)
                {
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        JobworkTransaction ObjItemTrans = new JobworkTransaction();
                        ObjItemTrans.SrNo__IT_SrNo = Convert.ToInt32(DataGridView2[0, i].Value.ToString());
                        ObjItemTrans.Id__IT_Id = Convert.ToInt64(DataGridView2[1, i].Value.ToString());
                        ObjItemTrans.ItemId__IT_ItemId = Convert.ToInt64(DataGridView2[23, i].Value.ToString());
                        // Every line carries the summary box's master total as its Pcs, not a
                        // value from its own row; in pieces mode that is the job-out's pieces and
                        // in metres mode its metres.
                        ObjItemTrans.Pcs__IT_Pcs =Convert.ToDouble(txtMasterTotal.Text.ToString());
                        if (DataGridView2[28, i].Value != null && DataGridView2[28, i].Value.ToString() != "")
                        {
                            // The received count doubles as the stock quantity for the line.
                            ObjItemTrans.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(DataGridView2[28, i].Value.ToString());
                            ObjItemTrans.StockQty__IT_StockQty = Convert.ToDouble(DataGridView2[28, i].Value.ToString());
                        }
                        if (DataGridView2[29, i].Value != null && DataGridView2[29, i].Value.ToString() != "")
                        {
                            ObjItemTrans.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(DataGridView2[29, i].Value.ToString());
                        }
                        if (DataGridView2[30, i].Value != null && DataGridView2[30, i].Value.ToString() != "")
                        {
                            ObjItemTrans.SortedPcs__IT_SortedPcs = Convert.ToDouble(DataGridView2[30, i].Value.ToString());
                        }
                        if (DataGridView2[26, i].Value !=null && DataGridView2[26, i].Value.ToString() !="")
                        {
                            ObjItemTrans.Cut__IT_Cut = Convert.ToDouble(DataGridView2[26, i].Value.ToString());
                        }
                        else
                        {
                            ObjItemTrans.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, dataGridView1.Rows.Count - 1].Value);
                        }
                        double QtyTot = ObjItemTrans.RcvdPcs__IT_RcvdPcs + ObjItemTrans.DamagedPCS__IT_DamagedPCS + ObjItemTrans.SortedPcs__IT_SortedPcs;
                        // Metres has no empty check, so a null or empty column 31 throws, the
                        // catch shows it and the method returns true.
                        ObjItemTrans.Mtrs__IT_Mtrs = Convert.ToDouble(DataGridView2[31, i].Value.ToString());                        
                        ObjItemTrans.RateType__IT_RateType = "P";
                        if (DataGridView2[32, i].Value != null && DataGridView2[32, i].Value.ToString() != "")
                        {
                            ObjItemTrans.PTS__IT_PTS = Convert.ToDouble(DataGridView2[32, i].Value.ToString());
                        }
                        if (DataGridView2[34, i].Value != null && DataGridView2[34, i].Value.ToString() != "")
                        {
                            ObjItemTrans.Rate__IT_Rate = Convert.ToDouble(DataGridView2[34, i].Value.ToString());
                        }
                        if (DataGridView2[35, i].Value != null && DataGridView2[35, i].Value.ToString() != "")
                        {
                            ObjItemTrans.SubTotal__IT_SubTotal = Convert.ToDouble(DataGridView2[35, i].Value.ToString());
                        }
                        // Only rows whose total text is not "0" add to InvQty.
                        if(DataGridView2[33, i].Value !=null && DataGridView2[33, i].Value.ToString() !="0")
                        {
                            ObjItemTrans.TotalPCS__IT_TotalPCS = Convert.ToDouble(DataGridView2[33, i].Value.ToString());
                            // InvQty is reset before the loop, so it sums only this grid's
                            // lines.
                            ObjInvoice.InvQty = ObjInvoice.InvQty + ObjItemTrans.TotalPCS__IT_TotalPCS;
                        }
                       
                        // Both back-links: RefId to the job-out and RefSrNo to the row's serial in
                        // column 0.
                        ObjItemTrans.RefId__IT_refId = SelectedId;
                        ObjItemTrans.RefSrNo__IT_RefSrNo = Convert.ToInt32(DataGridView2[0, i].Value.ToString());
                        ObjInvoice.InvoiceItemDetail.Add(ObjItemTrans);

                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                return false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Inserts saved transaction lines for the given Id into dataGridView1 in a second column
        /// layout, with raw material, item, cut, pieces, metres, rate and subtotal. Each line goes
        /// in at index j + 1, so the row already at index 0 stays first and the lines keep their
        /// read order; an empty grid makes the first insert at index 1 throw, which is caught and
        /// shown.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<JobworkTransaction> Lst2 = new List<JobworkTransaction>();
                Lst2 = ObjJobworkDL.Read_Transaction_Item(Id);
                for (int j = 0; j < Lst2.Count; j++)
                {
                    dataGridView1.Rows.Insert(j + 1, 1);
                    dataGridView1[0, j + 1].Value = j + 1;
                    dataGridView1[1, j + 1].Value = Id;
                    dataGridView1[2, j + 1].Value = Lst2[j].RMItemId__IT_RMItemId.ToString();
                    dataGridView1[3, j + 1].Value = Lst2[j].RMName.ToString();
                    dataGridView1[10, j + 1].Value = "I";
                    dataGridView1[6, j + 1].Value = Lst2[j].RMPcs__IT_RMPcs;
                    dataGridView1[7, j + 1].Value = Lst2[j].RMMtrs__IT_RMMtrs;
                    dataGridView1[8, j + 1].Value = Lst2[j].RMExtra1__IT_RMExtra1;
                    dataGridView1[24, j + 1].Value = Lst2[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[25, j + 1].Value = Lst2[j].ItemName.ToString();
                    dataGridView1[26, j + 1].Value = Convert.ToDouble(Lst2[j].Cut__IT_Cut.ToString());
                    dataGridView1[28, j + 1].Value = Convert.ToDouble(Lst2[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, j + 1].Value = Convert.ToDouble(Lst2[j].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, j + 1].Value = "P";
                    dataGridView1[32, j + 1].Value = Lst2[j].PTS__IT_PTS.ToString();
                    dataGridView1[33, j + 1].Value = Convert.ToDouble(Lst2[j].InvQty__IT_InvQty.ToString());
                    dataGridView1[34, j + 1].Value = Lst2[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = Lst2[j].SubTotal__IT_SubTotal.ToString();
                    int TotalRow = dataGridView1.Rows.Count;
                }
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets chkPrintPreview from the PrintPreview key in the "JobworkOutNew" section of the
        /// company INI file. Only "T" or "F" changes the box; a missing key reads as the empty
        /// default and leaves it as it is. The first Activated event reads the same key from the
        /// "JobworkInNew" section instead, with "T" as default.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Check;
                Check = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "");
                if (Check == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Check == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbsales with the accounts ReadAccountAll returns for the configured Process1InAcc
        /// value and selects the one whose Id equals that value. Setting Text on this drop-down
        /// list selects the matching entry and fires cmbsales_SelectedIndexChanged, which fills the
        /// prefix and the next number. With no accounts the combo stays empty, and the cast in
        /// Set_DataObject then meets no selection and the save stops.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string Process1InAcc = "0";
                Process1InAcc = Program.oGlobal.Process1InAcc.ToString();


                List<Account> LstAccount = new List<Account>();
                LstAccount = Program.ObjAccountDL.ReadAccountAll(Process1InAcc.ToString());
                if (LstAccount.Count > 0)
                {
                    for (int i = 0; i < LstAccount.Count; i++)
                    {
                        cmbsales.Items.Add(new Weldano.AmisysItem(LstAccount[i].Name__AM_AccName.ToString(), LstAccount[i].Id__AM_AccId));

                        // Index i matches the item just added because the list was cleared first
                        // and items are added in order.
                        if (LstAccount[i].Id__AM_AccId.ToString() == Process1InAcc)
                        {
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds both grids from named column layouts and leaves DataGridView2 with one empty
        /// row that serves as its totals row. AllowUserToAddRows is off on both, so rows appear
        /// only through code, and SetAddItemNew inserts each new item above the totals row. Both
        /// fill methods write by column index and depend on this having run.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                this.DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                AmiGridView.SetGridViewList("JobworkInNew", ref DataGridView2);
                AmiGridView.SetGridViewList("JobworkInPendingNew", ref dataGridView1);
                dataGridView1.AllowUserToAddRows = false;
                DataGridView2.AllowUserToAddRows = false;
                DataGridView2.Rows.Add();
                DataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the controls through the theme helper, then restores what the form needs:
        /// txtSuffix back to "P1" and cmbsales refilled, whose selection handler fills the prefix
        /// and invoice number again. Setting the suffix after the helper keeps "P1" in place
        /// whatever the helper does to text boxes.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks before a DataGridView2 row is deleted. On Yes it adds the row's quantity back to
        /// the pending box, column 33 in pieces mode or 31 in metres mode, undoing the subtraction
        /// btnAdd_Click made; for example pending 15 and a row of 25 give 40. The grid then removes
        /// the row. On No the deletion is cancelled.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                DialogResult dialogresult = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dialogresult)
                {
                    case DialogResult.Yes:
                        DataGridViewRow currRow = new DataGridViewRow();
                        currRow = e.Row;
                        int IntRow = currRow.Index;
                        double pqty = 0;
                        if(chkFlag.Checked)
                        {
                            pqty = Convert.ToDouble(DataGridView2[33, IntRow].Value.ToString());
                        }
                        else
                        {
                             pqty = Convert.ToDouble(DataGridView2[31, IntRow].Value.ToString());
                        }
                        
                        double PndPcs = Convert.ToDouble(txtTotalPendingPcs.Text.ToString());

                        this.txtTotalPendingPcs.Text = Math.Round((PndPcs + pqty),2).ToString();
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            // The row is kept visible after a cancelled deletion.
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers item rows after a deletion so their serials follow grid position: with three
        /// rows, deleting the second leaves serials 1 and 2. The totals row is left out, and column
        /// 10 must be non-null on every row above it.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long TotalRow = DataGridView2.Rows.Count -1;
                for (int i = 0; i < TotalRow; i++)
                {
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        DataGridView2[0, i].Value = i + 1;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks a charge string made by SetChargesPerc, in the order type, taxable amount,
        /// percentage, description, sign, into columns 31, 5, 34 and 2 of the given dataGridView1
        /// row. Column 34 gets the percentage with the sign appended unless the sign is "#".
        /// Example: "P,1000,5,Freight,%" gives 31 "P", 5 "1000", 2 "Freight" and 34 "5%", and
        /// SetChargesPerc turns that row back into the same string. The description cannot hold a
        /// comma, since each field ends at the next comma; too few commas throw and are reported.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTemp = "";

                strTemp = strPerc;

                string strInvType = strTemp.Substring(0, strTemp.IndexOf(','));
                // Each step keeps the text after the comma: the length is what remains once the
                // field just taken and its comma are removed.
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strInvType.Length - 1);
                string strChild = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strChild.Length - 1);

                double dblBillQty = Convert.ToDouble(strChild);
                string strBillMrp = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strBillMrp.Length - 1);
                string strAddCharge = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strAddCharge.Length - 1);
                string strPerc_ = strTemp;

                this.dataGridView1[31, intRow].Value = strInvType;
                this.dataGridView1[5, intRow].Value = dblBillQty.ToString();
                this.dataGridView1[34, intRow].Value = strBillMrp;
                this.dataGridView1[2, intRow].Value = strAddCharge;
                if (strPerc_ == "#")
                {
                    this.dataGridView1[34, intRow].Value = strBillMrp;
                }
                else
                {
                    this.dataGridView1[34, intRow].Value = strBillMrp + strPerc_;

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the header's charge, tax and subtotal fields into the last 33 rows of
        /// dataGridView1 by fixed offsets from the end, so the grid must end in that block. From
        /// the end: bill amount in the last row, round-off above it, then subtotal 6, charges 15 to
        /// 11, subtotal 5, taxes 10 to 6, subtotal 4, charges 10 to 6, subtotal 3, taxes 5 to 1,
        /// subtotal 2, charges 5 to 1, and subtotal 1 at 33 rows from the end. Amounts go to column
        /// 35, descriptions to 3.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge and tax row also gets its type, base amount, percentage and
                // description unpacked from the stored string.
                ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the same 33-row block back into ObjInvoice, the reverse of FillSetChargesAndTotal.
        /// Subtotal 1, the first five charge amounts and the first three tax amounts treat a null
        /// cell as 0; the other amount cells are converted directly. Each percentage field is
        /// rebuilt from its row by SetChargesPerc.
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
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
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
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs a dataGridView1 charge row into "type,amount,percentage,description,sign" from
        /// columns 31, 5, 34 and 2. A column 34 text ending in *, x, X, % or = has that last
        /// character taken as the sign and the rest parsed as the percentage; other text is parsed
        /// whole with sign "#", and empty text gives 0 and "#". Examples: "12.5%" gives 12.5 and
        /// "%", "7" gives 7 and "#". Unparsable text throws; the error is shown and an empty string
        /// returned.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string strInvType, strDtlDesc;
                double dblDtlTaxAbleAmt;
                string strAccDesc;
                double dblTaxPer;

                strInvType = this.dataGridView1[31, intRow].Value.ToString();

                // An empty amount column counts as 0.
                if (this.dataGridView1[5, intRow].Value == null || this.dataGridView1[5, intRow].Value.ToString() == "")
                {
                    dblDtlTaxAbleAmt = 0;
                }
                else
                {
                    dblDtlTaxAbleAmt = Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());
                }
                if (this.dataGridView1[34, intRow].Value == null)
                {
                    strAccDesc = "";
                    dblTaxPer = 0;
                }
                else
                {
                    strAccDesc = this.dataGridView1[34, intRow].Value.ToString();
                }
                char chrPerSign;
                string strAmt;
                strDtlDesc = this.dataGridView1[2, intRow].Value.ToString();
                chrPerSign = ' ';
                dblTaxPer = 0;
                if (strAccDesc.Length > 1)
                {
                    string strChar = strAccDesc.Substring(strAccDesc.Length - 1, 1);
                    if (strChar == "*" || strChar == "x" || strChar == "X" || strChar == "%" || strChar == "=")
                    {
                        chrPerSign = Convert.ToChar(strAccDesc.Substring(strAccDesc.Length - 1, 1));
                        dblTaxPer = double.Parse(strAccDesc.Substring(0, strAccDesc.Length - 1));
                    }
                    else
                    {
                        chrPerSign = '#';
                        dblTaxPer = double.Parse(strAccDesc.ToString());
                    }
                }
                else if (strAccDesc.Length == 1)
                {
                    dblTaxPer = double.Parse(strAccDesc);
                    chrPerSign = '#';
                }
                else
                {
                    dblTaxPer = 0;
                    chrPerSign = '#';
                }
                strAmt = strInvType + "," + Convert.ToString(dblDtlTaxAbleAmt) + "," + Convert.ToString(dblTaxPer) + "," + strDtlDesc + ',' + chrPerSign;
                return strAmt;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Fills cmbgrp with an "--ALL--" entry of value 0 followed by every item group, then
        /// selects index 1, the first real group. With no groups only "--ALL--" is added and
        /// nothing is selected, so code that casts cmbgrp.SelectedItem meets null.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> Lst = new List<ItemGroup>();
                Lst = Program.ObjItemDL.ComboItemGroup();
                cmbgrp.Items.Clear();
                this.cmbgrp.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                string ItemGrpId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "ItemGroupId", "10100002");
                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        this.cmbgrp.Items.Add(new Weldano.AmisysItem(Lst[i].Name__IM_ItemName.ToString(), Lst[i].Id__IM_ItemId));
                    }
                    cmbgrp.Text = cmbgrp.Items[1].ToString();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the theme and user rights when the form loads; the first Activated event applies
        /// both again before rebuilding the grids.
        /// </summary>
        private void frmJobworkInNewForGARREREL_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares a new job-in from the job-out with the given Id. It copies worker, supplier,
        /// remarks, the job-out number parts and date into the read-only job-out boxes, lists the
        /// job-out's stock lines with a totals row, fills the summary boxes, stores the TPcs,
        /// TRcvdPcs and TMtrs snapshot and lists earlier receipts. It does not set SelectedId,
        /// which the caller supplies for saving.
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(long Id)
        {
            try
            {
                this.dataGridView1.ReadOnly = true;
                List<Jobwork> Lst2 = new List<Jobwork>();
                Jobwork Lst = new Jobwork();
                // The job-out is read with the same reader that loads a stored job-in; its own
                // date, prefix and numbers feed the job-out boxes here, not the job-in boxes.
                Lst = ObjJobworkDL.Read_JobworkInNew(Id);

                this.alstWorker.SelId = int.Parse(Lst.CustomerId__IM_CustId.ToString());
                this.alstWorker.SelText = Lst.CustName.ToString();
                this.dtpjobworkOut.Value=Lst.Date__IM_Date;
                this.txtsuffixJo.Text = Lst.Suffix__IM_Suffix.ToString ();
                this.txtInvoiceNumJo.Text = Lst.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtInvNojo.Text = Lst.InvNo__IM_InvNo.ToString();
                this.txtprefixji.Text = Lst.Prefix__IM_Prefix.ToString();
                this.alstSupp.SelId = int.Parse(Lst.SuppId__IM_SuppId.ToString());
                this.alstSupp.SelText = Lst.SuppName.ToString();
                this.txtRemarks.Text = Lst.Remarks1__IM_Remarks1.ToString();
                // Anything but "F", including null, counts as pieces mode.
                if (Lst.Note3__IM_Note3 != "F")
                {
                    this.chkFlag.Checked = true;
                }
                else
                {
                    this.chkFlag.Checked = false;
                }

                List<Stockreference> Lst1 = new List<Stockreference>();
                Lst1 = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonInNew(Id, txtprefixji.Text.ToString());
                double mtrs = 0;
                int i = 0;
                // Rows are addressed from index 0, so the grid must start empty, as AddColumns
                // leaves it.
                for (i = 0; i < Lst1.Count; i++)
                {
                    this.dataGridView1.Rows.Add();
                    this.dataGridView1[0, i].Value = (i + 1);
                    this.dataGridView1[1, i].Value = Lst1[i].RefId__SR_RefId.ToString();
                    this.dataGridView1[2, i].Value = Lst1[i].SrNo__SR_SRNo.ToString();
                    this.dataGridView1[3, i].Value = Lst1[i].Type__SR_Type.ToString();
                    if (Lst1[i].InvNo__SR_InvNo != null)
                    {
                        this.dataGridView1[4, i].Value = Lst1[i].InvNo__SR_InvNo.ToString();
                    }
                    this.dataGridView1[5, i].Value = Lst1[i].Date__SR_Date.ToShortDateString();
                    this.dataGridView1[6, i].Value = Lst1[i].ItemId__SR_ItemId.ToString();
                    this.dataGridView1[7, i].Value = Lst1[i].ItemName.ToString();
                    this.dataGridView1[10, i].Value = "I";
                    this.dataGridView1[17, i].Value = Lst1[i].Mtrs__SR_Mtrs.ToString();
                    mtrs = mtrs + Lst1[i].Mtrs__SR_Mtrs;
                }
                dataGridView1.Rows.Add();
                int TotalRow = dataGridView1.Rows.Count - 1;
                dataGridView1[17, TotalRow].Value = mtrs.ToString();
                // With no stock lines only a totals row with 0 metres is shown and the summary
                // boxes are left as they were.
                if (Lst1.Count > 0)
                {
                    // A zero cut leaves both column 26 and txtCut untouched, so Set_DataObject's
                    // fallback for blank cuts then gives 0.
                    if (Lst1[0].Cut != 0)
                    {
                        this.dataGridView1[26, TotalRow].Value = Lst1[0].Cut.ToString();
                        this.txtCut.Text = Lst1[0].Cut.ToString();
                    }
                    this.dataGridView1[28, TotalRow].Value = Lst1[0].Pcs.ToString();
                    TPcs = Lst1[0].Pcs;
                    TRcvdPcs = Lst1[0].RcvdMtrs;
                    TMtrs = mtrs;
                    // Metres mode: pending is the summed stock metres less the received quantity;
                    // 500 and 300 give 200. No lines exist yet, so txttotalPcs equals the pending
                    // figure. Pieces mode does the same with TPcs.
                    if (!chkFlag.Checked)
                    {
                        txtMasterTotal.Text = mtrs.ToString();
                        TotalRcvdPcs.Text = Lst1[0].RcvdMtrs.ToString();
                       
                        txtTotalPendingPcs.Text = Math.Round(mtrs - Lst1[0].RcvdMtrs,2).ToString();
                        this.txttotalPcs.Text = txtTotalPendingPcs.Text;
                    }
                    else
                    {
                        txtMasterTotal.Text =  TPcs.ToString();
                        TotalRcvdPcs.Text = Lst1[0].RcvdMtrs.ToString();
                        txtTotalPendingPcs.Text = Math.Round(TPcs - Lst1[0].RcvdMtrs,2).ToString();
                        this.txttotalPcs.Text = txtTotalPendingPcs.Text;
                    }
                   // The unit can be chosen only while nothing has been received against this
                   // job-out; once RcvdMtrs is positive chkFlag is locked.
                   if(Lst1[0].RcvdMtrs>0)
                   {
                       chkFlag.Enabled = false;

                   }
                   else
                   {
                       chkFlag.Enabled=true;
                   }
                }
                this.dataGridView1.Rows[TotalRow].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                blnGridChanged = true;
                Fill_AgainJobwork(Id);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds twelve columns to treeGridView1 whose positions Fill_AgainJobwork and
        /// SubGroup_FillTreeGV write by index: 0 the tree column for bill number, 1 Id and 2 level
        /// (both hidden below), 3 date, 4 item, 5 pieces, 6 damage, 7 faint, 8 cut, 9 metres, 10
        /// rate, 11 subtotal.
        /// </summary>
        public void AddColumnTreeGrid()
        {
            try
            {
                AdvancedDataGridView.TreeGridColumn TGC = new AdvancedDataGridView.TreeGridColumn();
                TGC.Name = "Bill No";
                TGC.HeaderText = "Bill No";
                this.treeGridView1.Columns.Add(TGC);

                DataGridViewTextBoxColumn GvId = new DataGridViewTextBoxColumn();
                GvId.Name = "Id";
                GvId.HeaderText = "Id";
                this.treeGridView1.Columns.Add(GvId);

                DataGridViewTextBoxColumn TLevel = new DataGridViewTextBoxColumn();
                TLevel.Name = "Level";
                TLevel.HeaderText = "Level";
                this.treeGridView1.Columns.Add(TLevel);

                DataGridViewTextBoxColumn Date = new DataGridViewTextBoxColumn();
                Date.Name = "Date";
                Date.HeaderText = "Date";
                this.treeGridView1.Columns.Add(Date);

                DataGridViewTextBoxColumn Item = new DataGridViewTextBoxColumn();
                Item.Name = "Item";
                Item.HeaderText = "Item";
                this.treeGridView1.Columns.Add(Item);

                DataGridViewTextBoxColumn Pcs = new DataGridViewTextBoxColumn();
                Pcs.Name = "PCS";
                Pcs.HeaderText = "PCS";
                this.treeGridView1.Columns.Add(Pcs);

                DataGridViewTextBoxColumn Damage = new DataGridViewTextBoxColumn();
                Damage.Name = "Damage";
                Damage.HeaderText = "Damage";
                this.treeGridView1.Columns.Add(Damage);

                DataGridViewTextBoxColumn Faint = new DataGridViewTextBoxColumn();
                Faint.Name = "Faint";
                Faint.HeaderText = "Faint";
                this.treeGridView1.Columns.Add(Faint);

                DataGridViewTextBoxColumn Cut = new DataGridViewTextBoxColumn();
                Cut.Name = "Cut";
                Cut.HeaderText = "Cut";
                this.treeGridView1.Columns.Add(Cut);

                DataGridViewTextBoxColumn mtrs = new DataGridViewTextBoxColumn();
                mtrs.Name = "Mtrs";
                mtrs.HeaderText = "Mtrs";
                this.treeGridView1.Columns.Add(mtrs);

                DataGridViewTextBoxColumn Rate = new DataGridViewTextBoxColumn();
                Rate.Name = "Rate";
                Rate.HeaderText = "Rate";
                this.treeGridView1.Columns.Add(Rate);

                DataGridViewTextBoxColumn BillQty = new DataGridViewTextBoxColumn();
                BillQty.Name = "SubTotal";
                BillQty.HeaderText = "SubTotal";
                this.treeGridView1.Columns.Add(BillQty);

                // Id and level stay in the grid though hidden; Fill_AgainJobwork reads the level
                // in column 2 to decide which rows to total.
                this.treeGridView1.Columns[1].Visible = false;
                this.treeGridView1.Columns[2].Visible = false;

                this.treeGridView1.Columns[0].Width = 80;
                this.treeGridView1.Columns[3].Width = 70;
                this.treeGridView1.Columns[4].Width = 100;
                this.treeGridView1.Columns[5].Width = 50;
                this.treeGridView1.Columns[6].Width = 50;
                this.treeGridView1.Columns[7].Width = 50;
                this.treeGridView1.Columns[8].Width = 50;
                this.treeGridView1.Columns[9].Width = 50;
                this.treeGridView1.Columns[10].Width = 50;

                this.treeGridView1.ColumnHeadersHeight = 20;

                this.treeGridView1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.treeGridView1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.treeGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.treeGridView1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.treeGridView1.DefaultCellStyle.Font = new System.Drawing.Font("Calibri", 7, System.Drawing.FontStyle.Regular);
                this.treeGridView1.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Calibri", 7, System.Drawing.FontStyle.Bold);
                // If the visible columns are narrower than the grid, the last visible one is set
                // to Fill so it takes up the rest. The widths set above add up to 550 before the
                // subtotal column's own width, against the grid's width of 502 from the designer.
                // The loop stops before index 0, so the tree column is never the one stretched.
                int j = this.treeGridView1.Columns.Count - 1;
                int TotalWidth = 0;
                for (int i = 0; i < this.treeGridView1.Columns.Count; i++)
                {
                    if (this.treeGridView1.Columns[i].Visible) TotalWidth = TotalWidth + this.treeGridView1.Columns[i].Width;
                }
                if (this.treeGridView1.Width > TotalWidth)
                {
                    for (int i = j; i > 0; i--)
                    {
                        if (this.treeGridView1.Columns[i].Visible)
                        {
                            j = i;
                            this.treeGridView1.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            break;
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds treeGridView1 with the job-in records read for the job-out Id and EditId: one
        /// parent row per record with bill number, Id, level 0 and date, its detail lines as
        /// level-1 children, and a final Total row. A new parent starts only when the Id differs
        /// from the previous list entry, so entries of one record are expected to be adjacent.
        /// </summary>
        public void Fill_AgainJobwork(long Id)
        {
            try
            {
                List<Jobwork> Lst = new List<Jobwork>();
                AddColumnTreeGrid();
                Lst = ObjJobworkDL.Read_JobworkAgainJonIn(Id,EditId);
                this.treeGridView1.Rows.Clear();
                long GvTransId = 0;
                // GvTransId starts at 0, so the first entry always opens a parent unless its own
                // Id is 0.
                for (int i = 0; i < Lst.Count; i++)
                {
                    if (GvTransId != Lst[i].Id__IM_Id)
                    {
                        GvTransId = Lst[i].Id__IM_Id;
                        AdvancedDataGridView.TreeGridNode x = new AdvancedDataGridView.TreeGridNode();
                        x = this.treeGridView1.Nodes.Add();
                        x.DataGridView[0, x.RowIndex].Value = Lst[i].InvoiceNumber__IM_InvoiceNo;
                        x.DataGridView[1, x.RowIndex].Value = Lst[i].Id__IM_Id;
                        x.DataGridView[2, x.RowIndex].Value = 0;
                        x.DataGridView[3, x.RowIndex].Value = Lst[i].Date__IM_Date.ToShortDateString();

                        this.treeGridView1.Rows[x.RowIndex].DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#CADFF4");
                        // GvTransId is passed as the numeric Amount argument, which
                        // SubGroup_FillTreeGV matches against each entry's Id.
                        SubGroup_FillTreeGV(Lst, x, i, DateTime.Now, Flag, GvTransId);
                    }
                }
                int Total = treeGridView1.Rows.Count - 1;
                double Pcs = 0;
                double Damage = 0;
                double Faint = 0;
                double Cut = 0;
                double TSubTot = 0;
                // Only level-1 rows are summed; parent rows have level 0. The Total row places
                // Pcs, Damage, Faint, Cut and subtotal in columns 5 to 8 and 11; column 8 holds
                // each line's InvQty, so its total is the InvQty sum. Example: two lines received
                // 20 and 15 give a Total of 35 under PCS.
                for (int i = 0; i <= Total; i++)
                {
                    string Val = "";
                    Val = treeGridView1[2, i].Value.ToString();
                    if (Val == "1")
                    {
                        Pcs = Pcs + Convert.ToDouble(treeGridView1[5, i].Value.ToString());
                        Damage = Damage + Convert.ToDouble(treeGridView1[6, i].Value.ToString());
                        Faint = Faint + Convert.ToDouble(treeGridView1[7, i].Value.ToString());
                        Cut = Cut + Convert.ToDouble(treeGridView1[8, i].Value.ToString());
                        TSubTot = TSubTot + Convert.ToDouble(treeGridView1[11, i].Value.ToString());
                    }
                    
                }
                this.treeGridView1.Nodes.Add("", "", "", "Total", "", Pcs, Damage, Faint, Cut, "", "", TSubTot);
                // The Total row is always added, so at least one row exists for CurrentCell.
                this.treeGridView1.CurrentCell = this.treeGridView1[0, 0];
                // The last row takes the program-wide totals-row colors.
                this.treeGridView1.Rows[this.treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.treeGridView1.Rows[this.treeGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds every entry of LstJobwork whose Id equals Amount as a child of parent x, with
        /// Amount in the hidden Id column and "1" as level. Columns 4 to 11 get type name,
        /// received, damaged, sorted, InvQty, FoldQty, net amount and bill amount. The whole list
        /// is scanned each time, so a parent Id with three entries gets three children.
        /// </summary>
        public void SubGroup_FillTreeGV(List<Jobwork> LstJobwork, AdvancedDataGridView.TreeGridNode x, int i, System.DateTime FromDate, string Flag, double Amount)
        {
            try
            {

                for (int j = 0; j < LstJobwork.Count; j++)
                {
                    AdvancedDataGridView.TreeGridNode GetLedger = new AdvancedDataGridView.TreeGridNode();

                    // Amount is converted to text and parsed as long, so it must hold a
                    // whole-number Id.
                    if (LstJobwork[j].Id__IM_Id == long.Parse(Amount.ToString()))
                    {
                        GetLedger = x.Nodes.Add(new object[]
                                    {
                                        "",
                                        Amount,
                                        "1",
                                       "",
                                        LstJobwork[j].InvoiceTypeName,
                                        LstJobwork[j].RcvdQty,
                                        LstJobwork[j].DamagedQty,
                                        LstJobwork[j].SortedQty,
                                        LstJobwork[j].InvQty,
                                        LstJobwork[j].FoldQty,
                                        LstJobwork[j].NetAmt__IM_NetAmt,
                                        LstJobwork[j].BillAmt__IM_BillAmt,
                                    });
                        GetLedger.DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#E4EFFA");
                        // Expanding keeps each parent's children visible.
                        x.Expand();
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the position, size, column section and account group for the worker list before it
        /// opens; the position is an offset from gbContainer's location.
        /// </summary>
        void alstWorker_ShowList()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection .MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        void alstWorker_SelIndexChanged()
        {
            try
            {


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates and saves. The checks run in order, each showing a message, focusing a control
        /// and returning without saving: licensed date, invoice number entered, number not already
        /// used, Set_DataObject succeeded, at least one item line, non-zero InvQty, worker
        /// selected. A new save counts as done when SaveToJobInP1 returns more than 0, an edit when
        /// it returns more than 1; on success the controls are cleared and the form closed, and on
        /// failure printing is skipped.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long RetVal = 0;
                string Print = "T";
                string strBackDateMessage = "";
                // The date check fills strBackDateMessage by ref with the text shown when it
                // fails.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strBackDateMessage) == false)
                {
                    MessageBox.Show(strBackDateMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The duplicate check is given the formatted number, prefix, suffix and
                // txtInvSuffix text, plus EditId.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(),"", EditId))
                {
                    MessageBox.Show("This Jobwork No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;
                }

                // True means Set_DataObject has already shown its error.
                if (Set_DataObject())
                {
                    dataGridView1.Focus();
                    return;
                }
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbgrp.Focus();
                    return;
                }
                if (ObjInvoice.InvQty == 0)
                {
                    MessageBox.Show("You can not save this Record.. enter first PcsIn", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }

                // Any SaveFlag other than "New" or "Edit", such as "View", matches neither branch
                // and nothing is sent to the data layer.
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
                    RetVal = ObjJobworkDL.SaveToJobInP1(ObjInvoice);
                    if (RetVal > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Print = "F";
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

                    // For an edit the WhereCondition names the stored header: an Id of 57 gives
                    // "IM_Id=57".
                    this.ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    this.EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    RetVal = ObjJobworkDL.SaveToJobInP1(ObjInvoice);
                    if (RetVal > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Print = "F";
                    }
                }
                // The INI read runs only when the save did not fail, so an "F" set on failure skips printing.
                // Otherwise the print prompt depends only on PrintFlag. It is shown after the form has been
                // closed on success.
                if (Print != "F")
                {
                    Print = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintFlag", "F");
                }
                if (Print != "F")
                {
                    DialogResult dialogresult;
                    dialogresult = MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dialogresult)
                    {
                        case DialogResult.Yes:
                            // RetVal is the value SaveToJobInP1 returned and is passed as the Id
                            // of the record to print.
                            Direct_Print_AfterSave(RetVal, Print);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the saved job-in. It empties the report table, copies the record with the given
        /// Id into it with type "Jobwork In", the 'Y' marker and the prefix as document number,
        /// then either sends JobInProcess.rpt straight to the printer or opens it in the report
        /// viewer when chkPrintPreview is checked. Both paths pass the machine Id as the first
        /// report parameter.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int retVal = ObjJobworkDL.Delete_rpt_invoice();
                string InvoiceTypeOption = "";
                InvoiceTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                Originaldup = "Original";


                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();
                string dupvalue = 'Y'.ToString();
                PrintFlag = "Jobwork In"; string DocNo = txtPrefix.Text;
                ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(Id, PrintFlag, Convert.ToChar(dupvalue), DocNo);
                rptViewerCustomer objrpt= new rptViewerCustomer();
                objrpt.ReportName = "JobInProcess.rpt";
                string Report = "JobInProcess.rpt"; objrpt.ReportPath = Program.oGlobal.RptPath;
                objrpt.ParameterFieldCount = 3; string[] itm = new string[10];
                itm[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Report, Program.oGlobal.RptPath, 3, itm);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objrpt.item[0] = Program.oGlobal.MacId.ToString();
                    objrpt.Show();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks before closing; No keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult Opt;
                Opt = MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Opt == DialogResult.No) { return; }


                Close();

                if (SaveFlag == "Edit" || SaveFlag == "View")
                {

                    Close();


                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the formatted invoice number from the numeric part on every change; an empty
        /// box passes 0. MaxLength 5 keeps the value within int range, and non-digit text, which
        /// only pasting can produce, throws and is reported.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Cnt = 0;
                if (this.txtInvNo.Text.Length > 0)
                {
                    Cnt = Convert.ToInt32(this.txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(Cnt);


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so Enter anywhere on the form moves focus to the next control as if
        /// Tab were pressed.
        /// </summary>
        private void frmJobworkInNewForGARREREL_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the worker list also moves to the next control.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        private bool blnActivated = false;
        /// <summary>
        /// Runs on the first activation only. It rebuilds both grids, clears the
        /// controls, refills the combos and rereads preview settings. Switching away and back
        /// leaves anything filled before in place.
        /// </summary>
        private void frmJobworkInNewForGARREREL_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnActivated)
                {
                    return;
                }
                blnActivated = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Escape now triggers the Cancel button and its close confirmation.
                this.CancelButton = btnCancel;
                AddColumns();
                // Writes the round-off column layout to the INI on the first activation. It runs after
                // AddColumns, so the grid columns are already built before this value is written.
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "JobworkInNew", "C32_Name", "RndOff,RndOff,T,50,1,1");
                // Clear_Controls also refills cmbsales, which sets the prefix and next invoice
                // number for a new entry.
                Clear_Controls();
                Fill_ComboItemGrp();
                if (SaveFlag == "New")
                {
                    alstWorker.Focus();
                }
                else
                {

                }
                if (ClearFlag == "T")
                {
                    this.btnSave.Enabled = false;
                }
                string Check;
                // Here a missing key defaults to "T", so preview is on unless the INI says "F".
                Check = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintPreview", "T");
                if (Check == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Check == "F")
                {
                    chkPrintPreview.Checked = false;
                }
                // txtMtrs is computed by Calculate_TotalMtrs and is not typed into.
                txtMtrs.Enabled = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Fills the numbering for the chosen account: the account detail's ContactPerson1 becomes
        /// the prefix, the next number for that prefix goes to txtInvNo, and the formatted number
        /// to txtInvoiceNo. Setting txtInvNo.Text also fires txtInvNo_TextChanged, which formats
        /// the same number a first time; the last line writes it again.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {                    
                int BrokerId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail AD = new AccountDetail();
                AD = ObjJobworkDL.Read(BrokerId);
                this.txtPrefix.Text = AD.ContactPerson1__AD_CtPerson1;
                string Name = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(Name));
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvNo);
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same settings as the worker list, opened 100 pixels lower and given the supplier group
        /// number.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A lone "." becomes "0.00" so later double.Parse calls never see just a dot; the new text
        /// does not match, so the handler does not run the replacement again.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            if (txtrate.Text == ".")
            {
                txtrate.Text = "0.00";
            }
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
        /// Loads items of the selected group into the item list before it opens; "--ALL--" passes
        /// group "0". If the group has no items a message is shown and the list keeps whatever
        /// items it had.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 500;
                alstItem.Y_Axis = gbContainer.Location.Y + 5;
                alstItem.W_Width = 300;
                alstItem.H_Height = 400;
                ABM6_Item.Item Item1 = new ABM6_Item.Item();
                string GrpId = ((Weldano.AmisysItem)cmbgrp.SelectedItem).Value.ToString();
                List<ABM6_Item.Item> Lst1 = new List<ABM6_Item.Item>();
                Lst1 = Program.ObjItemDL.comboItemNew(GrpId,"I");
                List<AmisysItem> values = new List<AmisysItem>();
                if (Lst1.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                for (int i = 0; i < Lst1.Count; i++)
                {
                    values.Add(new AmisysItem(Lst1[i].Name__IM_ItemName, Convert.ToInt32(Lst1[i].Id__IM_ItemId)));
                }
                alstItem.Items = values;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Adds or updates one DataGridView2 line from the input boxes. The quantity taken from
        /// pending is pieces plus damaged, faint and round-off in pieces mode, or txtMtrs in metres
        /// mode, and it may not exceed the pending box. Example in pieces mode: 20, 3, 2 and 0 make
        /// 25, and pending 40 drops to 15. The inputs are then cleared for the next item.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // txtMtrs is written by Calculate_TotalMtrs whenever pieces, damaged, faint or cut
                // changes, so it is empty only when none of them has been typed since the controls
                // were cleared.
                if (txtMtrs.Text == "")
                {
                    MessageBox.Show("Please Enter Cut", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCut.Focus();
                    return;
                }
                double Totalmtr = 0;
                double pcsin = 0, damin = 0, sod = 0, rate = 0, cut = 0;
                double roofof = 0;
                if (this.txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "")
                {
                    pcsin = double.Parse(this.txtPcsIn.Text.ToString());
                }
                if (this.txtdamagedIn.Text != null && txtdamagedIn.Text.ToString() != "")
                {
                    damin = double.Parse(this.txtdamagedIn.Text.ToString());
                }
                if (this.txtsorted.Text != null && txtsorted.Text.ToString() != "")
                {
                    sod = double.Parse(this.txtsorted.Text.ToString());
                }
                if (this.txtRoundoff.Text != null && txtRoundoff.Text.ToString() != "")
                {
                    roofof = double.Parse(this.txtRoundoff.Text.ToString());
                }
                
                if (this.txtrate.Text != null && txtrate.Text.ToString() != "")
                {
                    rate = double.Parse(this.txtrate.Text.ToString());
                }
                if (this.txtMtrs.Text != null && txtMtrs.Text.ToString() != "")
                {
                    cut = double.Parse(this.txtMtrs.Text.ToString());
                }
                if(chkFlag.Checked)
                {
                    Totalmtr = pcsin + damin + sod + roofof;
                }
                else
                {
                    Totalmtr = cut;
                }
                // The pending box must hold a number here; text that does not convert throws and
                // is reported.
                double Totalpcs = Convert.ToDouble(this.txtTotalPendingPcs.Text.ToString());

                if (this.alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter item First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    alstItem.Focus();
                    return;
                }
                if (Totalmtr > Totalpcs)
                {
                    MessageBox.Show("Your Total Mtrs is Greater Than Pending Mtrs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txtPcsIn.Focus();
                    return;
                }
                int RowCount = DataGridView2.Rows.Count;
                // In edit mode Fill_Controls_From_GridView has already added the row's old
                // quantity back to pending, so subtracting the new one nets the change: pending
                // 15, reloading a row of 25 shows 40, and saving it as 30 leaves 10.
                if (Flag == "N")
                {
                    SetAddItemNew();
                    // An unchanged row count means SetAddItemNew returned early, as when a
                    // duplicate is declined, so pending is left alone.
                    if (DataGridView2.Rows.Count == RowCount)
                    {
                        return;
                    }
                }
                else
                {
                    SetAddItemEdit();
                }
                double net = Totalpcs - Totalmtr;
                net = Math.Round(Totalpcs - Totalmtr,2);
                txtTotalPendingPcs.Text = net.ToString();
                clear_ControlGrid();
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only asks whether a duplicate item may be added; either answer just ends the method.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult Opt;
                Opt = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Opt == DialogResult.No) { return; }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Inserts one item row above the totals row. It warns when column 23 already holds the
        /// selected item, then copies the inputs and computes column 33 as pieces plus damaged,
        /// faint and round-off and column 35 as rate times pieces, both rounded to two places.
        /// Example: 20, 3, 2, 0 and rate 12.5 give 25 and 250. Totals are then recalculated.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                string Duplicate = "F";
                int Count = DataGridView2.Rows.Count;
                for (int i = 0; i < Count; i++)
                {
                    if (DataGridView2[10, i].Value != null)
                    {
                        if (DataGridView2[10, i].Value.ToString() == "I")
                        {
                            if (DataGridView2[23, i].Value != null && DataGridView2[23, i].Value.ToString() == this.alstItem.SelId.ToString())
                            {
                                Duplicate = "T";
                            }
                        }
                    }
                }
                if (Duplicate.ToString() == "T")
                {
                    DialogResult Opt;
                    Opt = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Opt == DialogResult.No) { alstItem.Focus(); return; }
                }
                // Blank pieces becomes "0" so the row and the later parse see a number; this also
                // fires txtPcsIn_TextChanged.
                if (this.txtPcsIn.Text.ToString() == "")
                {
                    this.txtPcsIn.Text = "0";
                }
                // temprow counts the item rows, which is also the index just above the totals row,
                // so the insert keeps the totals row last.
                int temprow = 0;
                if (DataGridView2.Rows.Count != 0)
                {
                    for (int i = 0; i < DataGridView2.Rows.Count; i++)
                    {
                        if (DataGridView2[10, i].Value != null && DataGridView2[10, i].Value.ToString() != "")
                        {
                            if (DataGridView2[10, i].Value.ToString() == "I")
                            {
                                temprow++;
                            }
                        }
                    }
                }
                this.DataGridView2.Rows.Insert(temprow, 1);
                this.DataGridView2[0, temprow].Value = temprow + 1;
                // Column 1 gets the worker's SelId here; Set_DataObject later saves column 1 as
                // each line's Id.
                this.DataGridView2[1, temprow].Value = alstWorker.SelId;
                // cmbgrp must have a selection; its Id and name go to columns 2 and 3 so the row
                // can be reloaded later.
                Weldano.AmisysItem ItemGrp = (Weldano.AmisysItem)cmbgrp.SelectedItem;                
                this.DataGridView2[2, temprow].Value = ItemGrp.Value.ToString();
                this.DataGridView2[3, temprow].Value = ItemGrp.Text.ToString();
                this.DataGridView2[10, temprow].Value = "I";
                this.DataGridView2[23, temprow].Value = alstItem.SelId.ToString();
                this.DataGridView2[24, temprow].Value = alstItem.SelText.ToString();
                // Raw text is stored; Calculate_BillTotal treats empty cells as zero.
                this.DataGridView2[28, temprow].Value = txtPcsIn.Text.ToString();
                this.DataGridView2[29, temprow].Value = txtdamagedIn.Text.ToString();
                this.DataGridView2[30, temprow].Value = txtsorted.Text.ToString();
                this.DataGridView2[26, temprow].Value = txtCut.Text.ToString();
                this.DataGridView2[31, temprow].Value = txtMtrs.Text.ToString();
                this.DataGridView2[32, temprow].Value = txtRoundoff.Text.ToString();
                this.DataGridView2[34, temprow].Value = txtrate.Text.ToString();
                double pcsin = 0, damin = 0,sod=0,rate=0,roofof=0;

                if (this.txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "")
                {
                    pcsin = double.Parse(this.txtPcsIn.Text.ToString());
                }
                if (this.txtdamagedIn.Text != null && txtdamagedIn.Text.ToString() != "")
                {
                    damin = double.Parse(this.txtdamagedIn.Text.ToString());
                }
                if (this.txtsorted.Text != null && txtsorted.Text.ToString() != "")
                {
                    sod = double.Parse(this.txtsorted.Text.ToString());
                }
                if (this.txtRoundoff.Text != null && txtRoundoff.Text.ToString() != "")
                {
                    roofof = double.Parse(this.txtRoundoff.Text.ToString());
                }
                if (this.txtrate.Text != null && txtrate.Text.ToString() != "")
                {
                    rate = double.Parse(this.txtrate.Text.ToString());
                }
                double Result = pcsin + damin + sod + roofof;
                Result = Math.Round(Result,2);
                this.DataGridView2[33, temprow].Value = Result.ToString();
                double Total = rate * pcsin;
                Total = Math.Round(Total,2);
                this.DataGridView2[35, temprow].Value = Total.ToString();
                this.DataGridView2.CurrentCell = DataGridView2[0, temprow];
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the inputs back into row IntRow with the same sums as SetAddItemNew, keeps the
        /// row's serial, recalculates totals and returns Flag to "N".
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int row = IntRow;
                this.DataGridView2[1, row].Value = alstWorker.SelId;
                Weldano.AmisysItem ItemGrp = (Weldano.AmisysItem)cmbgrp.SelectedItem;
                this.DataGridView2[2, row].Value = ItemGrp.Value.ToString();
                this.DataGridView2[3, row].Value = ItemGrp.Text.ToString();
                this.DataGridView2[10, row].Value = "I";
                this.DataGridView2[23, row].Value = alstItem.SelId.ToString();
                this.DataGridView2[24, row].Value = alstItem.SelText.ToString();
                this.DataGridView2[26, row].Value = txtCut.Text.ToString();
                this.DataGridView2[28, row].Value = txtPcsIn.Text.ToString();
                this.DataGridView2[29, row].Value = txtdamagedIn.Text.ToString();
                this.DataGridView2[30, row].Value = txtsorted.Text.ToString();
                this.DataGridView2[31, row].Value = txtMtrs.Text.ToString();
                this.DataGridView2[32, row].Value = txtRoundoff.Text.ToString();
                this.DataGridView2[34, row].Value = txtrate.Text.ToString();
                double pcsin = 0, damin = 0, sod = 0, rate = 0,roofof=0;

                if (this.txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "")
                {
                    pcsin = double.Parse(this.txtPcsIn.Text.ToString());
                }
                if (this.txtdamagedIn.Text != null && txtdamagedIn.Text.ToString() != "")
                {
                    damin = double.Parse(this.txtdamagedIn.Text.ToString());
                }
                if (this.txtsorted.Text != null && txtsorted.Text.ToString() != "")
                {
                    sod = double.Parse(this.txtsorted.Text.ToString());
                }
                if (this.txtRoundoff.Text != null && txtRoundoff.Text.ToString() != "")
                {
                    roofof = double.Parse(this.txtRoundoff.Text.ToString());
                }
                if (this.txtrate.Text != null && txtrate.Text.ToString() != "")
                {
                    rate = double.Parse(this.txtrate.Text.ToString());
                }
                double Result = pcsin + damin + sod + roofof;
                Result = Math.Round(Result,2);
                this.DataGridView2[33, row].Value = Result.ToString();
                double Total = rate * pcsin;
                Total = Math.Round(Total,2);
                this.DataGridView2[35, row].Value = Total.ToString();
                this.DataGridView2.CurrentCell = DataGridView2[0, row];
                Calculate_BillTotal();
                Flag = "N";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters keys for decimal boxes: digits and backspace always, a single "." while none is
        /// present, and at most two digits after it. Example: "12.3" accepts "4", then "12.34"
        /// refuses "5" but accepts backspace. The limit looks at the whole text, not the caret, so
        /// with two decimals no digit can be typed anywhere, even before the dot. Minus is never
        /// accepted, so values stay non-negative.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        var intCountDecimal = t.Text;

                        int Index = intCountDecimal.IndexOf('.');
                        intCountDecimal = intCountDecimal.Substring(Index + 1);
                        if (intCountDecimal.Length >= 2)
                        {
                            if (e.KeyChar == (char)8)
                            {
                                e.Handled = false;
                            }
                            else
                            {
                                e.Handled = true;
                            }
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Loads the current DataGridView2 row into the input boxes for editing and sets Flag to
        /// "E". Pending is rebuilt as the figure in txttotalPcs less the grid total plus this row's
        /// quantity, so loading the same row twice gives the same result. Example: 65 with rows of
        /// 25 and 10 shows 55 for the row of 25.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
               
                DataGridViewRow Datagridrow = new DataGridViewRow();
                Datagridrow = DataGridView2.CurrentRow;
                IntRow = Datagridrow.Index;
                int ItemId = 0; string ItemName;
                double TotalPcs = 0;
                int Count = DataGridView2.Rows.Count;
                // The last row is the totals row and cannot be loaded.
                if (Count - 1 == IntRow)
                {
                    return;
                }
                this.GvId = Convert.ToInt64(DataGridView2[1, Datagridrow.Index].Value.ToString());
                if (DataGridView2[10, Datagridrow.Index].Value.ToString() == "I")
                {
                    this.Flag = "E";
                    if (DataGridView2[2, Datagridrow.Index].Value != null && DataGridView2[2, Datagridrow.Index].Value.ToString() != "")
                    {
                        GrpId = int.Parse(DataGridView2[2, Datagridrow.Index].Value.ToString());
                        string Grpname = DataGridView2[3, Datagridrow.Index].Value.ToString();
                        cmbgrp.Text = Grpname.ToString();
                    }
                
                    ItemId = int.Parse(DataGridView2[23, Datagridrow.Index].Value.ToString());
                      ItemName = DataGridView2[24, Datagridrow.Index].Value.ToString();
                       alstItem.SelText = ItemName.ToString();
                       alstItem.SelId = ItemId;
                    if (DataGridView2[26, Datagridrow.Index].Value != null && DataGridView2[26, Datagridrow.Index].Value.ToString() != "")
                    {
                        this.txtCut.Text = DataGridView2[26, Datagridrow.Index].Value.ToString();
                    }
                    else
                    {
                        // A blank cut falls back to the job-out cut in dataGridView1's totals row.
                        this.txtCut.Text = Convert.ToString(dataGridView1[26, dataGridView1.Rows.Count - 1].Value);
                    }
                      txtPcsIn.Text = DataGridView2[28, Datagridrow.Index].Value.ToString();
                       txtdamagedIn.Text = DataGridView2[29, Datagridrow.Index].Value.ToString();
                       txtsorted.Text = DataGridView2[30, Datagridrow.Index].Value.ToString();
                       txtrate.Text = DataGridView2[34, Datagridrow.Index].Value.ToString();
                      txtRoundoff.Text = DataGridView2[32, Datagridrow.Index].Value.ToString();

                      // The row's quantity in the current unit: column 33 pieces or column 31
                      // metres.
                      TotalPcs = Convert.ToDouble(DataGridView2[chkFlag.Checked ? 33 : 31, Datagridrow.Index].Value.ToString());
                }
                double Pending = Convert.ToDouble(this.txttotalPcs.Text.ToString());
                double LPcs = Convert.ToDouble(DataGridView2[chkFlag.Checked ? 33 : 31, Count - 1].Value.ToString());
                this.txtTotalPendingPcs.Text = (Math.Round((Pending - LPcs) + TotalPcs,2)).ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the item and quantity boxes to "0" after a line is added. Each assignment fires
        /// its TextChanged handler, so txtMtrs ends at 0 and txtPhotos at 0, while txtCut and
        /// cmbgrp keep their values for the next line.
        /// </summary>
        public void clear_ControlGrid()
        {
            try
            {
                alstItem.SelId = 0;
                alstItem.SelText = "";
                txtPcsIn.Text = "0";
                this.txtdamagedIn.Text = "0";
                this.txtsorted.Text = "0";
                this.txtrate.Text = "0";
                this.txtRoundoff.Text = "0";               
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the grid has removed a row: totals are recomputed and serials closed up.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a DataGridView2 row may be deleted. The totals row never can, and
        /// nothing can be deleted while a row is loaded for editing (Flag "E") or when there are no
        /// item rows. Otherwise Delete_RowFrom_ItemGridView asks for confirmation and adjusts
        /// pending.
        /// </summary>
        private void DataGridView2_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long TotalRow = DataGridView2.Rows.Count;
                string Validate = "";
                for (int i = 0; i < TotalRow - 1; i++)
                {
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        if (Flag == "N")
                        {
                            Validate = "T";
                        }
                    }
                }
                DataGridViewRow currRow = new DataGridViewRow();
                currRow = e.Row;
                int IntRow = currRow.Index;
                // The totals row is protected: the deletion is cancelled and the row kept visible.
                if (IntRow == TotalRow - 1) { e.Cancel = true; if (e.Cancel) { e.Row.Visible = true; } return; }
                if (Validate == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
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
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// All numeric inputs share KeyPressValidation.
        /// </summary>
        private void txtPcsIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcsIn, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtsorted_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtsorted, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Photos are a quarter of the pieces, rounded to two places: 10 pieces give 2.5. Empty
        /// text or a lone dot leaves txtPhotos unchanged, and metres are recomputed in every case.
        /// </summary>
        private void txtPcsIn_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "" && txtPcsIn.Text != ".")
                {
                    double temp = Convert.ToDouble(txtPcsIn.Text.ToString());
                    double Pht = temp / 4;
                    Pht = Math.Round(Pht,2);
                    txtPhotos.Text = Pht.ToString();
                }
                Calculate_TotalMtrs();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only digits and backspace, so the number stays a plain integer.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Resets the program-wide selected customer, item, supplier and agent Ids to 0 when the
        /// form closes.
        /// </summary>
        private void frmJobworkInNewForGARREREL_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
        }

        private void txtRoundoff_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRoundoff, e);
        }

        /// <summary>
        /// Switches the summary boxes and labels between pieces and metres. Pieces mode uses the
        /// TPcs and TRcvdPcs snapshot, takes cut from dataGridView1's totals row and locks txtCut:
        /// 100 and 60 give total 100, received 60, pending 40. Metres mode shows TMtrs as total and
        /// pending with received 0 and unlocks txtCut. Setting Checked in code also runs this
        /// handler; both fill methods write the summary boxes after setting Checked, so their
        /// values win.
        /// </summary>
        private void chkFlag_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFlag.Checked)
            {
                txtCut.ReadOnly = true;
                if (dataGridView1.Rows.Count > 0)
                {
                    this.txtCut.Text = Convert.ToString(dataGridView1[26, dataGridView1.Rows.Count - 1].Value);
                }
                txttotalPcs.Text = (TPcs - TRcvdPcs).ToString();
                txtMasterTotal.Text = TPcs.ToString();
                TotalRcvdPcs.Text = TRcvdPcs.ToString();
                txtTotalPendingPcs.Text = Math.Round(TPcs - TRcvdPcs,2).ToString();
                label12.Text = "Total Pcs";
                label13.Text = "Rcvd Pcs";
                label14.Text = "Pend.Pcs";
            }
            else
            {
                txtCut.ReadOnly = false;
                txttotalPcs.Text = (TMtrs).ToString();
                txtMasterTotal.Text = TMtrs.ToString();
                TotalRcvdPcs.Text = "0";
                txtTotalPendingPcs.Text = Math.Round(TMtrs,2).ToString();

                label12.Text = "Total Mtrs";
                label13.Text = "Rcvd Mtrs";
                label14.Text = "Pend.Mtrs";
            }
        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {
            Calculate_TotalMtrs();
            
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCut, e);
        }

        private void txtsorted_TextChanged(object sender, EventArgs e)
        {
            Calculate_TotalMtrs();
        }

        private void txtdamagedIn_TextChanged(object sender, EventArgs e)
        {
            Calculate_TotalMtrs();
        }
        /// <summary>
        /// Computes txtMtrs as pieces times cut, rounded to two places, plus the damaged and faint
        /// counts. Example: 10 pieces at cut 5.5 with 2 damaged and 1 faint give 55 + 3 = 58. Empty
        /// boxes and a lone dot count as 0.
        /// </summary>
        public void Calculate_TotalMtrs()
        {
            double pcs = 0; double Damagecs = 0; double Sorted = 0; double Cut = 0;
            if (this.txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "" && txtPcsIn.Text != ".")
            {
                pcs = Convert.ToDouble(txtPcsIn.Text.ToString());
            }
            if (this.txtdamagedIn.Text != null && txtdamagedIn.Text.ToString() != "" && txtdamagedIn.Text != ".")
            {
                Damagecs = Convert.ToDouble(txtdamagedIn.Text.ToString());
            }
            if (this.txtsorted.Text != null && txtsorted.Text.ToString() != "" && txtsorted.Text != ".")
            {
                Sorted = Convert.ToDouble(txtsorted.Text.ToString());
            }
            if (this.txtCut.Text != null && txtCut.Text.ToString() != "" && txtCut.Text != ".")
            {
                Cut = Convert.ToDouble(txtCut.Text.ToString());
            }

            double TotalMtrs = pcs;
            double Total = (TotalMtrs * Cut);
            Total = Math.Round(Total,2);
            Total = Total + Damagecs + Sorted;
            txtMtrs.Text = Total.ToString();
        }

        /// <summary>
        /// Same lone-dot rule as txtRate_TextChanged.
        /// </summary>
        private void txtRoundoff_TextChanged(object sender, EventArgs e)
        {
            if (txtRoundoff.Text == ".")
            {
                txtRoundoff.Text = "0.00";
            }
        }
    }
}
