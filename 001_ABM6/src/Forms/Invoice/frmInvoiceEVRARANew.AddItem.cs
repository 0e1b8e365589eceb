/*
 * Fills and edits the item grid and header fields of an invoice form. It loads header values and
 * item rows from challan records, fills the rate list, sales and item group combos, copies a
 * chosen customer's account defaults with a credit-limit warning, and adds or replaces single item
 * rows from the entry boxes. The methods share dataGridView1, whose layout comes from
 * Weldano.AmiGridView.SetGridViewInvoice in AddColumns: row 0 is hidden, item rows follow from
 * index 1 with "I" in column 10, and a block of trailing rows is reached by offsets from the row
 * count. AddColumns clears the grid, so it has to run before rows are filled, and
 * fill_comboRateList has to run before a customer is picked so that customer's rate list can be
 * matched. The IntRow and Flag fields carry edit state between SetAddItemNew and
 * Clear_GridTextBoxes, and each method catches, shows and logs its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARANew : Form
    {
        /// <summary>
        /// Copies the challan records for Id into the header fields, then loads the item rows into
        /// the grid and recalculates it. The grid must already be built by AddColumns, since rows
        /// are inserted from index 1 after the hidden row 0.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> LstObjChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan usc_PackerPacking_Challan = new ABM6_Challan.Defination.Challan();
                // When the INI value is "T" the customer and challan number can't be changed by
                // hand; any other value, such as "F", leaves them editable.
                string customerFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (customerFlag == "T")
                {
                    this.alstcustomerNew.Enabled = false;
                    this.txtChallanNo.Enabled = false;
                }
                else
                {
                    this.alstcustomerNew.Enabled = true;
                    this.txtChallanNo.Enabled = true;
                }
                LstObjChallan = this.ObjChallanDL.Read_ChallanForInvoice(Id);
                // The first record supplies every header field; if Read_ChallanForInvoice returns
                // an empty list this indexing throws and the catch below reports it, leaving the
                // form unfilled.
                usc_PackerPacking_Challan = LstObjChallan[0];
                string invoiceNumbers = "";
                string baleNumbers = "";
                // Joins the numbers of all records with commas, and the trailing comma is cut
                // afterwards; for records with invoice numbers 101 and 102 the text becomes
                // "101,102".
                for (int i = 0; i < LstObjChallan.Count; i++)
                {
                    invoiceNumbers = invoiceNumbers + LstObjChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    baleNumbers = baleNumbers + LstObjChallan[i].BaleNo__IM_BaleNo + ",";
                }
                if (invoiceNumbers.Length > 0)
                {
                    invoiceNumbers = invoiceNumbers.Substring(0, invoiceNumbers.Length - 1);
                }
                if (baleNumbers.Length > 0)
                {
                    baleNumbers = baleNumbers.Substring(0, baleNumbers.Length - 1);
                }
                this.txtChallanNo.Text = invoiceNumbers.ToString();
                this.txtBaleNo.Text = baleNumbers.ToString();
                // int.Parse throws on a blank or non-numeric id, which stops the fill at this
                // field and sends control to the catch.
                this.alstcustomerNew.SelId = int.Parse(usc_PackerPacking_Challan.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText = usc_PackerPacking_Challan.CustName.ToString();
                this.txtLrNo.Text = usc_PackerPacking_Challan.LRNo__IM_LRNo.ToString();
                this.txtOrderNo.Text = usc_PackerPacking_Challan.OrderNo__IM_OrderNo.ToString();
                // The bale count shown comes from the SelectedChallanNo field, not from the number
                // of records read here.
                this.txtNoOfBales.Text = this.SelectedChallanNo.ToString();
                this.dtpDate.Value = usc_PackerPacking_Challan.Date__IM_Date;
                this.dtpChallanDate.Value = usc_PackerPacking_Challan.Date__IM_Date;
                this.dtpLrDate.Value = usc_PackerPacking_Challan.LRDate__IM_LRDate;
                this.alstAgent.SelId = int.Parse(usc_PackerPacking_Challan.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = usc_PackerPacking_Challan.AgentName.ToString();
                this.alstHaste.SelId = usc_PackerPacking_Challan.HasteId__IM_HasteId;
                this.alstHaste.SelText = usc_PackerPacking_Challan.HasteName;
                this.txtDeliveryAt.Text = usc_PackerPacking_Challan.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = usc_PackerPacking_Challan.Remarks1__IM_Remarks1;
                this.txtTransport.Text = usc_PackerPacking_Challan.TransportName__IM_Transport.ToString();
                ABM6_Item.ItemGroup itemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item item = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> lstTransactions = new List<ABM6_Challan.ChallanTransaction>();
                // Transaction rows are read with the strChallanId field, not with the Id argument,
                // so that field must hold the challan before this call.
                lstTransactions = this.ObjChallanDL.Read_Transaction_Data_ForInvoice(this.strChallanId);
                for (int j = 0; j < lstTransactions.Count; j++)
                {
                    // Each transaction gets a new row at j + 1, after the hidden row 0, and its
                    // serial number in column 0 starts at 1.
                    this.dataGridView1.Rows.Insert(j + 1, 1);
                    this.dataGridView1[0, j + 1].Value = j + 1;
                    int itemId = Convert.ToInt32(lstTransactions[j].ItemId__IT_ItemId.ToString());
                    item = Program.ObjItemDL.ReadItem(itemId);
                    int groupNo = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
                    // Column 1 takes the customer id set above; column 10 gets "I", the marker the
                    // add and duplicate checks use to tell item rows from the rest.
                    this.dataGridView1[1, j + 1].Value = this.alstcustomerNew.SelId;
                    this.dataGridView1[2, j + 1].Value = groupNo;
                    this.dataGridView1[3, j + 1].Value = item.GroupName;
                    this.dataGridView1[4, j + 1].Value = lstTransactions[j].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, j + 1].Value = lstTransactions[j].ItemName.ToString();
                    this.dataGridView1[10, j + 1].Value = "I";
                    this.dataGridView1[6, j + 1].Value = lstTransactions[j].Desc1__IT_Desc1;
                    this.dataGridView1[7, j + 1].Value = lstTransactions[j].Desc2__IT_Desc2;
                    this.dataGridView1[8, j + 1].Value = lstTransactions[j].Desc3__IT_Desc3;
                    // Column 31 holds the rate type, the same cell that SetAddItemNew fills with
                    // "P" or "M".
                    this.dataGridView1[0x1f, j + 1].Value = lstTransactions[j].RateType__IT_RateType.ToString();
                    this.dataGridView1[0x15, j + 1].Value = lstTransactions[j].Desc3__IT_Desc3.ToString();
                    this.dataGridView1[0x17, j + 1].Value = lstTransactions[j].Desc4__IT_Desc4;
                    this.dataGridView1[0x16, j + 1].Value = lstTransactions[j].Remark2__IT_Remark2.ToString();
                    // Columns 28 and 33 get the piece count; column 33 is written again below as
                    // text, and that text is what stays in the cell.
                    this.dataGridView1[0x21, j + 1].Value = Convert.ToDouble(lstTransactions[j].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[0x1c, j + 1].Value = Convert.ToDouble(lstTransactions[j].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[0x1d, j + 1].Value = Convert.ToDouble(lstTransactions[j].Cut__IT_Cut.ToString());
                    this.dataGridView1[0x20, j + 1].Value = lstTransactions[j].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[0x21, j + 1].Value = lstTransactions[j].Pcs__IT_Pcs.ToString();
                    this.dataGridView1[0x22, j + 1].Value = lstTransactions[j].Rate__IT_Rate.ToString();
                    this.dataGridView1[0x23, j + 1].Value = lstTransactions[j].SubTotal__IT_SubTotal.ToString();
                }
                // The totals are read only after this grid calculation has run, from the last row:
                // column 28 for pieces and column 35 for amount.
                Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                int rowIndex = this.dataGridView1.Rows.Count;
                this.txtP.Text = this.dataGridView1[0x1c, rowIndex - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[0x23, rowIndex - 1].Value.ToString();
                // Writes the literal into column 34 of the row 29 places before the end; it comes
                // after the calculation call, so that call's results don't include it.
                this.dataGridView1[0x22, this.dataGridView1.Rows.Count - 0x1d].Value = "200";
            }
            catch (Exception exception)
            {
                // Builds one line from the form name, the running method's name found by
                // reflection, and the exception's message and source, then shows and logs it. The
                // exception is not rethrown, so the caller carries on as if the call had
                // succeeded; every method here ends this way.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Refills the rate list combo with a "------" entry of value 0 first, then one entry per
        /// account of the Program.oGlobal.RateListAcc group. alstcustomerNew_SelIndexChanged later
        /// picks among these entries by value, so the value-0 entry is what a customer with no rate
        /// list lands on.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                this.cmbratelist.Items.Clear();
                List<ABM6_Account.Account> LstObjAccount = new List<ABM6_Account.Account>();
                LstObjAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                this.cmbratelist.Items.Add(new Weldano.AmisysItem("------", 0));
                if (LstObjAccount.Count > 0)
                {
                    for (int i = 0; i < LstObjAccount.Count; i++)
                    {
                        this.cmbratelist.Items.Add(new Weldano.AmisysItem(LstObjAccount[i].Name__AM_AccName.ToString(), LstObjAccount[i].Id__AM_AccId));
                    }
                }
                // Selecting by text makes the placeholder the choice, even when the account list
                // is empty.
                this.cmbratelist.Text = this.cmbratelist.Items[0].ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Logs the start, themes the form and puts focus on the customer list; the start goes
        /// through WriteFormLog and the end through WriteLog.
        /// </summary>
        private void frmInvoiceEVRARANew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Places the customer list by offsets of 125 and 90 from gbWork's location and limits it
        /// to the customer account group.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                this.alstcustomerNew.X_Axis = this.gbWork.Location.X + 0x7d;
                this.alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                this.alstcustomerNew.objCmp = Program.MyCmp2;
                this.alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads the chosen customer's account row and copies its defaults into the form: credit
        /// days, agent, transport, delivery place, commission, rate list and discount. It also
        /// shows the closing balance and warns when a debit balance is above a nonzero credit
        /// limit. Nothing is loaded when the id is zero or less or no row comes back.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string selText = this.alstcustomerNew.SelText;
                long selId = this.alstcustomerNew.SelId;
                string closingSign = "";
                double discount = 0.0;
                double closing = 0.0;
                double creditLimit = 0.0;
                if (selId > 0L)
                {
                    DataTable table = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(this.alstcustomerNew.SelId, ref table);
                    if (table.Rows.Count > 0)
                    {
                        // Credit days are copied here even when blank, and again below only when
                        // not blank, so a blank value still empties the box.
                        this.txtpymtdays.Text = table.Rows[0]["AD_CreditDays"].ToString();
                        // A DBNull cell is not null, but its ToString() is empty, so the
                        // empty-text test is what skips missing values; the agent is replaced only
                        // when an id is present.
                        if ((table.Rows[0]["AD_AgentId1"] != null) && (table.Rows[0]["AD_AgentId1"].ToString() != ""))
                        {
                            this.alstAgent.SelId = int.Parse(table.Rows[0]["AD_AgentId1"].ToString());
                            this.alstAgent.SelText = table.Rows[0]["SubAgent"].ToString();
                        }
                        this.txtTransport.Text = table.Rows[0]["AD_Transport"].ToString();
                        this.txtDeliveryAt.Text = table.Rows[0]["AD_DeliveryAt"].ToString();
                        if ((table.Rows[0]["AD_Comm"] != null) && (table.Rows[0]["AD_Comm"].ToString() != ""))
                        {
                            this.txtAgentComPer.Text = table.Rows[0]["AD_Comm"].ToString();
                        }
                        if ((table.Rows[0]["AD_CreditDays"] != null) && (table.Rows[0]["AD_CreditDays"].ToString() != ""))
                        {
                            this.txtpymtdays.Text = table.Rows[0]["AD_CreditDays"].ToString();
                        }
                        if ((table.Rows[0]["AD_Discount"] != null) && (table.Rows[0]["AD_Discount"].ToString() != ""))
                        {
                            discount = Convert.ToDouble(table.Rows[0]["AD_Discount"].ToString());
                        }
                        if ((table.Rows[0]["AB_Closing"] != null) && (table.Rows[0]["AB_Closing"].ToString() != ""))
                        {
                            closing = Convert.ToDouble(table.Rows[0]["AB_Closing"].ToString());
                        }
                        if ((table.Rows[0]["AB_ClosingSign"] != null) && (table.Rows[0]["AB_ClosingSign"].ToString() != ""))
                        {
                            closingSign = table.Rows[0]["AB_ClosingSign"].ToString();
                        }
                        if ((table.Rows[0]["AD_CreditLimit"] != null) && (table.Rows[0]["AD_CreditLimit"].ToString() != ""))
                        {
                            creditLimit = Convert.ToDouble(table.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        // A credit limit of zero, or a blank one, turns the check off. Only a debit
                        // closing is compared with the limit; a credit balance owes nothing.
                        if (creditLimit > 0.0)
                        {
                            // For example, a limit of 50000 with a closing of 62000 warns when the
                            // trimmed sign starts with anything but c or C, and never when it
                            // does; a closing equal to the limit never warns.
                            if (closing > creditLimit && !closingSign.Trim().ToUpper().StartsWith("C"))
                            {
                                string msg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + creditLimit + " " + Environment.NewLine + "Outstanding Amount : " + closing + " ";
                                MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        // The discount, 0 when blank, goes into column 34 of the row 20 places
                        // before the end, one of the rows after the items.
                        this.dataGridView1[0x22, this.dataGridView1.Rows.Count - 20].Value = discount;
                        int rateListId = 0;
                        if ((table.Rows[0]["AD_RatelistId"] != null) && (table.Rows[0]["AD_RatelistId"].ToString() != ""))
                        {
                            rateListId = int.Parse(table.Rows[0]["AD_RatelistId"].ToString());
                        }
                        // Picks the rate list entry whose value equals the account's rate list id.
                        // With no break the last match wins, and a blank id of 0 selects the
                        // "------" entry. The cast expects only Weldano.AmisysItem entries, which
                        // is what fill_comboRateList adds.
                        for (int i = 0; i < this.cmbratelist.Items.Count; i++)
                        {
                            Weldano.AmisysItem item = new Weldano.AmisysItem();
                            item = (Weldano.AmisysItem) this.cmbratelist.Items[i];
                            if (item.Value == rateListId)
                            {
                                this.cmbratelist.Text = item.Text;
                            }
                        }
                    }
                }
                // Runs for every selection; with no account row, closing stays 0 and the sign
                // stays empty, giving "0 ".
                this.txtClosingBal.Text = closing.ToString() + " " + closingSign;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Refills the sales account combo with the accounts of the Program.oGlobal.GrpSales group
        /// and selects the one whose id equals the default sales account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                int i;
                this.cmbSales.Items.Clear();
                string salesAcc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                salesAcc = Program.oGlobal.SalesAcc.ToString();
                // Convert.ToInt64 throws if the default sales account text is not a whole number,
                // and the combo is then left empty.
                long salesAccId = Convert.ToInt64(salesAcc.ToString());
                int index = 0;
                List<ABM6_Account.Account> LstAccount = new List<ABM6_Account.Account>();
                LstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (LstAccount.Count > 0)
                {
                    i = 0;
                    while (i < LstAccount.Count)
                    {
                        // index stays 0 when no account matches, so the first account is selected;
                        // if several match, the last one is.
                        if (salesAccId == LstAccount[i].Id__AM_AccId)
                        {
                            index = i;
                        }
                        this.cmbSales.Items.Add(new Weldano.AmisysItem(LstAccount[i].Name__AM_AccName.ToString(), LstAccount[i].Id__AM_AccId, LstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.0));
                        i++;
                    }
                    // Only runs when accounts were found; with none the combo stays empty and its
                    // text is not set.
                    this.cmbSales.Text = this.cmbSales.Items[index].ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets the agent list's place as offsets of 580 and 130 from gbWork, a size of 420 by 350,
        /// the agent account group and an INI section name.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                this.alstAgent.X_Axis = this.gbWork.Location.X + 580;
                this.alstAgent.Y_Axis = this.gbWork.Location.Y + 130;
                this.alstAgent.W_Width = 420;
                this.alstAgent.H_Height = 350;
                this.alstAgent.objCmp = Program.MyCmp2;
                this.alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                this.alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Refills the item group combo with "--ALL--" of value 0 first and one entry per group,
        /// then selects the entry for Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> LstItemGroup = new List<ABM6_Item.ItemGroup>();
                LstItemGroup = Program.ObjItemDL.ComboItemGroup();
                this.cmbGroup.Items.Clear();
                this.cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (LstItemGroup.Count > 0)
                {
                    for (int i = 0; i < LstItemGroup.Count; i++)
                    {
                        this.cmbGroup.Items.Add(new Weldano.AmisysItem(LstItemGroup[i].Name__IM_ItemName.ToString(), LstItemGroup[i].Id__IM_ItemId));
                        if (LstItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Group i sits at combo index i + 1 because of the "--ALL--" entry;
                            // for example, the group at list index 2 is selected as combo entry 3.
                            this.cmbGroup.Text = this.cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A setting of 0 selects "--ALL--"; a nonzero setting with no matching group
                    // leaves the text unchanged. With an empty group list nothing is selected,
                    // even for 0.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        this.cmbGroup.Text = this.cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from nothing: rows and columns are cleared and SetGridViewInvoice lays
        /// out the grid under the "SalesInvoiceNew" name. blnGridChanged is false during the
        /// rebuild and true afterwards.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref this.dataGridView1);
                this.blnGridChanged = true;
                // Row 0 must exist after the layout call; because it is hidden, item rows
                // elsewhere are counted and inserted from index 1.
                this.dataGridView1.Rows[0].Visible = false;
                int count = this.dataGridView1.Rows.Count;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Checks the entry boxes, then either inserts a new item row after the existing ones (Flag
        /// "N") or overwrites row IntRow, fills its cells and clears the boxes. Each question
        /// answered No puts focus on the matching box and returns with the grid unchanged.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (this.alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstItem.Focus();
                }
                else
                {
                    int rowIndex;
                    int rowCount;
                    int i;
                    DialogResult result;
                    string duplicateFlag;
                    // Blank pieces, rate and cut become "0" so the number conversions below don't
                    // fail on empty text; other text that is not a number still throws.
                    if (this.txtPcs.Text.ToString() == "")
                    {
                        this.txtPcs.Text = "0";
                    }
                    if (this.txtRate.Text.ToString() == "")
                    {
                        this.txtRate.Text = "0";
                    }
                    if (this.txtCut.Text.ToString() == "")
                    {
                        this.txtCut.Text = "0";
                    }
                    // In metres mode the cut is checked for zero or less; in any other mode the
                    // pieces are checked instead. The rate is checked in both.
                    if (this.cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                    {
                        if (Convert.ToDouble(this.txtCut.Text.ToString()) <= 0.0)
                        {
                            result = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.No)
                            {
                                this.txtCut.Focus();
                                return;
                            }
                        }
                    }
                    else if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                    {
                        result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            this.txtPcs.Focus();
                            return;
                        }
                    }
                    if (Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0)
                    {
                        result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            this.txtRate.Focus();
                            return;
                        }
                    }
                    rowIndex = 1;
                    duplicateFlag = "";
                    rowCount = this.dataGridView1.Rows.Count;
                    i = 0;
                    // Looks for another item row with the same item id, skipping the last 34 rows
                    // and the row being edited (IntRow) so an edited item doesn't match itself;
                    // IntRow of -1 skips no item row.
                    while (i < (rowCount - 0x22))
                    {
                        if ((this.dataGridView1[10, i].Value.ToString() == "I") && (i != this.IntRow))
                        {
                            if (this.dataGridView1[4, i].Value.ToString() == this.alstItem.SelId.ToString())
                            {
                                duplicateFlag = "T";
                            }
                        }
                        i++;
                    }
                    if (duplicateFlag.ToString() == "T")
                    {
                        result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            this.alstItem.Focus();
                            return;
                        }
                    }
                    // rowIndex starts at 1 and goes up by one per item row, giving the index just
                    // past the items; with item rows at 1, 2 and 3 the new row goes in at 4,
                    // pushing the later rows down.
                    if (this.Flag == "N")
                    {
                        for (i = 0; i <= (this.dataGridView1.Rows.Count - 1); i++)
                        {
                            if (this.dataGridView1[10, i].Value.ToString() == "I")
                            {
                                rowIndex++;
                            }
                        }
                        this.dataGridView1.Rows.Insert(rowIndex, 1);
                    }
                    else
                    {
                        rowIndex = this.IntRow;
                    }
                    // Column 1 is set to 0 here, while the challan fill puts the customer id
                    // there.
                    this.dataGridView1[0, rowIndex].Value = rowIndex;
                    this.dataGridView1[1, rowIndex].Value = 0;
                    this.dataGridView1[2, rowIndex].Value = this.alstItem.SelGroupId.ToString();
                    this.dataGridView1[3, rowIndex].Value = this.alstItem.SelGroup.ToString();
                    this.dataGridView1[4, rowIndex].Value = this.alstItem.SelId;
                    this.dataGridView1[5, rowIndex].Value = this.alstItem.SelText;
                    this.dataGridView1[7, rowIndex].Value = this.txtDesign.Text;
                    this.dataGridView1[0x15, rowIndex].Value = this.txtItemRemarks.Text;
                    this.dataGridView1[0x17, rowIndex].Value = this.txtRemarks2.Text;
                    this.dataGridView1[10, rowIndex].Value = "I";
                    this.dataGridView1[0x1a, rowIndex].Value = this.txtCut.Text.ToString();
                    this.dataGridView1[0x1c, rowIndex].Value = double.Parse(this.txtPcs.Text.ToString());
                    this.dataGridView1[0x1d, rowIndex].Value = this.txtCut.Text.ToString();
                    // Only the exact text "PCS" gives "P"; any other text, lower case included,
                    // gives "M", even though the metres test above ignores case.
                    if (this.cmbPCSMtrs.Text == "PCS")
                    {
                        this.dataGridView1[0x1f, rowIndex].Value = "P";
                    }
                    else
                    {
                        this.dataGridView1[0x1f, rowIndex].Value = "M";
                    }
                    this.dataGridView1[0x21, rowIndex].Value = double.Parse(this.txtPcs.Text.ToString());
                    this.dataGridView1[0x22, rowIndex].Value = double.Parse(this.txtRate.Text);
                    // The amount is pieces times rate in both modes, for example 10 × 25.5 = 255.
                    double pcs = Convert.ToDouble(this.txtPcs.Text);
                    double rate = Convert.ToDouble(this.txtRate.Text);
                    double amount = pcs * rate;
                    this.dataGridView1[0x23, rowIndex].Value = amount;
                    this.dataGridView1[0x15, rowIndex].Value = this.txtItemRemarks.Text;
                    this.dataGridView1.CurrentCell = this.dataGridView1[0, rowIndex];
                    // Copies pieces and amount from the last row into txtP and txtTotal; this
                    // method makes no grid calculation call before reading them.
                    this.txtP.Text = this.dataGridView1[0x1c, this.dataGridView1.Rows.Count - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 1].Value.ToString();
                    // Returns to insert mode and the Add caption; Clear_GridTextBoxes then sets
                    // IntRow back to -1.
                    this.Flag = "N";
                    this.btnAdd.Text = "&Add";
                    this.Clear_GridTextBoxes();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Adds the item, then moves focus by the INI "AddItemFocus" value: "Item" goes to the item
        /// list, "Barcode" leaves focus where it is, and anything else, such as "Group", goes to
        /// the group combo. This runs whether or not the add went through, since SetAddItemNew
        /// handles its own errors and returns no result, so focus set by a rejected add is replaced
        /// unless the value is "Barcode".
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetAddItemNew();
                string focusSetting = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (focusSetting == "Item")
                {
                    this.alstItem.Focus();
                }
                else if (focusSetting != "Barcode")
                {
                    this.cmbGroup.Focus();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Ends an add or edit. IntRow -1 means no row is being edited, and the item, pieces, rate,
        /// remarks and design boxes are emptied, while txtCut and cmbPCSMtrs keep their values for
        /// the next entry.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                this.IntRow = -1;
                this.txtPcs.Text = "";
                this.alstItem.Clear();
                this.txtRemarks2.Text = "";
                this.txtRate.Text = "";
                this.txtItemRemarks.Text = "";
                this.cmbGroup.Focus();
                this.txtDesign.Text = "";
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
