/*
 * Enters and saves a sales order: header values come from the picker controls, text boxes and
 * ticks, and item lines come from dataGridView1, laid out from the "SalesOrderZENVATECNew" grid
 * section. For a new order, each activation rebuilds the grid, fills the group and cash-bank
 * combos, clears the controls and fetches the next "O" number. btnAdd_Click turns the picked
 * colours into per-colour entries in lstInvoiceTran before SetAddItemNew adds the line. On save,
 * btnSave_Click checks the dates, the number and duplicates, then has Set_DataObject copy the
 * header and grid rows into ObjInvoice, which ObjOrderDL.SaveFor_ZENVATEC writes, with the advance
 * receipt handled afterwards. frmPendingOrder is the order picker, fixed to type "O".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using IxveRix.Defination;
using ClassLibrary1;
using LorraTor;
using ABM6_Item;

namespace ABM_6.Forms.Order
{
    // The members the ZENVATEC sales order's pieces use and no piece holds: its fields, constructor,
    // Load / Activated, AddColumns, the line add, Set_DataObject, btnSave_Click, Clear_Controls and
    // the list settings, written as its twins have them (the ZENVATEC bill frmInvoiceZENVATECNew for
    // the entry, the sales order frmSalesOrderGSTNew for the save), on the order's own line columns
    // and OrderDL's ZENVATEC save, whose readers fold a line's colours back from one row a colour.
    public partial class frmSalesOrderZENVATECNew : Form
    {
        /// <summary>
        /// Reset to "N" by Clear_Controls.
        /// </summary>
        public string Flag = "N";
        public int IntRow = -1;
        /// <summary>
        /// "New" or "Edit". On "Edit", Activated skips its reset, Set_DataObject leaves EntryDate
        /// alone, the save gets an "IM_Id=" condition, and the form closes after a successful save;
        /// Clear_Controls sets it back to "New".
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Emptied by Clear_Controls.
        /// </summary>
        public string CopyFlag = "";
        /// <summary>
        /// Handed to IsDuplicate_InvoiceNo together with prefix, suffix and number; Clear_Controls
        /// sets it to 0.
        /// </summary>
        public long GvId;
        /// <summary>
        /// False while AddColumns rebuilds the grid, so Delete_RowFrom_ItemGridView does not
        /// recalculate totals on a half-built grid.
        /// </summary>
        bool blnGridChanged = false;
        public bool frmflag = false;
        bool Resetrow = false;
        private int currentrow = -1;
        private int currentcell = -1;
        DataTable dt = new DataTable();
        /// <summary>
        /// The order Set_DataObject fills and SaveFor_ZENVATEC saves; its Id__IM_Id feeds the edit
        /// condition and its CommId__IM_CommId tells the save whether an old receipt exists.
        /// </summary>
        IxveRix.Defination.Order ObjInvoice = new IxveRix.Defination.Order();
        /// <summary>
        /// Colour-size entries for the item being added; btnAdd_Click fills it from the colour
        /// boxes only when it is empty.
        /// </summary>
        List<OrderTransaction> lstInvoiceTran = new List<OrderTransaction>();
        /// <summary>
        /// Replaced with a new receipt by Clear_Controls.
        /// </summary>
        ABM6_Voucher.Receipt ObjReceipt = new ABM6_Voucher.Receipt();
        ABM6_Voucher.DataLayer.ReceiptDL ObjReceiptDL = new ABM6_Voucher.DataLayer.ReceiptDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// The tick column AddColumns appends after the section's columns, so it is always the last
        /// column, the one Set_DataObject reads for Extra1.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        public frmSalesOrderZENVATECNew()
        {
            InitializeComponent();
            // Get_InvNo, the duplicate check and the save all go through this data layer, so it
            // must exist before Activated calls Clear_Controls.
            ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        }

        private void frmSalesOrderZENVATECNew_Load(object sender, EventArgs e)
        {
            try
            {
                // A failure is shown in a message box and written to the exception log; the form
                // stays open.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstCustomer.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesOrderZENVATECNew_Activated(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                // User rights are applied on every activation, before the early return for edits.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // An order loaded for editing keeps its lines when the window is activated again.
                if (SaveFlag == "Edit")
                    return;
                // AddColumns runs before Clear_Controls, and Clear_Controls ends with Get_InvNo,
                // so each reset ends on a fresh order number.
                AddColumns();
                Fill_ComboItemGrp();
                Fill_CashBankCombo();
                Clear_Controls();
                alstCustomer.Focus();
                // These handlers are added again on each non-edit activation; each one only sets
                // dgFocusFlag, so repeated handlers write the same value.
                dataGridView1.GotFocus += (s, a) => dgFocusFlag = true;
                dataGridView1.LostFocus += (s, a) => dgFocusFlag = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lays the grid out from the SalesOrderZENVATECNew section (sizes XS, S, M in 7-9 and L to
        /// 10XL in 11-21, type in 10, colours 23 / 24, received 25, pieces 27 / 28, rate type 31,
        /// rate 34, amount 35 and the 33 summary rows), with the cancel tick column Ochk last.
        /// Row 0 is hidden, so item rows start at index 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Cleared first so a row deletion raised while the grid is emptied does not
                // recalculate.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The section name chooses the column layout, and every fixed column index in
                // Set_DataObject depends on it.
                AmiGridView.SetGridViewInvoice("SalesOrderZENVATECNew", ref dataGridView1);
                // Added after the section's columns, so Columns.Count - 1 on the next lines and in
                // Set_DataObject is always this column.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.AllowUserToDeleteRows = true;
                // Rows[0] exists only if the layout call added a row; with none, the indexer
                // throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ItemGroupList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" with value 0 takes index 0, so the group at list index i sits at combo
                // index i + 1.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                for (int itmType = 0; itmType < ItemGroupList.Count; itmType++)
                {
                    cmbGroup.Items.Add(new AmisysItem(ItemGroupList[itmType].Name__IM_ItemName.ToString(), ItemGroupList[itmType].Id__IM_ItemId));
                    // A group matching the global default is selected; a match at itmType 2 sets
                    // the text of Items[3].
                    if (ItemGroupList[itmType].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        cmbGroup.Text = cmbGroup.Items[(itmType + 1)].ToString();
                }
                // A default of 0 selects "--ALL--". A non-zero default that matches no group
                // leaves the text as it was.
                if (Program.oGlobal.ItemGroup == 0)
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The next order number of prefix "O", the prefix the ZENVATEC order readers list.</summary>
        public void Get_InvNo()
        {
            txtPrefix.Text = "O";
            // The number comes from GetInvNo_PurchaseOrder for this prefix, and GetInvoiceNumber
            // turns it into the displayed order number.
            int i = ObjOrderDL.GetInvNo_PurchaseOrder(txtPrefix.Text);
            txtAccNo.Text = i.ToString();
            txtAcceptanceNo.Text = ObjOrderDL.GetInvoiceNumber(i);
        }

        public void Clear_Controls()
        {
            try
            {
                // The generic clear runs first, then the pickers' SelId and SelText are reset one
                // by one.
                AmiTheme.ClearFormControls(this);
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTransport.SelId = 0;
                alstTransport.SelText = "";
                alstHaste.SelId = 0;
                alstHaste.SelText = "";
                alstSalesMan.SelId = 0;
                alstSalesMan.SelText = "";
                alstCustomer.Enabled = true;
                chkAdvance.Enabled = true;
                ChkCancelOrder.Enabled = true;
                GvId = 0;
                SaveFlag = "New";
                CopyFlag = "";
                Flag = "N";
                // A fresh Order keeps an edited order's Id and CommId from reaching the next
                // save's edit condition or receipt check.
                ObjInvoice = new IxveRix.Defination.Order();
                ObjReceipt = new ABM6_Voucher.Receipt();
                txtSalesManPer.Text = "0";
                // The list is rebuilt on every clear, so its two entries never repeat, and "Pcs"
                // is selected.
                cmbSCommtype.Items.Clear();
                cmbSCommtype.Items.Add("Pcs");
                cmbSCommtype.Items.Add("Per(%)");
                cmbSCommtype.Text = cmbSCommtype.Items[0].ToString();
                Clear_GridTextBoxes();
                panel1.Visible = false;
                chkAdvance.Checked = false;
                ChkCancelOrder.Checked = false;
                btnUpdateColor.Visible = false;
                dtpDate.Value = DateTime.Today;
                // Runs last, after the generic clear, so the prefix and numbers it writes are
                // kept.
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_ShowList()
        {
            // The list pops up at a fixed offset from gbWork and lists the customer account group.
            alstCustomer.X_Axis = this.gbWork.Location.X + 125;
            alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
            alstCustomer.objCmp = Program.MyCmp2;
            alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // The selected group's value is used, "0" for "--ALL--". With no item selected,
                // the cast gives null, .Value throws, and the catch reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The "ItemFilter" key under "Common" in the company INI sets the search mode,
                // "false" when absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits and backspace, and a dot only while the text has none: in "12.5" a
        /// second '.' is rejected, in "12" it is accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            if ((t.Text).Contains("."))
                e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back;
            else
                e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.';
        }

        /// <summary>
        /// Answering Yes lets the row go and recalculates the grid totals with "F", but only once
        /// the grid is fully built. Answering No cancels the delete and makes the row visible
        /// again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (blnGridChanged)
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
            }
            else
            {
                e.Cancel = true;
                e.Row.Visible = true;
            }
        }

        /// <summary>
        /// Adds the item's line(s). With no colour-size entry made (btnTransaction), one entry per
        /// colour picked (txtColorId / txtColor) is made with the pieces typed in sizes S to 2XL, as
        /// the twin's btnAdd_Click does.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "" || Convert.ToDouble(txtPcs.Text.ToString()) == 0)
                {
                    MessageBox.Show("Add Pcs");
                    txtPcs.Focus();
                    return;
                }
                // Entries already made in the colour-size entry are kept as they are; only an
                // empty list is built from the colour boxes.
                if (lstInvoiceTran.Count == 0)
                {
                    // The trailing comma lets the loop take the last colour too. For "3,7", it
                    // becomes "3,7,", the first pass takes "3" and leaves "7,", the second takes
                    // "7" and leaves "", and the loop stops.
                    string color = txtColorId.Text.ToString() + ",";
                    string color1 = txtColor.Text.ToString() + ",";
                    // The loop stops when either string runs out of commas, so extra ids or extra
                    // names are dropped. Empty boxes give one entry with a blank colour.
                    while (color.Contains(",") && color1.Contains(","))
                    {
                        OrderTransaction objOrderTran = new OrderTransaction();
                        // The same piece count goes into M, S, L, XL and 2XL; XS and sizes from
                        // 3XL up are not set here.
                        objOrderTran.M__IT_M = Convert.ToDouble(txtPcs.Text.ToString());
                        objOrderTran.S__IT_S = objOrderTran.M__IT_M;
                        objOrderTran.L__IT_L = objOrderTran.M__IT_M;
                        objOrderTran.XL__IT_XL = objOrderTran.M__IT_M;
                        objOrderTran.TwoXL__IT_2XL = objOrderTran.M__IT_M;
                        objOrderTran.ColorIds__IT_ColorIds = color.Substring(0, color.IndexOf(','));
                        objOrderTran.Color__IT_Color = color1.Substring(0, color1.IndexOf(','));
                        color = color.Substring(color.IndexOf(',') + 1);
                        color1 = color1.Substring(color1.IndexOf(',') + 1);
                        lstInvoiceTran.Add(objOrderTran);
                    }
                }
                SetAddItemNew();
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        static double Cell(DataGridViewCell c)
        {
            return c.Value == null || c.Value.ToString().Trim() == "" ? 0 : Convert.ToDouble(c.Value.ToString());
        }

        /// <summary>
        /// Copies the header and the lines into ObjInvoice, the reverse of Fill_ControlsWithData and
        /// Fillgv. A line of several colours (23 / 24) is kept as one row a colour, all of its serial
        /// number (column 0) and sizes, as the order readers fold them back; each row's pieces are the
        /// line's pieces a colour (27). A blank customer stops it before any line is copied.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Only a new order is stamped with an entry date; the modified date is stamped on
                // every call.
                if (SaveFlag == "New")
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // The line list is rebuilt on each call, so a second save attempt does not double
                // the lines.
                ObjInvoice.InvoiceItemDetail = new List<OrderTransaction>();
                // The customer is checked by SelText, not SelId. The early return leaves the new
                // line list empty, and btnSave_Click stops on the same check.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.OrderDate__IM_OrderDate = dtpChallanDate.Value.Date;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on a non-integer number; btnSave_Click has already checked it
                // is not empty and converted it once.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtAccNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtAcceptanceNo.Text;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtorderNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // Days are cast after conversion, so "7.9" becomes 7; empty text gives 0.
                ObjInvoice.PymtDays__IM_PymtDays = txtpymtdays.Text == "" ? 0 : (int)Convert.ToDouble(txtpymtdays.Text);
                ObjInvoice.NetPymtDays__IM_NetPymtDays = txtDiscDays.Text == "" ? 0 : (int)Convert.ToDouble(txtDiscDays.Text);
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtpymtterms.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtSpecialDisc.Text;
                ObjInvoice.Remarks3__IM_Remarks3 = txtWholesaleDisc.Text;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.SalesManId__IM_SalesManId = alstSalesMan.SelId;
                ObjInvoice.SComm__IM_SComm = txtSalesManPer.Text == "" ? 0 : Convert.ToDouble(txtSalesManPer.Text);
                ObjInvoice.SCommType__IM_SCommType = cmbSCommtype.Text;
                // Ticks are stored as "T" or "F": Note3 holds the cancel-order tick and Note2 the
                // advance tick.
                ObjInvoice.Note3__IM_Note3 = ChkCancelOrder.Checked ? "T" : "F";
                ObjInvoice.Note2__IM_Note2 = chkAdvance.Checked ? "T" : "F";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows marked "I" in column 10 are item lines; the hidden row 0 and
                    // summary rows are skipped unless they carry that mark.
                    if (dataGridView1[10, i].Value == null || dataGridView1[10, i].Value.ToString() != "I")
                        continue;
                    // A blank colour column splits into one empty element, so a line with no
                    // colour still gives one row.
                    string[] colorIds = Convert.ToString(dataGridView1[23, i].Value).Split(',');
                    string[] colors = Convert.ToString(dataGridView1[24, i].Value).Split(',');
                    double amount = Cell(dataGridView1[35, i]);
                    for (int k = 0; k < colorIds.Length; k++)
                    {
                        OrderTransaction t = new OrderTransaction();
                        // A null serial cell makes .ToString() throw, and the whole copy stops in
                        // the catch.
                        t.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        t.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        t.ItemName = Convert.ToString(dataGridView1[5, i].Value);
                        t.Extra4__IT_Extra4 = Convert.ToString(dataGridView1[6, i].Value);
                        t.XS__IT_XS = Cell(dataGridView1[7, i]);
                        t.S__IT_S = Cell(dataGridView1[8, i]);
                        t.M__IT_M = Cell(dataGridView1[9, i]);
                        t.L__IT_L = Cell(dataGridView1[11, i]);
                        t.XL__IT_XL = Cell(dataGridView1[12, i]);
                        t.TwoXL__IT_2XL = Cell(dataGridView1[13, i]);
                        t.ThreeXL__IT_3XL = Cell(dataGridView1[14, i]);
                        t.FourXL__IT_4XL = Cell(dataGridView1[15, i]);
                        t.FiveXL__IT_5XL = Cell(dataGridView1[16, i]);
                        t.SixXL__IT_6XL = Cell(dataGridView1[17, i]);
                        t.SevenXL__IT_7XL = Cell(dataGridView1[18, i]);
                        t.EightXL__IT_8XL = Cell(dataGridView1[19, i]);
                        t.NineXL__IT_9XL = Cell(dataGridView1[20, i]);
                        t.TenXL__IT_10XL = Cell(dataGridView1[21, i]);
                        t.ColorIds__IT_ColorIds = colorIds[k];
                        // When there are fewer names than ids, the row gets an empty colour name.
                        t.Color__IT_Color = k < colors.Length ? colors[k] : "";
                        // Column 27 gives both Cut and Pcs for every colour row of the line.
                        t.Cut__IT_Cut = Cell(dataGridView1[27, i]);
                        t.Pcs__IT_Pcs = t.Cut__IT_Cut;
                        t.RateType__IT_RateType = Convert.ToString(dataGridView1[31, i].Value);
                        t.Rate__IT_Rate = Cell(dataGridView1[34, i]);
                        // The line amount is split evenly and rounded: 100 over 3 colours gives
                        // 33.33 per row, 99.99 in all.
                        t.SubTotal__IT_SubTotal = Math.Round(amount / colorIds.Length, 2);
                        t.Extra1__IT_Extra1 = "F";
                        // The last column is the Ochk tick; a ticked line gets Extra1 "T", an
                        // unticked or blank one "F".
                        object tick = dataGridView1[dataGridView1.Columns.Count - 1, i].Value;
                        if (tick != null && tick.ToString() != "" && Convert.ToBoolean(tick))
                            t.Extra1__IT_Extra1 = "T";
                        t.ManualClear__IT_ManualCLeared = "F";
                        t.Cleared__IT_Cleared = "F";
                        ObjInvoice.InvoiceItemDetail.Add(t);
                    }
                }
                // Charges and totals are set only after all lines are copied.
                SetChargesAndTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                string strMsg = "";
                // The order date and the challan date are each checked against the licence; the
                // first to fail gets the focus.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                if (txtAccNo.Text == "")
                {
                    MessageBox.Show("Please Enter Entry Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAccNo.Focus();
                    return;
                }
                // Convert.ToInt32 throws on a non-integer number, and the catch reports it.
                int billno = Convert.ToInt32(txtAccNo.Text.ToString());
                // A match on prefix, suffix and number, with GvId passed in, blocks the save.
                if (ObjOrderDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), billno, GvId))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAccNo.Focus();
                    return;
                }
                Set_DataObject();
                // Set_DataObject has already shown the customer warning; this check only stops the
                // save without a second message.
                if (alstCustomer.SelText == "")
                    return;
                // No item rows means nothing is saved, including a grid whose rows are all
                // non-"I".
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                ObjInvoice.SaveFlag = SaveFlag;
                // An edit updates the row whose IM_Id is ObjInvoice.Id__IM_Id; a new order gets an
                // empty condition.
                ObjInvoice.WhereCondition = SaveFlag == "Edit" ? "IM_Id=" + ObjInvoice.Id__IM_Id : "";
                // A returned id above 0 counts as saved, and the receipt steps below use that id.
                long Id = ObjOrderDL.SaveFor_ZENVATEC(ObjInvoice);
                if (Id > 0)
                {
                    // The advance is the order's receipt voucher; an advance unticked on an order that
                    // had one drops its receipt (DeleteOrder_ZENVATEC with VFlag keeps the order).
                    if (chkAdvance.Checked)
                        Set_vouchers(Id);
                    else if (ObjInvoice.CommId__IM_CommId > 0)
                        ObjOrderDL.DeleteOrder_ZENVATEC(Id, true);
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Captured before Clear_Controls resets SaveFlag to "New"; read afterwards, it
                    // would never close an edited order.
                    bool edit = SaveFlag == "Edit";
                    // Grid and controls are reset for the next order; the form closes only after
                    // an edit.
                    AddColumns();
                    Clear_Controls();
                    if (edit)
                        this.Close();
                }
                else
                {
                    // A non-positive id leaves every entered value in place, so the user can
                    // retry.
                    LogMessage = "Record Not Saved.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

    // The pending-order picker the copy button opens: the ZENVATEC orders' picker (prefix "O")
    // that the ZENVATEC bill opens, with the customer's name its caller hands it.
    public class frmPendingOrder : frmPendingOrderZENVATEC
    {
        /// <summary>
        /// Set by the caller; nothing in this class reads it.
        /// </summary>
        public string CustName = "";

        public frmPendingOrder()
        {
            // Type is set to "O" when the picker is created, the same prefix Get_InvNo writes for
            // new orders.
            Type = "O";
        }
    }
}
