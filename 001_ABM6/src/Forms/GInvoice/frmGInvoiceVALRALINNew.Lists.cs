/*
 * Fills this invoice form's pickers from account, item, unit, tax and rate-list lookups, copies a
 * chosen customer's account defaults into the form, and builds rows in dataGridView1. Picking a
 * customer reads one account row and fills the terms and agent. It also requires a GST state code
 * before Add and Save are enabled, and rebuilds the grid through AddColumns when that code
 * changes. Fill_DirectData_FromChallan copies challan headers and lines into the form and grid,
 * takes GST rates from HSN rate slabs, and then has AmiGridView compute amounts. SetAddItemNew
 * inserts one item row built from the entry text boxes. The blnGridChanged field is set false
 * while the grid is rewritten in bulk and set true again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;
using ABM6_Item.DataLayer;
using Weldano;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINNew : Form
    {
        #region Form Events

        #region Form Load
        /// <summary>
        /// Load handler: logs the start, applies the form theme, puts focus on the customer list
        /// and logs the end. Any exception is shown in a message box and written to the exception
        /// log.
        /// </summary>
        private void frmGInvoiceVALRALINNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                alstcustomerNew.Focus();
                
               Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Error text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". The same text is shown to the user and then logged, and the other
                // handlers here use this pattern too.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Customer List Show
        /// <summary>
        /// Sets where the customer pop-up list opens and how large it is: 30 pixels right of the
        /// control's own left edge, level with its top, 500 by 500.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Customer Index Change
        /// <summary>
        /// Customer selection handler. Any account data is copied only when the selected id is
        /// positive, but the HSN handler at the end runs whether or not a customer is selected.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The id is stored globally before the entry boxes are cleared, even when it is
                // zero or negative.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    
                    System.Data.DataTable dtAccountMaster = new System.Data.DataTable();

                    // The account table is filled by reference, and only its first row is read
                    // below. With no rows, nothing is copied and the code falls through to the HSN
                    // refresh.
                    Program.ObjAccountDL.ReadAccountNew_DataTable( alstcustomerNew.SelId, ref dtAccountMaster);
                            
                    if (dtAccountMaster.Rows.Count > 0)
                    {
                        // Credit days are written here without a check, so an empty database value
                        // blanks the box.
                        txtpymtdays.Text = dtAccountMaster.Rows[0]["AD_CreditDays"].ToString();

                        // A database null comes back as DBNull, which is not null and whose
                        // ToString is empty, so the empty-string test is the one that filters
                        // nulls. When the account has no agent, the agent already selected stays.
                        // A non-numeric id makes int.Parse throw, and the outer catch then stops
                        // the remaining copying.
                        if (dtAccountMaster.Rows[0]["AD_AgentId1"] != null && dtAccountMaster.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dtAccountMaster.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText =  dtAccountMaster.Rows[0]["SubAgent"].ToString();
                        }

                        txtTransport.Text = dtAccountMaster.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtAccountMaster.Rows[0]["AD_DeliveryAt"].ToString();

                        if (dtAccountMaster.Rows[0]["AD_Comm"] != null && dtAccountMaster.Rows[0]["AD_Comm"].ToString() != "")
                            txtAgentComPer.Text = dtAccountMaster.Rows[0]["AD_Comm"].ToString();
                        
                        if (dtAccountMaster.Rows[0]["AD_CreditDays"] != null && dtAccountMaster.Rows[0]["AD_CreditDays"].ToString() != "")
                            txtpymtdays.Text = dtAccountMaster.Rows[0]["AD_CreditDays"].ToString();
                       
                        // Discount, ClosingBal and CreaditLimit are form fields that change only
                        // when the account value is non-empty. A customer with a blank discount
                        // therefore keeps the previous value, which is then shown in txtDiscper.
                        if (dtAccountMaster.Rows[0]["AD_Discount"] != null && dtAccountMaster.Rows[0]["AD_Discount"].ToString() != "")
                            Discount = Convert.ToDouble(dtAccountMaster.Rows[0]["AD_Discount"].ToString());
                        
                        if (dtAccountMaster.Rows[0]["AB_Closing"] != null && dtAccountMaster.Rows[0]["AB_Closing"].ToString() != "")
                            ClosingBal = Convert.ToDouble(dtAccountMaster.Rows[0]["AB_Closing"].ToString());
                        if (dtAccountMaster.Rows[0]["AD_CreditLimit"] != null && dtAccountMaster.Rows[0]["AD_CreditLimit"].ToString() != "")
                            CreaditLimit = Convert.ToDouble(dtAccountMaster.Rows[0]["AD_CreditLimit"].ToString());
                        cmbRegisterd.Text = dtAccountMaster.Rows[0]["AD_GSTType"].ToString();

                        txtDiscper.Text = Discount.ToString();
                        // The previous state code is saved before it is overwritten, so a change
                        // of state can be detected further down.
                        string StateCode1 = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dtAccountMaster.Rows[0]["AD_GStateCode"].ToString();
                        // Without a GST state code the user is told to add it, Add and Save are
                        // disabled and focus returns to the customer list. The return skips the
                        // grid rebuild, the credit check, the rate-list choice and the HSN
                        // refresh.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                       
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;


                        // A different state code rebuilds the grid through AddColumns, which
                        // clears every row. Item rows already entered are dropped when the
                        // customer changes to one in another state.
                        if (txtGStateCode.Text != StateCode1) //  if changes State
                        {
                            AddColumns();
                        }
                        // A limit of zero or less turns the check off. For example, a limit of
                        // 50000 and a closing balance of 62000 shows the stop message, but the
                        // buttons stay enabled and loading goes on.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string msg1 = "Credit Limit exceeds...!!!" + System.Environment.NewLine +
                                      "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine +
                                      "Outstanding Amount : " + ClosingBal + " ";
                                System.Windows.Forms.MessageBox.Show(msg1, "Message",
                                              System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                            }
                        }
                        	
                            // The default of 0 matches the value of the "------" entry that
                            // fill_comboRateList adds first, so an account without a rate list
                            // shows that entry. Every combo item is cast to AmisysItem, and the
                            // loop does not break, so the last match sets the text.
                            int ratelistid = 0;
                            if (dtAccountMaster.Rows[0]["AD_RatelistId"] != null && dtAccountMaster.Rows[0]["AD_RatelistId"].ToString() != "")
                                ratelistid = int.Parse(dtAccountMaster.Rows[0]["AD_RatelistId"].ToString());

                            for (int i = 0; i < cmbratelist.Items.Count; i++)
                            {
                                AmisysItem item1 = new AmisysItem();
                                item1 = (AmisysItem)cmbratelist.Items[i];

                                if (item1.Value == ratelistid)
                                {
                                    cmbratelist.Text = item1.Text;
                                }
                            }
                        }
                    
                }
                // Runs for every selection, including a cleared one, so the HSN-dependent fields
                // follow the current customer.
                alstHSNCode_SelIndexChanged();
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Tax Type
        /// <summary>
        /// Loads tax types with 10 as the query argument and then selects the entry whose Z_Id is
        /// 10. When no rows return, the combo keeps its previous binding.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                System.Data.DataTable dt = new System.Data.DataTable();
                int CompID = 10;
                ObjTaxType.ReadAllTaxType_DataTable(ref dt, CompID);


                if (dt.Rows.Count > 0)
                {
                    // The display and value columns are set before the DataSource, so the binding
                    // uses them as soon as it attaches.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = CompID;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Comboinvtype
        /// <summary>
        /// Lists the invoice types for the selected tax type and selects the one with id 2. It
        /// needs cmbtaxtype to hold a selection, as Fill_CmbTaxType1 sets. Any exception here, such
        /// as a null SelectedValue, is swallowed with no message or log.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                System.Data.DataTable dt1 = new System.Data.DataTable();
                int TaxId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType ObjInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                ObjInvoiceType.Read_InvoiceType_DataTable(TaxId, ref dt1);
              
                if (dt1.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt1;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region fill_comboSales1
        /// <summary>
        /// Loads sales accounts filtered by the sales group, the selected tax type and invoice
        /// type, the constants "0" and "G", and the GST sales-return account. It reads both combos,
        /// so those must be filled first, and exceptions are swallowed.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int TaxID = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvType = int.Parse(cmbInvType.SelectedValue.ToString());
                System.Data.DataTable dt = new System.Data.DataTable();
                int i = 0;

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), TaxID, InvType, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
            
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // A configured GST sales account is preselected; otherwise the first entry (index
                // 0) is chosen. This runs even when the query returns no rows.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = i;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Agent List Show
        /// <summary>
        /// Places the agent pop-up 650 pixels right of and 10 pixels above the gbWork group box, at
        /// 300 by 350. The agent items are reloaded from the agent group each time the list is
        /// shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

       
        #endregion
      

        #region Fill_PrintPreview_CheckBox
        //To Settings reading
        public void Fill_PrintPreview_CheckBox() //To Settings reading
        {
            // Reads the print-preview setting from the company INI file, section SalesGInvoiceNew.
            // A missing key defaults to "T" and checks the box, while any value other than "T" or
            // "F" leaves the box as it is.
            try
            {

                string strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPreview", "T");
                string strDesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DesignVisible", "");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_DirectData_FromChallan

        //********************************For Direct Link From Challan to Invoicing..
        public void Fill_DirectData_FromChallan(string Id)
        {
            // Copies challan data into the invoice: header fields from the first challan record,
            // then one grid row per challan line with GST rates. Totals are computed last.
            try
            {

                List<ABM6_Challan.Defination.Challan> BLl = new List<ABM6_Challan.Defination.Challan>();

                ABM6_Challan.Defination.Challan bll = new ABM6_Challan.Defination.Challan();

                // When custmoreFlag is "T", the customer list and challan number box are locked so
                // they keep the challan's values. A missing key defaults to "F", which leaves them
                // editable.
                string custmorFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "custmoreFlag", "F");

                if (custmorFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                // An empty result makes BLl[0] throw, and the catch shows the error before any
                // field is filled.
                BLl = ObjChallanDL.Read_ChallanForInvoice(Id);
                bll = BLl[0];
                string strInvNo = "";
                string strBill = "";
                // Invoice and bale numbers from all records are joined with commas and the
                // trailing comma is cut off. For example, challans 12 and 15 build "12,15," and
                // end as "12,15". When there are no records the strings stay empty.
                for (int i = 0; i < BLl.Count; i++)
                {
                    strInvNo = strInvNo + BLl[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBill = strBill + BLl[i].BaleNo__IM_BaleNo + ",";
                }
                if (strInvNo.Length > 0)
                    strInvNo = strInvNo.Substring(0, strInvNo.Length - 1);
                if (strBill.Length > 0)
                    strBill = strBill.Substring(0, strBill.Length - 1);
                txtChallanNo.Text = strInvNo.ToString();
                txtBaleNo.Text = strBill.ToString();

                // Customer, agent, haste, dates, transport and remarks all come from the first
                // record only, even when several challans are joined above.
                alstcustomerNew.SelId = Int32.Parse(bll.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = bll.CustName.ToString();

                txtLrNo.Text = bll.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = bll.OrderNo__IM_OrderNo.ToString();
                // The bale count box takes the SelectedChallanNo field, not a count of the records
                // read.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = bll.Date__IM_Date;
                dtpChallanDate.Value = bll.Date__IM_Date;
                dtpLrDate.Value = bll.LRDate__IM_LRDate;
                alstAgent.SelId = Int32.Parse(bll.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = bll.AgentName.ToString();
                alstHaste.SelId = bll.HasteId__IM_HasteId;
                alstHaste.SelText = bll.HasteName;
               
                txtTransport.Text = bll.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = bll.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = bll.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = bll.Remarks2__IM_Remarks2;

                ABM6_Item.ItemGroup itg = new ABM6_Item.ItemGroup();
                ABM6_Item.Item IT = new ABM6_Item.Item();

       
                List<ABM6_Challan.ChallanTransaction> LI = new List<ABM6_Challan.ChallanTransaction>();
                // Lines are read with the strChallanId field rather than the Id parameter.
                LI = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int Id1; int MumbaiNo;
              
                // An empty customer state code, or one equal to the company's StateCode, means
                // CGST plus SGST. Any other code means IGST.
                bool CHKGST = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    CHKGST = false;  

                

                // Cleared while rows are written in bulk and set back to true after the totals are
                // computed.
                blnGridChanged = false;

                for (int i = 0; i < LI.Count; i++)
                {
                    // Rows go in at i + 1 because row 0 is the hidden row AddColumns creates, so
                    // the first line becomes row 1 with serial 1. This relies on the grid already
                    // having that layout.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Each line's item is read again to get its item group number and name, which
                    // fill columns 2 and 3.
                    Id1 = Convert.ToInt32(LI[i].ItemId__IT_ItemId.ToString());
                    IT = Program.ObjItemDL.ReadItem(Id1);

                    MumbaiNo = Convert.ToInt32(IT.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId; //custid
                    dataGridView1[2, i + 1].Value = MumbaiNo;
                    dataGridView1[3, i + 1].Value = IT.GroupName;
                    dataGridView1[4, i + 1].Value = LI[i].ItemId__IT_ItemId.ToString(); //itemid
                    dataGridView1[5, i + 1].Value = LI[i].ItemName.ToString(); //Item
                    dataGridView1[6, i + 1].Value = LI[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = LI[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = LI[i].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = LI[i].Desc4__IT_Desc4;
                    // "I" in column 10 marks an item row. SetAddItemNew counts rows with this mark
                    // to place new rows and to find duplicate items.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = LI[i].Remark1__IT_Remark1;

                    dataGridView1[13, i + 1].Value = LI[i].UnitId__IT_UnitId;
                    dataGridView1[14, i + 1].Value = LI[i].Unit;

                    dataGridView1[31, i + 1].Value = LI[i].RateType__IT_RateType.ToString();

                    dataGridView1[21, i + 1].Value = LI[i].Desc3__IT_Desc3.ToString();

                    dataGridView1[23, i + 1].Value = LI[i].Desc4__IT_Desc4;


                    dataGridView1[22, i + 1].Value = LI[i].Remark2__IT_Remark2.ToString();   //remark2

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(LI[i].Pcs__IT_Pcs.ToString());

                    dataGridView1[28, i + 1].Value = Convert.ToDouble(LI[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(LI[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = LI[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = LI[i].Pcs__IT_Pcs.ToString(); //pcs
                    dataGridView1[34, i + 1].Value = LI[i].Rate__IT_Rate.ToString(); //rate

                    dataGridView1[37, i + 1].Value = LI[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[36, i + 1].Value = LI[i].HSNCode.ToString();

                    // Scans the HSN rate slabs in order. The first slab with StartRate <= rate <=
                    // EndRate sets the rates and stops the scan. A slab with EndRate 0 sets rates
                    // without stopping, so a later matching slab can still replace them. For
                    // example, a rate of 1200 with slabs 0–1000 and 1001–0 matches neither range,
                    // and the second slab applies through the EndRate-0 branch.
                    if (LI[i].HSNId__IT_HSNId > 0)
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, LI[i].HSNId__IT_HSNId);
                        for (int k = 0; k < dt.Rows.Count; k++)
                        {
                            double Start = 0, End = 0;
                            double Rate = 0; Rate = LI[i].Rate__IT_Rate;
                            // A blank start or end rate makes double.Parse throw, and the catch
                            // then ends the whole fill after the rows written so far.
                            Start = double.Parse(dt.Rows[k]["HT_StartRate"].ToString());
                            End = double.Parse(dt.Rows[k]["HT_EndRate"].ToString());
                            if (Start <= Rate && End >= Rate)
                            {
                                // Only one set of tax columns is written: 46 and 48 for CGST and
                                // SGST, or 50 for IGST.
                                if (CHKGST == false)  // CGST & SGST
                                {
                                    dataGridView1[46, i + 1].Value = dt.Rows[k]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dt.Rows[k]["HT_SGST"].ToString();

                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dt.Rows[k]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            if (End == 0)
                            {
                                if (CHKGST == false)  // CGST & SGST
                                {
                                    dataGridView1[46, i + 1].Value = dt.Rows[k]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dt.Rows[k]["HT_SGST"].ToString();

                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dt.Rows[k]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                }

                // The grid helper computes the amounts. Pieces (column 28) and net total (column
                // 55) are then read from the last grid row.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                int snoP;
                snoP = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, snoP - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, snoP - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboRateList
        /// <summary>
        /// Rebuilds the rate-list combo with a "------" entry of value 0 at index 0, followed by
        /// the rate-list group's accounts, and selects the placeholder.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
              
                System.Collections.Generic.List<ABM6_Account.Account> objlist = new System.Collections.Generic.List<ABM6_Account.Account>();

                objlist = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (objlist.Count > 0)
                {
                    for (int i = 0; i < objlist.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(objlist[i].Name__AM_AccName.ToString(), objlist[i].Id__AM_AccId));

                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Combo Unit
        /// <summary>
        /// Fills the unit combo from the unit master and selects the first unit. When there are no
        /// units the combo is left empty.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> Objcombo = new List<ABM6_Item.UnitMaster>();
                Objcombo = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (Objcombo.Count > 0)
                {
                    for (int i = 0; i < Objcombo.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(Objcombo[i].Unit__UM_Unit.ToString(), Objcombo[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
       
        #region Item Group
        /// <summary>
        /// Fills the item-group combo with "--ALL--" (value 0) at index 0, followed by the groups.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstitem = new List<ABM6_Item.ItemGroup>();
                lstitem = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstitem.Count > 0)
                {
                    for (int i = 0; i < lstitem.Count; i++)
                    {

                        cmbGroup.Items.Add(new AmisysItem(lstitem[i].Name__IM_ItemName.ToString(), lstitem[i].Id__IM_ItemId));
                        // Group i sits at combo index i + 1 because of the "--ALL--" entry, so the
                        // globally chosen group is shown by that index.
                        if (lstitem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global group of 0 shows "--ALL--". A non-zero group that is not in the
                    // list leaves the text as it was before.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AddColumns
        /// <summary>
        /// Rebuilds the grid from the "SalesGInvoiceNew" layout with change tracking off, clearing
        /// all rows and columns first.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With user-added rows turned off, the rows that SetGridViewInvoice creates are
                // the only rows, so the indexes below refer to them.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesGInvoiceNew", ref dataGridView1);

                // Row 0 is hidden, which is why item rows are inserted from index 1 onward.
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                // The second-to-last row gets a checkbox cell in column 0, set to checked.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Duplicate_ItemEntry
        /// <summary>
        /// Shows a Yes/No prompt asking whether a duplicate item is allowed. Either answer ends the
        /// method.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SetAddItemNew
        /// <summary>
        /// Adds one item row from the entry controls. It checks for a duplicate item, fills blank
        /// quantity and rate with zero, finds the insert position and writes the cells. It then
        /// selects the new row and updates the totals boxes.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i;
                int rowno = 1;
                string blnItemvalid = "";
                int snoP = dataGridView1.Rows.Count;

              
                // Compares each "I" row's item id in column 4, as text, with the selected item.
                // Only rows before the last 34 are scanned, and a null cell value throws into the
                // catch.
                for (int l = 0; l < snoP - 34; l++)
                {
                    if (dataGridView1[10, l].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, l].Value.ToString() == alstItem.SelId.ToString())
                        {
                            blnItemvalid = "T"; //same item
                        }
                    }
                }
                // Answering No returns focus to the item list and adds nothing.
                if (blnItemvalid.ToString() == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                       alstItem.Focus();
                        return;
                    }
                }
                // A blank quantity or rate becomes "0", so the double.Parse calls below accept it.
                if (txtMeterQty.Text.ToString() == "")
                    txtMeterQty.Text = "0";
                
                if (txtRate.Text == "")
                    txtRate.Text = "0";
                // rowno starts at 1 and counts one per "I" row, so the new row goes directly after
                // the existing items. For example, with three item rows rowno is 4, and the row is
                // inserted at index 4 with serial 4.
                for (i = 0; !(i > dataGridView1.Rows.Count - 1); i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                        rowno++;
                }
                dataGridView1.Rows.Insert(rowno, 1);
                dataGridView1[0, rowno].Value = (rowno);
                dataGridView1[1, rowno].Value = alstcustomerNew.SelId;
                // The group id and name come from the selected group combo item, which is cast to
                // AmisysItem.
                AmisysItem item1 = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, rowno].Value = item1.Value; //itemgrpid
                dataGridView1[3, rowno].Value = item1.Text;
                dataGridView1[4, rowno].Value = alstItem.SelId;
                dataGridView1[5, rowno].Value = alstItem.SelText;
                dataGridView1[6, rowno].Value = txtCategory.Text;

                dataGridView1[7, rowno].Value = cmbGodwon.Text; // godwon
                dataGridView1[8, rowno].Value = txtRollNo.Text;

                dataGridView1[11, rowno].Value = txtBox.Text;


                dataGridView1[13, rowno].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[14, rowno].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();


                dataGridView1[10, rowno].Value = "I";
                dataGridView1[29, rowno].Value = double.Parse(txtMeterQty.Text.ToString());
                // Rate type is always "M" on this path, while the challan path copies each line's
                // rate type.
                dataGridView1[31, rowno].Value = "M";
                dataGridView1[34, rowno].Value = double.Parse(txtRate.Text);
                dataGridView1[35, rowno].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[36, rowno].Value = alstHSNCode.SelText.ToString();
                dataGridView1[37, rowno].Value = alstHSNCode.SelId.ToString();

                // Column 40 keeps the discount text as typed, and column 41 keeps it with "%" and
                // "=" removed and spaces trimmed. For example, "= 5%" becomes "5".
                string DiscLabel = txtDiscper.Text.ToString();
                dataGridView1[40, rowno].Value = DiscLabel.ToString();
                DiscLabel = DiscLabel.Replace("%", string.Empty);
                DiscLabel = DiscLabel.Replace("=", string.Empty);
                dataGridView1[41, rowno].Value = DiscLabel.Trim();
                dataGridView1[42, rowno].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, rowno].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, rowno].Value = txtcgstper.Text.ToString();
                dataGridView1[47, rowno].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, rowno].Value = txtsgstper.Text.ToString();
                dataGridView1[49, rowno].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, rowno].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, rowno].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, rowno].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, rowno].Value = txtNetAmt.Text.ToString();


                // The current cell moves to the last row and then to the new row, so the selection
                // ends on the new row.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, rowno];
                // snoP is the row count from before the insert, so index snoP is now the last row.
                // Its metres (column 29) and net amount (column 55) fill the totals boxes.
                txtP.Text = dataGridView1[29, snoP].Value.ToString();
                txtTotal.Text = dataGridView1[55, snoP].Value.ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
