/*
 * Records a process 1 jobwork out challan: a process account, a worker and item lines with lot,
 * pieces, metres and rate. On load the grid columns are built, the process accounts are listed,
 * and the first selected account sets the prefix (the account's own, or "JO") and the next challan
 * number for that prefix. Lines are typed below the grid and added with AddItem, which keeps the
 * totals current through Calculate_Total. On save, btnSave_Click validates the date, account,
 * worker, lines and number, checks the number is not taken, and calls Set_DataObject, which builds
 * a new entry with one stock row per line and hands it to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using ClassLibrary1;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Jobwork out (DALLALIA): the next process of a job, sent to a worker under a process account
    /// whose contact person gives the challan prefix. The lists' "Add Process" opens it new and hands
    /// it the job's number and remarks (Fill_InvNo). It is a process 1 job out ("JO", suffix "P1")
    /// saved through JobworkDL.SaveProcess1, each line taken out of stock by its summary row.
    /// </summary>
    public partial class frmjobworkOutNewDALLALIA : Form
    {
        /// <summary>
        /// Holds the last message shown and written to the log by the save and error paths.
        /// </summary>
        String LogMessage;

        /// <summary>
        /// Set_DataObject copies SaveFlag onto the entry it builds.
        /// </summary>
        public string SaveFlag = "New", Flag = "N";

        /// <summary>
        /// Shared data layer used for challan numbering, the duplicate check, the invoice number
        /// text and the final save.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Reset by Clear_Controls and rebuilt on every save by Set_DataObject; its Id is what the
        /// duplicate check excludes.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        public frmjobworkOutNewDALLALIA()
        {
            InitializeComponent();
        }

        private void frmjobworkOutNewDALLALIA_Load(object sender, EventArgs e)
        {
            // Order matters: the columns must exist before Clear_Controls totals the grid, and the
            // accounts must be listed first so the prefix comes from the selected account rather
            // than the "JO" default.
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            AddColumns();
            fill_comboSales();
            Clear_Controls();
        }

        /// <summary>The process accounts; each one's contact person is the challan prefix.</summary>
        public void fill_comboSales()
        {
            // Cleared first so a repeated call does not list accounts twice.
            cmbsales.Items.Clear();
            // Only the process group is filtered; the other three filters are left blank.
            List<ABM6_Account.Account> lstData = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpProcess.ToString(), "", "", "");
            for (int i = 0; i < lstData.Count; i++)
            {
                // The account Id is the item's Value, later cast to int as the sales account, and
                // the contact person is kept with it as the text ChallanPrefix reads back.
                cmbsales.Items.Add(new AmisysItem(lstData[i].Name__AM_AccName.ToString(), lstData[i].Id__AM_AccId, lstData[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.0));
            }
            // Selecting the first account raises SelectedIndexChanged, which fills the prefix and
            // the next number.
            if (cmbsales.Items.Count > 0)
                cmbsales.SelectedIndex = 0;
        }

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty account list leaves no selection, and the prefix and number are left as
            // they are.
            if (cmbsales.SelectedItem == null)
                return;
            txtPrefix.Text = ChallanPrefix();
            // Changing the account renumbers the challan: the next number is asked for under the
            // new prefix.
            txtInvNo.Text = ObjJobworkDL.GetInvNoTypeWise(txtPrefix.Text, "", "", "").ToString();
        }

        /// <summary>The process account's prefix, "JO" when it names none.</summary>
        string ChallanPrefix()
        {
            // With no selection, or an account whose contact person is blank or null, the result
            // is "JO"; an account naming "AB" gives "AB".
            string Prefix = cmbsales.SelectedItem == null ? "" : ((AmisysItem)cmbsales.SelectedItem).Text2;
            return Prefix == null || Prefix == "" ? "JO" : Prefix;
        }

        public void AddColumns()
        {
            // Cleared first so a second call does not add the columns twice; AddItem,
            // Calculate_Total and Set_DataObject all read cells by these names.
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add("ItemId", "ItemId");
            dataGridView1.Columns["ItemId"].Visible = false;
            dataGridView1.Columns.Add("ItemName", "Item");
            dataGridView1.Columns["ItemName"].Width = 220;
            dataGridView1.Columns.Add("Lot", "Lot No");
            dataGridView1.Columns.Add("Pcs", "Pcs");
            dataGridView1.Columns.Add("Mtrs", "Mtrs");
            dataGridView1.Columns.Add("Rate", "Rate");
            dataGridView1.Columns.Add("Amount", "Amount");
        }

        public void Clear_Controls()
        {
            // After the generic clear, the prefix and number are rebuilt, since they must never
            // stay empty.
            AmiTheme.ClearFormControls(this);
            // A fresh entry object, so the next duplicate check excludes no saved record.
            ObjInvoice = new Jobwork();
            txtPrefix.Text = ChallanPrefix();
            txtInvNo.Text = ObjJobworkDL.GetInvNoTypeWise(txtPrefix.Text, "", "", "").ToString();
            dtpEntryDate.Value = DateTime.Now;
            alstCustParty.SelId = 0;
            alstCustParty.SelText = "";
            // Clearing the rows raises RowsRemoved, and Calculate_Total is also called explicitly
            // below so the totals show zero even when there were no rows.
            dataGridView1.Rows.Clear();
            Clear_GridTextBoxes();
            Calculate_Total();
        }

        public void Clear_GridTextBoxes()
        {
            alstItem.SelId = 0;
            alstItem.SelText = "";
            txtLot.Text = "";
            // Numbers reset to "0" rather than blank, so they parse cleanly on the next add.
            txtPcs.Text = "0";
            txtMtrs.Text = "0";
            txtRate.Text = "0";
        }

        /// <summary>
        /// Starts the next process of job InvNo: the job's number and remarks are carried into this
        /// entry (IM_OrderNo, IM_Remarks1).
        /// </summary>
        public void Fill_InvNo(string InvNo, string Remarks)
        {
            // Sets only these two boxes; the rest of the screen keeps the values from Load.
            txtJobNo.Text = InvNo;
            txtRemarks.Text = Remarks;
        }

        /// <summary>Adds the item entered below the grid as a line; its amount is Mtrs x rate.</summary>
        public void AddItem()
        {
            // An item must be picked; the check is on its text, not its Id.
            if (alstItem.SelText == "")
            {
                MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstItem.Focus();
                return;
            }
            double Pcs = 0, Mtrs = 0, Rate = 0;
            // A value that does not parse is left as 0 instead of raising an error, so only the
            // metres check below catches bad input.
            double.TryParse(txtPcs.Text, out Pcs);
            double.TryParse(txtMtrs.Text, out Mtrs);
            double.TryParse(txtRate.Text, out Rate);
            // Metres drive both the amount and the stock row, so a line needs metres above zero;
            // pieces and rate may be 0.
            if (Mtrs <= 0)
            {
                MessageBox.Show("Please Enter Mtrs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMtrs.Focus();
                return;
            }
            // Values go in column order from AddColumns, and the amount is metres times rate,
            // rounded to 2 places: 12.5 Mtrs at rate 40 gives 500.00.
            dataGridView1.Rows.Add(alstItem.SelId, alstItem.SelText, txtLot.Text, Pcs, Mtrs, Rate, Math.Round(Mtrs * Rate, 2));
            Clear_GridTextBoxes();
            Calculate_Total();
            alstItem.Focus();
        }

        public void Calculate_Total()
        {
            double TotalPcs = 0, TotalMtrs = 0, TotalAmt = 0;
            // A null cell converts to 0, so a row with no value adds nothing.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                TotalPcs += Convert.ToDouble(dataGridView1["Pcs", i].Value);
                TotalMtrs += Convert.ToDouble(dataGridView1["Mtrs", i].Value);
                TotalAmt += Convert.ToDouble(dataGridView1["Amount", i].Value);
            }
            txtTotalPcs.Text = TotalPcs.ToString();
            txtTotalMtrs.Text = TotalMtrs.ToString();
            // Only the amount is fixed to two decimals; pieces and metres show as much precision
            // as they have.
            txtBillAmt.Text = TotalAmt.ToString("0.00");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Keeps the totals right when the user deletes grid rows.
            Calculate_Total();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Check Date
                String session = "";
                // The date check fills session with the message to show when the date is refused.
                if (MyString.Validate_Date_License(dtpEntryDate.Value, ref session) == false)
                {
                    MessageBox.Show(session, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }
                if (cmbsales.SelectedItem == null)
                {
                    MessageBox.Show("Please Select Process Account", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbsales.Focus();
                    return;
                }
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                // At least one line is required; Set_DataObject also reads row 0 for the head
                // item.
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("Please Add Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                // A number left at "0" or blank means none was given.
                if (txtInvNo.Text == "0" || txtInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter Challan No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The number is checked together with the prefix, so the same number under another
                // account's prefix is not a clash.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvNo.Text.ToString(), txtPrefix.Text.ToString(), "", "", "", ObjInvoice.Id__IM_Id))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // A result of 0 means nothing was saved, either from the data layer or because
                // Set_DataObject caught an error.
                long Id = Set_DataObject();
                if (Id > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // The screen closes after a good save rather than clearing for a new entry.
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
                // Any error is shown and written to the exception log; the screen stays open with
                // its input intact.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the job out from the controls, with its lines and one level 1 summary row a line
        /// (the metres taken out of stock), and saves it through JobworkDL.SaveProcess1. Returns the
        /// entry's Id, or 0 when nothing was saved.
        /// </summary>
        public long Set_DataObject()
        {
            try
            {
                // Always a new object, so the saved entry carries only what is on screen now.
                ObjInvoice = new Jobwork();
                ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                ObjInvoice.SaveFlag = SaveFlag;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Every entry from this screen is marked as process 1 by this suffix.
                ObjInvoice.Suffix__IM_Suffix = "P1";
                // A number that is not an integer throws here; the catch below turns that into a
                // return of 0.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // The challan number stored is the same text as the entry number.
                ObjInvoice.ChallanNo__IM_ChallanNo = txtInvNo.Text;
                ObjInvoice.Date__IM_Date = dtpEntryDate.Value.Date;
                ObjInvoice.CustomerId__IM_CustId = alstCustParty.SelId;
                // The saved account is the one picked in the combo, its Value cast to int.
                ObjInvoice.SalesAccId__IM_SalesAccId = (int)((AmisysItem)cmbsales.SelectedItem).Value;
                ObjInvoice.OrderNo__IM_OrderNo = txtJobNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // The head item is the first line's item, which the row count check in
                // btnSave_Click guarantees exists.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(dataGridView1["ItemId", 0].Value);
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtBillAmt.Text);

                // Each grid row gives one line and one stock row, linked by the same serial number
                // starting at 1.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    JobworkTransaction ObjItem = new JobworkTransaction();
                    ObjItem.SrNo__IT_SrNo = i + 1;
                    ObjItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1["ItemId", i].Value);
                    ObjItem.Extra4__IT_Extra4 = Convert.ToString(dataGridView1["Lot", i].Value);
                    ObjItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1["Pcs", i].Value);
                    ObjItem.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1["Mtrs", i].Value);
                    // The invoiced quantity is the metres, matching how AddItem prices the line.
                    ObjItem.InvQty__IT_InvQty = ObjItem.Mtrs__IT_Mtrs;
                    ObjItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1["Rate", i].Value);
                    ObjItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1["Amount", i].Value);
                    ObjInvoice.InvoiceItemDetail.Add(ObjItem);

                    ABM6_Voucher.Defination.Stockreference ObjStock = new ABM6_Voucher.Defination.Stockreference();
                    // Stock rows are keyed by the challan prefix, date, year and worker account,
                    // so they follow the head fields set above.
                    ObjStock.Type__SR_Type = ObjInvoice.Prefix__IM_Prefix;
                    ObjStock.Date__SR_Date = ObjInvoice.Date__IM_Date;
                    ObjStock.Year__SR_Year = ObjInvoice.Year__IM_Year;
                    ObjStock.AccId__SR_AccId = ObjInvoice.CustomerId__IM_CustId;
                    ObjStock.SrNo__SR_SRNo = ObjItem.SrNo__IT_SrNo;
                    ObjStock.ItemId__SR_ItemId = ObjItem.ItemId__IT_ItemId;
                    ObjStock.Mtrs__SR_Mtrs = ObjItem.Mtrs__IT_Mtrs;
                    ObjStock.Qty__SR_Qty = ObjItem.Pcs__IT_Pcs;
                    // Each stock row is a level 1 entry, with both clear flags set to "F".
                    ObjStock.Level__SR_Level = 1;
                    ObjStock.Clear__SR_Clear = "F";
                    ObjStock.ManualClear__SR_ManualClear = "F";
                    ObjInvoice.StockSummory.Add(ObjStock);
                }
                // The data layer's return value, the saved Id, is passed straight back to
                // btnSave_Click.
                return ObjJobworkDL.SaveProcess1(ObjInvoice);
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
            // A blank or non-numeric number parses as 0 and is still turned into invoice text, so
            // the box follows every edit.
            long.TryParse(txtInvNo.Text, out No);
            txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(No);
        }

        private void frmjobworkOutNewDALLALIA_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus like Tab, except inside the grid, where Enter keeps its usual
            // meaning.
            if (e.KeyChar == (char)13 && !(ActiveControl is DataGridView))
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void alstCustParty_ShowList()
        {
            // The worker pop-up is placed relative to the work group box and lists accounts of the
            // process group only.
            alstCustParty.X_Axis = gbWork.Location.X + 130;
            alstCustParty.Y_Axis = gbWork.Location.Y + 110;
            alstCustParty.W_Width = 500;
            alstCustParty.H_Height = 350;
            alstCustParty.objCmp = Program.MyCmp2;
            alstCustParty.GrpNo = Program.oGlobal.GrpProcess.ToString();
        }

        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 130;
            alstItem.Y_Axis = gbWork.Location.Y + 230;
            alstItem.objCmp = Program.MyCmp2;
            // Whether the item list uses a search filter comes from the company INI file and
            // defaults to "false".
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
    }
}
