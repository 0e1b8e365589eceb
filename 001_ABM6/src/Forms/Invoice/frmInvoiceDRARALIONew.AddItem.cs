/*
 * Drives the item-entry side of a sales invoice form. It fills the pick lists (delivery,
 * transport, agent, sales account, item group), builds the item grid, checks and writes one item
 * row at a time, loads a saved invoice into the controls, and resets the form. Add mode and edit
 * mode share two fields: Flag, where "N" inserts a new row and any other value overwrites row
 * IntRow, and IntRow, which Clear_GridTextBoxes resets to -1 after each add. Choosing a customer
 * pulls that account's agent, transport, city, credit days and discount into the form and warns
 * when a debit balance is over the credit limit. Each method catches any exception, builds
 * LogMessage from the form name, method name, message and source, then shows it and writes it to
 * the exception log.
 */
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using IxveRix;
using ABM6_Reports;
using ABM6_Reports.DataLayer;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIONew : Form
    {
        #region Controls

        /// <summary>
        /// Runs when the customer list selection changes. It does nothing unless the selected id is
        /// positive. Otherwise it reads the full account and copies its details into the header
        /// fields. Text fields are only overwritten when the account value is non-null, so an
        /// earlier value stays when the account has none.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string customerName = alstcustomerNew.SelText;
                long Custid = alstcustomerNew.SelId;

                if (Custid > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);

                    // The account read here replaces the empty Account built above. ObjLedgerDL is
                    // created but not used in this method.
                    objAccount = Program.ObjAccountDL.ReadAccountNew(Custid);

                    if (objAccount.AccDetails.AgentName1 != null)
                        alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    // The agent id is set even when the agent name is null. It is parsed through
                    // its string form, so a value that does not fit an int throws and goes to the
                    // catch block.
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());

                    if (objAccount.AccDetails.Transport__AD_Transport != null)
                        alstTrasport.SelText = objAccount.AccDetails.Transport__AD_Transport;

                    if (objAccount.AccDetails.Transport__AD_Transport != null)
                        txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();

                    if (objAccount.AccDetails.City__AD_City != null)
                        txtCity.Text = objAccount.AccDetails.City__AD_City;

                    // Credit days are copied as a number, so an account with zero days shows "0"
                    // rather than leaving the box blank.
                    txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();

                    double CustDiscount = objAccount.AccDetails.Discount__AD_Discount;
                    DateTime InvDate = dtpDate.Value;

                    double Closing = objAccount.Closing__AM_Closing;
                    // The closing box shows the amount followed by its sign. Only a debit balance
                    // is compared with the limit; a credit balance owes nothing.
                    txtCustClosing.Text = objAccount.Closing__AM_Closing + " " + objAccount.ClosingSign__AM_ClosingSign;

                    double creditlimit = objAccount.AccDetails.Limit__AD_CreditLimit;
                    // A limit of zero or less turns the check off. For example, a limit of 50000
                    // with a closing of 62000 and sign "Dr" shows the message, while the same
                    // figures with "Cr" show nothing.
                    if (creditlimit > 0)
                    {
                        if (Closing > creditlimit && !objAccount.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string strMsg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + creditlimit + " " + Environment.NewLine + "Outstanding Amount : " + Closing + " ";
                            MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // The discount is copied only when the company setting is exactly "T". A
                    // missing key reads as "F".
                    string strCustDiscount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    if (strCustDiscount == "T")
                    {
                        // Column 34 is the same column that SetAddItemNew fills with the rate. The
                        // discount is written to that one row only while its cell is visible.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = CustDiscount;

                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the delivery list from keyword list 2. Each keyword becomes one entry that
        /// carries its value as the text and its id.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    Items.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }
                // The whole list is replaced each time it is shown, so entries are rebuilt from
                // the current keywords rather than added to.
                alstDelivery.Items = Items;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists every account in the sales group and selects the one that matches the company's
        /// sales account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string strValue = "";
                // The INI value read here is overwritten on the next line. The id actually used
                // comes from the global sales account setting.
                strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                strValue = Program.oGlobal.SalesAcc.ToString();

                // This conversion throws on text that is not a number, and the combo is then left
                // cleared.
                long salesId = Convert.ToInt64(strValue.ToString());
                // j starts at 0, so when no account matches the sales id, the first account in the
                // list is selected.
                int j = 0;
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                // An empty group leaves the combo with no items and its Text unchanged.
                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        if (salesId == lstAccount[i].Id__AM_AccId)
                        {
                            j = i;
                        }
                        // Each entry carries the account name, the id, the first contact person
                        // and a zero value.
                        cmbSales.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, lstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0d));
                    }
                    cmbSales.Text = cmbSales.Items[j].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only configures the agent lookup. It sets a popup position offset from gbWork, a fixed
        /// size, the company connection, the agent group number and the settings section the list
        /// reads. No items are loaded here.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works the same way as the delivery list but reads keyword list 1, replacing the
        /// transport entries on each call.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    Items.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }
                alstTrasport.Items = Items;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists item groups behind a leading "--ALL--" entry with id 0, so the group at list
        /// position i sits at combo index i + 1.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstitemGrp = new List<ItemGroup>();
                lstitemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();

                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstitemGrp.Count > 0)
                {
                    for (int i = 0; i < lstitemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstitemGrp[i].Name__IM_ItemName.ToString(), lstitemGrp[i].Id__IM_ItemId));
                        // When a group matches the global item group, the combo text is set to
                        // that entry. For example, a match at list index 2 selects combo index 3.
                        if (lstitemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }

                    // A global item group of 0 selects "--ALL--". A non-zero id with no match
                    // leaves the text as it was. If no groups are returned at all, nothing is
                    // selected, not even "--ALL--".
                    if (Program.oGlobal.ItemGroup == 0)
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    else
                    { }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the item grid from scratch using the "SalesInvoiceNew" layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is held false while rows and columns are cleared and the layout
                // is applied, and is set true once the rebuild is done.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Users cannot add rows themselves. Rows are only inserted by SetAddItemNew.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;

                // Row 0 is hidden after the layout is applied. This is why item rows are counted
                // from index 1 below. If the layout leaves no rows, this line throws and the error
                // is logged.
                dataGridView1.Rows[0].Visible = false;
                Int32 NoOfRows = dataGridView1.Rows.Count;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the entry fields, then either inserts a new item row or overwrites the row being
        /// edited. It fills that row's cells, computes the amount, and clears the entry fields for
        /// the next item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                // Blank boxes become "0" so the number conversions below don't fail on empty text.
                // Text that is not a number still throws and is logged.
                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtRate.Text.ToString() == "") { txtRate.Text = "0"; }
                if (txtCut.Text.ToString() == "") { txtCut.Text = "0"; }

                // The unit check is not case-sensitive. In MTRS mode the metres box (txtCut) is
                // checked, otherwise the pieces box is. A zero or negative value is only allowed
                // if the user answers Yes.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        DialogResult dr1;
                        dr1 = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr1 == DialogResult.No)
                        {
                            txtCut.Focus();
                            return;
                        }
                        else
                        { }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dr1;
                        dr1 = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr1 == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                        else
                        { }
                    }
                }

                // The rate gets the same zero-or-negative prompt whatever the unit. Answering No
                // returns with focus on the rate box.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr1;
                    dr1 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr1 == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                    else
                    { }
                }

                int index = 1;
                string strItemExistFlag = "";

                int NoOfRows;
                NoOfRows = dataGridView1.Rows.Count;

                // The duplicate scan looks only at rows marked "I" in column 10. It skips IntRow
                // so that an item being edited doesn't match itself. Item ids in column 4 are
                // compared as text.
                for (int j = 0; j < NoOfRows - 34; ++j)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strItemExistFlag = "T";
                        }
                    }
                }

                // Duplicates need confirmation. Answering No leaves the grid untouched and puts
                // focus back on the item.
                if (strItemExistFlag.ToString() == "T")
                {
                    DialogResult dr1;
                    dr1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr1 == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                    else
                    { }
                }

                // In add mode the insert position counts item rows from 1, which accounts for the
                // hidden row 0. For example, with three item rows index becomes 4 and the new row
                // goes straight after them. In edit mode the row at IntRow is overwritten in
                // place.
                if (Flag == "N")
                {
                    for (int j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            index = index + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(index, 1);
                }
                else
                {
                    index = IntRow;
                }

                // Column 0 receives the row index, so a row's serial number follows its grid
                // position.
                dataGridView1[0, index].Value = index;
                dataGridView1[1, index].Value = 0;
                dataGridView1[2, index].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, index].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, index].Value = alstItem.SelId;
                dataGridView1[5, index].Value = alstItem.SelText;
                dataGridView1[7, index].Value = txtDesign.Text;
                dataGridView1[21, index].Value = txtItemRemarks.Text;
                dataGridView1[23, index].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, index].Value = "I";
                // The metres text is stored in both column 26 and column 29, and the pieces value
                // as a number in both 28 and 33.
                dataGridView1[26, index].Value = txtCut.Text.ToString();
                dataGridView1[28, index].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, index].Value = txtCut.Text.ToString();

                // This comparison uses the exact text "PCS". Any other text is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                    dataGridView1[31, index].Value = "P";
                else
                    dataGridView1[31, index].Value = "M";

                dataGridView1[33, index].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, index].Value = double.Parse(txtRate.Text);

                // The quantity follows the same unit rule as the validation above: metres for
                // MTRS, pieces otherwise.
                double Qty = Convert.ToDouble(cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS" ? txtCut.Text : txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);

                // The amount is pieces times rate, or metres times rate when the unit is MTRS.
                // For example, 10 pcs at 45.5 gives 455.
                double Amt = Qty * Rate;

                dataGridView1[35, index].Value = Amt;
                dataGridView1[21, index].Value = txtItemRemarks.Text;
                // Selection moves to the first cell of the row just written.
                dataGridView1.CurrentCell = dataGridView1[0, index];

                // These two boxes are filled from the grid's last row, not from the row just
                // written.
                txtP.Text = dataGridView1[28, (dataGridView1.Rows.Count - 1)].Value.ToString();
                txtTotal.Text = dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value.ToString();

                // After a save, whether it was an add or an edit, the form goes back to add mode.
                // The ampersand gives the button its Alt+A shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally { }
        }

        /// <summary>
        /// Adds or updates the item, then sets focus according to the AddItemFocus setting, which
        /// defaults to "Group". "Item" focuses the item lookup. "Barcode" leaves focus where it
        /// already is. Any other value focuses the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string strFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (strFocus == "Item")
                { alstItem.Focus(); }
                else if (strFocus == "Barcode")
                { }
                else
                { cmbGroup.Focus(); }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the entry fields after an item is saved. IntRow = -1 means no row is being
        /// edited, so the next duplicate scan skips no row.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                txtCut.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #region ControlsSetting

        /// <summary>
        /// Loads invoice Id (read with type "I") into the header controls. It then fills the grid
        /// and the charges, and shows the stored bill amount.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when the invoice has a non-empty challan id
                // list. Otherwise it keeps its current value.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }
                // The sales account is matched by its item value. If no entry matches, the combo
                // keeps its current text. If several match, the last one wins.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem ObjTextValue = new AmisysItem();
                    ObjTextValue = (AmisysItem)cmbSales.Items[i];
                    if (ObjTextValue.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = ObjTextValue.Text;
                    }
                }
                // Only 'Q' shows "Qty". Any other commission flag shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }


                // Only the exact text "Cash" maps to "Cash Sale". Everything else, including a
                // blank, shows "Credit Sale".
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

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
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

                // The grid is filled after the header fields are set, and the charges and totals
                // are worked out after that.
                Fillgv(Id, ObjInvoice);

                FillSetChargesAndTotal();

                // blnGridChanged is set true only after the grid and charges are loaded.
                blnGridChanged = true;

                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // The stored bill amount is written after FillSetChargesAndTotal, so the box shows
                // the saved figure.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // A received amount above zero shows the received field and also locks the
                // customer lookup.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole form for a new invoice. A general clear runs first, then each lookup is
        /// cleared and the two combos are rebuilt.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = ""; txtBaleNo.Text = "";
                txtBaleNo.Text = ""; txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = ""; txtNoOfBales.Text = "";
                cmbCashCredit.Items.Clear();
                // "Credit Sale" is added first and selected, so new invoices default to credit.
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The DefaultUnit setting picks PCS when it is "P", which is also the value when
                // the key is missing. Any other value selects MTRS.
                string strDefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (strDefaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                // The number of bales starts at 1 rather than blank.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        

        #endregion

        #endregion
    }
}
