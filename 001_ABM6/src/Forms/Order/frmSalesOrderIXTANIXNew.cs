/*
 * Collects an order header and its item lines in a grid, keeps line amounts and the total up to
 * date, and saves the result through ObjOrderDL. Load builds the grid columns and clears the form,
 * which also fetches the next entry number. Fill_DirectData_FromChallan must run after Load:
 * before it the grid has no columns, and Load's Clear_Controls would wipe what Fill wrote. Editing
 * Qty or Rate re-runs Calculate through CellValueChanged, gated by blnGridChanged so that the
 * code's own cell writes do not trigger it. Saving validates the header, copies the form into
 * ObjOrder and, on success, either closes or clears for the next entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CMS_ComplaintNew.DataLayer;
using IxveRix.Defination;
using LorraTor;

namespace ABM_6.Forms.Order
{
    /// <summary>
    /// The sales order entry that a confirmed proposal turns into. The proposal list opens it with
    /// DirectFlag "T" and the proposal id in strRefId, then calls Fill_DirectData_FromChallan,
    /// which brings the proposal's customer and product into the order. Saving stores an order of
    /// type "O" through OrderDL and marks the proposal as ordered (cm_clear).
    /// </summary>
    public partial class frmSalesOrderIXTANIXNew : Form
    {
        /// <summary>
        /// Scratch text shared by every handler for the last message shown and logged.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// btnSave_Click only stores anything when this is "New". Any other value still runs
        /// validation and builds ObjOrder, then just logs the end.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        /// <summary>
        /// "T" makes a successful save mark proposal strRefId and close the form. Any other value
        /// clears the form for another entry.
        /// </summary>
        public string DirectFlag = "F";
        // The proposal (comp_master cm_id, type "P") the order is generated from.
        public long strRefId = 0;

        /// <summary>
        /// Replaced by a fresh Order on each Set_DataObject call, so nothing from an earlier save
        /// attempt carries into the next.
        /// </summary>
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        /// <summary>
        /// The one data object this form uses for the entry number, the invoice number text, the
        /// duplicate check, the save and the proposal update.
        /// </summary>
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        ComplaintDL ObjCompBL = new ComplaintDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Gate for dataGridView1_CellValueChanged. It starts false and stays false while code
        /// writes cells, so Calculate is not fired once per cell or re-entered from its own writes.
        /// </summary>
        bool blnGridChanged = false;

        public frmSalesOrderIXTANIXNew()
        {
            InitializeComponent();
        }

        private void frmSalesOrderIXTANIXNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Esc now clicks btnCancel, which closes the form without saving.
                this.CancelButton = btnCancel;
                // Built once here, not on every activation, so the data filled from the proposal
                // after Show stays when the user comes back to the form.
                AddColumns();
                // Runs after AddColumns so the freshly built grid is emptied and the next entry
                // number is in place before the user sees the form.
                Clear_Controls();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error is shown and logged, but not rethrown. The form stays open with
                // whatever setup finished before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesOrderIXTANIXNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Runs on every activation, not only at load, so user rights are applied again
                // each time the form regains focus.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            // Gate is off while the grid is rebuilt. Clearing both rows and columns first means a
            // second call does not add duplicate columns.
            blnGridChanged = false;
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.Columns.Add("SrNo", "Sr.");
            dataGridView1.Columns.Add("ItemId", "Item Id");
            dataGridView1.Columns.Add("ItemName", "Item");
            dataGridView1.Columns.Add("Desc", "Description");
            dataGridView1.Columns.Add("Qty", "Qty");
            dataGridView1.Columns.Add("Rate", "Rate");
            dataGridView1.Columns.Add("Amount", "Amount");
            // Hidden, but Set_DataObject reads it to decide which rows become order lines and
            // which item each line is for.
            dataGridView1.Columns["ItemId"].Visible = false;
            dataGridView1.Columns["SrNo"].Width = 40;
            dataGridView1.Columns["ItemName"].Width = 220;
            dataGridView1.Columns["Desc"].Width = 260;
            // With SrNo, ItemName and Amount read-only, the user can edit only Desc, Qty and Rate.
            // Amount is written only by Calculate.
            dataGridView1.Columns["SrNo"].ReadOnly = true;
            dataGridView1.Columns["ItemName"].ReadOnly = true;
            dataGridView1.Columns["Amount"].ReadOnly = true;
            // Set only after every column exists, so CellValueChanged never reaches Calculate
            // while "Qty", "Rate" or "Amount" are missing.
            blnGridChanged = true;
        }

        public void Clear_Controls()
        {
            try
            {
                // After the generic clear, the customer picker, the grid rows and the total are
                // reset explicitly.
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                dataGridView1.Rows.Clear();
                txtTotal.Text = "0.00";
                // Called last, so the new number overwrites whatever the clear left in the number
                // boxes.
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sales orders use prefix "O" and the next number under that prefix in the current year,
        /// as the sales order screens number them.
        /// </summary>
        public void Get_InvNo()
        {
            // The prefix is fixed at "O". The number from GetInvNo_PurchaseOrder fills txtInvNo
            // and is formatted into txtInvoiceNo. txtOrderNo starts with the same number but stays
            // editable.
            txtPrefix.Text = "O";
            int iInvNo = ObjOrderDL.GetInvNo_PurchaseOrder(txtPrefix.Text);
            txtInvNo.Text = Convert.ToString(iInvNo);
            txtInvoiceNo.Text = ObjOrderDL.GetInvoiceNumber(iInvNo);
            txtOrderNo.Text = Convert.ToString(iInvNo);
        }

        /// <summary>
        /// Reads the proposal strRefId into the order: its customer, its number as the customer
        /// reference and its product as the first line (quantity 1; the rate is entered here).
        /// </summary>
        public void Fill_DirectData_FromChallan()
        {
            try
            {
                // The proposal list's own read, for this one proposal: its row carries the
                // customer and the product (cm_productiid, ItemName) with the proposal.
                Weldano.InvoiceFilter ObjFilter = new Weldano.InvoiceFilter();
                ObjFilter.EditId = strRefId;
                DataTable dt = new DataTable();
                ObjCompBL.ReadAllProposal(ref dt, ObjFilter);
                // With no matching proposal, the form keeps what Clear_Controls left: no customer,
                // an empty grid and a total of 0.00.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Proposal Not Found", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DataRow dr = dt.Rows[0];
                // A null or non-numeric cm_custid gives "" or text that Convert.ToInt32 rejects.
                // The FormatException is caught below before anything has been filled.
                alstCustomer.SelId = Convert.ToInt32(dr["cm_custid"].ToString());
                alstCustomer.SelText = dr["CustName"].ToString();
                txtCustRefNo.Text = dr["cm_complainno"].ToString();
                txtRemarks.Text = dr["cm_remarks"].ToString();

                // Gate is off so each of the six cell writes does not fire Calculate; it runs once
                // after the gate is restored.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                // The grid was just cleared, so r is 0 and the line gets Sr. 1.
                int r = dataGridView1.Rows.Add();
                dataGridView1["SrNo", r].Value = r + 1;
                dataGridView1["ItemId", r].Value = dr["cm_productiid"].ToString();
                dataGridView1["ItemName", r].Value = dr["ItemName"].ToString();
                dataGridView1["Desc", r].Value = dr["cm_compreport"].ToString();
                dataGridView1["Qty", r].Value = "1";
                dataGridView1["Rate", r].Value = "0";
                blnGridChanged = true;
                Calculate();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Null or unparsable text gives 0 instead of an exception: "2.5" gives 2.5, while "",
        /// "abc" and null give 0. Parsing follows the current culture.
        /// </summary>
        static double ToDouble(object Value)
        {
            double d = 0;
            if (Value != null)
            {
                double.TryParse(Value.ToString(), out d);
            }
            return d;
        }

        /// <summary>Amount of each line is Qty x Rate; the total is their sum.</summary>
        public void Calculate()
        {
            // Writing the Amount cells fires CellValueChanged, so the gate is switched off for the
            // loop. The caller's setting is then restored rather than forced to true.
            bool blnOld = blnGridChanged;
            blnGridChanged = false;
            double Total = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Each line is rounded before it is added, so the total equals the sum of the
                // shown amounts. For example, Qty 2 x Rate 10.125 gives 20.25, and with a second
                // line of 1.50 the total is 21.75.
                double Amount = Math.Round(ToDouble(dataGridView1["Qty", i].Value) * ToDouble(dataGridView1["Rate", i].Value), 2);
                dataGridView1["Amount", i].Value = Amount.ToString("0.00");
                Total = Total + Amount;
            }
            txtTotal.Text = Total.ToString("0.00");
            blnGridChanged = blnOld;
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so header changes are ignored. The gate keeps
            // programmatic writes from recalculating.
            if (blnGridChanged == true && e.RowIndex >= 0)
            {
                Calculate();
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing TextBox across cells. Removing the handler first stops
            // it from stacking up on repeated edits, and keeps a check added for Qty from staying
            // on when Desc is edited.
            e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeydouble);
            string ColumnName = dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name;
            if (ColumnName == "Qty" || ColumnName == "Rate")
            {
                // The CheckKeydouble key check is attached only while a Qty or Rate cell is being
                // edited.
                e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeydouble);
            }
        }

        private void alstCustomer_ShowList()
        {
            // Sets the pick list's position relative to gbWork's location, along with its
            // connection and customer group, each time before the list is shown.
            alstCustomer.X_Axis = gbWork.Location.X + 125;
            alstCustomer.Y_Axis = gbWork.Location.Y + 100;
            alstCustomer.objCmp = Program.MyCmp2;
            alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        /// <summary>
        /// Copies the form into ObjOrder: the order_master header (type "O") and one
        /// order_transaction line per grid row with an item, each pointing back at the proposal.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                ObjOrder = new IxveRix.Defination.Order();
                ObjOrder.Type__IM_Type = "O";
                ObjOrder.Prefix__IM_Prefix = txtPrefix.Text;
                ObjOrder.Suffix__IM_Suffix = "";
                // int.Parse throws on non-numeric text. btnSave_Click has already rejected "" and
                // "0", and its Convert.ToInt32 in the duplicate check would have failed first.
                ObjOrder.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjOrder.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjOrder.OrderNo__IM_OrderNo = txtOrderNo.Text;
                // Both order dates take only the picker's date part. The entry and modified stamps
                // keep the full current time.
                ObjOrder.Date__IM_Date = dtpDate.Value.Date;
                ObjOrder.OrderDate__IM_OrderDate = dtpDate.Value.Date;
                ObjOrder.EntryDate__IM_EntryDate = DateTime.Now;
                ObjOrder.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjOrder.UserId__IM_UserId = Program.UserId;
                ObjOrder.Year__IM_Year = Program.CurrentYear;
                ObjOrder.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjOrder.CustRefNo__IM_CustRefNo = txtCustRefNo.Text;
                ObjOrder.Remarks1__IM_Remarks1 = txtRemarks.Text;

                double Total = 0;
                int SrNo = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1["ItemId", i].Value == null || dataGridView1["ItemId", i].Value.ToString() == "")
                    {
                        continue;
                    }
                    SrNo = SrNo + 1;
                    OrderTransaction OrderTran = new OrderTransaction();
                    OrderTran.SrNo__IT_SrNo = SrNo;
                    OrderTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1["ItemId", i].Value.ToString());
                    OrderTran.ItemName = Convert.ToString(dataGridView1["ItemName", i].Value);
                    OrderTran.Desc1__IT_Desc1 = Convert.ToString(dataGridView1["Desc", i].Value);
                    OrderTran.InvQty__IT_InvQty = ToDouble(dataGridView1["Qty", i].Value);
                    OrderTran.Rate__IT_Rate = ToDouble(dataGridView1["Rate", i].Value);
                    // The subtotal is recomputed from the parsed Qty and Rate rather than read
                    // from the Amount cell. It uses the same rounding as Calculate, so the two
                    // agree.
                    OrderTran.SubTotal__IT_SubTotal = Math.Round(OrderTran.InvQty__IT_InvQty * OrderTran.Rate__IT_Rate, 2);
                    // Each line points at strRefId with type "P". When the form was not filled
                    // from a proposal, strRefId is still 0.
                    OrderTran.RefId__IT_refId = strRefId;
                    OrderTran.RefType__IT_RefType = "P";
                    Total = Total + OrderTran.SubTotal__IT_SubTotal;
                    ObjOrder.InvoiceItemDetail.Add(OrderTran);
                }
                // Total and bill amount are set to the same sum of line subtotals.
                ObjOrder.TotalAmt01__IM_TotalAmt01 = Total;
                ObjOrder.BillAmt__IM_BillAmt = Total;
            }
            catch (Exception ex)
            {
                // The error is reported here and not rethrown, so btnSave_Click carries on with
                // whatever ObjOrder holds at that point.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                string strMsg = "";
                // The date is checked first through Validate_Date_License, which also supplies the
                // message text in strMsg.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                // A customer counts as chosen when its shown text is not empty; SelId is not
                // checked here.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                if (txtInvNo.Text == "" || txtInvNo.Text == "0")
                {
                    MessageBox.Show("Please Enter Entry Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // Checks the prefix with an empty suffix and the typed number. Non-numeric text
                // throws in Convert.ToInt32 and is caught below.
                if (ObjOrderDL.IsDuplicate_InvoiceNo(txtPrefix.Text, "", Convert.ToInt32(txtInvNo.Text), 0))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                Set_DataObject();
                // A count of zero means no grid row had an item id, for example when the proposal
                // fill found nothing.
                if (ObjOrder.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (SaveFlag == "New")
                {
                    ObjOrder.SaveFlag = "New";
                    ObjOrder.WhereCondition = "";
                    // Only an id above 0 counts as saved. Any other result shows "Record Not
                    // Saved." and leaves the form as it is.
                    long Id = ObjOrderDL.Save(ObjOrder);
                    if (Id > 0)
                    {
                        // The proposal now has its order: the list shows it cleared and refuses
                        // to generate a second one.
                        if (DirectFlag == "T")
                        {
                            // Runs only after a successful save, so a failed save leaves the
                            // proposal unmarked.
                            ObjOrderDL.UpdateProposalClear(strRefId.ToString(), "New");
                        }
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        if (DirectFlag == "T")
                        {
                            // When opened from a proposal, the form closes after saving instead of
                            // clearing for a new entry.
                            this.Close();
                            return;
                        }
                        // Clearing also calls Get_InvNo, so the next entry starts with a new
                        // number.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes at once, with no prompt and nothing saved.
            this.Close();
        }
    }
}
