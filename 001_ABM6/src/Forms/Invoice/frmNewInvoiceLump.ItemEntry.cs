/*
 * Runs the entry side of a lump sales invoice form: it fills the pick lists and combo boxes,
 * copies a chosen customer's account details into the header fields, adds or edits item rows in
 * dataGridView1, and loads a saved invoice back into the controls or clears them. The grid marks
 * item rows with "I" in column 10, and the add routine uses those marks both to check for
 * duplicates and to find where a new row goes. The Flag and IntRow fields pass edit state into the
 * add routine: "N" means insert a new row, and any other value overwrites row IntRow. Every method
 * catches its own exceptions, then shows them and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Item;
using ABM6_Account;
using ABM6_Reports.DataLayer;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceLump : Form
    {
        private void alstcustomerNew_SelIndexChanged()
        {
            // Nothing happens unless a real customer is selected (SelId above 0), so clearing the
            // list leaves the header fields as they were.
            try
            {
                string Text = alstcustomerNew.SelText;
                long SelId = alstcustomerNew.SelId;

                if (SelId > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
                    // The account is read again each time the selection changes, so the agent,
                    // transport, city, payment days, closing balance and discount shown always
                    // come from the current record.
                    objAccount = Program.ObjAccountDL.ReadAccountNew(SelId);
                    // Each text field is overwritten only when the account has a value for it, so
                    // a null field keeps what the form already showed, possibly from the customer
                    // picked before.
                    if (objAccount.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    }
                    // The agent id is copied even when the agent name is null, so the id and the
                    // displayed name can come from different customers.
                    alstAgent.SelId = Int32.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    if (objAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = objAccount.AccDetails.Transport__AD_Transport;
                    }

                    if (objAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    }
                    if (objAccount.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = objAccount.AccDetails.City__AD_City;
                    }
                    txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();

                    double Discount = objAccount.AccDetails.Discount__AD_Discount;//AD_Discount
                    DateTime Date = dtpDate.Value;
                    double Closing = objAccount.Closing__AM_Closing;
                    // The closing amount is shown with its sign so the user can tell a debit
                    // balance from a credit one.
                    txtCustClosing.Text = Closing.ToString() + " " + objAccount.ClosingSign__AM_ClosingSign.ToString();
                    double Limit = objAccount.AccDetails.Limit__AD_CreditLimit;
                    string str;
                    // A limit of 0 or less means no credit limit, so no warning is shown. Only a
                    // debit closing balance is compared; a credit balance owes nothing.
                    if (Limit > 0)
                    {
                        if (Closing > Limit && !objAccount.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            str = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + Limit + " " + System.Environment.NewLine + "Outstanding Amount : " + Closing + " ";
                            System.Windows.Forms.MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    // The customer discount goes into the grid only when the company INI flag is
                    // "T". A missing key reads as "T", so the discount is applied by default.
                    string Cust_Discount_Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "T");
                    if (Cust_Discount_Flag == "T")
                    {
                        // The discount is written only if that column 34 cell is visible, so a
                        // grid layout that hides the column receives no discount.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Discount;
                        }
                    }


                }
            }
            catch (Exception _err)
            {
                // Errors stay inside the method. The message names the form and the method, is
                // shown to the user and is written to the exception log, and the caller carries on
                // as if the call had returned.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstDelivery_ShowList()
        {
            try
            {
                // Builds the delivery pick list from keyword list 2, pairing each keyword's value
                // text with its id. The whole list is replaced on each call.
                List<Keyword> FillList = new List<Keyword>();
                FillList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> objitem = new List<AmisysItem>();
                for (int k = 0; k < FillList.Count; k++)
                {
                    objitem.Add(new AmisysItem(FillList[k].KeyValue__Z_KeyValue, FillList[k].Id__Z_Id));
                }

                alstDelivery.Items = objitem;
            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();

                // The INI value is replaced on the next line by the global sales account, so the
                // global setting decides which account is preselected.
                string Id = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                Id = Program.oGlobal.SalesAcc.ToString();
                // Convert.ToInt64 throws if the global value is not numeric, and the catch block
                // below then handles it with the combo still empty.
                long SalesId = Convert.ToInt64(Id.ToString());
                int index = 0;
                List<ABM6_Account.Account> FillList = new List<ABM6_Account.Account>();

                FillList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (FillList.Count > 0)
                {

                    for (int y = 0; y < FillList.Count; y++)
                    {
                        // Remembers the position of the account that matches the default sales
                        // account. If no account matches, index stays 0 and the first account is
                        // selected; if several match, the last one wins.
                        if (SalesId == FillList[y].Id__AM_AccId)
                        {
                            index = y;
                        }
                        cmbSales.Items.Add(new AmisysItem(FillList[y].Name__AM_AccName.ToString(), FillList[y].Id__AM_AccId,
                              FillList[y].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // This is reached only when the sales group has at least one account, so
                    // Items[index] always exists here. An empty group leaves the combo blank.
                    cmbSales.Text = cmbSales.Items[index].ToString();

                }
            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                // Places the agent popup 650 pixels to the right of the gbWork group box and 10
                // pixels above it, sized 300 by 350, before its list of agent-group accounts is
                // loaded.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void alstTrasport_ShowList()
        {
            try
            {
                // Builds the transport pick list from keyword list 1 in the same way as the
                // delivery list, each item holding the keyword text and its id.
                List<Keyword> objKeyword = new List<Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> objItem = new List<AmisysItem>();
                for (int k = 0; k < objKeyword.Count; k++)
                {
                    objItem.Add(new AmisysItem(objKeyword[k].KeyValue__Z_KeyValue, objKeyword[k].Id__Z_Id));
                }

                alstTrasport.Items = objItem;
            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> FillList = new List<ItemGroup>();
                FillList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" with id 0 is always the first entry, so callers can read id 0 as no
                // group filter.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (FillList.Count > 0)
                {

                    for (int y = 0; y < FillList.Count; y++)
                    {


                        cmbGroup.Items.Add(new AmisysItem(FillList[y].Name__IM_ItemName.ToString(), FillList[y].Id__IM_ItemId));
                    }
                    // The ALL entry is selected only when at least one group exists; with no
                    // groups the combo holds just the ALL entry and its text is not set.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();

                }
            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false while the grid is cleared and rebuilt and is set true
                // again only after the layout is applied. If an exception is thrown first, it
                // stays false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The layout for the "SalesInvoiceNew" section supplies both the columns and the
                // starting rows, which is why row 0 can be hidden on the next line. If the layout
                // adds no rows, Rows[0] throws and the catch block reports it.
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref this.dataGridView1);
                blnGridChanged = true;
                dataGridView1.Rows[0].Visible = false;
                int rowCount = dataGridView1.Rows.Count;
            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItemNew()
        {
            try
            {
                // An item must be picked first. An id of 0 stops the add and puts focus back on
                // the item list.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }

                // Only the quantity for the selected unit is checked: metres for MTRS, pieces
                // otherwise. A zero or negative value is allowed only if the user answers Yes.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                // A zero or negative rate also needs the user's confirmation, whatever the unit.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int Index = 1;
                int m;
                string Duplicate = "";
                int RowCount = dataGridView1.Rows.Count;
                // Scans every row except the last 34 for item rows ("I" in column 10) whose item
                // id in column 4 matches the chosen item. The row being edited (IntRow) is
                // skipped, so re-saving an edited row does not count it as a duplicate of itself.
                for (int i = 0; i < RowCount - 34; i++)
                {
                    // Each scanned row must have a value in column 10 and column 4, or ToString on
                    // null throws.
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString()) // Set Param to Check Duplicate Item
                        {
                            Duplicate = "T";
                        }
                    }
                }
                // The duplicate prompt appears only when the INI DuplicateItemFlag is "T", which
                // is also the default. With any other value, duplicates are added without asking.
                string Duplicate_Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DuplicateItemFlag", "T");
                if (Duplicate_Flag == "T")
                {

                    if (Duplicate.ToString() == "T")
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }
                // In add mode, the new row goes one place after the count of item rows, counted
                // from 1. Row 0 is hidden, so with item rows at 1, 2 and 3, Index becomes 4 and
                // the new row is inserted there. This assumes the item rows sit together straight
                // after row 0.
                if (Flag == "N")
                {
                    for (m = 0; m <= (dataGridView1.Rows.Count - 1); m++)
                    {
                        if (dataGridView1[10, m].Value.ToString() == "I")
                        {
                            Index = Index + 1;
                        }

                    }
                    dataGridView1.Rows.Insert(Index, 1);
                }
                else
                {
                    // In edit mode, the row picked earlier (IntRow) is overwritten in place and no
                    // row is inserted.
                    Index = IntRow;
                }
                // Column 0 gets the row's position as its serial number, and column 10 is set to
                // "I" below so later scans treat the row as an item row.
                dataGridView1[0, Index].Value = Index;
                dataGridView1[1, Index].Value = 0;
                dataGridView1[2, Index].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Index].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Index].Value = alstItem.SelId;
                dataGridView1[5, Index].Value = alstItem.SelText;
                dataGridView1[7, Index].Value = txtDesign.Text;//Design
                dataGridView1[21, Index].Value = txtItemRemarks.Text;
                dataGridView1[23, Index].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, Index].Value = "I";
                dataGridView1[11, Index].Value = txtstrmtrs.Text.ToString();


                dataGridView1[26, Index].Value = txtMtrs.Text.ToString();
                // Columns 28 and 33 both hold the piece count and column 34 the rate, each parsed
                // as a double. Column 26 keeps the metres as text.
                dataGridView1[28, Index].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, Index].Value = string.Format("{0:0.00}", txtMtrs.Text);

                // The pieces and metres cells show the txtstrmtrs text as a tooltip.
                dataGridView1.Rows[Index].Cells[28].ToolTipText = dataGridView1[11, Index].Value.ToString();

                dataGridView1.Rows[Index].Cells[29].ToolTipText = dataGridView1[11, Index].Value.ToString();
                // Column 31 records the unit as "P" only for exactly "PCS"; every other combo text
                // is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Index].Value = "P";
                }
                else
                {
                    dataGridView1[31, Index].Value = "M";
                }
                dataGridView1[33, Index].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Index].Value = double.Parse(txtRate.Text);
                double pcs = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                // The amount is pieces times rate, or metres times rate when the unit is MTRS;
                // the metres value is also stored in columns 26 and 29. For example 12
                // pieces at 85.50 gives 1026.
                double qty = cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS" ? Convert.ToDouble(txtMtrs.Text) : pcs;
                double Amt = qty * rate;
                dataGridView1[35, Index].Value = Amt;

                dataGridView1[21, Index].Value = txtItemRemarks.Text;
                // Moving the current cell to column 0 of the new or edited row scrolls it into
                // view.
                dataGridView1.CurrentCell = dataGridView1[0, Index];

                // The pieces and total boxes are read from the grid's last row, not from the row
                // just written, so they show whatever that row holds when the add finishes.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Switching back to add mode and clearing the entry boxes (which also sets IntRow
                // to -1) means the next click inserts a new row unless an edit is started again.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // SetAddItemNew handles its own exceptions, so this handler only sees an exception
                // thrown from inside that method's catch block.
                SetAddItemNew();
            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Clear_GridTextBoxes()
        {
            try
            {

                // IntRow -1 means no grid row is being edited. The duplicate scan then excludes no
                // row, since no row index is -1.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                // Focus returns to the group combo, where entering the next item starts.
                cmbGroup.Focus();
                txtDesign.Text = "";
                txtstrmtrs.Text = "";
                txtMtrs.Text = "";
            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                Weldano.AmisysItem AmisysItem;
                // Reads the invoice with the "I" type code and keeps it in ObjInvoice for the grid
                // and totals steps that follow.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // Int32.Parse on the string form of the id throws for values outside int range.
                // The same holds for the agent id below.
                alstcustomerNew.SelId = Int32.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // EditDirectFlag becomes "T" only when the invoice lists challan ids. It is never
                // reset to another value here, so a value left from an earlier load stays.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }
                // The sales account is found by matching item values, so fill_comboSales must have
                // filled cmbSales beforehand. If no item matches, the combo keeps its current
                // text. Each item must be an AmisysItem or the cast throws.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem = new Weldano.AmisysItem();
                    AmisysItem = (Weldano.AmisysItem)cmbSales.Items[i];
                    if (AmisysItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = AmisysItem.Text;
                    }
                }

                // Only the stored value "Cash" maps to Cash Sale; any other value, including null,
                // shows as Credit Sale.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = Int32.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                CmbYN.Text = ObjInvoice.RcvdChallan__IM_RcvdChallan.ToString();
                // The grid rows are filled from the invoice before charges and totals are worked
                // out, since FillSetChargesAndTotal runs after them.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;

                // The received amount is shown only when it is above zero. Otherwise the label and
                // box keep the visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Set last, so the bill amount stored with the invoice replaces any total computed
                // while the grid and charges were filled.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Clear_Controls()
        {
            try
            {
                // The general theme clear runs first. The lists and combo boxes are then reset one
                // by one, and their item lists are rebuilt so each starts with a known default.
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                // The agent id and text are reset directly instead of calling Clear on the agent
                // list.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                // Credit Sale is added first, so it becomes the default payment type, and "N" is
                // the default for received challan.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                CmbYN.Items.Clear();
                CmbYN.Items.Add("N");
                CmbYN.Items.Add("Y");
                CmbYN.Text = "N";

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The default unit comes from the INI DefaultUnit key. "P", which is also the
                // value when the key is missing, selects PCS, and any other value selects MTRS.
                string UNit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (UNit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                // The number of bales ends as "1", replacing the blank set earlier in this method.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
            }
            catch (Exception _err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _err.Message + " Source : " + _err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
