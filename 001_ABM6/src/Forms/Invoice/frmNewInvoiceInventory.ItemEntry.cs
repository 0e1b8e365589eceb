/*
 * Drives the item-entry side of the sales invoice form: it fills the customer, agent, transport,
 * delivery, sales-account and item-group pickers from the data layers, builds the item grid, and
 * moves item rows between that grid and lists of InvoiceTransaction. Picking a customer copies the
 * account's agent, transport, city, address, credit days and closing balance into the header
 * controls. btnAdd_Click takes a snapshot of the grid through Set_Existing_Value, hands it to
 * frmPendinRoll and refills the grid from the dialog's result, while Fill_TransactionINvoice and
 * Fill_ControlsWithData load rows from challans or from a saved invoice. The grid code addresses
 * cells by fixed column index, so it relies on the column layout that AddColumns gets from
 * AmiGridView.SetGridViewInvoice, with row 0 kept hidden. Every method here except
 * Set_Existing_Value catches any exception, shows it in a message box and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using IxveRix;
using System.Web;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceInventory : Form
    {
        #region Events

        #region alstcustomerNew_SelIndexChanged 
            /// <summary>
            /// Copies the selected customer's account details into the header controls. Nothing
            /// happens when the selected id is zero or negative, so a cleared customer picker
            /// leaves the current header values in place.
            /// </summary>
            private void alstcustomerNew_SelIndexChanged()
            {
                try
                {
                    string strCustomerName = alstcustomerNew.SelText;
                    Int64 customerid = alstcustomerNew.SelId;

                    if (customerid > 0)
                    {
                        // The freshly built Account is replaced on the next line by the one
                        // ReadAccountNew returns, so only the data-layer result is used below.
                        ABM6_Account.Account objCustomer = new ABM6_Account.Account();
                        ABM6_Reports.DataLayer.LedgerDL LedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

                        objCustomer = Program.ObjAccountDL.ReadAccountNew(customerid);
                         // The agent's name is copied only when it is non-null, but the agent id
                         // on the next line is always copied. A customer with no agent name
                         // therefore still overwrites alstAgent.SelId.
                         if ((objCustomer.AccDetails.AgentName1 != null))
                            {
                                alstAgent.SelText = objCustomer.AccDetails.AgentName1;
                            }
                        // The id goes through ToString and int.Parse, so it must fit in an int or
                        // the parse throws and the catch block reports it.
                        alstAgent.SelId = int.Parse(objCustomer.AccDetails.AgentId1__AD_AgentId1.ToString());

                        // The customer's transport name goes both into the transport picker and
                        // into the plain txtTransport text box, each guarded against null.
                        if ((objCustomer.AccDetails.Transport__AD_Transport != null))
                        {
                            alstTrasport.SelText = objCustomer.AccDetails.Transport__AD_Transport;
                        }
                        if ((objCustomer.AccDetails.Transport__AD_Transport != null))
                        {
                            txtTransport.Text = objCustomer.AccDetails.Transport__AD_Transport.ToString() ;
                        }
                        if ((objCustomer.AccDetails.City__AD_City != null))
                        {
                           
                            txtCity.Text = objCustomer.AccDetails.City__AD_City;
                        }
                        // A single trailing comma is trimmed from the second address line before
                        // it is shown. For example "Ring Road," becomes "Ring Road", while "Ring
                        // Road,," keeps one comma because only the last character is checked.
                        if ((objCustomer.AccDetails.Address2__AD_Address2 !=null) && (objCustomer.AccDetails.Address2__AD_Address2.ToString() !=""))
                        {
                            var str = objCustomer.AccDetails.Address2__AD_Address2.ToString();
                            var index = str.Substring(str.Length - 1,1);                                                                    
                        
                            if (index  ==",")                            
                            {
                                str = str.Remove(str.Length - 1);
                            }
                            txtcomplex.Text = str.ToString();
                        }
                     

                        // Credit days are always copied, even when zero.
                        txtpymtdays.Text = objCustomer.AccDetails.creditDays__AD_CreditDays.ToString();
                        double CustDis = objCustomer.AccDetails.Discount__AD_Discount;
                        DateTime Date = dtpDate.Value;
                        double dblCustCls = objCustomer.Closing__AM_Closing;
                        // The closing balance is shown with its sign appended after a space. For
                        // example a closing of 1500 with sign "Dr" shows as "1500 Dr".
                        this.txtCustClosing.Text = dblCustCls.ToString() + " " + objCustomer.ClosingSign__AM_ClosingSign.ToString();
                        // The customer discount is pushed into the grid only when the company INI
                        // key SalesInvoiceNew/CustDiscoutFlag reads "T". The default "F" is used
                        // when the key is missing, which leaves the grid untouched.
                        string custDisFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                        if (custDisFlag == "T")
                        {
                            // Column 34 is the rate column that Set_Existing_Value reads. The
                            // target row is counted back from the end of the grid, so with 25 rows
                            // it writes to row 5, and only when that cell is visible.
                            if (this.dataGridView1[34, dataGridView1.Rows.Count - 20].Visible)
                            {
                                this.dataGridView1[34, dataGridView1.Rows.Count - 20].Value = CustDis;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message combines the form name, the name of the failing method, the
                    // exception text and its source. It is shown to the user and also written to
                    // the exception log, and the same pattern ends every other method in this file
                    // except Set_Existing_Value.
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        #endregion

        #region alstDelivery_ShowList
            /// <summary>
            /// Fills the delivery picker from keyword list 2. Each keyword's KeyValue becomes the
            /// item text and its Id becomes the item value.
            /// </summary>
            private void alstDelivery_ShowList()
            {
                try
                {
                    List<ABM6_Item.Keyword> lstKeywordGrp = new List<ABM6_Item.Keyword>();
                    lstKeywordGrp = Program.ObjKeywordDL.FillList(2);
                    List<Weldano.AmisysItem> alstsalesGrp = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < lstKeywordGrp.Count; i++)
                    {
                        alstsalesGrp.Add(new Weldano.AmisysItem(lstKeywordGrp[i].KeyValue__Z_KeyValue, lstKeywordGrp[i].Id__Z_Id));
                    }
                    // A new list is assigned on each call, so earlier picker items are replaced
                    // rather than added to.
                    alstDelivery.Items = alstsalesGrp;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        #endregion

        #region fill_comboSales()
            /// <summary>
            /// Fills the sales-account combo with every account in the sales group and preselects
            /// the one whose id matches the configured sales account.
            /// </summary>
            public void fill_comboSales()
            {
                int Sett = 0;
                int i;
                try
                {
                    this.cmbSales.Items.Clear();
                    // The INI value read here is replaced on the next line by
                    // Program.oGlobal.SalesAcc, so the combo's preselection follows the global
                    // setting.
                    string accid = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                    accid = Program.oGlobal.SalesAcc.ToString();
                    long AccId = System.Convert.ToInt64(accid.ToString());
                    List<ABM6_Account.Account> lstsalesAcc = new List<ABM6_Account.Account>();
                    lstsalesAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                    if (lstsalesAcc.Count > 0)
                    {
                        for (i = 0; i < lstsalesAcc.Count; i++)
                        {
                            // When several entries match, the last matching index wins. When none
                            // match, Sett stays 0 and the first account is shown.
                            if (AccId == lstsalesAcc[i].Id__AM_AccId)
                            {
                                Sett = i;
                            }
                            // Each combo entry carries the account name as text, the account id as
                            // value, and the first contact person as an extra field.
                            cmbSales.Items.Add(new Weldano.AmisysItem(lstsalesAcc[i].Name__AM_AccName.ToString(), lstsalesAcc[i].Id__AM_AccId, lstsalesAcc[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                        // This runs only when the group returned at least one account. An empty
                        // group leaves the combo empty with no text set.
                        cmbSales.Text = cmbSales.Items[Sett].ToString();
                    }
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        #endregion

        #region alstAgent_ShowList
            /// <summary>
            /// Places the agent popup relative to the gbWork group box, 650 pixels to its right and
            /// 10 pixels above it, with a size of 300 by 350. It then loads the accounts of the
            /// agent group as its items.
            /// </summary>
            private void alstAgent_ShowList()
            {
                try
                {
                    alstAgent.X_Axis = this.gbWork.Location.X + 650; alstAgent.Y_Axis = this.gbWork.Location.Y - 10; alstAgent.W_Width = 300; alstAgent.H_Height = 350;
                    alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        #endregion

        #region alstTrasport_ShowList
            /// <summary>
            /// Fills the transport picker from keyword list 1, in the same way
            /// alstDelivery_ShowList builds its items from keyword list 2.
            /// </summary>
            private void alstTrasport_ShowList()
            {
                try
                {
                    List<ABM6_Item.Keyword> lstKeywordGrp = new List<ABM6_Item.Keyword>();
                    lstKeywordGrp = Program.ObjKeywordDL.FillList(1);
                    List<Weldano.AmisysItem> alstsalesGrp = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < lstKeywordGrp.Count; i++)
                    {
                        alstsalesGrp.Add(new Weldano.AmisysItem(lstKeywordGrp[i].KeyValue__Z_KeyValue, lstKeywordGrp[i].Id__Z_Id));
                    }
                    alstTrasport.Items = alstsalesGrp;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        #endregion                          
                        
        #endregion

        #region Methods
        
            #region Fill_ComboItemGrp
            /// <summary>
            /// Fills the group combo from ComboItemGroup and shows the group whose id equals
            /// Program.oGlobal.ItemGroup.
            /// </summary>
            public void Fill_ComboItemGrp()
            {
                try
                {
                    List<ABM6_Item.ItemGroup> lstItemgrp = new List<ABM6_Item.ItemGroup>();
                    lstItemgrp = Program.ObjItemDL.ComboItemGroup();
                    cmbGroup.Items.Clear();
                    if (lstItemgrp.Count > 0)
                    {
                        for (int i = 0; i < lstItemgrp.Count; i++)
                        {
                            cmbGroup.Items.Add(new Weldano.AmisysItem(lstItemgrp[i].Name__IM_ItemName.ToString(), lstItemgrp[i].Id__IM_ItemId));
                            // Matching by id inside the loop lets the last matching group set the
                            // text.
                            if (lstItemgrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                            {
                                cmbGroup.Text = cmbGroup.Items[i].ToString();
                            }
                        }
                        // A setting of 0 falls back to the first group. A nonzero setting with no
                        // match leaves the combo text as it was.
                        if (Program.oGlobal.ItemGroup == 0)
                        {
                            cmbGroup.Text = cmbGroup.Items[0].ToString();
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
            #endregion

            #region AddColumns
            /// <summary>
            /// Rebuilds the item grid from scratch: it clears all rows and columns, applies
            /// full-row selection, blocks the automatic new row and lets
            /// AmiGridView.SetGridViewInvoice lay out the "SalesInvoiceNew" columns.
            /// </summary>
            public void AddColumns()
            {
                try
                {
                    // blnGridChanged is held false while the grid is rebuilt and set back to true
                    // once the layout is in place.
                    blnGridChanged = false;
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    
                    dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    this.dataGridView1.AllowUserToAddRows = false;         
                    AmiGridView.SetGridViewInvoice("SalesInvoiceNew",ref dataGridView1);                    
                    blnGridChanged = true;
                    // Row 0 stays in the grid but hidden, which is why Fill_TransactionINvoice
                    // inserts its rows from index 1. This step depends on SetGridViewInvoice
                    // leaving at least one row, otherwise Rows[0] throws and the catch block
                    // reports it.
                    dataGridView1.Rows[0].Visible = false;
                    int b = dataGridView1.Rows.Count;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            #endregion

            #region Duplicate_ItemEntry
            public void Duplicate_ItemEntry()
            {
                try
                {
                    // Asks the user whether duplicate items may be entered. Both answers end the
                    // method, since nothing follows the check.
                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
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
            #endregion
            
            #region Buttons

            /// <summary>
            /// Opens the pending-roll dialog for the chosen item and, when the dialog is confirmed,
            /// rebuilds the grid from the rows it returns.
            /// </summary>
            private void btnAdd_Click(object sender, EventArgs e)
            {
                try
                {
                    // An item must be picked first. With an empty item text the method refocuses
                    // the item picker and does nothing else.
                    if (alstItem.SelText.ToString() == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Select First Item");
                        alstItem.Focus();
                        return;
                    }

                    frmPendinRoll Open = new frmPendinRoll();
                    Open.ItemId = alstItem.SelId;
                    // The grid id is passed only in Edit mode, so the dialog knows which saved
                    // invoice rows belong to.
                    if (this.SaveFlag == "Edit")
                    {
                        Open.GvId = GvId;
                    }
                    // The flag "ISR" marks a sales-return invoice and "I" marks a normal invoice.
                    if (chkSalesreturn.Checked)
                    {
                        Open.InvoiceFlag = "ISR";
                    }
                    else
                    {
                        Open.InvoiceFlag = "I";
                    }
                    Open.ItemName = alstItem.SelText;
                    Open.SaveFlag = this.SaveFlag;
                    // Set_Existing_Value must run before the next line because it allocates a
                    // fresh TemplstPendingInvoiceTran. The dialog then receives a snapshot of the
                    // current grid rows rather than an older list.
                    Set_Existing_Value();
                    Open.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                    Open.ShowDialog();
                    // The dialog's list is taken, and the grid refilled, only when its CancelFlag
                    // is "N". Any other value leaves both the grid and lstPendingInvoiceTran
                    // unchanged.
                    if (Open.CancelFlag == "N")
                    {
                        lstPendingInvoiceTran = Open.ObjlstInvoiceTran;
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

            #endregion

            #region Set_Existing_Value
            /// <summary>
            /// Rebuilds TemplstPendingInvoiceTran from the grid. It takes only rows whose column 10
            /// holds "I" and maps fixed column indexes onto InvoiceTransaction fields. This method
            /// has no catch of its own, so a failed conversion propagates to the caller, as
            /// btnAdd_Click's catch shows.
            /// </summary>
            public void Set_Existing_Value()
            {
                int i;
                TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The hidden row 0 and other non-item rows are skipped by this marker.
                    // Fill_TransactionINvoice writes the same "I" so that the rows it loads are
                    // picked up here.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction objInvoTrans = new InvoiceTransaction();                        
                        // Serial number, id, item id, item name, Extra1, Flag, RefId, RefType,
                        // Pcs, StockQty, InvQty, Rate, RateType and SubTotal are read without a
                        // null check. Those cells must be filled, or ToString or Convert throws.
                        objInvoTrans.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";  
                        objInvoTrans.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        objInvoTrans.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,"; 
                        objInvoTrans.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,"; 
                        // The descriptions, PTS, PTR, packing, manufacturing date and metres
                        // (columns 7, 8, 11, 16 to 19 and 29) are optional. A null or empty cell
                        // leaves the field at its default.
                        if ((dataGridView1[7, i].Value != null) && (dataGridView1[7, i].Value.ToString() != ""))
                        {
                            objInvoTrans.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                        }
                        if ((dataGridView1[8, i].Value != null) && (dataGridView1[8, i].Value.ToString() != ""))
                        {
                            objInvoTrans.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }
                        if ((dataGridView1[11, i].Value != null) && (dataGridView1[11, i].Value.ToString() != ""))
                        {
                            objInvoTrans.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString();
                        }
                        if ((dataGridView1[16, i].Value != null) && (dataGridView1[16, i].Value.ToString() != ""))
                        {
                            objInvoTrans.PTS__IT_PTS = System.Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }
                        if ((dataGridView1[17, i].Value != null) && (dataGridView1[17, i].Value.ToString() != ""))
                        {
                            objInvoTrans.PTR__IT_PTR = System.Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }
                        if ((dataGridView1[18, i].Value != null) && (dataGridView1[18, i].Value.ToString() != ""))
                        {
                            objInvoTrans.Packing__IT_Packing = System.Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                        if ((dataGridView1[19, i].Value != null) && (dataGridView1[19, i].Value.ToString() != ""))
                        {
                            // The date text is parsed with the current culture's rules through
                            // Convert.ToDateTime.
                            objInvoTrans.MfgDate__IT_MfgDate = System.Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                        }
                        objInvoTrans.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                        objInvoTrans.Flag__IT_Flag = System.Convert.ToInt32(dataGridView1[21, i].Value.ToString());
                        objInvoTrans.RefId__IT_refId = System.Convert.ToInt64(dataGridView1[22, i].Value.ToString());
                        objInvoTrans.RefType__IT_RefType = dataGridView1[25, i].Value.ToString();
                        objInvoTrans.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,"; 
                        objInvoTrans.StockQty__IT_StockQty = System.Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        if ((dataGridView1[29, i].Value != null) && (dataGridView1[29, i].Value.ToString() != ""))
                        {
                            objInvoTrans.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,"; 

                        objInvoTrans.InvQty__IT_InvQty= System.Convert.ToDouble(dataGridView1[33, i].Value.ToString());
              TransactionLogString = TransactionLogString + " Qty : " +  dataGridView1[33, i].Value.ToString() + " ,";
                        objInvoTrans.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
              TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        objInvoTrans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        objInvoTrans.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());
              TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        // TransactionLogString is appended to here, never reset, so each WriteLog
                        // call writes everything the string has gathered so far, including earlier
                        // rows.
                        TemplstPendingInvoiceTran.Add(objInvoTrans);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";                        
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
            }
            #endregion

            #region Fill_TransactionINvoice
            /// <summary>
            /// Rebuilds the grid from challan item details, looking up each item's group so that
            /// the group id and name can be shown beside it.
            /// </summary>
            public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
            {
                try
                {
                    int itemid;
                    int grpno;
                    int count;                    
                    int i;
                    ABM6_Item.ItemGroup objItemGrp = new ABM6_Item.ItemGroup();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    count = ObjlstChallanTran.Count;
                    // AddColumns clears the grid first, so any rows already entered are discarded
                    // before the challan rows are loaded.
                    AddColumns();
                    for (i = 0; i < count; i++)
                    {
                        for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                        {
                            // Rows are inserted at j + 1 to stay below the hidden row 0. Column 0
                            // gets the 1-based serial number, so the first detail gets serial 1.
                            this.dataGridView1.Rows.Insert(j + 1, 1);
                            dataGridView1[0, j + 1].Value = j + 1;
                            itemid = System.Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                            // Two data-layer reads run per detail row: one for the item, to get
                            // its group number, and one for the group, to get its name.
                            objItem = Program.ObjItemDL.ReadItem(itemid);
                            grpno = System.Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                            objItemGrp = Program.ObjItemDL.ReadGrpItem(grpno);
                            // Every loaded row gets the id "1", and column 10 gets "I" so
                            // Set_Existing_Value treats it as an item row.
                            dataGridView1[1, j + 1].Value = "1";
                            dataGridView1[2, j + 1].Value = grpno;
                            dataGridView1[3, j + 1].Value = objItemGrp.Name__IM_ItemName;
                            dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                            dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();                            
                            dataGridView1[10, j + 1].Value = "I";
                            dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                            dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                            dataGridView1[32, j + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                            dataGridView1[33, j + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                            dataGridView1[28, j + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                            dataGridView1[29, j + 1].Value = System.Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                            dataGridView1[29, j + 1].Value ="Mtrs.";
                            dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                            dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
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
            #endregion
            
                                
            #region Fill_ControlsWithData
            /// <summary>
            /// Loads the saved invoice with the given id, of type "I", into ObjInvoice and copies
            /// its header fields into the form's controls before filling the grid and the totals.
            /// </summary>
            public void Fill_ControlsWithData(Int64 Id)
            {
                try
                {
                    ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                    this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                    // Customer and agent ids go through int.Parse, so they must fit in an int.
                    // Setting the customer's SelId and SelText here fills the picker from the
                    // invoice's stored values.
                    this.alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                    this.alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                    this.dtpDate.Value = ObjInvoice.Date__IM_Date;           
                    int i;                               
                    // The sales combo is matched by item value, not by text. When nothing matches,
                    // the combo keeps whatever fill_comboSales selected.
                    for (i = 0; i < cmbSales.Items.Count; i++)
                    {
                        Weldano.AmisysItem objsales = new Weldano.AmisysItem();
                        objsales = (Weldano.AmisysItem)cmbSales.Items[i];
                        if (objsales.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        {
                            cmbSales.Text = objsales.Text;
                        }
                    }
                    // Only the stored value "Cash" maps to "Cash Sale", and every other value,
                    // including empty, shows as "Credit Sale".
                    if (ObjInvoice.CashCredit__IM_CashCredit == "Cash") 
                    {
                        cmbCashCredit.Text = "Cash Sale";
                    } 
                    else
                    {
                        cmbCashCredit.Text = "Credit Sale";
                    }
                    // The challan ids are kept in strChallanId for the form to use later.
                    strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;            
                    this.txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();                    
                    // The loaded prefix is also saved in Edit_Prefix, which keeps the prefix the
                    // invoice was loaded with.
                    ObjInvoice.Edit_Prefix = ObjInvoice.Prefix__IM_Prefix.ToString();
                    this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                    this.txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    this.txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                    this.txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();                    
                    this.txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                    this.txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                    this.txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                    this.dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                        this.alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                        this.alstAgent.SelText = ObjInvoice.AgentName.ToString();
                    this.txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                    this.alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                    this.alstHaste.SelText = ObjInvoice.HasteName;
                    this.alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                    this.txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                    // The delivery place is restored only as picker text. No delivery id is set
                    // here.
                    this.alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                    this.txtcomplex.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                    this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                    this.txtweight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                    this.txtwidth.Text = ObjInvoice.Freight__IM_Freight.ToString();
                    this.txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                    this.txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                    // Note1 equal to "T" marks a sales return. Other values leave the checkbox as
                    // it was, and Clear_Controls is what unchecks it.
                    if (ObjInvoice.Note1__IM_Note1 == "T")
                    {
                        chkSalesreturn.Checked = true;
                    }
                    // Fillgv fills the item rows and FillSetChargesAndTotal follows it, with
                    // blnGridChanged set to true only after both.
                    Fillgv(Id, ObjInvoice);
                    FillSetChargesAndTotal();
                    blnGridChanged = true;
                    // The stored bill amount is written last, so the total box shows it in place
                    // of anything the calls above wrote there.
                    txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            #endregion

            #region Clear_Controls
            /// <summary>
            /// Resets the form for a new entry. It runs the shared AmiTheme clearing first, then
            /// resets the pickers and text boxes explicitly and rebuilds the cash or credit
            /// choices.
            /// </summary>
            public void Clear_Controls()
            {
                try
                {
                    Weldano.AmiTheme.ClearFormControls(this);
                    this.chkSalesreturn.Checked = false;
                    this.alstcustomerNew.Clear();
                    this.alstAgent.SelId = 0;
                    this.alstAgent.SelText = "";
                    this.alstTrasport.Clear();
                    this.alstDelivery.Clear();
                    this.alstHaste.Clear();
                    this.txtChallanNo.Text = "";
                    this.txtBaleNo.Text = "";
                    this.txtBaleNo.Text = "";
                    this.txtRemarks.Text = "";
                    this.txtTransport.Text = "";
                    this.txtcomplex.Text = "";
                    this.txtNoOfBales.Text = "";
                    this.txtNoOfBales.Text = "";
                    // The combo is emptied and refilled with "Credit Sale" first, so a cleared
                    // form always defaults to a credit sale.
                    this.cmbCashCredit.Items.Clear();
                    this.cmbCashCredit.Items.Add("Credit Sale");
                    this.cmbCashCredit.Items.Add("Cash Sale");
                    this.cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                    // The bale count is blanked above and then set to "1" here, which is the value
                    // a new invoice starts with.
                    this.txtNoOfBales.Text = "1";
                    this.txtCity.Text = "";
                    // The item picker is reset through SelId and SelText, which leaves the Add
                    // button's empty-item check to stop an add until a new item is picked.
                    this.alstItem.SelId = 0;
                    this.alstItem.SelText  = "";

                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            #endregion
   #endregion

  }

  
}
