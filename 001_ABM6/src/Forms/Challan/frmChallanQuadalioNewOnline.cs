/*
 * Handles the item-entry side of an online challan form. Choosing a customer loads the account's
 * agent, transport, city, rate list and discount, warns when the credit limit is exceeded, and
 * checks for overdue bills; this check can block the customer and disable Save. The combo and
 * popup lists (sales account, categories, item groups, godowns, transport, delivery, agent) are
 * filled from data-layer calls. btnAdd_Click calls SetAddItemNew, which checks the entry boxes and
 * writes a row into dataGridView1 using the layout from AddColumns; it then clears the boxes, and
 * Set_Category picks the category shared by all item rows. Rows with "I" in column 10 are item
 * rows, column 17 holds serial numbers from GetMaxNo_srno, and the Flag and IntRow fields decide
 * whether a row is inserted or overwritten.
 */
using System;
using System.Windows.Forms;
using Weldano;
using IxveRix;
using ABM6_Voucher;
using System.Data;
using ABM6_Challan;
using ABM6_Item;
using System.Data.SqlClient;
using ObbeNix;
using ClassLibrary1;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.Challan
{
    public partial class frmChallanQuadalioNewOnline : Form
    {
        #region  Custom Events...

        /// <summary>
        /// Runs when the customer selection changes. It loads the customer's account row and copies
        /// its defaults into the form, then applies the credit-limit and overdue-bill checks. Any
        /// exception, such as int.Parse on a non-numeric id, stops the remaining steps and is
        /// reported by the catch below.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // Hidden here so that the unlock button appears only when the overdue check below
                // blocks this customer.
                btnUnlock.Visible = false;
                // Holds AD_BlackCustFlag. A value of "A" exempts the customer from the overdue
                // block further down, and the value stays empty when no account row is returned.
                string strchk = "";
                Program.oGlobal.SelectedCustomerId = alstCustomer.SelId;
                string s = alstCustomer.SelText;
                long n = alstCustomer.SelId;
                // A selection id of zero or less means no customer is chosen, so nothing is loaded
                // or checked.
                if (alstCustomer.SelId > 0)
                {
                    DataTable objTable = new DataTable();
                    // Fills objTable with the account's details and balance; only the first row is
                    // read below.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable((long)alstCustomer.SelId, ref objTable, "I");
                    if (objTable.Rows.Count > 0)
                    {
                        // An empty agent id leaves the current agent selection unchanged rather
                        // than passing an empty string to int.Parse.
                        if (objTable.Rows[0]["AD_AgentId1"] != null && objTable.Rows[0]["AD_AgentId1"].ToString() != "")
                        {

                            alstAgent.SelId = int.Parse(objTable.Rows[0]["AD_AgentId1"].ToString());

                            alstAgent.SelText = objTable.Rows[0]["SubAgent"].ToString();
                        }
                        strchk = objTable.Rows[0]["AD_BlackCustFlag"].ToString();

                        // As with the agent, the transport id is parsed only when it is not empty.
                        if (objTable.Rows[0]["AD_TransportId"] != null && objTable.Rows[0]["AD_TransportId"].ToString() != "")
                            alstTrasport.SelId = int.Parse(objTable.Rows[0]["AD_TransportId"].ToString());
                        alstTrasport.SelText = objTable.Rows[0]["TransportName"].ToString();
                        txtTransport.Text = objTable.Rows[0]["AD_Transport"].ToString();
                        txtCity.Text = objTable.Rows[0]["AD_City"].ToString();


                        // sales type
                        if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNewOnline", "GetSalesType", "F") == "T")
                        {
                            // Customer type is copied only when GetSalesType under
                            // ChallanItemNewOnline in the company INI is "T"; with the default
                            // "F", cmbCustType keeps its current text.
                            cmbCustType.Text = objTable.Rows[0]["AM_CustType"].ToString();
                        }



                        // Discount and credit limit are reset so that a customer with empty values
                        // does not keep the previous customer's figures. Discount also selects
                        // which day threshold the overdue check uses.
                        Discount = 0;
                        CreaditLimit = 0;
                        if (objTable.Rows[0]["AD_Discount"] != null && objTable.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(objTable.Rows[0]["AD_Discount"].ToString());
                        }

                        if (objTable.Rows[0]["AB_Closing"] != null && objTable.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(objTable.Rows[0]["AB_Closing"].ToString());
                        }
                        if (objTable.Rows[0]["AD_CreditLimit"] != null && objTable.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(objTable.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        // A credit limit of zero means no limit, so no warning is shown. Example:
                        // a limit of 50000 and a closing balance of 62000 show the message, and
                        // entry can still continue because only a message box is shown.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string strMsg = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        txtOrderNo.Text = "";
                        // Stays 0 when the account has no rate list; in that case the loop below
                        // changes cmbratelist only if some entry has value 0.
                        int intRatelistId = 0;
                        if (objTable.Rows[0]["AD_RatelistId"] != null && objTable.Rows[0]["AD_RatelistId"].ToString() != "")
                            intRatelistId = int.Parse(objTable.Rows[0]["AD_RatelistId"].ToString());

                        // Selects the rate list entry whose value equals the account's rate list
                        // id by setting the combo text. If several entries match, the last one
                        // wins.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            Weldano.AmisysItem objItem;
                            objItem = new AmisysItem();
                            objItem = (Weldano.AmisysItem)cmbratelist.Items[i];
                            if (objItem.Value == intRatelistId)
                            {
                                cmbratelist.Text = objItem.Text;
                            }
                        }
                        // The grid is rebuilt for the new customer, so rows entered for the
                        // previous customer are dropped; AddColumns also clears the grid itself
                        // before laying it out.
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();

                        AddColumns();
                    }
                    // Cutoff date for the overdue checks. It is moved back by the day threshold
                    // before being passed to check_Duebills.
                    DateTime DtNow = DateTime.Now;
                    // With CustomerOverDueLock set to "T", an overdue customer is blocked;
                    // otherwise the else branch only shows a warning.
                    if (Program.oGlobal.CustomerOverDueLock == "T")
                    {
                        //To Check Bills Are Overdue or not 
                        if (SaveFlag != "Edit")
                        {

                            // The block applies only when SaveFlag is not "Edit" and
                            // BlockCustomerFlag (default "T") is "T".
                            string strFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "BlockCustomerFlag", "T");
                            if (strFlag == "T")
                            {
                                if (strchk != "A")
                                {
                                    // Days2 is the normal threshold, and customers with a discount
                                    // of 3 or more use Days1 instead. Example: with Days1 = 60 and
                                    // Discount = 5, the cutoff is today minus 60 days.
                                    int flgdt = Program.oGlobal.Days2;
                                    if (Discount >= 3)
                                    {
                                        flgdt = Program.oGlobal.Days1;
                                        DtNow = DtNow.AddDays(-flgdt);
                                    }
                                    else
                                    {
                                        DtNow = DtNow.AddDays(-flgdt);
                                    }
                                    // When overdue bills are found, the account is flagged "T",
                                    // Save is disabled and the unlock button is shown. The user
                                    // can then call unlockAcc straight away through the Yes
                                    // answer.
                                    if (Program.ObjInvoiceDL.check_Duebills((long)alstCustomer.SelId, DtNow))
                                    {
                                        Program.ObjAccountDL.account_statusupdate_forblacklist((long)alstCustomer.SelId, "T");
                                        MessageBox.Show("This customer has overdue bills more than " + flgdt + " days... \n This customer is blocked \n You Can not create a new bill ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        btnSave.Enabled = false;
                                        btnUnlock.Visible = true;
                                        DialogResult result = MessageBox.Show("Do You want to unlock Customer ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (result == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            unlockAcc();
                                        }
                                        return;
                                    }
                                    else
                                    {
                                        // No overdue bills were found, so the flag is set back to
                                        // "F"; a customer flagged on an earlier check becomes
                                        // usable again once the bills are no longer overdue.
                                        Program.ObjAccountDL.account_statusupdate_forblacklist((long)alstCustomer.SelId, "F");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Warning-only mode. The threshold comes from FlagDueDays (default 100),
                        // and a value of zero or less turns the check off. Example: 100 gives a
                        // cutoff 100 days before now. A non-numeric INI value makes Int64.Parse
                        // throw, which is caught below.
                        Int64 flgdt = Int64.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "FlagDueDays", "100"));
                        if (flgdt > 0)
                        {
                            DtNow = DtNow.AddDays(-flgdt);
                            if (Program.ObjInvoiceDL.check_Duebills((long)alstCustomer.SelId, DtNow))
                            {
                                MessageBox.Show("This customer has overdue bills more than " + flgdt + " days", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text joins the form name, method name, message and source. It is shown
                // to the user and written to the exception log, and the other handlers in this
                // file follow the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the delivery popup list from keyword list 2, pairing each keyword's text with its
        /// id.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> list = new List<ABM6_Item.Keyword>();
                list = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    items.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].Id__Z_Id));
                }
                alstDelivery.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbSales with only those accounts of the sales group whose id equals the sales
        /// account id, then selects the first entry.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string StrSAL = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                StrSAL = Program.oGlobal.SalesAcc.ToString();
                // Convert.ToInt64 throws on a non-numeric value, and the catch below reports it.
                long lngSalId = Convert.ToInt64(StrSAL.ToString());
                int intSal = 0;
                List<ABM6_Account.Account> objAccountList = new List<ABM6_Account.Account>();

                objAccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (objAccountList.Count > 0)
                {
                    for (int i = 0; i < objAccountList.Count; i++)
                    {
                        if (lngSalId == objAccountList[i].Id__AM_AccId)
                        {
                            intSal = i;
                            cmbSales.Items.Add(new Weldano.AmisysItem(objAccountList[i].Name__AM_AccName.ToString()
                                                                , objAccountList[i].Id__AM_AccId
                                                                , objAccountList[i].AccDetails.ContactPerson1__AD_CtPerson1
                                                                        , 0));
                        }
                    }
                    // If no account matched, Items is empty and Items[0] throws; the catch then
                    // reports the error and leaves the combo empty.
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds cmbCategory to the category table, showing CM_Name with CM_Id as the value, and
        /// selects the first row. An empty table leaves the combo unbound, and any exception is
        /// caught without being shown or logged.
        /// </summary>
        public void fill_combocategory()
        {
            try
            {
                DataTable objTable = new DataTable();
                Program.ObjItemDL.ReadAll_Category("A", 1, ref objTable);
                if (objTable.Rows.Count > 0)
                {
                    this.cmbCategory.DisplayMember = "CM_Name";
                    this.cmbCategory.ValueMember = "CM_Id";
                    this.cmbCategory.DataSource = objTable;
                    this.cmbCategory.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets up the agent popup before it opens: its position is offset from gbWork, and it gets
        /// the agent group number and Program.MyCmp2 as its company object. It does not fill any
        /// items itself.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 360;
                alstAgent.Y_Axis = gbWork.Location.Y + 120;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.objCmp = Program.MyCmp2;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the transport popup list from keyword list 1 in the same way the delivery list
        /// uses list 2.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> list = new List<ABM6_Item.Keyword>();
                list = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    items.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].Id__Z_Id));
                }
                alstTrasport.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbGroup with an "--ALL--" entry of id 0 followed by the item groups, and selects
        /// the group stored in Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> objItemList = new List<ABM6_Item.ItemGroup>();
                objItemList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (objItemList.Count > 0)
                {
                    for (int i = 0; i < objItemList.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(objItemList[i].Name__IM_ItemName.ToString() , objItemList[i].Id__IM_ItemId));

                        if (objItemList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Group i sits at combo index i + 1 because "--ALL--" takes index 0.
                            // Example: the third group (i = 2) is Items[3].
                            cmbGroup.Text = cmbGroup.Items[i+1].ToString();
                        }
                    }
                    // With ItemGroup 0, "--ALL--" is chosen. A non-zero id that matches no group
                    // leaves the text unchanged, and none of this runs when the group list is
                    // empty.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lays out dataGridView1 from the ChallanItemNewOnline grid definition and reads RD from
        /// it; the customer-change handler calls it after clearing the grid.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                this.dataGridView1.AllowUserToAddRows = false;
                // Kept false while the grid is cleared and laid out, and set true only after
                // SetGridViewInvoice has returned.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                AmiGridView.SetGridViewInvoice("ChallanItemNewOnline", ref dataGridView1);


                blnGridChanged = true;
                // Row 0 is hidden. SetAddItemNew starts counting item positions at 1, so new item
                // rows go below it.
                dataGridView1.Rows[0].Visible = false;

                //getting rd column data
                int rcount = dataGridView1.Rows.Count;
                // RD is the column-3 value of the row 25 places before the row count, as left by
                // SetGridViewInvoice. With fewer than 25 rows the index is negative, and the
                // exception is reported below.
                RD = dataGridView1[3, rcount - 25].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {

                }
                else
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }






        /// <summary>
        /// Checks the entry boxes and writes one item into dataGridView1. When Flag is "N" it adds
        /// a new row; otherwise it overwrites row IntRow. It ends by resetting Flag to "N" and
        /// clearing the boxes.
        /// </summary>
        public void SetAddItemNew()
        {

            {
                try
                {
                    // For Item Empty
                    if (alstItem.SelText == "")
                    {
                        // An empty item stops the add before any grid row is touched.
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    // Empty boxes become "0" so that the numeric conversions below do not throw on
                    // empty text; non-numeric text still throws and is reported by the catch.
                    if (txtPcs.Text.ToString() == "")
                    {
                        txtPcs.Text = "0";
                    }
                    if (txtRate.Text.ToString() == "")
                    {
                        txtRate.Text = "0";
                    }
                    if (txtCut.Text.ToString() == "")
                    {
                        txtCut.Text = "0";
                    }
                    // In meters mode the cut box carries the quantity; otherwise pieces do. A zero
                    // quantity is accepted only after confirmation, while a zero or negative rate
                    // below is always refused.
                    if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                    {
                        if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                        {
                            DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                            }
                            else
                            {
                                txtCut.Focus();
                                return;
                            }

                        }

                    }
                    else
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            DialogResult result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                            }
                            else
                            {
                                txtPcs.Focus();
                                return;
                            }

                        }

                    }
                    if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Please Enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRate.Focus();
                        return;
                    }

                    // RONumber becomes the target row index, and SrNo becomes "T" when a duplicate
                    // item is found.
                    int RONumber = 1;
                    string SrNo = "";
                    int introws = dataGridView1.Rows.Count;
                    for (int i = 0; i < introws; i++)
                    {
                        // Another item row with the same item id in column 4 marks a duplicate.
                        // IntRow is excluded so that a row being edited is not compared with
                        // itself.
                        if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                        {
                            if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                            {
                                SrNo = "T";
                            }
                        }
                    }
                    if (SrNo.ToString() == "T")
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                        }
                        else
                        {
                            alstItem.Focus();
                            return;
                        }
                    }

                    // New entries are inserted after row 0 and the existing item rows, which
                    // relies on the item rows lying together from index 1. Example: with item rows
                    // at indices 1 and 2, RONumber counts up to 3 and the row is inserted at index
                    // 3, pushing any later rows down.
                    if (Flag == "N")
                    {
                        for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                        {
                            if (dataGridView1[10, i].Value.ToString() == "I")
                            {
                                RONumber++;
                            }
                        }

                        dataGridView1.Rows.Insert(RONumber, 1);
                    }
                    else
                    {
                        // In edit mode, row IntRow is overwritten in place and keeps its serial
                        // number in column 17.
                        RONumber = IntRow;
                    }

                    dataGridView1[1, RONumber].Value = RONumber;
                    dataGridView1[2, RONumber].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[3, RONumber].Value = alstItem.SelGroup.ToString();
                    dataGridView1[4, RONumber].Value = alstItem.SelId;
                    dataGridView1[5, RONumber].Value = alstItem.SelText;
                    dataGridView1[7, RONumber].Value = txtDesign.Text; ;
                    dataGridView1[8, RONumber].Value = txtStock.Text; ;
                    dataGridView1[9, RONumber].Value = txtBarCode.Text.ToString();
                    dataGridView1[10, RONumber].Value = "I";
                    if (Flag == "N")
                    {
                        // Only new rows get a serial number, one above the largest existing one.
                        int srno = GetMaxNo_srno();
                        dataGridView1[17, RONumber].Value = srno.ToString();
                    }
                    dataGridView1[21, RONumber].Value = txtItemRemarks.Text;
                    dataGridView1[23, RONumber].Value = txtTrnasBaleNo.Text;
                    dataGridView1[24, RONumber].Value = cmbGoDown.Text.ToString();
                    // Columns 28 and 33 both receive the pieces and column 29 the cut; column 31
                    // records the quantity basis as "P" or "M".
                    dataGridView1[28, RONumber].Value = double.Parse(txtPcs.Text.ToString());
                    dataGridView1[29, RONumber].Value = double.Parse(txtCut.Text.ToString());

                    double dblQty;
                    // Only the exact text "PCS" uses pieces; any other text uses the cut value.
                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        dblQty = Convert.ToDouble(txtPcs.Text);
                        dataGridView1[31, RONumber].Value = "P";

                    }
                    else
                    {
                        dblQty = Convert.ToDouble(txtCut.Text);
                        dataGridView1[31, RONumber].Value = "M";
                    }

                    dataGridView1[33, RONumber].Value = double.Parse(txtPcs.Text.ToString());
                    dataGridView1[34, RONumber].Value = double.Parse(txtRate.Text);
                    double dblRate = Convert.ToDouble(txtRate.Text);
                    // The amount before discount is quantity times rate. Example: 12.5 meters at
                    // rate 80 gives 1000, and 4 pieces at 250 also give 1000.
                    double dblAmount = dblQty * dblRate;

                    dataGridView1[35, RONumber].Value = dblAmount;// Getting Amount Without Discount

                    // The current cell moves to the last row and then to the written row, so the
                    // grid ends positioned on the new entry.
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                    dataGridView1.CurrentCell = dataGridView1[0, RONumber];
                    // txtP and txtTotal show the pieces and amount held in the grid's last row,
                    // read after the new values have been written.
                    txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                    Flag = "N";
                    btnAdd.Text = "&Add";
                    Clear_GridTextBoxes();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        }

        /// <summary>
        /// Returns the next serial number for an item row: one more than the largest column-17
        /// value among rows whose column 10 is "I", or 1 when no such row has a value. Example:
        /// serials 1, 4 and 2 move MaxNo to 2, then 5, and it stays at 5. A non-numeric serial
        /// makes int.Parse throw, and the method returns 0 after reporting it.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                int MaxNo = 1;
                for (int rowCount = 0; rowCount < intRows; rowCount++)
                {
                    if (dataGridView1[10, rowCount].Value != null && dataGridView1[10, rowCount].Value.ToString() == "I")
                    {
                        int intVal = 0;
                        if (dataGridView1[17, rowCount].Value != null && dataGridView1[17, rowCount].Value.ToString() != "")
                        {
                            intVal = int.Parse(dataGridView1[17, rowCount].Value.ToString());
                            if (MaxNo <= intVal)
                            {
                                MaxNo = intVal;
                                MaxNo++;
                            }
                        }
                    }
                }
                return MaxNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Adds the entered item and sets focus from the Challan AddItemFocus INI value: "Item",
        /// "Barcode", or the group combo by default. Set_Category runs even when SetAddItemNew
        /// stopped at a validation message, because that method returns no result.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Challan", "AddItemFocus", "Group");
                if (text == "Item")
                {
                    this.alstItem.Focus();
                }
                else if (text == "Barcode")
                {
                    this.txtBarCode.Focus();
                }
                else
                {
                    this.cmbGroup.Focus();
                }

                Set_Category();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds the item group id shared by every item row. n ends as that id, or 0 when the rows
        /// differ or none has an id; cmbItemCategory is then set to n when a category row has that
        /// IM_ItemId.
        /// </summary>
        public void Set_Category()
        {
            try
            {
                long n = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // Rows with an empty group id are skipped; they neither set the common
                        // value nor end the scan.
                        if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                        {
                            if (n == 0)
                            {
                                n = long.Parse(dataGridView1[2, i].Value.ToString());
                            }
                            else
                            {
                                if (n == long.Parse(dataGridView1[2, i].Value.ToString()))
                                {
                                }
                                else
                                {
                                    // Example: group ids 5 and 5 keep n at 5, while 5 and 7 reset
                                    // n to 0 and stop the scan.
                                    n = 0;
                                    break;
                                }
                            }
                        }
                    }
                }

                // item category
                cmbItemCategory.SelectedValue = Program.oGlobal.CategoryItemGrp;

                // The global category is applied first, so it stays selected when no category row
                // matches n.
                for (int i = 0; i < cmbItemCategory.Items.Count; i++)
                {
                    System.Data.DataRowView row = (System.Data.DataRowView)cmbItemCategory.Items[i];
                    System.Data.DataRow r = row.Row;
                    // IM_ItemId is parsed for every row; a non-numeric value throws and is
                    // reported below.
                    if (n == long.Parse(r["IM_ItemId"].ToString()))
                    {
                        cmbItemCategory.SelectedValue = n;

                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills cmbGoDown with a "----" placeholder of id 0 followed by the godowns, and selects
        /// the stored godown by text, or the placeholder when none is stored.
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<ABM6_Item.GodownMaster> objItemList = new List<ABM6_Item.GodownMaster>();
                objItemList = Program.ObjItemDL.ComboItemGodown();

                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new Weldano.AmisysItem("----", 0));
                if (objItemList.Count > 0)
                {
                    for (int i = 0; i < objItemList.Count; i++)
                    {
                        cmbGoDown.Items.Add(new Weldano.AmisysItem( objItemList[i].Name__GM_Name.ToString() ,objItemList[i].Id__GM_Id));
                    }
                }
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item entry boxes after an add. The PCS/MTRS and godown combos go back to
        /// their first entries, so both must already hold items or Items[0] throws.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtCut.Text = "";
                txtBarCode.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";

                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtBarCode.Text = "";

                // Focus goes to the group combo here, but btnAdd_Click sets focus again afterwards
                // from the INI setting.
                cmbGroup.Focus();
                txtDesign.Text = "";
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                cmbGoDown.Text = cmbGoDown.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row's design, pieces, rate and remarks (columns 7, 28, 34 and
        /// 21) back into the entry boxes. When SaveFlag is not "New", it also reloads the item by
        /// ItemId into alstItem and sets cmbGroup from the group read for Id.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // In New mode the item and group already shown in the entry controls are left as
                // they are.
                if (SaveFlag == "New")
                {

                    ABM6_Challan.Defination.Challan objItem = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction objTrans = new ChallanTransaction();
                    ABM6_Item.Item objItemTransTemp = new ABM6_Item.Item();

                    string itemname = alstItem.SelText;
                    string grp = cmbGroup.Text;
                    // An empty cell in any of these columns makes Value.ToString() throw, and the
                    // catch below reports it.
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan objItem = new ABM6_Challan.Defination.PChallan();
                    ChallanTransaction objTrans = new ChallanTransaction();
                    ABM6_Item.Item objItemTransTemp = new ABM6_Item.Item();
                    objItemTransTemp = Program.ObjItemDL.ReadItem((long)ItemId);
                    alstItem.SelText = objItemTransTemp.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItemTransTemp.Id__IM_ItemId);
                    ABM6_Item.ItemGroup objGrpMaster = new ABM6_Item.ItemGroup();
                    objGrpMaster = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = objGrpMaster.Name__IM_ItemName.ToString();
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds cmbItemCategory to the category group table (IM_ItemName shown, IM_ItemId as the
        /// value). It selects Program.oGlobal.CategoryItemGrp when that is positive, otherwise the
        /// first row; Set_Category reads the same IM_ItemId column.
        /// </summary>
        public void Fill_ComboItemCategory()
        {
            try
            {
                DataTable objTable = new DataTable();
                Program.ObjItemDL.ReadItem_CategoryGroup(ref objTable);
                if (objTable.Rows.Count > 0)
                {
                    this.cmbItemCategory.DisplayMember = "IM_ItemName";
                    this.cmbItemCategory.ValueMember = "IM_ItemId";
                    this.cmbItemCategory.DataSource = objTable;
                    if (Program.oGlobal.CategoryItemGrp > 0)
                    {
                        this.cmbItemCategory.SelectedValue = Program.oGlobal.CategoryItemGrp;
                    }
                    else
                    {
                        this.cmbItemCategory.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
    }
}
