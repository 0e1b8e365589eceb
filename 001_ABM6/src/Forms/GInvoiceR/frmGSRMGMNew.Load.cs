/*
 * Fills and edits the two grids of an invoice entry form: dataGridView1 holds item lines, which
 * Fillgv loads from saved transactions and SetAddItemNew adds from the entry boxes, and
 * DataGridView2 lists the chosen customer's pending bills under fixed summary rows that
 * Set_DataGridView lays out. Picking a customer copies account details into the form, enables Add
 * and Save only when a GST state code is present, warns when the closing balance passes a credit
 * limit, rebuilds the item grid through AddColumns when the state code changes, and reloads
 * pending bills. The lookup combos must be filled in order (tax type, then invoice type, then
 * sales account) because each reads the previous one's selected value. Methods share form fields
 * such as blnGridChanged, Discount, ClosingBal, CreaditLimit and LogMessage. Each method wraps its
 * body in a try/catch that logs the error, and most also show it in a message box.
 */
using Weldano;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMNew : Form
    {
        /// <summary>
        /// For Editing record pass its Inv Id
        /// </summary>
        /// <param name="Id"></param>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
              
                // Reads the saved transaction rows for invoice Id and copies each into
                // dataGridView1, one row per transaction, using the same column positions
                // SetAddItemNew writes, so loaded and newly added rows share one layout.
                List<ABM6_Invoice.Defination.InvoiceTransaction> objIT = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                objIT = Program.ObjInvoiceDL.Read_TransactionNew_VALRALIN(Id, 0);
                // blnGridChanged is cleared before rows go in and this method never sets it back;
                // it becomes true again only if Fill_PendingBill_Edit finds a customer and its
                // Set_DataGridView call sets it.
                blnGridChanged = false;
                for (int i = 0; i < objIT.Count; i++)
                {
                    // Rows go in from index 1 because row 0 is the row AddColumns hides;
                    // transaction i lands at row i+1 with serial i+1, so three transactions fill
                    // rows 1 to 3 numbered 1 to 3.
                    dataGridView1.Rows.Insert((i + 1), 1);
                    dataGridView1[0, i + 1].Value = (i+1);
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objIT[i].ItemId1__IT_ItemId1;
                    dataGridView1[3, i + 1].Value = objIT[i].ItemName1;                      
                    dataGridView1[4, i + 1].Value = objIT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objIT[i].ItemName.ToString();
                    // Column 10 set to "I" marks an item row; SetAddItemNew counts these markers
                    // to place the next item and checks them when looking for duplicates.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = objIT[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = objIT[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = objIT[i].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = objIT[i].Desc4__IT_Desc4;
                    dataGridView1[11, i + 1].Value = objIT[i].Remark1__IT_Remark1;
                    dataGridView1[13, i + 1].Value = objIT[i].UnitId__IT_UnitId;
                    dataGridView1[14, i + 1].Value = objIT[i].Unit;
                    // Column 31 is fixed to "M" for every loaded row, the same value SetAddItemNew
                    // writes beside the meter quantity.
                    dataGridView1[31, i + 1].Value = "M";
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objIT[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, i + 1].Value = objIT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objIT[i].Total1__IT_Total1.ToString();
                    dataGridView1[37, i + 1].Value = objIT[i].HSNId__IT_HSNId;
                    dataGridView1[36, i + 1].Value = objIT[i].HSNCode;
                    // Here column 40 receives Remark4, while SetAddItemNew puts the discount text
                    // as typed in that column; column 41 holds the discount percent in both.
                    dataGridView1[40, i + 1].Value = objIT[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = objIT[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = objIT[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = objIT[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = objIT[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = objIT[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = objIT[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = objIT[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = objIT[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = objIT[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = objIT[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = objIT[i].SubTotal__IT_SubTotal.ToString();
                }
                // Bills are loaded after the item rows with the same invoice Id, so the bill grid
                // is built for editing this invoice.
                Fill_PendingBill_Edit(Id);
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// For Editing record pass its Inv Id
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_PendingBill_Edit(Int64 Id)
        {
            try
            {


                // Nothing happens unless a customer is picked in alstcustomerNew; with SelId 0 or
                // less both grids are left as they are.
                int CustId = 0;
                CustId = alstcustomerNew.SelId;
                if (CustId>0)
                {
                    List<ABM6_reference.referenceM> tabs = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM objR = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Id is passed so the read is made for editing this invoice; the ItemDetail
                    // entries it returns are what tick a bill in the loop below.
                    tabs = objR.Read_Pending_references_RCPTPYMT_Edit_July_18(CustId, "I",Id,"","SR");//For Editing = Id
                    int rC = tabs.Count;
                    // Set_DataGridView rebuilds DataGridView2 with its labelled summary rows, so
                    // bills from any earlier customer are dropped before these are added.
                    Set_DataGridView();
                    // Row 1 column 11 takes the invoice total; double.Parse throws on text such as
                    // "12a", which ends the method in the catch before any bill is listed.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < rC; i++)
                    {
                        // Each bill is inserted just above the grid's current last row, so bills
                        // keep the order the lookup returned and that last row stays at the
                        // bottom.
                        Int32 rN = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rN, 1);
                        DataGridView2[0, rN].Value = "I";
                        // Column 1 of each new row is replaced by a check box cell, which starts
                        // unticked.
                        DataGridViewCheckBoxCell check = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rN].Cells[1] = check;
                        DataGridView2[1, rN].Value = false;
                        DataGridView2[2, rN].Value = tabs[i].Id__R_Id;
                        DataGridView2[3, rN].Value = tabs[i].Type__R_Type;
                        DataGridView2[4, rN].Value = tabs[i].No__R_No;
                        DataGridView2[5, rN].Value = "";
                        DataGridView2[6, rN].Value = tabs[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rN].Value = "";
                        DataGridView2[8, rN].Value = tabs[i].Amount__R_Amt;
                        DataGridView2[9, rN].Value = tabs[i].TotalAmountRcvd;
                        DataGridView2[10, rN].Value = tabs[i].AmountPending;
                        // Pink background marks rows that came from the pending bill lookup, in
                        // both this method and Fill_PendingBill.
                        DataGridView2.Rows[rN].DefaultCellStyle.BackColor = Color.Pink;
                        // For a bill with ItemDetail entries, column 11 ends up holding the last
                        // entry's amount and the row is ticked: with amounts 100 and 250 the cell
                        // shows 250. Bills without entries stay unticked and their column 11 is
                        // left empty.
                        for (int j = 0; j < tabs[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[11, rN].Value = tabs[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, rN].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        #region Validation
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Codes 48 to 57 are the digits '0' to '9' and 8 is Backspace; once the box
                // already holds a '.', another is refused, so "12.5" accepts '7' but not '.'.
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && ((e.KeyChar != 8)))
                    {
                        e.Handled = true; //not allowed 
                    }
                    else
                    {
                        e.Handled = false; //allowed
                    }
                }
                else
                {
                       // Before any '.' is present, digits, Backspace and one '.' pass; anything
                       // else, including '-', ',' and letters, is blocked by marking the key
                       // handled.
                       if (((e.KeyChar < 48) || (e.KeyChar > 57)) && ((e.KeyChar != 8) && (e.KeyChar != '.')))
                    {
                        e.Handled = true; //not allowed 
                    }
                    else
                    {
                        e.Handled = false; //allowed
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }
        #endregion Validation
       
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The PrintPreview key in the company INI section SalesGInvoiceNew defaults to "T"
                // when absent, so the box is ticked unless the file says otherwise.
                string st = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPreview", "T");
                string st3 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DesignVisible", "");
                // Only the exact values "T" and "F" change the check box; any other text, such as
                // "t" or "Y", leaves it as the designer set it.
                if (st == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (st == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> list = new List<ABM6_Account.Account>();
                list = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // The "------" placeholder carries value 0 and is item 0 here, so even with no
                // accounts the combo has one item and the Items[0] read below cannot fail.
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(list[i].Name__AM_AccName.ToString(), list[i].Id__AM_AccId));
                    }
                }
                // alstcustomerNew_SelIndexChanged relies on this value-0 placeholder: a customer
                // with no rate list id searches for 0 and lands back on "------".
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> list = new List<ABM6_Item.UnitMaster>();
                // Units get no placeholder, and the first unit is shown only when at least one
                // exists; SetAddItemNew reads the selected unit's Value and Text, so a unit must
                // be selected before an item is added.
                list = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(list[i].Unit__UM_Unit.ToString(), list[i].UnitID__UM_Id));

                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void frmGSRMGMNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Focus starts on the customer picker because picking a customer fills the account
                // fields, the pending bills and the state code on which Add and Save depend.
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void alstcustomerNew_ShowList()
        {
            try
            {
                // The customer popup opens 30 pixels to the right of the picker, level with its
                // top, and is 500 by 500 pixels.
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;

            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The global customer id is stored before any check, so a cleared selection of 0
                // or less is stored as well, and the grid text boxes are cleared in either case.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {                    
                    DataTable dt = new DataTable();
                    // The account row comes back in dt by reference; only row 0 is read.
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstcustomerNew.SelId, ref dt);

                    if (dt.Rows.Count > 0)
                    {
                        // Credit days are copied once here without a check and again below after
                        // one, so an empty value still clears the box.
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();

                        // Each optional account field is copied only when present and non-empty,
                        // so an earlier customer's agent or commission can stay
                        // on screen when the new one has none.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            // DBNull.Value is not null, so it is the empty-text test that skips a
                            // database null, whose ToString is empty; a non-numeric agent id makes
                            // int.Parse throw, ending the handler in the catch before bills load.
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }

                        // Transport and delivery place are copied without a check, so a customer
                        // with none clears what the previous customer left.
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }
                        Discount = 0;
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            // Discount, ClosingBal and CreaditLimit are fields, reset to 0 first so
                            // a value from a previously picked customer does not carry over when
                            // this one's column is empty.
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }
                      
                        ClosingBal = 0;
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }                      
                        CreaditLimit = 0;
                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        // The GST type goes straight into cmbRegisterd.Text, and txtDiscper shows
                        // the discount, which is 0 when the account has none.
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();

                        // The old state code is kept before it is overwritten, so the item grid is
                        // rebuilt only when the code actually changes.
                        string gststcode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();

                        // With no state code the handler stops here: Add and Save are disabled,
                        // focus returns to the picker, and the credit check, rate list, pending
                        // bills and HSN refresh are all skipped.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }

                        // AddColumns clears dataGridView1, so a change of state code between
                        // customers drops every item already entered; a second customer with the
                        // same code keeps them.
                        if (txtGStateCode.Text != gststcode)
                        {
                            AddColumns();
                        }                        if (CreaditLimit > 0)
                        {
                            // The check runs only when the limit is above 0; with a limit of 50000
                            // and a closing balance of 62000 the error box shows both, but it only
                            // warns and Add and Save stay enabled.
                            if (ClosingBal > CreaditLimit)
                            {
                                string st = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(st, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        // bb starts at 0, which matches the "------" placeholder, so a customer
                        // without a rate list resets the combo; a non-numeric id makes int.Parse
                        // throw into the catch.
                        int bb = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            bb = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                        // The scan does not stop at the first match, so if two items share a value
                        // the later one's text is shown; an id matching nothing leaves the combo
                        // as it was.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem lst = new AmisysItem();
                            lst = (AmisysItem)cmbratelist.Items[i];
                            if (lst.Value == bb)
                            {
                                cmbratelist.Text = lst.Text;
                            }
                        }
                    }
                    // Pending bills load even when no account row was found, as long as a customer
                    // is selected.
                    Fill_PendingBill();
           
                    // An empty total gives 0; with txtTotal at "1500", both summary rows below get
                    // "1500".
                    double amt = 0;
                    if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                    {
                        amt = Convert.ToDouble(txtTotal.Text.ToString());
                    }
                    // Rows 1 and 2 are the "Total On A/c." and "On A/c." rows that
                    // Set_DataGridView labels; column 11 of both gets the invoice total as text.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = amt.ToString();
                        DataGridView2[11, 2].Value = amt.ToString();
                    }
                }
                // The HSN handler runs on every customer change, including a cleared selection,
                // but not after the early return for a missing state code.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_PendingBill()
        {
            try
            {
                // Unlike Fill_PendingBill_Edit, this passes no invoice Id, ticks no bill and
                // leaves row 1 column 11 alone; alstcustomerNew_SelIndexChanged fills the summary
                // rows after it returns.
                List<ABM6_reference.referenceM> tabs = new List<ABM6_reference.referenceM>();
                ABM6_reference.referenceM objR = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                // SelId is cast to Int64 without a check; alstcustomerNew_SelIndexChanged calls
                // this only when SelId is above 0.
                tabs = objR.Read_Pending_references_RCPTPYMT_New_July_18((Int64)alstcustomerNew.SelId, "I", "","");
                int rC = tabs.Count;
                Set_DataGridView();
                for (int i = 0; i < rC; i++)
                {
                    // Bills are inserted the same way as in the edit version: each goes just above
                    // the current last row, unticked, with a pink background.
                    Int32 rN = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(rN, 1);
                    DataGridView2[0, rN].Value = "I";
                    DataGridViewCheckBoxCell check = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[rN].Cells[1] = check;
                    DataGridView2[1, rN].Value = false;
                    DataGridView2[2, rN].Value = tabs[i].Id__R_Id;
                    DataGridView2[3, rN].Value = tabs[i].Type__R_Type;
                    DataGridView2[4, rN].Value = tabs[i].No__R_No;
                    DataGridView2[5, rN].Value = "";
                    DataGridView2[6, rN].Value = tabs[i].Date__R_Date.ToShortDateString();
                    DataGridView2[7, rN].Value = "";
                    DataGridView2[8, rN].Value = tabs[i].Amount__R_Amt;
                    DataGridView2[9, rN].Value = tabs[i].TotalAmountRcvd;
                    DataGridView2[10, rN].Value = tabs[i].AmountPending;
                    DataGridView2.Rows[rN].DefaultCellStyle.BackColor = Color.Pink;
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        #region Combo Data
        public void Fill_CmbTaxType1()
        {
            try
            {
              
                // The invoice types are read for the selected tax type, and the sales accounts for
                // both, so this filler must run first; failures in these three are only logged,
                // with no message box.
                ABM6_Account.Defination.TaxType objAD = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtm = new DataTable();
                // The table is bound only when it has rows, and 10 is both passed to the read and
                // selected afterwards; an empty result leaves the combo unbound, so the next
                // filler's SelectedValue read fails.
                objAD.ReadAllTaxType_DataTable(ref dtm,10);
                if (dtm.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtm;
                    cmbtaxtype.SelectedValue = 10;
                }

            }
            catch (System.Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                // With no tax type selected, SelectedValue is null and ToString throws; the catch
                // only logs, so the invoice type combo keeps its earlier contents.
                int TaxTypeCombo = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objI = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);

                objI.Read_InvoiceType_DataTable(TaxTypeCombo, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }

            }
            catch (System.Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        public void fill_comboSales1()
        {
            try
            {             

                // Both parent combos must hold a selected value, or ToString or int.Parse throws
                // and cmbSales is left unchanged.
                int TaxTypeCombo = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvCombo = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt1 = new DataTable();
                int ind = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), TaxTypeCombo, InvCombo,
                    Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "",   ref dt1);
                if (dt1.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt1;

                }
                // Setting index 0 on an empty list throws, and the catch logs it.
                cmbSales.SelectedIndex = ind;
            }
            catch (System.Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        #endregion
        #region Changed AlsControl ShowList


        private void alstAgent_ShowList()
        {
            try
            {
                // The agent popup opens 650 pixels right of and 10 pixels above the gbWork group
                // box, and is 300 by 350 pixels.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // Items are read again each time the list is shown, so agents added meanwhile
                // appear without reopening the form.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        #endregion ChangedAlsControl
        #region Fill Combo
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> list = new List<ABM6_Item.ItemGroup>();
                list = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" carries value 0; SetAddItemNew stores the selected group's value and
                // text in columns 2 and 3, so an item added while "--ALL--" is selected gets group
                // 0.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(list[i].Name__IM_ItemName.ToString(), list[i].Id__IM_ItemId));
                    }
                    // Text is set to "--ALL--" only when groups exist; with none, this code leaves
                    // the single placeholder unselected.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        #endregion
        
        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false while the grid is torn down and rebuilt, and is set
                // true only if the rebuild finishes without an exception.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                // Rows and columns are both cleared so the SalesGInvoiceNew layout is applied from
                // scratch, which discards every item row.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // User-added rows are turned off before the layout is applied, so item rows enter
                // only through Fillgv or SetAddItemNew.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesGInvoiceNew", ref dataGridView1);
                // Row 0 is hidden, and item rows are inserted from index 1 onward.
                dataGridView1.Rows[0].Visible = false;
                
                DataGridViewCheckBoxCell check2 = new DataGridViewCheckBoxCell();
                // The second-to-last row gets a ticked check box in column 0; with fewer than two
                // rows the index is negative and the catch reports it.
                dataGridView1.Rows[dataGridView1.Rows.Count-2].Cells[0] = check2;
                dataGridView1[0, dataGridView1.Rows.Count-2].Value = true;
                blnGridChanged = true ;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item " + " ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
                else
                {
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }
        public void Set_DataGridView()
        {
            try
            {
                // Clearing rows and columns drops every listed bill; both bill fillers call this
                // first and then add their bills.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                // The rows written below must exist after this layout call, otherwise the first
                // out-of-range index throws into the catch.
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
               
                // Row 0 is shown, given values, then hidden again at the end; rows 1 to 3 get 0 in
                // column 0 and the labels "Total On A/c.", "On A/c." and "Total" in column 4.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";

                DataGridView2.Rows[0].Visible = false;
                // Unlike AddColumns, this never clears blnGridChanged first; it only sets it true
                // at the end.
                blnGridChanged = true ;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        public void SetAddItemNew()
        {
            try
            {
                int r;
                int mp = 1;
                string Duplicate = "";
                // e is the row count before the insert; it is reused at the end to read the grid's
                // last row.
                int e = dataGridView1.Rows.Count;
                // The duplicate check looks only at rows marked "I" in column 10 and compares
                // their column 4 item id with alstItem.SelId as text, over indexes below e minus
                // 34.
                for (int i = 0; i < e - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Duplicate = "T";
                        }
                    }
                }
                if (Duplicate.ToString() == "T")
                {
                    // Answering No returns focus to the item picker with nothing added; Yes
                    // carries on and adds the item again.
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item " + " ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                    else
                    {
                    }
                }
                // Only meter quantity and rate are defaulted to "0"; txtTotal1 and the other boxes
                // are used as they are, and a non-numeric txtTotal1 makes double.Parse throw into
                // the catch.
                if (txtMeterQty.Text.ToString()=="")
                {

                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // mp starts at 1 and gains one per "I" row, so with items in rows 1 to 3 it
                // becomes 4, and the new item is inserted at index 4 with serial 4.
                for (r = 0; r <= dataGridView1.Rows.Count - 1; r++)
                {
                    if (dataGridView1[10, r].Value.ToString() == "I")
                    {
                        mp = mp + 1;
                    }
                }
                dataGridView1.Rows.Insert(mp, 1);
                dataGridView1[0, mp].Value = mp;
                dataGridView1[1, mp].Value = alstcustomerNew.SelId;
                
                // The selected group and unit are cast to AmisysItem; with no unit selected the
                // cast yields null and reading Value throws into the catch.
                AmisysItem aa = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, mp].Value = aa.Value;
                dataGridView1[3, mp].Value = aa.Text;
                dataGridView1[4, mp].Value = alstItem.SelId;
                dataGridView1[5, mp].Value = alstItem.SelText;
                dataGridView1[6, mp].Value = txtCategory.Text;
                dataGridView1[7, mp].Value = cmbGodwon.Text;
                dataGridView1[8, mp].Value = txtRollNo.Text;
                dataGridView1[11, mp].Value = txtBox.Text;
                dataGridView1[13, mp].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[14, mp].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                dataGridView1[10, mp].Value = "I";
                // Meter quantity, rate and line total are stored as doubles here, whereas Fillgv
                // stores rate and line total as strings; the tax and amount columns take the text
                // boxes' strings.
                dataGridView1[29, mp].Value = double.Parse(txtMeterQty.Text.ToString()); 
                dataGridView1[31, mp].Value = "M";
                dataGridView1[34, mp].Value = double.Parse(txtRate.Text);
                dataGridView1[35,mp].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[36, mp].Value = alstHSNCode.SelText.ToString();
                dataGridView1[37, mp].Value = alstHSNCode.SelId.ToString();
                // Column 40 keeps the discount text as typed and column 41 the bare number: "5%"
                // is stored as "5%" and "5", and any "=" is removed the same way.
                string dk = txtDiscper.Text.ToString();
                dataGridView1[40, mp].Value = dk.ToString();
                dk = dk.Replace("%", string.Empty);
                dk = dk.Replace("=", string.Empty);
                dataGridView1[41, mp].Value = dk.Trim();
                dataGridView1[42, mp].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, mp].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, mp].Value = txtcgstper.Text.ToString();
                dataGridView1[47, mp].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, mp].Value = txtsgstper.Text.ToString();
                dataGridView1[49, mp].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, mp].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, mp].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, mp].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, mp].Value = txtNetAmt.Text.ToString();
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, mp];
                // After the insert, index e is the grid's last row; its meter column and net
                // amount column are copied into txtP and txtTotal.
                txtP.Text = dataGridView1[29, e].Value.ToString();
                txtTotal.Text = dataGridView1[55, e].Value.ToString();
             
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
    }
}
