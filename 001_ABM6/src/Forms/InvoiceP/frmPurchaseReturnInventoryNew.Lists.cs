/*
 * Fills and reads the purchase-return form's lists, combo boxes, header fields and item grid.
 * Lookup lists for transport, delivery and agents are loaded from keyword and account data layers.
 * Choosing a party copies that account's defaults into the header. The grid is rebuilt by
 * AddColumns before challan lines are written into it, and Set_Existing_Value turns rows marked
 * "I" back into transaction objects for the pending-roll dialog opened by btnAdd_Click.
 * Fill_ControlsWithData loads a saved return by id, and Clear_Controls resets the form for a new
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Odbc;
using ObbeNix;
using MySql.Data.MySqlClient;
using Weldano;
using System.Data.SqlClient;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnInventoryNew : Form
    {
        #region Events

        /// <summary>
        /// Runs when a party is picked in alstcustomerNew and copies that account's agent,
        /// transport, city, address, credit days and closing balance into the header. Nothing
        /// happens unless the selected id is positive, so a cleared selection with id 0 leaves the
        /// fields as they are.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string strCustden = alstcustomerNew.SelText;
                long lngCustIden = alstcustomerNew.SelId;
                if (lngCustIden > 0)
                {
                    // This Account instance is replaced by the result of ReadAccountNew on the
                    // next lines, and the LedgerDL object created here is not used again in this
                    // method.
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    ABM6_Reports.DataLayer.LedgerDL objLedLDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
                    objAcc = Program.ObjAccountDL.ReadAccountNew(lngCustIden);
                    if (objAcc.AccDetails.AgentName1 != null)
                        alstAgent.SelText = objAcc.AccDetails.AgentName1;
                    // The agent id is set even when the agent name is null, so the list may end up
                    // holding an id with its previous text.
                    alstAgent.SelId = int.Parse(objAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    // The same transport text goes both to the transport list and to the plain
                    // txtTransport box, and each assignment has its own null check.
                    if (objAcc.AccDetails.Transport__AD_Transport != null)
                        alstTrasport.SelText = objAcc.AccDetails.Transport__AD_Transport;
                    if (objAcc.AccDetails.Transport__AD_Transport != null)
                        txtTransport.Text = objAcc.AccDetails.Transport__AD_Transport.ToString();
                    if (objAcc.AccDetails.City__AD_City != null)
                        txtCity.Text = objAcc.AccDetails.City__AD_City;
                    if (objAcc.AccDetails.Address2__AD_Address2 != null)
                    {
                        // The empty-string check comes before Substring, because taking the last
                        // character of an empty string would throw.
                        if (objAcc.AccDetails.Address2__AD_Address2.ToString() != "")
                        {
                            string complex = objAcc.AccDetails.Address2__AD_Address2.ToString();
                            // Removes one trailing comma from the second address line before it is
                            // shown, e.g. "Ring Road," becomes "Ring Road". Only one comma is
                            // removed, so "Ring Road,," still ends in ",".
                            string s = complex.Substring(complex.Length - 1, 1);
                            if (s == ",")
                            {
                                complex = complex.Remove(complex.Length - 1);
                            }
                            txtcomplex.Text = complex.ToString();
                        }
                    }
                    txtpymtdays.Text = objAcc.AccDetails.creditDays__AD_CreditDays.ToString();
                    double lngDiscount = objAcc.AccDetails.Discount__AD_Discount;
                    DateTime dtTill = dtpDate.Value;
                    double lngClosing = objAcc.Closing__AM_Closing;
                    // The closing amount and its sign are joined with a space, e.g. 1500 and "Cr"
                    // show as "1500 Cr".
                    txtCustClosing.Text = lngClosing.ToString() + " " + objAcc.ClosingSign__AM_ClosingSign.ToString();
                    // The INI setting defaults to "F" when absent, and only the exact value "T"
                    // turns on copying the party's discount into the grid.
                    string flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "CustDiscoutFlag", "F");
                    if (flag == "T")
                    {
                        // Writes the account discount into column 34, which Set_Existing_Value
                        // reads back as the Rate, of the row twenty places before the last row.
                        // The value is written only if that cell is visible. The grid must hold at
                        // least twenty rows or the index is out of range and the catch below
                        // reports it.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = lngDiscount;
                    }
                }
            }
            catch (Exception ex)
            {
                // Each handler in this file uses the same pattern: a message is built from the
                // form name, the current method name found through reflection, and the exception
                // text and source. It is shown to the user and written to the exception log, and
                // the method then returns without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the delivery list from keyword group 2 and turns each keyword into an AmisysItem
        /// of its text and id. The transport list below does the same with group 1.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].Id__Z_Id));
                }
                // The whole Items list is replaced on each call, so earlier entries are not kept.
                alstDelivery.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbSales from the accounts of the purchase group and selects the one whose id
        /// equals Program.oGlobal.SalesAcc.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string lngSalesId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "SalesAccId", "");
                // The value read from the INI file on the line above is overwritten here, so the
                // global SalesAcc is what decides the preselected account.
                lngSalesId = Program.oGlobal.SalesAcc.ToString();
                // Convert.ToInt64 throws on a non-numeric value, and the catch block below then
                // reports it.
                long f = Convert.ToInt64(lngSalesId.ToString());
                int cnt = 0;

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpPurchase.ToString(), "", "", "");
                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {


                        // cnt starts at 0 and keeps the index of the last matching account. When
                        // no account matches, the first item is selected, e.g. with accounts 12,
                        // 40 and 57 and a sales id of 99, item 0 (id 12) is chosen.
                        if (f == lstAccount[i].Id__AM_AccId)
                        {
                            cnt = i;
                        }
                        cmbSales.Items.Add(new Weldano.AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, lstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.00));
                    }
                    // This line runs only when the list is non-empty. An empty group leaves
                    // cmbSales with no items and its text unchanged.
                    cmbSales.Text = cmbSales.Items[cnt].ToString();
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
        /// Places the agent popup 650 pixels right of and 10 pixels above the gbWork group box at a
        /// fixed 300 by 350 size. It then loads the accounts of the supplier-agent group as its
        /// items.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].Id__Z_Id));
                }
                alstTrasport.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbGroup from all item groups and selects the one equal to
        /// Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ls = new List<ABM6_Item.ItemGroup>();
                ls = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (ls.Count > 0)
                {
                    for (int i = 0; i < ls.Count; i++)
                    {

                        cmbGroup.Items.Add(new Weldano.AmisysItem(ls[i].Name__IM_ItemName.ToString(), ls[i].Id__IM_ItemId));
                        if (ls[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Index i is valid for cmbGroup.Items because the combo was cleared
                            // and items are added in the same order as the list, so item i is the
                            // group just added.
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    // A global item group of 0 means none is set, and the first group is chosen. A
                    // non-zero id that matches no group leaves no group selected by this method.
                    if (Program.oGlobal.ItemGroup == 0)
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
        /// Clears the grid and rebuilds its columns and rows from the "PurchaseReturnNew" layout
        /// through AmiGridView.SetGridViewInvoice. Full-row selection is set, and users cannot add
        /// rows themselves.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is held false while the grid is torn down and rebuilt and set
                // back to true only after the layout call succeeds. If that call throws, the flag
                // stays false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseReturnNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 must exist after the layout call. It is hidden, and
                // Fill_TransactionINvoice inserts item lines from index 1 onward, so the hidden
                // row stays at the top.
                dataGridView1.Rows[0].Visible = false;
                int count = dataGridView1.Rows.Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                // Asks a Yes/No question about allowing a duplicate item. Neither answer sets any
                // state in this method.
                DialogResult diares = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (diares == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion Events

        /// <summary>
        /// Opens the pending-roll dialog for the selected item and, when it closes without cancel,
        /// refills the grid from the lines it returns.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty item text stops here with a prompt and moves focus back to the item
                // list before the dialog is created.
                if (alstItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstItem.Focus();
                    return;
                }
                frmPurchasePendinRoll frm = new frmPurchasePendinRoll();
                frm.ItemId = alstItem.SelId;
                // The grid id is handed to the dialog only in "Edit" mode. A new entry leaves it
                // at the dialog's own default.
                if (SaveFlag == "Edit")
                {
                    frm.GvId = GvId;
                }
                frm.ItemName = alstItem.SelText;
                frm.SaveFlag = SaveFlag;
                // Set_Existing_Value must run before the dialog is shown, because it rebuilds
                // TemplstPendingInvoiceTran from the current grid and that list is what the dialog
                // receives as the existing lines.
                Set_Existing_Value();
                frm.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                frm.ShowDialog();
                // Only a CancelFlag of "N" applies the dialog's lines. Any other value leaves
                // lstPendingInvoiceTran and the grid unchanged.
                if (frm.CancelFlag == "N")
                {
                    lstPendingInvoiceTran = frm.ObjlstInvoiceTran;
                    Fillgv_FromPendingRoll(lstPendingInvoiceTran);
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
        /// Rebuilds TemplstPendingInvoiceTran from every grid row whose column 10 holds "I". The
        /// list is replaced, not added to, on each call. This method has no try/catch, so a
        /// conversion error goes up to the caller; btnAdd_Click catches it and reports it.
        /// </summary>
        public void Set_Existing_Value()
        {
            TemplstPendingInvoiceTran = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Every row's column 10 must hold a value, including the hidden row 0 and blank
                // rows, because .ToString() is called on it before any null check.
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    ABM6_Invoice.Defination.PurchaseTransaction objInvoiceTran = new ABM6_Invoice.Defination.PurchaseTransaction();
                    // Columns 0, 1, 4, 5, 20, 21, 22, 25, 28, 31, 32, 33, 34 and 35 are converted
                    // without a null or empty check, so each item row must have them filled. A
                    // null throws NullReferenceException and non-numeric text throws
                    // FormatException.
                    objInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                    // TransactionLogString is added to field by field and written to the log once
                    // the row is complete. It is not reset in this method.
                    TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";

                    objInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                    objInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                    objInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();
                    TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                    // Optional columns 7, 8, 11, 16, 17, 18, 19 and 29 are copied only when they
                    // are neither null nor empty. Otherwise the transaction keeps its default for
                    // that field.
                    if (dataGridView1[7, i].Value != null)
                    {
                        if (dataGridView1[7, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                        }
                    }
                    if (dataGridView1[8, i].Value != null)
                    {
                        if (dataGridView1[8, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }
                    }
                    if (dataGridView1[11, i].Value != null)
                    {
                        if (dataGridView1[11, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString();
                        }
                    }

                    if (dataGridView1[16, i].Value != null)
                    {
                        if (dataGridView1[16, i].Value.ToString() != "")
                        {
                            objInvoiceTran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }
                    }
                    if (dataGridView1[17, i].Value != null)
                    {
                        if (dataGridView1[17, i].Value.ToString() != "")
                        {
                            objInvoiceTran.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }
                    }
                    if (dataGridView1[18, i].Value != null)
                    {
                        if (dataGridView1[18, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                    }
                    if (dataGridView1[19, i].Value != null)
                    {
                        if (dataGridView1[19, i].Value.ToString() != "")
                        {
                            // Convert.ToDateTime uses the current culture, so the date text in
                            // column 19 must match that culture's format.
                            objInvoiceTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                        }
                    }

                    objInvoiceTran.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                    objInvoiceTran.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, i].Value.ToString());
                    objInvoiceTran.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, i].Value.ToString());
                    objInvoiceTran.RefType__IT_RefType = dataGridView1[25, i].Value.ToString();

                    objInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                    TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                    objInvoiceTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());

                    if (dataGridView1[29, i].Value != null)
                    {
                        if (dataGridView1[29, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                    }
                    // The MTR log entry writes the meters value taken from column 29.
                    TransactionLogString = TransactionLogString + " MTR : " + objInvoiceTran.Mtrs__IT_Mtrs.ToString() + " ,";
                    objInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                    TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                    // Column 34 holds the rate, the cell that alstcustomerNew_SelIndexChanged can
                    // fill with the party discount.
                    objInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                    TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                    objInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                    objInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                    TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                    TemplstPendingInvoiceTran.Add(objInvoiceTran);
                    TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);
                }

            }
        }

        /// <summary>
        /// Rebuilds the grid from the item lines of the given challans, one grid row per line, with
        /// group data read from the item data layer. Every row is marked "I" in column 10 so that
        /// Set_Existing_Value picks it up later.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int i;
                int finalCount=0;
                int itmId=0, grpId=0;
                ABM6_Item.ItemGroup ObjItmGp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItm = new ABM6_Item.Item();
                // A null challan list throws here, before AddColumns, so the grid keeps its old
                // contents and the catch block reports the error.
                int chalanFinalCount = ObjlstChallanTran.Count;
                // AddColumns clears every existing row first, so earlier grid contents are always
                // discarded before the challan lines are added.
                AddColumns();
                int RowNo = 0;
                for (int ch = 0; ch < chalanFinalCount; ch++)
                {
                    finalCount = ObjlstChallanTran[ch].ItemDetail.Count;
                    for (i = 0; i < finalCount; i++)
                    {
                        // RowNo counts on across the challans, so a later challan's lines follow
                        // the earlier ones.
                        RowNo++;
                        // Each line is inserted at index RowNo and numbered with it in column 0.
                        // For two challans with three and two lines, rows 1 to 5 get serial
                        // numbers 1 to 5. Insert needs RowNo to be no larger than the current row
                        // count, which holds because row 0 exists and each insert adds one row.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        itmId = Convert.ToInt32(ObjlstChallanTran[ch].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        // Each line costs two data-layer reads, one for the item to find its group
                        // number and one for the group to get its name.
                        objItm = Program.ObjItemDL.ReadItem(itmId);
                        grpId = Convert.ToInt32(objItm.GroupNo__IM_GrpNo.ToString());
                        ObjItmGp = Program.ObjItemDL.ReadGrpItem(grpId);
                        // Column 1 is set to the text "1", which Set_Existing_Value later reads as
                        // the transaction id.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = grpId;
                        dataGridView1[3, RowNo].Value = ObjItmGp.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[ch].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[ch].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, RowNo].Value = "I";
                        // Desc1 goes to column 6 and Desc2 to column 7, while Set_Existing_Value
                        // reads column 7 into Desc1.
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[ch].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[ch].ItemDetail[i].Desc2__IT_Desc2;
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[ch].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[ch].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[ch].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[ch].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[ch].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[ch].ItemDetail[i].SubTotal__IT_SubTotal.ToString();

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
        /// Loads a saved purchase return by id and fills the header controls, grid and totals from
        /// it. cmbSales must already be filled by fill_comboSales, or the sales account cannot be
        /// matched.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_PurchaseReturnNew_Inventory(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // int.Parse throws OverflowException for a party id above Int32.MaxValue, and the
                // catch block reports it, leaving the form partly filled.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                int j = 0;
                AmisysItem getObjAmiItem;
                // The loop does not stop at the first match, so if two items share the saved sales
                // account id, the last one is shown. With no match, cmbSales keeps its earlier
                // text.
                for (j = 0; j < cmbSales.Items.Count; j++)
                {
                    getObjAmiItem = new AmisysItem();
                    getObjAmiItem = (AmisysItem)cmbSales.Items[j];
                    if (getObjAmiItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        cmbSales.Text = getObjAmiItem.Text;
                }
                // Only the exact value "Cash" shows "Cash Sale". Any other stored value, including
                // an empty one, shows "Credit Sale".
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
                // The loaded prefix is also kept in Edit_Prefix, alongside the value the user may
                // edit in txtPrefix.
                ObjInvoice.Edit_Prefix = ObjInvoice.Prefix__IM_Prefix.ToString();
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
                txtcomplex.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtweight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                // The freight amount is shown in the box named txtwidth.
                txtwidth.Text = ObjInvoice.Freight__IM_Freight.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                // The grid is filled first, then charges and totals. blnGridChanged is set true
                // only after both are done.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;
                // This is the last write to txtTotal in this method, so the box ends up with the
                // saved bill amount, not the figure FillSetChargesAndTotal may have worked out.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Other Method/Function
        /// <summary>
        /// Resets the form for a new return. AmiTheme.ClearFormControls clears the controls in
        /// general, and the lines after it set this form's defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                // New returns start with the suffix "PR".
                txtSuffix.Text = "PR";
                alstcustomerNew.Clear();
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
                txtcomplex.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // The cash/credit choices are rebuilt with "Credit Sale" first, so a cleared form
                // always starts on credit.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The bale count is cleared a few lines above and then set to "1" here, so "1" is
                // the value a new entry starts with.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                alstItem.SelId = 0;
                alstItem.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Other Method/Function
	}
}
