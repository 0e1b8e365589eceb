/*
 * Records a process-1 job-in entry against an earlier job-out and saves it through JobworkDL. The
 * form is filled either from a job-out reference (Fill_DirectData_FromJobworkOut) or from a saved
 * entry (Fill_ControlsWithData). The history grids show what was sent, and the received quantity
 * is spread over the sent rows. Item lines reach dgItemDetail in one of two ways: directly through
 * SetAddItemNew when checkBox1 is checked, or through frmPendinMaterialJobwise. The dialog's
 * picked material rows go into the hidden dataGridView1 and are tied to their item line by the
 * number in column 10 and the SrNo column. On save, Set_DataObject rebuilds ObjInvoice and
 * lststockreference from the grids, the field Flag ("N" or "E") with IntRow decides whether Add
 * appends a line or overwrites one loaded by double-click, and SaveToJobInP1_MST writes the
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Complaint.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using IxveRix.Defination;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    using Invoice = ABM6_Invoice.Defination.Invoice;
    public partial class frmProcess1MSTInNew : Form
    {
        #region Defination
        /// <summary>
        /// Line mode for the item entry controls: "N" appends a new line, and "E" overwrites the
        /// line at IntRow that a double-click loaded. Clear_ControlGrid puts it back to "N", and it
        /// is handed to the pending-material dialog as Frm.Flag. btnSave_Click declares a local of
        /// the same name, so that method never reads or changes this field.
        /// </summary>
        public String Flag = "N";
        /// <summary>
        /// Column 10 value of the line last loaded by Fill_Controls_From_GridView. It is passed to
        /// the pending-material dialog as SrNo. It starts as "0" and Clear_ControlGrid does not
        /// reset it.
        /// </summary>
        public string EditSrNo = "0";
        /// <summary>
        /// "New" inserts and "Edit" updates in btnSave_Click. Set_DataObject stamps EntryDate only
        /// for "New", and Activated focuses the worker box only for "New". Any other value, such as
        /// "View", makes btnSave_Click skip both save branches.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Id of the saved entry being edited, or 0. It is sent to both history reads, to the
        /// duplicate check and to the pending-material dialog. An Edit save overwrites it with
        /// ObjInvoice.Id__IM_Id.
        /// </summary>
        public long EditId = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Id of the job-out this entry refers to. It is written as RefId on the header, on each
        /// item line and on each stock reference, and it is shown in the SR_Id column of
        /// dataGridView1. Fill_ControlsWithData takes it from the saved header.
        /// </summary>
        public long SelectedId = 0;
        public string DirectFlag = "F";
        /// <summary>
        /// When "T", Activated disables Save, so the entry can be looked at but not written.
        /// </summary>
        public string ClearFlag = "F";
        public long ProcessId = 0;
        /// <summary>
        /// Guards the one-time grid setup in Activated. It is set before AddColumns runs, so a
        /// failure inside that setup is not retried on a later activation.
        /// </summary>
        private bool ColumnsAdded = false;
        // frmProcess1SOLMEREXInList sets it, as EditId, to the id of the entry it opens.
        public long ItemId = 0;

        /// <summary>
        /// Shared buffer for the text that each catch block both shows to the user and writes to
        /// the exception log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Index in dgItemDetail of the line being edited, or -1 after Clear_ControlGrid. It is
        /// read only while Flag is not "N".
        /// </summary>
        public int IntRow;
        public string Originaldup;
        /// <summary>
        /// Group id of the line last loaded for edit by Fill_Controls_From_GridView.
        /// </summary>
        public int GrpId;
        public int DesginId;

        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// Data layer for every read and write on this form. It is built once per form with the
        /// company and global objects from Program.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Header and lines sent to the save. The same object is reused across save attempts.
        /// Fill_ControlsWithData replaces it with the saved entry, and that is the only place an
        /// Edit save gets its Id__IM_Id from.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();
        /// <summary>
        /// Stock references saved together with the entry. Set_DataObject creates it anew and adds
        /// direct-line references, then Set_DataObject_stock_reference appends the material
        /// references.
        /// </summary>
        List<ABM6_Voucher.Defination.Stockreference> lststockreference = new List<ABM6_Voucher.Defination.Stockreference>();
        /// <summary>
        /// Material rows returned by the pending-material dialog. Fillgv_FromPendingRoll copies
        /// them into dataGridView1 and sums them into one item line.
        /// </summary>
        public List<JobworkTransaction> ObjlstInvoiceTran = new List<JobworkTransaction>();
        /// <summary>
        /// Material rows already in dataGridView1. Set_Existing_Value rebuilds this list and it is
        /// handed to the dialog before the dialog opens.
        /// </summary>
        public List<JobworkTransaction> tempObjlstInvoiceTran = new List<JobworkTransaction>();

        #endregion

        #region Constructor
        public frmProcess1MSTInNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and each item line of dgItemDetail into ObjInvoice and builds
        /// lststockreference for the save. Any error is shown and logged here and then rethrown, so
        /// btnSave_Click stops before writing anything. Preconditions: txtInvNo must hold digits
        /// and cmbsales must have a selected account, or the parse or the cast below fails.
        /// </summary>
        public void Set_DataObject()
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
                // alstWorker is filled by FillGV_Material_History or Fill_ControlsWithData, so its
                // SelId becomes the header customer id.
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // btnSave_Click has already rejected an empty txtInvNo, and its KeyPress lets only
                // digits be typed.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.RefId__IM_RefId = SelectedId;
                // The job-out number and date come from the fields that FillGV_Material_History
                // filled from the job-out rows.
                ObjInvoice.ChallanNo__IM_ChallanNo = txtJobOutNo.Text.ToString();
                // Only the date part is kept, so the time of day is thrown away. No culture is
                // involved, so day and month are never swapped.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpjobout.Value.Date;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.To__IM_To = txtInvSuffix.Text;
                // The sales account id is the Value of the AmisysItem selected in cmbsales. With
                // no account loaded, SelectedItem is null and reading Value throws.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                // The process name is saved as Note3. FillGV_Material_History reads it back from
                // IM_Note3 into cmbProcess.
                ObjInvoice.Note3__IM_Note3 = cmbProcess.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                // Old lines are removed, from the end backwards, so the list holds only the grid's
                // current lines. Without this, a second save attempt after a failure would send
                // each line again.
                int ocount = ObjInvoice.InvoiceItemDetail.Count;
                if (ocount > 0)
                {
                    for (int i = ocount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmProcess1MSTInNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // A new list on each call, so references from an earlier save attempt are dropped.
                lststockreference = new List<ABM6_Voucher.Defination.Stockreference>();
                // Columns of dgItemDetail as this form uses them: 0 serial, 2 and 3 group id and
                // name, 4 and 5 item id and name, 8 reference text, 10 link number to the material
                // rows, 11 "T" for a direct line or "F" for one built from pending material, 27
                // cut, 28 pcs, 31 rate type, 34 rate, 35 subtotal. The loop stops at Count - 1
                // because the last row holds Grid_Calculation's totals.
                for (int iRowcnt = 0; iRowcnt < dgItemDetail.Rows.Count - 1; iRowcnt++)
                {
                    var stockreference = new ABM6_Voucher.Defination.Stockreference();
                    var objInvoiceTran = new JobworkTransaction();
                    // Grid_Calculation renumbers column 0 as 1..n, so SrNo follows the order of
                    // lines in the grid.
                    objInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dgItemDetail[0, iRowcnt].Value.ToString());
                    if (dgItemDetail[11, iRowcnt].Value != null && dgItemDetail[11, iRowcnt].Value.ToString() != "")
                        objInvoiceTran.Color__IT_Color = dgItemDetail[11, iRowcnt].Value.ToString();
                    if (dgItemDetail[8, iRowcnt].Value != null && dgItemDetail[8, iRowcnt].Value.ToString() != "")
                        objInvoiceTran.Extra1__IT_Extra1 = dgItemDetail[8, iRowcnt].Value.ToString();
                    objInvoiceTran.ItemId__IT_ItemId = Convert.ToInt64(dgItemDetail[4, iRowcnt].Value.ToString());
                    if (dgItemDetail[27, iRowcnt].Value != null && dgItemDetail[27, iRowcnt].Value.ToString() != "")
                        objInvoiceTran.Cut__IT_Cut = Convert.ToDouble(dgItemDetail[27, iRowcnt].Value.ToString());
                    // Column 28 fills Pcs, StockQty and InvQty with the same number. InvQty may
                    // then be replaced by the next check.
                    if (dgItemDetail[28, iRowcnt].Value != null && dgItemDetail[28, iRowcnt].Value.ToString() != "")
                    {
                        objInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dgItemDetail[28, iRowcnt].Value.ToString());
                        objInvoiceTran.StockQty__IT_StockQty = Convert.ToDouble(dgItemDetail[28, iRowcnt].Value.ToString());
                        objInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dgItemDetail[28, iRowcnt].Value.ToString());
                    }
                    if (dgItemDetail[29, iRowcnt].Value != null && dgItemDetail[29, iRowcnt].Value.ToString() != "")
                        objInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dgItemDetail[30, iRowcnt].Value.ToString());
                    if (dgItemDetail[30, iRowcnt].Value != null && dgItemDetail[30, iRowcnt].Value.ToString() != "")
                        objInvoiceTran.ThreeXL__IT_3XL = Convert.ToDouble(dgItemDetail[30, iRowcnt].Value.ToString());
                    if (dgItemDetail[32, iRowcnt].Value != null && dgItemDetail[32, iRowcnt].Value.ToString() != "")
                        objInvoiceTran.FourXL__IT_4XL = Convert.ToDouble(dgItemDetail[32, iRowcnt].Value.ToString());
                    if (dgItemDetail[33, iRowcnt].Value != null && dgItemDetail[33, iRowcnt].Value.ToString() != "")
                        objInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dgItemDetail[33, iRowcnt].Value.ToString());

                    // Column 31 is read without a null check. SetAddItemNew,
                    // Fillgv_FromPendingRoll and Fillgv each fill it, with "P" for lines added on
                    // this form.
                    objInvoiceTran.RateType__IT_RateType = dgItemDetail[31, iRowcnt].Value.ToString();
                    if (dgItemDetail[34, iRowcnt].Value != null && dgItemDetail[34, iRowcnt].Value.ToString() != "")
                        objInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dgItemDetail[34, iRowcnt].Value.ToString());
                    if (dgItemDetail[35, iRowcnt].Value != null && dgItemDetail[35, iRowcnt].Value.ToString() != "")
                        objInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dgItemDetail[35, iRowcnt].Value.ToString());
                    objInvoiceTran.RefId__IT_refId = SelectedId;
                    // Column 10 becomes the line's Flag. It links the line to its material rows in
                    // dataGridView1 through their SrNo column. Direct lines carry "0".
                    objInvoiceTran.Flag__IT_Flag = Convert.ToInt32(dgItemDetail[10, iRowcnt].Value.ToString());
                    ObjInvoice.InvoiceItemDetail.Add(objInvoiceTran);
                    // Only direct lines ("T") get a stock reference built from the line itself:
                    // type "JO", the job-out number and date, the quantity from Pcs and the
                    // reference number from Extra1. Lines marked "F" are covered by the material
                    // rows that Set_DataObject_stock_reference adds. SrNo here is the grid
                    // position, so the third line gets 3, while the material references number
                    // from 1 on their own.
                    if (objInvoiceTran.Color__IT_Color == "T")
                    {
                        stockreference.SrNo__SR_SRNo = iRowcnt + 1;
                        stockreference.InvNo__SR_InvNo = txtJobOutNo.Text.ToString();
                        stockreference.Date__SR_Date = dtpjobout.Value;
                        stockreference.RefId__SR_RefId = SelectedId;
                        stockreference.ItemId__SR_ItemId = objInvoiceTran.ItemId__IT_ItemId;
                        stockreference.RefType__SR_RefType = "JO";
                        stockreference.Rate__SR_Rate = objInvoiceTran.Rate__IT_Rate;
                        stockreference.RefNo__SR_RefNo = objInvoiceTran.Extra1__IT_Extra1;
                        stockreference.Mtrs__SR_Mtrs = objInvoiceTran.Pcs__IT_Pcs;
                        stockreference.Color__SR_Color = objInvoiceTran.Color__IT_Color;
                        lststockreference.Add(stockreference);
                    }
                }
                // Must run after the loop. The loop works on a freshly created lststockreference,
                // and this call appends the material references to that same list.
                Set_DataObject_stock_reference();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Appends one stock reference, marked "F", for each material row of dataGridView1 except
        /// the grid's new row. Cells map as Total to Mtrs, Mtrs to Qty, Cut to S, Rnd to 3XL, Pcs
        /// to FREESIZE, Faint to 4XL, DPcs to 2XL, Damage to XL and SrNo to RefNo. Fillgv_Stock
        /// reads the saved columns back into the same grid columns, so the two mappings must change
        /// together. Errors reach Set_DataObject's handler, since there is no catch here.
        /// </summary>
        public void Set_DataObject_stock_reference()
        {
            // for JW material 
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                var Stockreference = new ABM6_Voucher.Defination.Stockreference();
                Stockreference.SrNo__SR_SRNo = i + 1;
                Stockreference.InvNo__SR_InvNo = txtJobOutNo.Text.ToString();
                Stockreference.Date__SR_Date = dtpjobout.Value;
                Stockreference.RefId__SR_RefId = SelectedId;
                // SR_ItemId and SR_Type are read without null checks, so each material row needs
                // both. Fillgv_FromPendingRoll and Fillgv_Stock set them.
                Stockreference.ItemId__SR_ItemId = long.Parse(dataGridView1["SR_ItemId", i].Value.ToString());
                Stockreference.RefType__SR_RefType = dataGridView1["SR_Type", i].Value.ToString();
                // Optional cells that are null, empty or only spaces are skipped, leaving the
                // reference's default value.
                if (dataGridView1["SR_Rate", i].Value != null && dataGridView1["SR_Rate", i].Value.ToString().Trim() != "")
                    Stockreference.Rate__SR_Rate = double.Parse(dataGridView1["SR_Rate", i].Value.ToString());
                if (dataGridView1["SrNo", i].Value != null && dataGridView1["SrNo", i].Value.ToString().Trim() != "")
                    Stockreference.RefNo__SR_RefNo = dataGridView1["SrNo", i].Value.ToString();
                if (dataGridView1["Total", i].Value != null && dataGridView1["Total", i].Value.ToString().Trim() != "")
                    Stockreference.Mtrs__SR_Mtrs = double.Parse(dataGridView1["Total", i].Value.ToString());

                if (dataGridView1["Mtrs", i].Value != null && dataGridView1["Mtrs", i].Value.ToString().Trim() != "")
                    Stockreference.Qty__SR_Qty = double.Parse(dataGridView1["Mtrs", i].Value.ToString());
                if (dataGridView1["Cut", i].Value != null && dataGridView1["Cut", i].Value.ToString().Trim() != "")
                    Stockreference.S__SR_S = double.Parse(dataGridView1["Cut", i].Value.ToString());
                if (dataGridView1["Rnd", i].Value != null && dataGridView1["Rnd", i].Value.ToString().Trim() != "")
                    Stockreference.ThreeXL__SR_3XL = double.Parse(dataGridView1["Rnd", i].Value.ToString());
                if (dataGridView1["Pcs", i].Value != null && dataGridView1["Pcs", i].Value.ToString().Trim() != "")
                    Stockreference.FREESIZE__SR_FREESIZE = double.Parse(dataGridView1["Pcs", i].Value.ToString());
                if (dataGridView1["Faint", i].Value != null && dataGridView1["Faint", i].Value.ToString().Trim() != "")
                    Stockreference.FourXL__SR_4XL = double.Parse(dataGridView1["Faint", i].Value.ToString());
                if (dataGridView1["DPcs", i].Value != null && dataGridView1["DPcs", i].Value.ToString().Trim() != "")
                    Stockreference.TwoXL__SR_2XL = double.Parse(dataGridView1["DPcs", i].Value.ToString());
                if (dataGridView1["Damage", i].Value != null && dataGridView1["Damage", i].Value.ToString().Trim() != "")
                    Stockreference.XL__SR_XL = double.Parse(dataGridView1["Damage", i].Value.ToString());
                Stockreference.Color__SR_Color = "F";
                lststockreference.Add(Stockreference);
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Loads the accounts of the group held in Program.oGlobal.Process1InAcc into the hidden
        /// cmbsales as name/id pairs and selects the first. Selecting it raises
        /// SelectedIndexChanged, which fills the prefix and the next job-in number. With no
        /// accounts nothing is selected, and Set_DataObject later fails on the empty selection.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string Accgrd = "0";

                List<Account> Lstcust = new List<Account>();
                Accgrd = Program.oGlobal.Process1InAcc.ToString();
                Lstcust = Program.ObjAccountDL.ReadAccountAll(Accgrd.ToString());
                if (Lstcust.Count > 0)
                {
                    for (int i = 0; i < Lstcust.Count; i++)
                    {
                        cmbsales.Items.Add(new Weldano.AmisysItem(Lstcust[i].Name__AM_AccName.ToString(), Lstcust[i].Id__AM_AccId));
                    }
                    if (cmbsales.Items.Count > 0)
                    {
                        // Setting Text on a DropDownList combo selects the item with that text,
                        // here the first one.
                        cmbsales.Text = cmbsales.Items[0].ToString();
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
        /// Rebuilds the columns of all four grids from named layouts and turns on the new row in
        /// each. That new row serves as the totals row for Grid_Calculation and the history fills,
        /// which is why the row loops stop at Count - 1. It empties each grid it rebuilds, so data
        /// must be loaded after it; Activated runs it once.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                Weldano.AmiGridView.SetGridViewList("PendingMaterialJOB", ref dataGridView1);
                // dataGridView1 stays hidden. It only carries the material rows that go into the
                // save.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                dgItemDetail.Rows.Clear();
                dgItemDetail.Columns.Clear();
                Weldano.AmiGridView.SetGridViewList("JobworkInProcss1MSTNew", ref dgItemDetail);
                dgItemDetail.AllowUserToAddRows = true;
                dgItemDetail.ReadOnly = true;
                dgItemDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                ///////// Add column item history
                dgitemhistory.Rows.Clear();
                dgitemhistory.Columns.Clear();
                Weldano.AmiGridView.SetGridViewList("JobworkInProcss1ItemHistory", ref dgitemhistory);
                dgitemhistory.AllowUserToAddRows = true;
                dgitemhistory.ReadOnly = true;
                dgitemhistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                ///////// Add column history m
                dgHistory.Rows.Clear();
                dgHistory.Columns.Clear();
                Weldano.AmiGridView.SetGridViewList("JobworkOutProcss1MSTIN", ref dgHistory);
                dgHistory.AllowUserToAddRows = true;
                dgHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                dataGridView1.Visible = false;
                dgHistory.Visible = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new entry: the controls, the worker and the entry line are
        /// cleared, the accounts are reloaded (which refills the prefix and number), and the
        /// process list is restored with "Top" selected. btnSave_Click also calls it after a
        /// successful save, just before closing.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstWorker.Clear();
                // "P1" is the designer default, and the suffix is part of the number checked for
                // duplicates.
                txtSuffix.Text = "P1";
                fill_comboSales();
                // Unchecked means Add goes through the pending-material dialog. If the box was
                // checked, the change raises CheckedChanged, which runs Clear_ControlGrid as well.
                checkBox1.Checked = false;
                Clear_ControlGrid();

                // The process list is fixed here. cmbProcess is disabled, and
                // FillGV_Material_History sets its text from the job-out.
                cmbProcess.Items.Clear();
                cmbProcess.Items.Add("Top");
                cmbProcess.Items.Add("Salwar");
                cmbProcess.Items.Add("Dupatta");
                cmbProcess.Text = cmbProcess.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks before an item line is deleted. On Yes, the row's column 10 number is used to
        /// remove its material rows from dataGridView1, and the grid then deletes the line itself.
        /// On No, the deletion is cancelled and the row stays visible. Direct lines carry "0" in
        /// column 10, so for them only material rows whose SrNo is "0" match.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DataGridViewRow row = new DataGridViewRow();
                        row = this.dgItemDetail.CurrentRow;
                        int iSrno = Convert.ToInt32(dgItemDetail[10, row.Index].Value.ToString());
                        Remove_Material(iSrno);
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbgrp with "----ALL----" (id 0) at index 0 and each item group after it, so group
        /// i sits at index i + 1. When checkBox1 is checked, the group whose id equals
        /// Program.oGlobal.ItemGroupP is selected; otherwise "----ALL----" is. With no groups, or
        /// when no id matches, nothing is selected, and alstItem_ShowList then cannot read a group
        /// id.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> LstItemGroup = new List<ItemGroup>();
                LstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbgrp.Items.Clear();
                cmbgrp.Items.Add(new Weldano.AmisysItem("----ALL----", 0));
                for (int i = 0; i < LstItemGroup.Count; i++)
                {
                    cmbgrp.Items.Add(new Weldano.AmisysItem(LstItemGroup[i].Name__IM_ItemName.ToString(), LstItemGroup[i].Id__IM_ItemId));
                    if (checkBox1.Checked == true)
                    {
                        if (LstItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            // Index i + 1 because of the ALL entry at index 0; for example the
                            // third group (i = 2) is at index 3.
                            cmbgrp.Text = cmbgrp.Items[i + 1].ToString();
                        }
                    }
                    else
                    {
                        cmbgrp.Text = cmbgrp.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message+ " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Event Handalling
        /// <summary>
        /// Applies the theme and the user's rights. Activated repeats both on each activation, and
        /// the grid setup waits for Activated.
        /// </summary>
        private void frmProcess1MSTInNew_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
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


        /// <summary>
        /// Entry point for a new job-in against job-out RefId: it fills the worker, the job-out
        /// fields and both history grids. An exception in the material history skips the item
        /// history and is reported here. Both reads also receive EditId, and the grids must already
        /// have the columns built on first activation.
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(long RefId)
        {
            try
            {
                FillGV_Material_History(RefId);
                FillGV_Item_History(RefId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds the material sent on job-out RefId to dgHistory and copies the worker, remarks,
        /// job-out number, date and process from the first row into the header controls. It then
        /// works out received and pending quantities per row and writes totals into the last grid
        /// row. The result must have at least one row, since Rows[0] is read unchecked; with none,
        /// the exception goes to the caller's catch.
        /// </summary>
        public void FillGV_Material_History(long RefId)
        {
            DataTable dtMaterial = ObjJobworkDL.Read_JobworkInMaterial_MST(RefId, EditId);
            dgHistory.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dgHistory.DataSource = dtMaterial;

            //Worker Information
            alstWorker.SelId = int.Parse(dtMaterial.Rows[0]["IM_CustId"].ToString());
            alstWorker.SelText = dtMaterial.Rows[0]["CustName"].ToString();
            txtRemarks.Text = dtMaterial.Rows[0]["IM_Remarks1"].ToString();
            txtJobOutNo.Text = dtMaterial.Rows[0]["IM_InvoiceNo"].ToString();
            dtpjobout.Value = Convert.ToDateTime(dtMaterial.Rows[0]["IM_Date"].ToString());
            cmbProcess.Text = dtMaterial.Rows[0]["IM_Note3"].ToString();

            double dblTotRcvdqty = 0;
            double dblTotPendingqty = 0;

            // A row starts the spread only when its Rcvd is empty or 0, its flag is "F" and its
            // RcvdMtrs is above 0. That RcvdMtrs is then shared out over each row of the same
            // item.
            for (int iRowcnt = 0; iRowcnt < dgHistory.Rows.Count - 1; iRowcnt++)
            {
                // IT_ItemId, RcvdMtrs and IT_Mtrs are read without null checks, so each data row
                // needs all three.
                long ItemId = Convert.ToInt64(dgHistory["IT_ItemId", iRowcnt].Value.ToString());
                double dblrempedingqty = Convert.ToDouble(dgHistory["RcvdMtrs", iRowcnt].Value.ToString());
                double DblRcvdQty = 0;
                if (dgHistory["Rcvd", iRowcnt].Value != null && dgHistory["Rcvd", iRowcnt].Value.ToString() != "")
                    DblRcvdQty = Convert.ToDouble(dgHistory["Rcvd", iRowcnt].Value.ToString());

                string flag = "F";
                if (dgHistory["flag", iRowcnt].Value != null && dgHistory["flag", iRowcnt].Value.ToString() != "")
                    flag = dgHistory["flag", iRowcnt].Value.ToString();

                double dblmtrs = Convert.ToDouble(dgHistory["IT_Mtrs", iRowcnt].Value.ToString());
                // Example: an item sent in two rows with IT_Mtrs 40 and 30, and RcvdMtrs 50. The
                // first row gets Rcvd 40 and Pending 0, leaving 10. The second gets Rcvd 10 and
                // Pending 20, leaving 0. A further row of that item with IT_Mtrs above 0 gets Rcvd
                // 0 and Pending its full IT_Mtrs. Each touched row gets flag "T", so the outer
                // loop does not spread that item again.
                if (DblRcvdQty == 0 && flag == "F" && dblrempedingqty > 0)
                {
                    #region Fill Rcvd and Pending qty

                    // The inner loop scans the whole grid, including rows before the current one,
                    // and matches items by their id text.
                    for (int j = 0; j < dgHistory.Rows.Count - 1; j++)
                    {
                        if (ItemId.ToString() == dgHistory["IT_ItemId", j].Value.ToString())
                        {
                            double DbljotMtrs = Convert.ToDouble(dgHistory["IT_Mtrs", j].Value.ToString());
                            if (DbljotMtrs <= dblrempedingqty)
                            {
                                dgHistory["Rcvd", j].Value = DbljotMtrs;
                                dblTotRcvdqty += DbljotMtrs;

                                // On this branch Pending is worked out from the current row j,
                                // which is fully received.
                                dgHistory["Pending", j].Value = DbljotMtrs - DbljotMtrs;
                                dblTotPendingqty += DbljotMtrs - DbljotMtrs;
                                dblrempedingqty = dblrempedingqty - DbljotMtrs;

                                dgHistory["flag", j].Value = "T";
                            }
                            else
                            {
                                dgHistory["Rcvd", j].Value = dblrempedingqty;
                                dblTotRcvdqty += dblrempedingqty;

                                dgHistory["Pending", j].Value = DbljotMtrs - dblrempedingqty;
                                dblTotPendingqty += DbljotMtrs - dblrempedingqty;
                                dblrempedingqty = 0;
                                dgHistory["flag", j].Value = "T";
                            }
                        }
                    }

                    #endregion
                }
            }

            // The last row is the grid's new row, styled here as the totals row.
            dgHistory.Rows[dgHistory.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dgHistory.Rows[dgHistory.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            // Compute returns DBNull for an empty table, and its text is empty, so a total is
            // written only when there is something to sum.
            if (dtMaterial.Compute("Sum(IT_Mtrs)", "") != null && dtMaterial.Compute("Sum(IT_Mtrs)", "").ToString() != "")
            {
                dgHistory["IT_Mtrs", dgHistory.Rows.Count - 1].Value = dtMaterial.Compute("Sum(IT_Mtrs)", "");
            }
            // Rcvd and Pending totals come from the sums built in the loop, because those cells
            // were filled in the grid and not in the table.
            dgHistory["Rcvd", dgHistory.Rows.Count - 1].Value = dblTotRcvdqty;
            dgHistory["Pending", dgHistory.Rows.Count - 1].Value = dblTotPendingqty;

            if (dtMaterial.Compute("Sum(IT_SubTotal)", "") != null && dtMaterial.Compute("Sum(IT_SubTotal)", "").ToString() != "")
            {
                dgHistory["IT_SubTotal", dgHistory.Rows.Count - 1].Value = dtMaterial.Compute("Sum(IT_SubTotal)", "");
            }
        }

        /// <summary>
        /// Binds the item history read for job-out RefId (EditId is passed too) to dgitemhistory
        /// and writes the sums of IT_Pcs, IT_4XL and IT_SubTotal into the last row. The same DBNull
        /// check as in the material history skips a total when there is nothing to sum.
        /// </summary>
        public void FillGV_Item_History(long RefId)
        {
            DataTable dtMaterial = ObjJobworkDL.Read_JobworkItemHistory_MST(RefId, EditId);
            dgitemhistory.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dgitemhistory.DataSource = dtMaterial;
            dgitemhistory.Rows[dgitemhistory.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dgitemhistory.Rows[dgitemhistory.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            if (dtMaterial.Compute("Sum(IT_Pcs)", "") != null && dtMaterial.Compute("Sum(IT_Pcs)", "").ToString() != "")
            {
                dgitemhistory["IT_Pcs", dgitemhistory.Rows.Count - 1].Value = dtMaterial.Compute("Sum(IT_Pcs)", "");
            }
            if (dtMaterial.Compute("Sum(IT_4XL)", "") != null && dtMaterial.Compute("Sum(IT_4XL)", "").ToString() != "")
            {
                dgitemhistory["IT_4XL", dgitemhistory.Rows.Count - 1].Value = dtMaterial.Compute("Sum(IT_4XL)", "");
            }
            if (dtMaterial.Compute("Sum(IT_SubTotal)", "") != null && dtMaterial.Compute("Sum(IT_SubTotal)", "").ToString() != "")
            {
                dgitemhistory["IT_SubTotal", dgitemhistory.Rows.Count - 1].Value = dtMaterial.Compute("Sum(IT_SubTotal)", "");
            }
        }

        /// <summary>
        /// Sets up the worker popup when ShowList is raised: its position relative to gbWork, a
        /// size of 420 by 350, the company object, the list section "UserAccountList12" and the
        /// account group from Program.oGlobal.WrpGrp2Acc.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                alstWorker.X_Axis = gbWork.Location.X + 130;
                alstWorker.Y_Axis = gbWork.Location.Y + 125;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420;
                alstWorker.H_Height = 350;
                alstWorker.strSectionName = "UserAccountList12";
                alstWorker.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstWorker_SelIndexChanged()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message+ " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Validates, builds and saves the entry. The checks run in this order: license date,
        /// non-empty job-in number, duplicate number, at least one item line or stock reference,
        /// and a selected worker. Each failure shows a message, moves focus and returns before
        /// anything is saved. New inserts with an empty WhereCondition, and Edit updates the row
        /// with this IM_Id. A local Flag starts as "T" and becomes "F" when a save fails.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long lngResult = 0;
                string Flag = "T";
                string ValidationMsg = "";
                if (!(MyString.Validate_Date_License(dtpDate.Value, ref ValidationMsg)))
                {
                    MessageBox.Show(ValidationMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                List<Invoice> LstInvoice = new List<Invoice>();
                //Validating Data
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                //Checking Duplicate Invoice
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(), "", EditId))
                {
                    // The number checked is built from txtInvoiceNo, the prefix, the suffix and
                    // txtInvSuffix, and EditId is passed along with them.
                    MessageBox.Show("This Jobwork No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the empty check, because the check counts what it
                // built. If it throws, the catch below reports the error and nothing is saved.
                Set_DataObject();
                // The save is blocked only when both lists are empty, so a single item line of
                // either kind is enough to continue.
                if (ObjInvoice.InvoiceItemDetail.Count == 0 && lststockreference.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbgrp.Focus();
                    return;
                }
                if (SaveFlag == "New")
                {
                    // alstWorker is disabled in the designer; its name comes from
                    // FillGV_Material_History or Fill_ControlsWithData.
                    if (alstWorker.SelText == "")
                    {
                        MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A result above 0 counts as a successful insert, and that value is later
                    // passed to Direct_Print_AfterSave as the id.
                    lngResult = ObjJobworkDL.SaveToJobInP1_MST(ObjInvoice, lststockreference);
                    if (lngResult > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not end this handler. The print step below still runs after a
                        // successful save, with the controls already cleared.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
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

                    // The key comes from ObjInvoice.Id__IM_Id, which is set only when
                    // Fill_ControlsWithData has replaced ObjInvoice with the saved entry.
                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngResult = ObjJobworkDL.SaveToJobInP1_MST(ObjInvoice, lststockreference);
                    // An update counts as done only when the result is greater than 1. A result of
                    // 0 or 1 shows the not-updated message and blocks printing.
                    if (lngResult > 1)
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
                        Flag = "F";
                    }
                }

                // The local Flag is overwritten with the ini PrintFlag (default "F"). Anything
                // other than "F" offers to print. This is skipped after a failed save.
                if (Flag != "F")
                    Flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintFlag", "F");
                if (Flag != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                Direct_Print_AfterSave(lngResult, Flag);
                                break;
                            }

                        case DialogResult.No:
                            {
                                break;
                            }
                    }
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
        /// Prepares and opens the job-in report for entry Id. Delete_rpt_invoice runs first, then
        /// InsertData_FromJobworkIn_Torpt_invoice is called with the print type "Jobwork In", the
        /// barcode flag 'Y' and the header prefix. The viewer then opens JobInProcess.rpt from the
        /// report path with the machine id as its first item. The PrintFlag argument is overwritten
        /// before use, so the caller's value has no effect.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string ISPrint = "";
                int x;
                x = ObjJobworkDL.Delete_rpt_invoice();
                ISPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                Originaldup = "Original";
                Invoice ObjInv = new Invoice();
                Char BarcodePrintFlag = 'Y';
                PrintFlag = "Jobwork In";
                string PreFixx = ObjInvoice.Prefix__IM_Prefix;
                ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(Id, PrintFlag, BarcodePrintFlag, PreFixx);

                ABM_6.Reports.Master.rptViewerCustomer FrmViewer = new Reports.Master.rptViewerCustomer();

                FrmViewer.ReportName = "JobInProcess.rpt";
                FrmViewer.ReportPath = Program.oGlobal.RptPath;
                FrmViewer.ParameterFieldCount = 3;
                string[] arr1 = new string[10];
                arr1[0] = Program.oGlobal.MacId.ToString();
                FrmViewer.item[0] = Program.oGlobal.MacId.ToString();
                FrmViewer.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The form closes only after the user answers Yes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DialogResult Result;
                Result = MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.No)
                {
                    return;
                }
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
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
        /// Recomputes the full job-in number from the typed number on each change, and an empty box
        /// counts as 0. MaxLength 5 and the digits-only KeyPress keep typed text within int range
        /// (at most 99999). Pasted non-digit text makes Convert.ToInt32 throw, and the catch
        /// reports it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int invno = 0;
                if (txtInvNo.Text.Length > 0)
                    invno = Convert.ToInt32(txtInvNo.Text);
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(invno);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, Enter (char 13) anywhere on the form moves focus to the next
        /// control.
        /// </summary>
        private void frmProcess1MSTInNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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
        /// The worker box turns Enter into Tab the same way.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The first activation builds the grid columns and clears the form. Later activations
        /// keep the grid contents.
        /// </summary>
        private void frmProcess1MSTInNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Esc now runs btnCancel_Click, which still asks before closing.
                this.CancelButton = this.btnCancel;
                if (!ColumnsAdded)
                {
                    ColumnsAdded = true;
                    AddColumns();
                    Clear_Controls();
                }
                if (SaveFlag == "New")
                {
                    alstWorker.Focus();
                }
                if (ClearFlag == "T")
                {
                    btnSave.Enabled = false;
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
        /// Wired to alstWorker.Load in the designer; it does nothing.
        /// </summary>
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }
        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Fills the numbering from the selected account. The prefix is the account detail's
        /// ContactPerson1, GetInvNoTypeWise gives the next job-in number for that prefix, and
        /// GetInvoiceNumber gives the full number. Setting txtInvNo.Text also raises
        /// txtInvNo_TextChanged, which computes the same full number.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int saleId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail ObjAccount = new AccountDetail();
                ObjAccount = ObjJobworkDL.Read(saleId);
                txtPrefix.Text = ObjAccount.ContactPerson1__AD_CtPerson1;
                string year = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(year));
                int invno = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(invno);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the item popup: its position relative to gbWork, the group id of the selected
        /// cmbgrp entry (0 for "----ALL----") and the ini Common/ItemFilter value as SearchFlag,
        /// defaulting to "false". With nothing selected in cmbgrp, reading Value throws and the
        /// catch reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 150;
                alstItem.Y_Axis = gbWork.Location.Y + 250;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbgrp.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds or replaces an item line for the selected item. With checkBox1 unchecked,
        /// frmPendinMaterialJobwise picks pending material, and an accepted, non-empty pick becomes
        /// material rows plus one summary line. With it checked, SetAddItemNew writes a direct line
        /// from the entry fields. Clear_ControlGrid then resets the entry fields, Flag and IntRow
        /// and recomputes totals, even when the dialog was cancelled.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText.ToString().Trim() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstItem.Focus();
                    return;
                }

              
                #region material detail grid
                if (checkBox1.Checked == false)
                {
                    frmPendinMaterialJobwise Frm = new frmPendinMaterialJobwise();
                    Frm.ItemId = alstItem.SelId;
                    Frm.ItemName = alstItem.SelText;
                    Frm.SaveFlag = SaveFlag;
                    Frm.SelectedId = SelectedId.ToString();
                    Frm.SrNo = EditSrNo;
                    Frm.Flag = Flag;
                    // Set_Existing_Value creates a new list, so it must run before that list is
                    // handed to the dialog below; otherwise the dialog would get the previous
                    // list.
                    Set_Existing_Value();
                    Frm.EditId = EditId.ToString();
                    Frm.tempObjlstInvoiceTran = tempObjlstInvoiceTran;
                    // The dialog receives one more than the highest column 10 number in use.
                    Frm.MaxNo = Get_MaxNo();
                    Frm.dblPcs = txtPcsIn.Text.ToString();
                    Frm.ShowDialog();
                    // "N" means the dialog was not cancelled, and only then does its list replace
                    // ObjlstInvoiceTran.
                    if (Frm.CancelFlag == "N")
                    {
                        ObjlstInvoiceTran = Frm.ObjlstInvoiceTran;
                        if (ObjlstInvoiceTran.Count > 0)
                        {
                            Fillgv_FromPendingRoll();
                        }
                    }
                    Frm.Dispose();

                }
                else
                {
                    SetAddItemNew();
                }

                #endregion
                Clear_ControlGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message+ " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes a direct line ("T" in column 11, "0" in column 10, rate type "P") from the item
        /// popup and the Pcs, Rate and RefNo boxes. Flag "N" appends a line, and Flag "E"
        /// overwrites the line at IntRow. Pcs goes into columns 28 and 30, and the subtotal is Pcs
        /// times Rate; for example 12 pcs at 2.5 gives 30. Empty or non-numeric Pcs or Rate text
        /// throws in the parse, and the catch reports it.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int RowCnt = 0;

                if (Flag == "N")
                {
                    // With the new row on, Rows.Add inserts above it, so the added line lands at
                    // the old index Count - 1 and the totals row stays last.
                    RowCnt = dgItemDetail.Rows.Count - 1;
                    dgItemDetail.Rows.Add();
                }
                else
                {
                    RowCnt = IntRow;
                }
                #region Add information in Column
                dgItemDetail[0, RowCnt].Value = RowCnt + 1;
                dgItemDetail[1, RowCnt].Value = 0;
                dgItemDetail[2, RowCnt].Value = alstItem.SelGroupId.ToString();
                dgItemDetail[3, RowCnt].Value = alstItem.SelGroup.ToString();
                dgItemDetail[4, RowCnt].Value = alstItem.SelId;
                dgItemDetail[5, RowCnt].Value = alstItem.SelText;
                dgItemDetail[8, RowCnt].Value = txtRefNo.Text.ToString();
               
                dgItemDetail[10, RowCnt].Value = "0";
                dgItemDetail[11, RowCnt].Value = "T";

                dgItemDetail[27, RowCnt].Value = "0";
                dgItemDetail[28, RowCnt].Value = txtPcsIn.Text.ToString();
                dgItemDetail[29, RowCnt].Value = "0";
                dgItemDetail[30, RowCnt].Value = txtPcsIn.Text.ToString();
                dgItemDetail[32, RowCnt].Value = "0";
                dgItemDetail[33, RowCnt].Value = "0";
                dgItemDetail[31, RowCnt].Value = "P";
                dgItemDetail[34, RowCnt].Value = double.Parse(txtrate.Text);
                double pcs = Convert.ToDouble(txtPcsIn.Text);
                double ds = Convert.ToDouble(txtrate.Text);
                double totalpcs = pcs * ds;
                dgItemDetail[35, RowCnt].Value = totalpcs;


                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one more than the largest column 10 number among the item lines, skipping the
        /// totals row. For lines holding 0, 3 and 5 it returns 6, and with no lines it returns 1. A
        /// line with an empty column 10 makes the conversion throw, and the exception reaches
        /// btnAdd_Click's catch.
        /// </summary>
        public int Get_MaxNo()
        {
            int MaxNo = 0;
            for (int i = 0; i < dgItemDetail.Rows.Count - 1; i++)
            {
                int Sr = Convert.ToInt32(dgItemDetail[10, i].Value.ToString());
                if (Sr > MaxNo)
                {
                    MaxNo = Sr;
                }
            }
            return MaxNo + 1;
        }

        /// <summary>
        /// Turns each material row of dataGridView1, except the new row, into a JobworkTransaction
        /// in a fresh tempObjlstInvoiceTran, numbered 1..n. The grid's SrNo cell goes into
        /// Flag__IT_Flag, Total into Mtrs and Mtrs into Pcs. SR_ItemId and SR_Type must be present
        /// on each row.
        /// </summary>
        public void Set_Existing_Value()
        {
            try
            {
                tempObjlstInvoiceTran = new List<JobworkTransaction>();
                for (int iRowcnt = 0; iRowcnt < dataGridView1.Rows.Count - 1; iRowcnt++)
                {
                    var objInvoiceTran = new JobworkTransaction();
                    objInvoiceTran.SrNo__IT_SrNo = iRowcnt + 1;
                    objInvoiceTran.RefId__IT_refId = SelectedId;
                    objInvoiceTran.ItemId__IT_ItemId = long.Parse(dataGridView1["SR_ItemId", iRowcnt].Value.ToString());
                    objInvoiceTran.RefType__IT_RefType = dataGridView1["SR_Type", iRowcnt].Value.ToString();
                    if (dataGridView1["SR_Rate", iRowcnt].Value != null && dataGridView1["SR_Rate", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.Rate__IT_Rate = double.Parse(dataGridView1["SR_Rate", iRowcnt].Value.ToString());
                    if (dataGridView1["SrNo", iRowcnt].Value != null && dataGridView1["SrNo", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.Flag__IT_Flag = int.Parse(dataGridView1["SrNo", iRowcnt].Value.ToString());
                    if (dataGridView1["Total", iRowcnt].Value != null && dataGridView1["Total", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.Mtrs__IT_Mtrs = double.Parse(dataGridView1["Total", iRowcnt].Value.ToString());
                    if (dataGridView1["Mtrs", iRowcnt].Value != null && dataGridView1["Mtrs", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.Pcs__IT_Pcs = double.Parse(dataGridView1["Mtrs", iRowcnt].Value.ToString());
                    if (dataGridView1["Cut", iRowcnt].Value != null && dataGridView1["Cut", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.S__IT_S = double.Parse(dataGridView1["Cut", iRowcnt].Value.ToString());
                    if (dataGridView1["Rnd", iRowcnt].Value != null && dataGridView1["Rnd", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.ThreeXL__IT_3XL = double.Parse(dataGridView1["Rnd", iRowcnt].Value.ToString());
                    if (dataGridView1["Pcs", iRowcnt].Value != null && dataGridView1["Pcs", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.FREESIZE__IT_FREESIZE = double.Parse(dataGridView1["Pcs", iRowcnt].Value.ToString());
                    if (dataGridView1["Faint", iRowcnt].Value != null && dataGridView1["Faint", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.FourXL__IT_4XL = double.Parse(dataGridView1["Faint", iRowcnt].Value.ToString());
                    if (dataGridView1["Damage", iRowcnt].Value != null && dataGridView1["Damage", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.XL__IT_XL = double.Parse(dataGridView1["Damage", iRowcnt].Value.ToString());
                    if (dataGridView1["DPcs", iRowcnt].Value != null && dataGridView1["DPcs", iRowcnt].Value.ToString().Trim() != "")
                        objInvoiceTran.TwoXL__IT_2XL = double.Parse(dataGridView1["DPcs", iRowcnt].Value.ToString());
                    tempObjlstInvoiceTran.Add(objInvoiceTran);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message+ " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the dialog's picked material into dataGridView1 and writes one summary item line
        /// for it, with "F" in column 11. When a line is being edited (Flag not "N"), its old
        /// material rows are first removed by their column 10 number. The summary takes cut and pcs
        /// from the first pick and its link number from the first pick's Flag. Columns 29, 30, 32
        /// and 33 receive the sums of InvQty, 3XL, 4XL and Mtrs.
        /// </summary>
        public void Fillgv_FromPendingRoll()
        {
            try
            {
                int RowCnt = 0;
                if (Flag != "N")
                {
                    int iSrno = Convert.ToInt32(dgItemDetail[10, IntRow].Value.ToString());
                    Remove_Material(iSrno);
                }

                // New material rows start just above dataGridView1's new row and are numbered in
                // column 1 from that position; with three rows already present they get 4, 5 and
                // so on.
                RowCnt = dataGridView1.Rows.Count - 1;
                double dblmtrs = 0;
                double dbldamaged = 0;
                double dblMtrTotal = 0;
                double dblTotal = 0;
                double dbldltotal = 0;
                double dblgstotal = 0;

                for (int iRowCnt = 0; iRowCnt < ObjlstInvoiceTran.Count; iRowCnt++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[1, RowCnt].Value = RowCnt + 1;
                    dataGridView1["SR_Id", RowCnt].Value = SelectedId;
                    dataGridView1["SR_ItemId", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].ItemId__IT_ItemId.ToString();
                    dataGridView1["ItemName", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].ItemName.ToString();
                    dataGridView1["SR_Type", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].RefType__IT_RefType.ToString();
                    dataGridView1["SR_Rate", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].Rate__IT_Rate.ToString();
                    dataGridView1["Cut", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].Cut__IT_Cut.ToString();
                    dataGridView1["Pcs", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].Pcs__IT_Pcs.ToString();
                    dataGridView1["Mtrs", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].InvQty__IT_InvQty.ToString();
                    dblmtrs += ObjlstInvoiceTran[iRowCnt].InvQty__IT_InvQty;
                    dataGridView1["Rnd", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].ThreeXL__IT_3XL.ToString();
                    dblTotal += ObjlstInvoiceTran[iRowCnt].ThreeXL__IT_3XL;
                    dataGridView1["Faint", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].FourXL__IT_4XL.ToString();
                    dbldamaged += ObjlstInvoiceTran[iRowCnt].FourXL__IT_4XL;
                    dataGridView1["DPcs", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].TwoXL__IT_2XL.ToString();
                    dblgstotal += ObjlstInvoiceTran[iRowCnt].FourXL__IT_4XL;
                    dataGridView1["Damage", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].XL__IT_XL.ToString();
                    dbldltotal += ObjlstInvoiceTran[iRowCnt].FourXL__IT_4XL;
                    dataGridView1["Total", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].Mtrs__IT_Mtrs.ToString();
                    dblMtrTotal += ObjlstInvoiceTran[iRowCnt].Mtrs__IT_Mtrs;
                    // SrNo holds the pick's Flag, which ties the material row to its item line for
                    // Remove_Material and for the save.
                    dataGridView1["SrNo", RowCnt].Value = ObjlstInvoiceTran[iRowCnt].Flag__IT_Flag.ToString();
                    RowCnt++;
                }
                if (ObjlstInvoiceTran.Count > 0)
                {
                    if (Flag == "N")
                    {
                        RowCnt = dgItemDetail.Rows.Count - 1;
                        dgItemDetail.Rows.Add();
                    }
                    else
                    {
                        RowCnt = IntRow;
                    }
                    dgItemDetail[0, RowCnt].Value = RowCnt + 1;
                    dgItemDetail[1, RowCnt].Value = 0;
                    dgItemDetail[2, RowCnt].Value = alstItem.SelGroupId.ToString();
                    dgItemDetail[3, RowCnt].Value = alstItem.SelGroup.ToString();
                    dgItemDetail[4, RowCnt].Value = alstItem.SelId;
                    dgItemDetail[10, RowCnt].Value = ObjlstInvoiceTran[0].Flag__IT_Flag.ToString();
                    dgItemDetail[11, RowCnt].Value = "F";
                    dgItemDetail[5, RowCnt].Value = alstItem.SelText;
                    dgItemDetail[8, RowCnt].Value = txtRefNo.Text.ToString();

                    dgItemDetail[27, RowCnt].Value = ObjlstInvoiceTran[0].Cut__IT_Cut.ToString();
                    dgItemDetail[28, RowCnt].Value = ObjlstInvoiceTran[0].Pcs__IT_Pcs.ToString();
                    // Example: two picks with InvQty 20 and 15 give 35 in column 29.
                    dgItemDetail[29, RowCnt].Value = dblmtrs;
                    dgItemDetail[30, RowCnt].Value = dblTotal;
                    dgItemDetail[31, RowCnt].Value = "P";
                    dgItemDetail[32, RowCnt].Value = dbldamaged;
                    dgItemDetail[33, RowCnt].Value = dblMtrTotal;
                    dgItemDetail[34, RowCnt].Value = double.Parse(txtrate.Text);
                    // The subtotal uses the Pcs and Rate boxes, not the summed quantities: 10 in
                    // Pcs at rate 4 gives 40 whatever was picked.
                    double pcs = Convert.ToDouble(txtPcsIn.Text);
                    double ds = Convert.ToDouble(txtrate.Text);
                    double totalpcs = pcs * ds;
                    dgItemDetail[35, RowCnt].Value = totalpcs;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message+ " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                System.Windows.Forms.DialogResult Result;
                Result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.No)
                {
                    return;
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
        /// Filters keys for a numeric box with up to two decimals. Digits and backspace (8) are
        /// allowed, and '.' is accepted only while the text has none. Once a '.' is present, a
        /// digit is refused when two or more characters already follow it: "12.3" accepts another
        /// digit, but "12.34" does not. Only the text is checked, not the caret position, so once
        /// two decimals exist a digit typed before the '.' is refused too.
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
                        string str = t.Text;
                        int index = str.IndexOf('.');
                        str = str.Substring(index + 1);
                        if (str.Length >= 2 && e.KeyChar != 8)
                        {
                            e.Handled = true;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item entry part: Flag "N", IntRow -1, Pcs and Rate "0", empty RefNo and item,
        /// the group list reloaded for the current checkBox1 state, and totals recomputed. Pcs and
        /// Rate restart at "0" so the parses in SetAddItemNew find a number.
        /// </summary>
        public void Clear_ControlGrid()
        {
            try
            {
                IntRow = -1;
                Flag = "N";
                txtPcsIn.Text = "0";
                txtrate.Text = "0";
                txtRefNo.Text = "";
                alstItem.SelId = 0;
                alstItem.SelText = "";
                Fill_ComboItemGrp();
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes totals and serial numbers once the line is gone; the call in UserDeletingRow
        /// still sees the line.
        /// </summary>
        private void dgItemDetail_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a Delete on dgItemDetail goes ahead. The last row (totals) is never
        /// deleted. Other lines go to the confirmation only when Flag is "N" and at least one line
        /// exists. While a line is loaded for edit (Flag "E"), the deletion is cancelled and the
        /// row stays visible.
        /// </summary>
        private void dgItemDetail_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long Rowcnt = dgItemDetail.Rows.Count - 1;
                string Flg = "";

                // The loop sets Flg to "T" only when Flag is "N" and there is at least one line;
                // no row's content affects the result.
                for (int i = 0; i < Rowcnt; i++)
                {
                    if (Flag == "N")
                    {
                        Flg = "T";
                    }
                }

                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                row = this.dgItemDetail.CurrentRow;
                int iRowcnt = row.Index;
                if (iRowcnt == Rowcnt)
                {
                    e.Cancel = true;
                    if (e.Cancel)
                    {
                        e.Row.Visible = true;
                    }
                    return;
                }
                if (Flg == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Grid_Calculation();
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcsIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pcs and Rate share the two-decimal filter of KeyPressValidation.
                KeyPressValidation(ref txtPcsIn, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtdamagedIn_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtrate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtrate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digits and backspace only, with no '.', because the number is parsed as an int.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dgItemDetail_DoubleClick(object sender, EventArgs e)
        {
            // The edit flag is set before the controls are filled. It goes back to "N" when no
            // line has been loaded for edit.
            Flag = "E";
            Fill_Controls_From_GridView();
            if (IntRow < 0)
                Flag = "N";
        }

        /// <summary>
        /// Loads the current line back into the entry controls for editing: group, item, RefNo, Pcs
        /// (column 28) and Rate (column 34). It remembers the line's index in IntRow and its column
        /// 10 number in EditSrNo. A row with an empty column 10, such as the totals row, is ignored
        /// and leaves IntRow unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = this.dgItemDetail.CurrentRow;

                if (dgItemDetail[10, row.Index].Value != null && dgItemDetail[10, row.Index].Value.ToString() != "")
                {
                    IntRow = row.Index;
                    GrpId = int.Parse(dgItemDetail[2, row.Index].Value.ToString());
                    string GrpName = dgItemDetail[3, row.Index].Value.ToString();
                    // Setting Text selects the cmbgrp entry that has this group name.
                    cmbgrp.Text = dgItemDetail[3, row.Index].Value.ToString();
                    alstItem.SelGroup = GrpName.ToString();
                    alstItem.SelGroupId = GrpId;
                    int ItmId = int.Parse(dgItemDetail[4, row.Index].Value.ToString());
                    string ItemName = dgItemDetail[5, row.Index].Value.ToString();
                    alstItem.SelText = ItemName.ToString();
                    alstItem.SelId = ItmId;
                    EditSrNo = dgItemDetail[10, row.Index].Value.ToString();
                    if (dgItemDetail[8, row.Index].Value != null)
                        txtRefNo.Text = dgItemDetail[8, row.Index].Value.ToString();
                    txtPcsIn.Text = dgItemDetail[28, row.Index].Value.ToString();
                    txtrate.Text = dgItemDetail[34, row.Index].Value.ToString();
                    Flag = "E";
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
        /// Renumbers column 0 as 1..n and writes the sums of columns 28, 29, 30, 32, 33 and 35 into
        /// the last row, which it colours as the totals row. Empty cells count as 0. For two lines
        /// with 10 and 5 pcs and subtotals 100 and 50, the last row shows 15 and 150.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                int i = 0;
                double dblpcs = 0;
                double dbldamaged = 0;
                double dblnetdamaged = 0;
                double dblMtrs = 0;
                double dblgstpcs = 0;
                double dblsubtotal = 0;
                for (i = 0; i < dgItemDetail.Rows.Count - 1; i++)
                {
                    double pcs = 0;
                    double blnsubtotal = 0;
                    double dblrowMtrs = 0;
                    double dbldaamged = 0;
                    double dblrowgstpcs = 0;
                    double dblgstdamaged = 0;

                    dgItemDetail[0, i].Value = i + 1;
                    if (dgItemDetail[28, i].Value != null && dgItemDetail[28, i].Value.ToString() != "")
                        pcs = Convert.ToDouble(dgItemDetail[28, i].Value.ToString());
                    if (dgItemDetail[29, i].Value != null && dgItemDetail[29, i].Value.ToString() != "")
                        dblgstdamaged = Convert.ToDouble(dgItemDetail[29, i].Value.ToString());

                    if (dgItemDetail[30, i].Value != null && dgItemDetail[30, i].Value.ToString() != "")
                        dblrowgstpcs = Convert.ToDouble(dgItemDetail[30, i].Value.ToString());

                    if (dgItemDetail[32, i].Value != null && dgItemDetail[32, i].Value.ToString() != "")
                        dbldaamged = Convert.ToDouble(dgItemDetail[32, i].Value.ToString());
                    if (dgItemDetail[33, i].Value != null && dgItemDetail[33, i].Value.ToString() != "")
                        dblrowMtrs = Convert.ToDouble(dgItemDetail[33, i].Value.ToString());
                    if (dgItemDetail[35, i].Value != null && dgItemDetail[35, i].Value.ToString() != "")
                        blnsubtotal = Convert.ToDouble(dgItemDetail[35, i].Value.ToString());

                    dblgstpcs += dblrowgstpcs;
                    dblpcs += pcs;
                    dbldamaged += dbldaamged;
                    dblnetdamaged += dblgstdamaged;
                    dblMtrs += dblrowMtrs;
                    dblsubtotal += blnsubtotal;
                }
                dgItemDetail[28, dgItemDetail.Rows.Count - 1].Value = dblpcs.ToString();
                dgItemDetail[29, dgItemDetail.Rows.Count - 1].Value = dblnetdamaged.ToString();
                dgItemDetail[30, dgItemDetail.Rows.Count - 1].Value = dblgstpcs.ToString();
                dgItemDetail[32, dgItemDetail.Rows.Count - 1].Value = dbldamaged.ToString();
                dgItemDetail[33, dgItemDetail.Rows.Count - 1].Value = dblMtrs.ToString();
                dgItemDetail[35, dgItemDetail.Rows.Count - 1].Value = dblsubtotal.ToString();
                dgItemDetail.Rows[dgItemDetail.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dgItemDetail.Rows[dgItemDetail.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Removes each row of dataGridView1 whose SrNo text equals srno. After a removal it calls
        /// itself to start again from the top, because removing a row shifts the indexes the loop
        /// is using. The recursion ends on a pass that finds no match, and each match adds one
        /// level of recursion.
        /// </summary>
        public void Remove_Material(int srno)
        {
            try
            {
                for (int iRowCnt = 0; iRowCnt < dataGridView1.Rows.Count - 1; iRowCnt++)
                {
                    if (srno.ToString() == dataGridView1["SrNo", iRowCnt].Value.ToString())
                    {
                        dataGridView1.Rows.RemoveAt(iRowCnt);
                        Remove_Material(srno);
                        break;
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
        /// Loads saved entry Id for editing or viewing: the header into the controls, SelectedId
        /// from its job-out reference, the item lines, the material rows and both history grids.
        /// ObjInvoice is replaced by the object read here, which gives an Edit save its Id__IM_Id.
        /// The material history runs last and sets the worker, remarks and process again from the
        /// job-out rows. It needs the grid columns that AddColumns builds.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                List<Jobwork> Ltsimjkvn9 = new List<Jobwork>();
                ObjInvoice = ObjJobworkDL.Read_JobworkInNew_SOLMEREX(Id);

                txtInvSuffix.Text = ObjInvoice.To__IM_To;
                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                cmbProcess.Text = ObjInvoice.Note3__IM_Note3.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                SelectedId = ObjInvoice.RefId__IM_RefId;
                Fillgv(Id);
                Fillgv_Stock(Id);
                FillGV_Material_History(ObjInvoice.RefId__IM_RefId);
                FillGV_Item_History(ObjInvoice.RefId__IM_RefId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one grid line per saved item line and then recomputes totals. Lines are written at
        /// index i, so dgItemDetail must hold only its new row when this starts.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<JobworkTransaction> objinvTran = new List<JobworkTransaction>();
                objinvTran = ObjJobworkDL.Read_Transaction_InProcess1_MST(Id);
                for (int i = 0; i < objinvTran.Count; i++)
                {
                    dgItemDetail.Rows.Add();
                    dgItemDetail[0, i].Value = i + 1;
                    dgItemDetail[2, i].Value = objinvTran[i].GrpId.ToString();
                    dgItemDetail[3, i].Value = objinvTran[i].GrpName.ToString();
                    dgItemDetail[4, i].Value = objinvTran[i].ItemId__IT_ItemId.ToString();
                    dgItemDetail[5, i].Value = objinvTran[i].ItemName.ToString();
                    dgItemDetail[8, i].Value = objinvTran[i].Extra1__IT_Extra1.ToString();
                    dgItemDetail[10, i].Value = objinvTran[i].Flag__IT_Flag.ToString();
                    dgItemDetail[11, i].Value = objinvTran[i].Color__IT_Color.ToString();
                    dgItemDetail[31, i].Value = objinvTran[i].RateType__IT_RateType.ToString();
                    dgItemDetail[27, i].Value = objinvTran[i].Cut__IT_Cut;
                    dgItemDetail[28, i].Value = objinvTran[i].Pcs__IT_Pcs;
                    dgItemDetail[29, i].Value = objinvTran[i].InvQty__IT_InvQty;
                    dgItemDetail[30, i].Value = objinvTran[i].ThreeXL__IT_3XL;
                    dgItemDetail[32, i].Value = objinvTran[i].FourXL__IT_4XL;
                    dgItemDetail[33, i].Value = objinvTran[i].Mtrs__IT_Mtrs;
                    dgItemDetail[34, i].Value = objinvTran[i].Rate__IT_Rate;
                    dgItemDetail[35, i].Value = objinvTran[i].SubTotal__IT_SubTotal;
                }

                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checked switches the quantity label to "Mtrs:", and unchecked switches it back to
        /// "Pcs:". Either way the entry part is reset, which also reselects the item group for the
        /// new state.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                lblMtrs.Text = "Mtrs:";
                Clear_ControlGrid();
            }
            else
            {
                lblMtrs.Text = "Pcs:";
                Clear_ControlGrid();
            }

        }

        /// <summary>
        /// Replaces the material rows of dataGridView1 with the saved stock references of entry Id.
        /// Saved columns map back to the cells that Set_DataObject_stock_reference reads: SR_S to
        /// Cut, SR_FREESIZE to Pcs, SR_Qty to Mtrs, SR_Mtrs to Total, SR_RefNo to SrNo, and so on.
        /// SR_Id shows the current SelectedId, which Fill_ControlsWithData sets before calling
        /// this.
        /// </summary>
        public void Fillgv_Stock(long Id)
        {
            try
            {
                DataTable objdt = new DataTable();
                objdt = ObjJobworkDL.Read_Transaction_InProcess1Stock_MST(Id);
                dataGridView1.Rows.Clear();
                for (int Dd = 0; Dd < objdt.Rows.Count; Dd++)
                {

                    dataGridView1.Rows.Add();
                    dataGridView1["SR_Id", Dd].Value = SelectedId;
                    dataGridView1["SR_ItemId", Dd].Value = objdt.Rows[Dd]["SR_ITemId"].ToString();
                    dataGridView1["ItemName", Dd].Value = objdt.Rows[Dd]["ItemName"].ToString();
                    dataGridView1["SR_Type", Dd].Value = objdt.Rows[Dd]["SR_RefType"].ToString();
                    dataGridView1["SR_Rate", Dd].Value = objdt.Rows[Dd]["SR_Rate"].ToString();
                    dataGridView1["Cut", Dd].Value = objdt.Rows[Dd]["SR_S"].ToString();
                    dataGridView1["Pcs", Dd].Value = objdt.Rows[Dd]["SR_FREESIZE"].ToString();
                    dataGridView1["Mtrs", Dd].Value = objdt.Rows[Dd]["SR_Qty"].ToString();
                    dataGridView1["Damage", Dd].Value = objdt.Rows[Dd]["SR_XL"].ToString();
                    dataGridView1["DPcs", Dd].Value = objdt.Rows[Dd]["SR_2XL"].ToString();
                    dataGridView1["Rnd", Dd].Value = objdt.Rows[Dd]["SR_3XL"].ToString();
                    dataGridView1["Faint", Dd].Value = objdt.Rows[Dd]["SR_4XL"].ToString();
                    dataGridView1["Total", Dd].Value = objdt.Rows[Dd]["SR_Mtrs"].ToString();
                    dataGridView1["SrNo", Dd].Value = objdt.Rows[Dd]["SR_RefNo"].ToString();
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
        /// Wired to groupBox1.Enter in the designer; it does nothing.
        /// </summary>
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
