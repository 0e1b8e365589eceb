// The members of the VALRALIN purchase bill that no piece holds and its other pieces call (its
// state, constructor, Set_DataObject, Fillgv, AddColumns, SetAddItemNew / SetAddItemEdit,
// Clear_GridTextBoxes, fill_comboSales, Fill_ComboItemGrp, Fill_PrintPreview_CheckBox,
// KeyPressValidation), as its sales twin frmInvoiceNewVALRALIN has them (same entry row and grid
// columns: 6 cut, 7 godown, 8 case, 11 box, 29 metres, 34 rate, 35 amount), on the purchase objects
// (Purchase, PurchaseDL) and the purchase grid section.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVALRALIN
    {
        /// <summary>
        /// Edit-mode marker for the entry row. SetAddItemEdit sets it back to "N" once an edited
        /// line has been written back.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New", so a bill opened for editing
        /// keeps its first entry date.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// AddColumns and Fillgv set this false before they change the grid and true again once the
        /// change is done.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject copies this as is into the bill's ChallanIds.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Grid row index that SetAddItemEdit overwrites with the entry row. It must point at an
        /// existing item line before that call.
        /// </summary>
        public int IntRow = 0;
        public long GvId = 0;
        public long ItemId = 0;
        public int GrpId = 0;
        public long OldItemId = 0;
        public string OldItemName = "";
        public string OldCategory = "";
        /// <summary>
        /// Set_DataObject appends the customer id, bill number and date to this field on each call
        /// and writes the whole string to the log. That method never resets it, so values from
        /// earlier calls stay in it.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        string UnitType = "";
        /// <summary>
        /// Both data layers are built when the form is constructed, so Program.MyCmp2 and
        /// Program.oGlobal must already be set by then.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        public frmPurchaseNewVALRALIN()
        {
            // The bill object is created once per form. Set_DataObject fills this same instance on
            // every call and replaces its item lines each time.
            ObjInvoice = new ABM6_Invoice.Defination.Purchase();
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and every item line of the grid into ObjInvoice so the bill
        /// can be saved. A supplier must be chosen first. Any exception stops the copy where it
        /// happened, and the message is shown and logged.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account Acc = new ABM6_Account.Account();
                // Without a supplier nothing is copied and the method returns at once, leaving
                // ObjInvoice as it was.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // The selected purchase account comes from the AmisysItem list that
                // fill_comboSales loads. With no selection this cast throws into the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(((AmisysItem)cmbsales.SelectedItem).Value);
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric bill number. txtInvNo_KeyPress lets
                // only digits and backspace be typed.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                // Only the exact text "Cash Purchase" gives a cash bill. Every other choice,
                // including no choice, is stored as credit.
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The supplier's account is read only to take its printing address for the bill.
                Acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = Acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                // An empty payment days field leaves PymtDays at whatever value the object already
                // held.
                if (txtpymtdays.Text != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // The bill's weight and width, which Fill_ControlsWithData reads back from these.
                ObjInvoice.Weight__IM_Weight = txtweight.Text;
                ObjInvoice.Freight__IM_Freight = txtwidth.Text;
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // The cleared flag below reads BillAmt and ReceivedAmount only after this call has
                // run.
                SetChargesAndTotal();

                // A bill is open ("F") while its amount is more than what was received, and
                // cleared ("T") otherwise. For example, 1000 billed against 600 received gives
                // "F", and 1000 against 1000 gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The old lines are removed from the last index down, so each Remove leaves the
                // lower indexes in place. Without this step, a second call would add every grid
                // line again.
                int TransCount1 = ObjInvoice.InvoiceItemDetail.Count;
                for (int row = TransCount1 - 1; row >= 0; row--)
                {
                    ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[row]);
                }

                TransactionLogString = "frmPurchaseNewVALRALIN ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become bill lines. Rows without that marker
                // are skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction ObjTOrder = new ABM6_Invoice.Defination.PurchaseTransaction();
                        ObjTOrder.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        ObjTOrder.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        ObjTOrder.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[2, i].Value.ToString());
                        ObjTOrder.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjTOrder.ItemName = dataGridView1[5, i].Value.ToString();
                        // Description cells 6 to 9 and remark cell 11 are copied only when they
                        // hold text, so empty cells leave those fields of the line unset.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjTOrder.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        }
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            ObjTOrder.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            ObjTOrder.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            ObjTOrder.Desc4__IT_Desc4 = dataGridView1[9, i].Value.ToString();
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            ObjTOrder.Remark1__IT_Remark1 = dataGridView1[11, i].Value.ToString();
                        }
                        // The column 29 meters value fills both Mtrs and Pcs. InvQty and StockQty
                        // then copy Mtrs, so every quantity on the line is the meters figure.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjTOrder.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            ObjTOrder.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        ObjTOrder.InvQty__IT_InvQty = ObjTOrder.Mtrs__IT_Mtrs;
                        ObjTOrder.StockQty__IT_StockQty = ObjTOrder.Mtrs__IT_Mtrs;
                        // Rate type "M" matches the "M" that Fillgv and the add and edit methods
                        // write to column 31.
                        ObjTOrder.RateType__IT_RateType = "M";
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            ObjTOrder.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        // Column 35 holds the line amount that SetAddItemNew and SetAddItemEdit
                        // computed as meters times rate. It is copied here, not recomputed.
                        ObjTOrder.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        ObjInvoice.InvoiceItemDetail.Add(ObjTOrder);
                        // TransactionLogString keeps growing through the loop, so each write logs
                        // every item id seen so far.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the saved lines of bill Id into the grid below row 0 and then recalculates the
        /// grid. The grid must already hold row 0, as AddColumns leaves it.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> objTOrder = ObjPurchaseDL.Read_TransactionNew_VALRALIN(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < objTOrder.Count; i++)
                {
                    // Line i goes to row i + 1 with serial i + 1, so three saved lines fill rows 1
                    // to 3, numbered 1 to 3.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Here column 1 gets the bill id itself on every line.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objTOrder[i].ItemId1__IT_ItemId1;
                    dataGridView1[3, i + 1].Value = objTOrder[i].ItemName1;
                    dataGridView1[4, i + 1].Value = objTOrder[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objTOrder[i].ItemName.ToString();
                    // The "I" marker makes Set_DataObject and SetAddItemNew treat the row as an
                    // item line.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = objTOrder[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = objTOrder[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = objTOrder[i].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = objTOrder[i].Desc4__IT_Desc4;
                    dataGridView1[11, i + 1].Value = objTOrder[i].Remark1__IT_Remark1;
                    dataGridView1[31, i + 1].Value = "M";
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objTOrder[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, i + 1].Value = objTOrder[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objTOrder[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated once, after all lines are in, while blnGridChanged is
                // still false.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters one key for a numeric field that may hold one decimal point. Digits and
        /// backspace (char 8) always pass, and "." passes only while the text has none. For
        /// example, after "12" a "." is accepted, but after "12.5" a second "." is swallowed.
        /// Letters are always swallowed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8;
                }
                else
                {
                    e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.';
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads PrintPreview under PurchaseInvoiceNew from the company INI, with "T" as
                // the default. A value other than "T" or "F" leaves the checkbox as it was.
                string i = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (i == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (i == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the purchase group's accounts with each one's bill prefix (Text2, which Get_InvNo
        /// reads), the [Global] purchase account selected (the first one when it is not among them).
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                // index stays 0 unless an account matches the [Global] purchase account, so the
                // first account is chosen when none matches.
                long _id = Program.oGlobal.PurchaseAcc;
                int index = 0;
                List<ABM6_Account.Account> lstSalesAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpPurchase.ToString(), "", "", "");
                // With no accounts the combo stays empty and nothing is selected, so the
                // Items[index] lookup that would throw is skipped.
                if (lstSalesAcc.Count > 0)
                {
                    for (int i = 0; i < lstSalesAcc.Count; i++)
                    {
                        if (_id == lstSalesAcc[i].Id__AM_AccId)
                            index = i;
                        cmbsales.Items.Add(new AmisysItem(lstSalesAcc[i].Name__AM_AccName.ToString(), lstSalesAcc[i].Id__AM_AccId, lstSalesAcc[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // Setting Text to an item's text selects that item, which gives Set_DataObject
                    // and Get_InvNo their SelectedItem.
                    cmbsales.Text = cmbsales.Items[index].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" with value 0 takes combo index 0, so the group at list index i sits at
                // combo index i + 1.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItemGroup.Count > 0)
                {
                    for (int i = 0; i < lstItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGroup[i].Name__IM_ItemName.ToString(), lstItemGroup[i].Id__IM_ItemId));
                        // The group matching Program.oGlobal.ItemGroupP is selected. If none
                        // matches and that setting is not 0, this method selects nothing.
                        if (lstItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A setting of 0 selects "--ALL--".
                    if (Program.oGlobal.ItemGroupP == 0)
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid's columns and rows from the "PurchaseInvoiceNew" layout and hides row
        /// 0. The other methods therefore insert item lines from index 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Rows and columns are both cleared first, so nothing from an earlier call remains
                // before the layout is applied.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // No blank new row is appended, so Rows.Count and the row indexes used elsewhere
                // cover only rows that the layout or the code adds.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Rows[0] throws into the catch if the layout added no row.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Adds the entry row as a line after the last item line.</summary>
        public void SetAddItemNew()
        {
            try
            {
                int i;
                // index starts at 1 because of row 0. After the count below, it points just past
                // the last item line.
                int index = 1;
                string Check = "";
                // j keeps the row count from before the insert, and it is read again at the end.
                int j = dataGridView1.Rows.Count;
                for (i = 0; i < j - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Check = "T";
                        }
                    }
                }
                // A duplicate item is added only if the user answers Yes. On No, focus returns to
                // the item picker and nothing is added.
                if (Check.ToString() == "T")
                {
                    DialogResult check = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // Counts every item line. With lines in rows 1 to 3, index becomes 4, and the new
                // line is inserted as row 4 with serial 4, ahead of any rows that follow the item
                // lines.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                        index++;
                }
                dataGridView1.Rows.Insert(index, 1);
                dataGridView1[0, index].Value = index;
                // For a new line, column 1 gets the supplier's id.
                dataGridView1[1, index].Value = alstCustomer.SelId;
                AmisysItem c = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, index].Value = c.Value;
                dataGridView1[3, index].Value = c.Text;
                dataGridView1[4, index].Value = alstItem.SelId;
                dataGridView1[5, index].Value = alstItem.SelText;
                dataGridView1[6, index].Value = txtCategory.Text;
                dataGridView1[7, index].Value = cmbGodwon.Text;
                dataGridView1[8, index].Value = txtRollNo.Text;
                dataGridView1[11, index].Value = txtBox.Text;
                dataGridView1[10, index].Value = "I";
                dataGridView1[29, index].Value = Convert.ToDouble(txtMeterQty.Text.ToString());
                dataGridView1[31, index].Value = "M";
                dataGridView1[34, index].Value = Convert.ToDouble(txtRate.Text);
                // The amount is meters times rate, so 12.5 meters at 40 gives 500 in column 35.
                double x = Convert.ToDouble(txtMeterQty.Text);
                double y = Convert.ToDouble(txtRate.Text);
                dataGridView1[35, index].Value = x * y;
                // The current cell moves first to the last row and then to the new line, which
                // leaves the new line current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, index];
                // After the insert, the old count j is the index of the grid's last row. That
                // row's meters and amount cells are shown in txtP and txtTotal.
                txtP.Text = dataGridView1[29, j].Value.ToString();
                txtTotal.Text = dataGridView1[35, j].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Writes the entry row back over the line being edited (IntRow).</summary>
        public void SetAddItemEdit()
        {
            try
            {
                int i = IntRow;
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // A zero or negative meters or rate value asks for confirmation. On No the method
                // returns with the row, Flag and button unchanged, so the entry row stays in edit
                // mode.
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult check = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == DialogResult.No)
                    {
                        return;
                    }
                }
                // Every column is overwritten from the entry row, including supplier, item group,
                // item and the description cells, so a field cleared in the entry row also clears
                // it on the line.
                dataGridView1[1, i].Value = alstCustomer.SelId;
                AmisysItem c = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, i].Value = c.Value;
                dataGridView1[3, i].Value = c.Text;
                dataGridView1[4, i].Value = alstItem.SelId.ToString();
                dataGridView1[5, i].Value = alstItem.SelText.ToString();
                dataGridView1[6, i].Value = txtCategory.Text;
                dataGridView1[7, i].Value = cmbGodwon.Text;
                dataGridView1[8, i].Value = txtRollNo.Text;
                dataGridView1[11, i].Value = txtBox.Text;
                dataGridView1[10, i].Value = "I";
                // Here the meters and rate cells get the textbox strings, while the amount in
                // column 35 gets the computed double.
                dataGridView1[29, i].Value = txtMeterQty.Text.ToString();
                dataGridView1[31, i].Value = "M";
                dataGridView1[34, i].Value = txtRate.Text;
                double x = Convert.ToDouble(txtMeterQty.Text);
                double y = Convert.ToDouble(txtRate.Text);
                dataGridView1[35, i].Value = x * y;
                // Setting Flag back to "N" and the button text back to "&Add" returns the entry
                // row to add mode. The ampersand makes Alt+A the button's shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the entry row's quantity, item, rate, roll, box and category fields and moves
        /// focus to the group combo for the next line. The group and godown choices are kept.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtMeterQty.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                cmbGroup.Focus();
                txtRollNo.Text = "";
                txtBox.Text = "";
                txtCategory.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
