/*
 * The purchase bill screen in dataGridView1 and the data flow around it. AddColumns lays the grid
 * out and leaves hidden row 0, below which Fillgv (an existing bill) and SetAddItemNew (a new
 * line) insert item lines marked "I" in column 10. While blnGridChanged is true, cell edits
 * recompute the grid through AmiGridView.InvoiceGridCalculate and copy the last row's columns 28
 * and 35 into txtP and txtTotal. On save, btnSave_Click validates the header, and Set_DataObject
 * copies the header and every "I" row into ObjInvoice for PurchaseDL.Save. SaveFlag ("New" or not)
 * and EditId decide numbering, the duplicate checks and what happens after saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// The members of the purchase bill screen that its pieces use and none of them holds: its
    /// state, the grid layout and combos it fills, the new item line, the bill read back into the
    /// grid, and the save (PurchaseDL.Save), written as the sibling purchase screens
    /// (frmPurchase, frmPurchaseReturnNew) do them.
    /// </summary>
    public partial class frmPurchaseNew : Form
    {
        /// <summary>
        /// Columns of the bill grid (AMI.ini's [PurchaseInvoiceNew]) that FillSetChargesAndTotal
        /// names: a charge or tax row keeps its id in 31, its percentage in 5, the rate as typed
        /// (with its operator) in 34, the row it is reckoned on in 2, its text in 3 and its amount
        /// in 35, the columns SetChargesPerc reads.
        /// </summary>
        enum enmInvoice
        {
            Fld_ChargesCalcGroup = 2,
            fld_chrgDesc = 3,
            fld_ChargesPerc = 5,
            fld_ChargesPercCode = 31,
            fld_ChargesPercFormula = 34,
            fld_ChargesPercGLCode = 34,
            fld_Amt = 35
        }

        /// <summary>
        /// Data access built on Program.MyCmp2 and Program.oGlobal. It serves the bill numbering,
        /// both duplicate checks, reading an existing bill's lines and the final Save.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// The bill Set_DataObject fills and btnSave_Click saves. After a successful new save it is
        /// replaced with a fresh Purchase so the next bill starts without the old lines. Its
        /// Id__IM_Id becomes the edit WhereCondition.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        public string Flag = "N";
        /// <summary>
        /// "New" means a new bill; any other value is handled as an edit. In that case the
        /// numbering handler returns early, EntryDate is not reset, the duplicate checks exclude
        /// EditId, and the form closes after saving.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Copied as-is into ChallanId__IM_ChallanIds when the bill is built.
        /// </summary>
        public string strChallanId = "";
        public int IntRow = -1;
        /// <summary>
        /// The id of the bill being edited, passed to both duplicate checks so the bill does not
        /// count as a duplicate of itself. For a new bill the checks get 0 instead.
        /// </summary>
        public long EditId = 0;
        int GrpId = 0;
        /// <summary>
        /// Gates the recalculation in dataGridView1_CellValueChanged. It is false while AddColumns
        /// and Fillgv write cells in bulk, so each write does not recompute the grid or read a
        /// half-built last row.
        /// </summary>
        bool blnGridChanged = false;
        bool blnDateWiseNumber = false;
        /// <summary>
        /// Shared text for message boxes and the log. Every catch builds it as "Err ~ form ~
        /// method() : message Source : source", shows it, then writes it to the exception log.
        /// </summary>
        private string LogMessage;

        public frmPurchaseNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lays the bill grid out from AMI.ini's [PurchaseInvoiceNew]; row 0 is the hidden header
        /// row the item lines are inserted below.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Recalculation is switched off before rows and columns are cleared and the layout
                // is rebuilt. It is switched back on only once the layout exists.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no blank new-row at the bottom, the grid's last row is a real row. Every
                // Count - 1 read of columns 28 and 35 depends on that.
                dataGridView1.AllowUserToAddRows = false;
                // The ini section name picks the layout. The grid is passed by ref, so the method
                // can set it up in place.
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // This needs the layout to have created at least one row. If it did not, the
                // exception is shown and logged, and blnGridChanged stays true.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The purchase accounts of the purchase group, less the return, jobwork and discount
        /// accounts; the company's purchase account is chosen.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                // n is the position of the company purchase account among the added items, and s
                // counts the items added so far. They differ from i because skipped accounts are
                // never added. Example: accounts [PurchaseReturnedAcc, A, PurchaseAcc] give i = 2
                // but s = 1 for PurchaseAcc, so n = 1 selects it.
                int n = 0, s = 0;
                // Reads every account of the purchase group, with empty strings for the other
                // three filters.
                List<ABM6_Account.Account> AllAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpPurchase.ToString(), "", "", "");
                for (int i = 0; i < AllAccount.Count; i++)
                {
                    long AccId = AllAccount[i].Id__AM_AccId;
                    if (AccId == Program.oGlobal.PurchaseRDAcc || AccId == Program.oGlobal.PurchaseReturnedAcc || AccId == Program.oGlobal.jobworkpurchaseAcc
                        || AccId == Program.oGlobal.ReceiptDiscAcc || AccId == Program.oGlobal.PaymentDiscAcc)
                    {
                        continue;
                    }
                    // Each item carries the account name as its text, the account id as its value,
                    // and the account's ContactPerson1.
                    cmbsales.Items.Add(new AmisysItem(AllAccount[i].Name__AM_AccName.ToString(), AccId, AllAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    if (Program.oGlobal.PurchaseAcc == AccId)
                    {
                        n = s;
                    }
                    s++;
                }
                // If PurchaseAcc was skipped or absent, n stays 0 and the first listed account is
                // chosen. An empty list leaves the combo blank.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[n].ToString();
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
        /// The item groups; the company's purchase item group (or the first) is chosen.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> ObjItemGrp = Program.ObjItemDL.ComboItemGroup();
                for (int i = 0; i < ObjItemGrp.Count; i++)
                {
                    cmbGroup.Items.Add(new AmisysItem(ObjItemGrp[i].Name__IM_ItemName.ToString(), ObjItemGrp[i].Id__IM_ItemId));
                    // Every group is added, so index i in ObjItemGrp is also index i in cmbGroup.
                    // Items[i] is therefore the item just added.
                    if (ObjItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                    {
                        cmbGroup.Text = cmbGroup.Items[i].ToString();
                    }
                }
                // SelectedIndex is still negative when no group matched ItemGroupP, so the first
                // group becomes the fallback.
                if (cmbGroup.Items.Count > 0 && cmbGroup.SelectedIndex < 0)
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Puts the item entry fields in a new line below the item lines (the same columns
        /// SetAddItemEdit writes), after asking about a repeated item or a zero quantity or rate.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    alstItem.Focus();
                    return;
                }
                // Starts below hidden row 0 and grows by one for each item line, so the new line
                // goes right after the existing ones. With three item lines it is inserted at
                // index 4 and numbered 4.
                int Row = 1;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows marked "I" are item lines. The null check lets unmarked rows pass
                    // without an exception.
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // Column 4 holds the item id as a string. The question is asked once per
                        // matching line, so an item already entered twice asks twice.
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            if (MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                alstItem.Focus();
                                return;
                            }
                        }
                        Row = Row + 1;
                    }
                }
                // Empty boxes become "0" so the conversions below do not throw. Non-numeric text
                // still throws, and the line is then not added.
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // "PCS" mode takes the quantity from pieces, and any other mode takes it from
                // meters.
                double itemqty = cmbPCSMtrs.Text == "PCS" ? Convert.ToDouble(txtPcs.Text) : Convert.ToDouble(txtMeterQty.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                // A zero or negative quantity or rate needs the user's consent. Otherwise focus
                // returns to the item and nothing is added.
                if (itemqty <= 0 || rate <= 0)
                {
                    if (MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                dataGridView1.Rows.Insert(Row, 1);
                dataGridView1[0, Row].Value = Row;
                // Column 1 gets the supplier id here, while Fillgv writes the bill id there.
                // Set_DataObject does not read this column.
                dataGridView1[1, Row].Value = alstCustomer.SelId;
                // A null selection in cmbGroup makes the cast or Value access throw, which is
                // caught below.
                AmisysItem Group = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, Row].Value = Group.Value.ToString();
                dataGridView1[3, Row].Value = Group.Text;
                dataGridView1[4, Row].Value = alstItem.SelId.ToString();
                dataGridView1[5, Row].Value = alstItem.SelText;
                dataGridView1[6, Row].Value = alstDesign.SelId;
                dataGridView1[7, Row].Value = alstDesign.SelText;
                // Without a selected unit, column 8 stays empty. Set_DataObject then leaves
                // UnitId__IT_UnitId unset.
                if (cmbUnit.SelectedItem != null)
                {
                    dataGridView1[8, Row].Value = ((AmisysItem)cmbUnit.SelectedItem).Value;
                }
                dataGridView1[10, Row].Value = "I";
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                dataGridView1[23, Row].Value = txtTrnasBaleNo.Text;
                dataGridView1[24, Row].Value = cmbGoDown.Text;
                dataGridView1[28, Row].Value = txtPcs.Text;
                dataGridView1[29, Row].Value = txtMeterQty.Text;
                // The rate type is "P" for pieces and "M" for meters. Column 32 gets the quantity
                // used for the amount, and column 33 gets the pieces.
                dataGridView1[31, Row].Value = cmbPCSMtrs.Text == "PCS" ? "P" : "M";
                dataGridView1[32, Row].Value = itemqty.ToString();
                dataGridView1[33, Row].Value = txtPcs.Text;
                dataGridView1[34, Row].Value = txtRate.Text;
                // The line amount is quantity times rate. For example, 12.5 meters at 80 gives
                // "1000".
                dataGridView1[35, Row].Value = (itemqty * rate).ToString();

                int Count = dataGridView1.Rows.Count;
                // Shows the last grid row's column 28 in txtP and its column 35 in txtTotal.
                txtP.Text = dataGridView1[28, Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Count - 1].Value.ToString();
                // The entry fields are cleared only after the line has been fully written.
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The item lines of bill Id, read back into the grid below its header row.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                // Writes are made with recalculation off and it is turned back on at the end. If a
                // read throws, it stays false until AddColumns runs again.
                blnGridChanged = false;
                List<PurchaseTransaction> Transactions = ObjPurchaseDL.Read_TransactionNew(Id);
                for (int i = 0; i < Transactions.Count; i++)
                {
                    // The lines go in below row 0 in the order they were read. The serial in
                    // column 0 comes from that position, not from a stored SrNo.
                    int Row = i + 1;
                    dataGridView1.Rows.Insert(Row, 1);
                    dataGridView1[0, Row].Value = Row;
                    // Column 1 gets the bill id. Totals are not recomputed here, so txtP and
                    // txtTotal keep their earlier values.
                    dataGridView1[1, Row].Value = Id;
                    dataGridView1[2, Row].Value = Transactions[i].GroupNo;
                    dataGridView1[3, Row].Value = Transactions[i].GrpName;
                    dataGridView1[4, Row].Value = Transactions[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, Row].Value = Transactions[i].ItemName;
                    dataGridView1[6, Row].Value = Transactions[i].Desc1__IT_Desc1;
                    dataGridView1[7, Row].Value = Transactions[i].Desc2__IT_Desc2;
                    dataGridView1[8, Row].Value = Transactions[i].UnitId__IT_UnitId;
                    dataGridView1[10, Row].Value = "I";
                    dataGridView1[21, Row].Value = Transactions[i].Remark1__IT_Remark1;
                    dataGridView1[23, Row].Value = Transactions[i].Remark2__IT_Remark2;
                    dataGridView1[24, Row].Value = Transactions[i].Godown__IT_Godown;
                    dataGridView1[28, Row].Value = Transactions[i].Pcs__IT_Pcs;
                    dataGridView1[29, Row].Value = Transactions[i].Mtrs__IT_Mtrs;
                    dataGridView1[31, Row].Value = Transactions[i].RateType__IT_RateType;
                    dataGridView1[32, Row].Value = Transactions[i].StockQty__IT_StockQty;
                    dataGridView1[33, Row].Value = Transactions[i].InvQty__IT_InvQty;
                    dataGridView1[34, Row].Value = Transactions[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, Row].Value = Transactions[i].SubTotal__IT_SubTotal.ToString();
                }
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the header, the item lines and the charges / totals rows into ObjInvoice.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-digit text. btnSave_Click checks for empty text
                // before calling this method.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // An edited bill keeps whatever EntryDate ObjInvoice already holds. Only the
                // modified date is refreshed on every save.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                ObjInvoice.OtherRef__IM_OtherRef = txtLotNo.Text;
                // Reads the supplier's account to store its printing address on the bill.
                ObjInvoice.CustomerAdd__IM_CustAdd = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId)).AccDetails.PrintingAddress__AD_PrintingAddress;
                // Only "Cash Purchase" maps to "Cash"; any other text is saved as "Credit".
                ObjInvoice.CashCredit__IM_CashCredit = cmbCashCredit.Text == "Cash Purchase" ? "Cash" : "Credit";
                // A null selection in cmbsales throws here. The exception is caught below, leaving
                // ObjInvoice partly filled.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.AgentCommPer__IM_AgentCommPer = txtAgentComPer.Text == "" ? 0 : Convert.ToDouble(txtAgentComPer.Text);
                // Only "Qty" maps to 'Q'; "Rate" and any other text map to 'R'.
                ObjInvoice.CommFlag__IM_CommFlag = cmbComm.Text == "Qty" ? 'Q' : 'R';
                ObjInvoice.PymtDays__IM_PymtDays = txtpymtdays.Text == "" ? 0 : Convert.ToInt32(txtpymtdays.Text);
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                // Must run before Cleared is set and before btnSave_Click's zero-amount check,
                // because both read BillAmt__IM_BillAmt.
                SetChargesAndTotal();
                // The bill counts as open ("F") while its amount exceeds the amount received, and
                // as cleared ("T") otherwise. For example, 5000 billed with 0 received gives "F".
                ObjInvoice.Cleared__IM_Cleared = ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount ? "F" : "T";

                // The list is cleared so that calling this method again, after an earlier save
                // attempt stopped, does not double the lines.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value == null || dataGridView1[10, i].Value.ToString() != "I")
                    {
                        continue;
                    }
                    PurchaseTransaction trans = new PurchaseTransaction();
                    // Columns 0, 4, 5, 31 and 35 have no empty fallback. A null there throws, and
                    // the exception is shown and logged but not rethrown, so the item list stops
                    // short.
                    trans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                    // the item's group, which the stock save reads to leave out the GST charges group's lines
                    trans.GroupNo = Convert.ToString(dataGridView1[2, i].Value) == "" ? 0 : Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                    trans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    trans.ItemName = dataGridView1[5, i].Value.ToString();
                    trans.Desc1__IT_Desc1 = Convert.ToString(dataGridView1[6, i].Value);
                    trans.Desc2__IT_Desc2 = Convert.ToString(dataGridView1[7, i].Value);
                    // The unit is set only when column 8 holds something, which covers lines
                    // entered without a unit.
                    if (Convert.ToString(dataGridView1[8, i].Value) != "")
                    {
                        trans.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                    }
                    trans.Remark1__IT_Remark1 = Convert.ToString(dataGridView1[21, i].Value);
                    trans.Remark2__IT_Remark2 = Convert.ToString(dataGridView1[23, i].Value);
                    trans.Godown__IT_Godown = Convert.ToString(dataGridView1[24, i].Value);
                    // Empty cells are read as 0 for pieces, meters, stock quantity, invoice
                    // quantity and rate.
                    trans.Pcs__IT_Pcs = Convert.ToString(dataGridView1[28, i].Value) == "" ? 0 : Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                    trans.Mtrs__IT_Mtrs = Convert.ToString(dataGridView1[29, i].Value) == "" ? 0 : Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    trans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                    trans.StockQty__IT_StockQty = Convert.ToString(dataGridView1[32, i].Value) == "" ? 0 : Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                    trans.InvQty__IT_InvQty = Convert.ToString(dataGridView1[33, i].Value) == "" ? 0 : Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                    trans.Rate__IT_Rate = Convert.ToString(dataGridView1[34, i].Value) == "" ? 0 : Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                    trans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                    ObjInvoice.InvoiceItemDetail.Add(trans);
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
        /// On opening (before a list fills a bill in for edit): the grid layout, the cleared
        /// fields, the purchase account and the next bill number.
        /// </summary>
        private void frmPurchaseNew_LoadBill(object sender, EventArgs e)
        {
            try
            {
                // Esc now clicks btnCancel, which asks for confirmation before closing.
                CancelButton = btnCancel;
                // Fills the commission basis. The default "Rate" saves as 'R'.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = "Rate";
                // The order matters: layout first, then the field clearing, then the numbering for
                // the selected purchase account. Calling the handler directly numbers a new bill
                // even if the selection never changes.
                AddColumns();
                Clear_Controls();
                cmbsales_SelectedIndexChanged(sender, e);
                // A new bill starts at the date; an edit starts at the supplier's bill number.
                if (SaveFlag == "New")
                {
                    dtpDate.Focus();
                }
                else
                {
                    txtPurchaseInvNo.Focus();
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
        /// The purchase account's prefix (its ContactPerson1) and the next bill number of that
        /// prefix, for a new bill.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An edited bill keeps its stored prefix and number. With no account selected
                // there is nothing to read.
                if (SaveFlag != "New" || cmbsales.SelectedItem == null)
                {
                    return;
                }
                // The prefix is the ContactPerson1 that PurchaseDL.Read returns for the selected
                // account's id.
                txtPrefix.Text = ObjPurchaseDL.Read(((AmisysItem)cmbsales.SelectedItem).Value).ContactPerson1__AD_CtPerson1;
                // GetInvNo supplies the next bill number for this prefix.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(txtPrefix.Text));
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes txtInvoiceNo from the bill number each time it changes. Empty text counts as
        /// 0, and a non-digit entry reaches the catch and shows the error.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the item list relative to gbWork (offset by 120 and 230) and limits it to the
        /// group chosen in cmbGroup. The search mode comes from the company ini, Common/ItemFilter,
        /// defaulting to "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 120;
                alstItem.Y_Axis = gbWork.Location.Y + 230;
                alstItem.objCmp = Program.MyCmp2;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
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
        /// The chosen item's purchase rate and unit.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Nothing is loaded unless an item id above 0 is chosen.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item ObjItem = Program.ObjItemDL.ReadItem(alstItem.SelId);
                    // A zero purchase rate leaves the typed rate untouched. An empty unit name
                    // keeps the current unit.
                    if (ObjItem.PurchaseRate1__IM_PRate1 != 0)
                    {
                        txtRate.Text = ObjItem.PurchaseRate1__IM_PRate1.ToString();
                    }
                    if (ObjItem.UnitName != null && ObjItem.UnitName != "")
                    {
                        cmbUnit.Text = ObjItem.UnitName;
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
        /// Recomputes the grid with mode "F" after a cell edit, then shows the last row's columns
        /// 28 and 35, as SetAddItemNew does.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int Count = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Count - 1].Value.ToString();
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
        /// Only item lines may be deleted, after Delete_RowFrom_ItemGridView's confirmation.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Convert.ToString turns a null mark into "", so header, charges and other
                // unmarked rows are never deleted.
                if (Convert.ToString(dataGridView1[10, e.Row.Index].Value) == "I")
                {
                    // The same event args are passed on, so the confirmation there can still
                    // cancel the deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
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
        /// UserDeletedRow is raised only when UserDeletingRow did not cancel. Fill_SequenceNo
        /// therefore runs only after an item line is actually gone.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            Fill_SequenceNo();
        }

        /// <summary>
        /// Saves the bill (new, or the one opened for Edit) through PurchaseDL.Save once the bill
        /// date is within the licence and the bill number and supplier bill number are unique.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string stDate = "";
                // The licence check writes its message into stDate, and that message is what the
                // user sees.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref stDate))
                {
                    MessageBox.Show(stDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter Purchase Invoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // A new bill compares against every stored bill (Id 0). An edit excludes its own
                // EditId.
                long Id = SaveFlag == "New" ? 0 : EditId;
                // The bill number must be unique within its prefix and suffix. The second check
                // needs the supplier's bill number to be unique for the supplier and prefix.
                if (ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text, txtSuffix.Text, Convert.ToInt32(txtInvNo.Text), Id))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (ObjPurchaseDL.IsDuplicate_Record(alstCustomer.SelId, txtPurchaseInvNo.Text, txtPrefix.Text, Id))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // The object is built only after the header checks pass. The item count and the
                // BillAmt set by SetChargesAndTotal are checked afterwards.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // An edit is saved with the WhereCondition "IM_Id=" plus the bill's id. A new bill
                // gets an empty condition.
                ObjInvoice.SaveFlag = SaveFlag == "New" ? "New" : "Edit";
                ObjInvoice.WhereCondition = SaveFlag == "New" ? "" : "IM_Id=" + ObjInvoice.Id__IM_Id;
                // A positive return counts as saved; zero or less is reported as not saved and
                // logged.
                long lngVouNo = ObjPurchaseDL.Save(ObjInvoice);
                if (lngVouNo > 0)
                {
                    LogMessage = SaveFlag == "New" ? "Record Succesfully Saved " : "Record Update Successfully";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    if (SaveFlag == "New")
                    {
                        // The order matters: a fresh Purchase first, so no lines or id carry over,
                        // then a new layout, cleared fields and the next number.
                        ObjInvoice = new Purchase();
                        AddColumns();
                        Clear_Controls();
                        cmbsales_SelectedIndexChanged(sender, e);
                    }
                    else
                    {
                        // An edited bill closes the form once it is saved.
                        Close();
                    }
                }
                else
                {
                    LogMessage = "Record Not Saved ";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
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
        /// Closes only after the user confirms. Esc reaches this handler through CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Close();
            }
        }
    }
}
