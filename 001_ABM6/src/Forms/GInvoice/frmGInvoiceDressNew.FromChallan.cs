/*
 * Fills an invoice form's header and item grid from stored challans, and handles the form's
 * related events: choosing tax rates by HSN rate band, sending SMS after a save, building the
 * invoice number from a template, looking up items by barcode, picking item remarks from a keyword
 * list, setting the TCS row and choosing an order. Fill_DirectData_FromChallan reads challan
 * header rows, then transaction rows, writes one grid row per transaction and runs the grid GST
 * calculation before copying figures from the last grid row. SMS_AfterSave collects message
 * choices from a dialog and calls sendSMS, first for customers and then for agents. sendSMS calls
 * Send_Message once for each filled mobile field. The methods share Program globals, company INI
 * settings and form fields such as SelectedOrderId, SaveFlag and blnGridChanged. Most methods
 * catch exceptions, show the formatted message and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.IO.Ports;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System.Reflection;
using Weldano;
using ObbeNix;
using ABM_6.MDI;
using ABM6_Challan;
using ABM6_Challan.Defination;

using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Voucher;
using ABM6_Quote;
using ABM6_Challan.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Invoice;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressNew : Form
    {
        #region Fill_DirectData_FromChallan
        /// <summary>
        /// Loads challans by Id into the header boxes and appends their item lines to the grid. If
        /// no challan comes back, reading index 0 throws, and the catch shows and logs the error
        /// before any box is changed.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> ObjChallanList = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();

                // The customer list and the challan box are locked only when the INI value is
                // exactly "T". A missing key gives the default "F", which leaves both editable.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custmoreFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }
                // Several challans can come back. The header boxes take their values from the
                // first one, while challan and bale numbers are gathered from all of them.
                ObjChallanList = ObjChallanDL.Read_ChallanForInvoice(Id);
                objChallan = ObjChallanList[0];
                // Each number is followed by a comma, and the last comma is then cut off. For
                // example, challans 12 and 15 give "12,15," and then "12,15".
                string strInvoiceNoList = "", strBaleList = "";
                for (int i = 0; i < ObjChallanList.Count; i++)
                {
                    strInvoiceNoList += ObjChallanList[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleList += ObjChallanList[i].BaleNo__IM_BaleNo + ",";
                }
                if (strInvoiceNoList.Length > 0)
                {
                    strInvoiceNoList = strInvoiceNoList.Substring(0, strInvoiceNoList.Length - 1);
                }
                if (strBaleList.Length > 0)
                {
                    strBaleList = strBaleList.Substring(0, strBaleList.Length - 1);
                }
            

                txtChallanNo.Text = strInvoiceNoList.ToString();
                txtBaleNo.Text = strBaleList.ToString();

                // The id is parsed from its string form, so a value that is not an integer throws
                // and lands in the catch with the header only partly filled.
                alstcustomerNew.SelId = int.Parse(objChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = objChallan.CustName.ToString();

                txtLrNo.Text = objChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = objChallan.OrderNo__IM_OrderNo.ToString();
                // The bale count comes from the form's SelectedChallanNo field, not from the
                // number of challans read here.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = objChallan.Date__IM_Date;
                dtpChallanDate.Value = objChallan.Date__IM_Date;
                dtpLrDate.Value = objChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(objChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objChallan.AgentName.ToString();

                alstHaste.SelId = objChallan.HasteId__IM_HasteId;
                alstHaste.SelText = objChallan.HasteName;

                txtDeliveryAt.Text = objChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = objChallan.Remarks2__IM_Remarks2;

                txtTransport.Text = objChallan.TransportName__IM_Transport.ToString();

                ItemGroup objgrp = new ItemGroup();
                ABM6_Item.Item objitem = new ABM6_Item.Item();
                List<ChallanTransaction> TransactionList = new List<ChallanTransaction>();
                // Transaction rows are read with the form field strChallanId, not with the Id
                // argument used for the header.
                TransactionList = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int iGrpNo, iItemId;
                bool isIGST = true;
                // GST is split into CGST and SGST when the party state code is blank or equals the
                // company's state code. Any other code selects IGST.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode) { isIGST = false; }
                // blnGridChanged stays false while rows are inserted and becomes true only after
                // the grid calculation, so any code that reads it sees false for the whole fill.
                blnGridChanged = false;
                for (int i = 0; i < TransactionList.Count; i++)
                {
                    // Rows are inserted from index 1 onward, which leaves row 0 above them in
                    // place. Column 0 takes the 1-based line number.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // The item master is read once per line to get its group number and group
                    // name, which the transaction row lacks.
                    iItemId = Convert.ToInt32(TransactionList[i].ItemId__IT_ItemId.ToString());
                    objitem = Program.ObjItemDL.ReadItem(iItemId);
                    iGrpNo = Convert.ToInt32(objitem.GroupNo__IM_GrpNo.ToString());
                    // Every row takes the selected customer id, which was set from the first
                    // challan above.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = iGrpNo;
                    dataGridView1[3, i + 1].Value = objitem.GroupName;
                    dataGridView1[4, i + 1].Value = TransactionList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = TransactionList[i].ItemName.ToString();
                    // Column 10 is set to "I" on every line built from a challan.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = TransactionList[i].Id__IT_Id.ToString();
                    dataGridView1[7, i + 1].Value = TransactionList[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = TransactionList[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[16, i + 1].Value = TransactionList[i].Desc4__IT_Desc4;
                    dataGridView1[17, i + 1].Value = TransactionList[i].Godown__IT_Godown;
                    dataGridView1[31, i + 1].Value = TransactionList[i].RateType__IT_RateType.ToString();
                    // Pieces are written to column 33 here and again below as a string, so the
                    // later string value is the one that stays. Column 28 keeps the numeric
                    // pieces.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble( TransactionList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(TransactionList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(TransactionList[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = TransactionList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = TransactionList[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = TransactionList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = TransactionList[i].SubTotal__IT_SubTotal.ToString();
                    // Both discount columns take the form's single Discount value on every line.
                    dataGridView1[40, i + 1].Value = Discount.ToString();
                    dataGridView1[41, i + 1].Value = Discount.ToString();

                    dataGridView1[12, i + 1].Value = TransactionList[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, i + 1].Value = TransactionList[i].HSNCode.ToString();

                    // Tax rates are looked up only when the line has a positive HSN id. Otherwise
                    // the tax columns are left as they are.
                    if (TransactionList[i].HSNId__IT_HSNId > 0)
                    {
                        DataTable HSNTransactionTable = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref HSNTransactionTable, TransactionList[i].HSNId__IT_HSNId);
                        // Each HSN row holds a rate band (HT_StartRate to HT_EndRate) and its tax
                        // percentages. The line's Rate is tested against each band in turn.
                        for (int j = 0; j < HSNTransactionTable.Rows.Count; j++)
                        {
                            double StartRate = 0.0d, EndRate = 0.0d, CurrentRate = 0.0d;
                            CurrentRate = TransactionList[i].Rate__IT_Rate;
                            StartRate = double.Parse(HSNTransactionTable.Rows[j]["HT_StartRate"].ToString());
                            EndRate = double.Parse(HSNTransactionTable.Rows[j]["HT_EndRate"].ToString());
                            // A band that contains the rate sets the tax and ends the search. A
                            // row whose EndRate is 0 also sets the tax but does not stop the loop,
                            // so a later matching band overrides it. Example: bands (0–1000) and
                            // (1000–0). Rate 500 matches the first band and stops. Rate 1500
                            // misses the first band, then takes the second through the EndRate 0
                            // branch.
                            if (StartRate <= CurrentRate && EndRate >= CurrentRate)
                            {
                                // Within the state, columns 46 and 48 take the CGST and SGST
                                // values. Between states, only column 50 takes IGST.
                                if (!isIGST)
                                {
                                    // When chkIsIGST is checked, the *Export columns of the HSN
                                    // row are used instead of the plain ones, in both the
                                    // CGST/SGST and the IGST cases.
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[46, i + 1].Value = HSNTransactionTable.Rows[j]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = HSNTransactionTable.Rows[j]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[46, i + 1].Value = HSNTransactionTable.Rows[j]["HT_CGSTExport"].ToString();
                                        dataGridView1[48, i + 1].Value = HSNTransactionTable.Rows[j]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[50, i + 1].Value = HSNTransactionTable.Rows[j]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = HSNTransactionTable.Rows[j]["HT_IGSTExport"].ToString();
                                    }
                                }
                                break;
                            }
                            else if (EndRate == 0.0)
                            {
                                if (!isIGST)
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[46, i + 1].Value = HSNTransactionTable.Rows[j]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = HSNTransactionTable.Rows[j]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[46, i + 1].Value = HSNTransactionTable.Rows[j]["HT_CGSTExport"].ToString();
                                        dataGridView1[48, i + 1].Value = HSNTransactionTable.Rows[j]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[50, i + 1].Value = HSNTransactionTable.Rows[j]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = HSNTransactionTable.Rows[j]["HT_IGSTExport"].ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs the shared GST calculation on the filled grid with the form's TDS and TCS
                // round-off flags. The values read below are taken after this call.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, TDSRoundOffFlag, TCSRoundOffFlag);
                blnGridChanged = true;

                // The last grid row is read after the calculation. Its column 28 goes to txtP and
                // its column 55 to txtTotal.
                int iRow = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, iRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, iRow - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // The message holds the form name, the method name, the exception text and its
                // source. It is both shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                                                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region txtRate_TextChanged
        /// <summary>
        /// HSN selection runs first, so GST_Fuction works on the HSN chosen for the new rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        #endregion

        #region alstHSNCode_Enter
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            // Each list control's Enter handler writes its own code into the shared
            // Program.FormTypeFlag, so the flag holds the code of whichever of these controls was
            // entered last.
            Program.FormTypeFlag = "HC";
        }
        #endregion

        #region alstItem_Enter
        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }
        #endregion


        #region alstCustomer_Enter
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }
        #endregion


        #region SMS_AfterSave
        /// <summary>
        /// After a save, asks which messages to send and sends them for invoice Id. It sends to
        /// customers first, then to agents, and stops at the first send that returns true.
        /// </summary>
        private void SMS_AfterSave(long Id)
        {
            try
            {
                String[] Item;
                String[] ItemA;
                String[] SMSDescription;
                String[] SMSAgentDescriptionAgent;
                ABM_6.Forms.Invoice.frmsms fm = new ABM_6.Forms.Invoice.frmsms();
                bool ReturnValue = false;
                // The SMS dialog is modal. Its arrays are read only after it closes.
                fm.ShowDialog();
                Item = fm.Item;
                SMSDescription = fm.SMSDescription;
                ItemA = fm.ItemA;
                SMSAgentDescriptionAgent = fm.SMSAgentDescriptionAgent;
                // Each entry in Item sends the description at the same index in SMSDescription. If
                // SMSDescription is shorter, the index throws and the catch reports it.
                if (Item != null && Item.Length > 0)
                {
                    for (int i = 0; i < Item.Length; i++)
                    {
                        // A true result means a missing number or a caught error. Returning here
                        // skips the agent messages and the final "OK".
                        ReturnValue = sendSMS(SMSDescription[i], "C", Id.ToString());
                        if (ReturnValue) { return; }
                    }
                }

                if (ItemA != null && ItemA.Length > 0)
                {
                    for (int i = 0; i < ItemA.Length; i++)
                    {
                        ReturnValue = sendSMS(SMSAgentDescriptionAgent[i], "A", Id.ToString());
                        if (ReturnValue) { return; }
                    }
                }

                // "OK" is shown only when no send returned true, which includes the case where
                // both arrays are null or empty.
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region sendSMS
        /// <summary>
        /// Sends SMSDesc for the invoices in strInvoicesList. It returns true to tell the caller to
        /// stop, either when an account has no mobile number or when an exception is caught. It
        /// returns false otherwise.
        /// </summary>
        public bool sendSMS(String SMSDesc, String strFlag, String strInvoicesList)
        {
            try
            {
                bool ReturnFlag = false;
                List<ABM6_Account.Account> accountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                // An empty invoice list sends nothing and returns false.
                if (strInvoicesList != "")
                {
                    // "C" reads customer accounts, and any other flag reads agent accounts. Both
                    // calls fill accountList so that accountList[i] matches InvoiceList[i].
                    if (strFlag == "C") { InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref accountList, strInvoicesList); }
                    else { InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref accountList, strInvoicesList); }

                    for (int i = 0; i < InvoiceList.Count; i++)
                    {
                        // The five mobile fields are joined here only to test whether any of them
                        // is filled. The joined text is never sent.
                        string Number = "";
                        if (accountList[i].AccDetails.CtMob1__AD_CtMob1 != null && accountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = accountList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (accountList[i].AccDetails.CtMob2__AD_CtMob2 != null && accountList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = Number + accountList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (accountList[i].AccDetails.CtMob3__AD_CtMob3 != null && accountList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = Number + accountList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (accountList[i].AccDetails.CtMob4__AD_CtMob4 != null && accountList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = Number + accountList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (accountList[i].AccDetails.CtMob5__AD_CtMob5 != null && accountList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = Number + accountList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // An invoice whose account has no mobile number stops the whole run, so
                        // later invoices in the list are not sent.
                        if (Number == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            ReturnFlag = true;
                            return ReturnFlag;
                        }
                        // The template variables come from invoice i. The same object is reused
                        // for every number of that account.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = InvoiceList[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = InvoiceList[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = InvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = InvoiceList[i].Date__IM_Date;
                        clsVariable.LrNo = InvoiceList[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = InvoiceList[i].LRDate__IM_LRDate;
                        clsVariable.Amount = InvoiceList[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = InvoiceList[i].TransportName__IM_Transport;
                        clsVariable.CustName = InvoiceList[i].CustName;
                        clsVariable.AgentName = InvoiceList[i].AgentName;
                        // Each filled mobile field gets its own Send_Message call, so an account
                        // with three numbers gets three messages.
                        if (accountList[i].AccDetails.CtMob1__AD_CtMob1 != null && accountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = accountList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Number, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (accountList[i].AccDetails.CtMob2__AD_CtMob2 != null && accountList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = accountList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Number, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (accountList[i].AccDetails.CtMob3__AD_CtMob3 != null && accountList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = accountList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Number, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (accountList[i].AccDetails.CtMob4__AD_CtMob4 != null && accountList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = accountList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Number, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (accountList[i].AccDetails.CtMob5__AD_CtMob5 != null && accountList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = accountList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Number, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                return ReturnFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true on an exception makes SMS_AfterSave stop sending.
                return true;
            }
        }
        #endregion


        #region Send_Message
        /// <summary>
        /// Builds the message text from the template and the invoice variables, sends it through
        /// the gateway and, only when the gateway answers "OK", appends a line to a CSV file in the
        /// outbox.
        /// </summary>
        public void Send_Message(String Desc, String Number, String InvNo, SmsVariable clsVariable)
        {
            // The company name and the SmsVariable values are merged into Desc to give the text
            // that is sent.
            string strMessage = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string result = "";
            result = sms.SendSMS_GateWay_New(Number, strMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // Any result other than "OK" writes nothing and shows nothing.
            if (result == "OK")
            {
                // The SMS and SMS\Outbox folders under the application base directory are created
                // when they are missing, before the file is opened.
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(strPath + @"\SMS"))
                {
                    Directory.CreateDirectory(strPath + @"\SMS");
                }
                if (!Directory.Exists(strPath + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(strPath + @"\SMS\Outbox");
                }
                string OutFile = "", sFile = "";
                // The file name stamp is yyyyMMdd_HHmmss. Two sends for the same company and
                // invoice in the same second reuse the name, and FileMode.Append adds each send's
                // line to that file.
                OutFile = DateTime.Now.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name joins the company code, the time stamp and the invoice number, for
                // example "<code>_20240101_093015_<invno>.csv".
                sFile = strPath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + OutFile + "_" + InvNo + ".csv";
                FileStream aFile = new FileStream(sFile, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(aFile);
                // The line written holds the number and the description passed in, not the merged
                // strMessage.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                sw.Close();
            }
        }
        #endregion


        #region dataGridView1_DataError
        /// <summary>
        /// Suppresses grid data errors only for three exact English exception messages, and only
        /// when the cell value is null. Any other error keeps its default ThrowException behaviour.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Object val;
            // The comparison is on exact message text, so a reworded or translated exception
            // message is not matched.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null) { e.ThrowException = false; }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null) { e.ThrowException = false; return; }
            }
            // This test runs after the first if/else, but the messages are different strings, so
            // at most one branch matches.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null) { e.ThrowException = false; }
            }
        }
        #endregion

        #region cmbRegisterd_SelectedIndexChanged
        /// <summary>
        /// A change to the registered choice reruns GST_Fuction.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }
        #endregion


        #region alstTransport_SelIndexChanged
        private void alstTransport_SelIndexChanged()
        {
            try
            {
                // The chosen transport's id is written into the global SelectedSupplierId and its
                // name into txtTransport.
                Program.oGlobal.SelectedSupplierId = alstTransport.SelId;
                txtTransport.Text = alstTransport.SelText;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region alstTransport_ShowList
        /// <summary>
        /// Sets up the transport list popup before it is shown: its place relative to gbWork, a 420
        /// by 350 size, the company source, the transport account group and the settings section.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 580;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;

            // Only accounts in the transport group (Program.oGlobal.GrpTransport) are offered.
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString(); ;
            alstTransport.strSectionName = "UserAccountList12";
        }
        #endregion


        #region txtPrefix_TextChanged
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }
        #endregion


        #region Set_strInvoiceNo
        /// <summary>
        /// Builds txtStrInvNo from an INI template by replacing PFX, INVOICENO, INVNO and SFX with
        /// the prefix, invoice number, inv number and suffix boxes.
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                // The default template is "PFX-INVOICENO-SFX". With prefix "A", invoice number
                // "25" and an empty suffix, this gives "A-25".
                string strInvoiceFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                // An empty prefix removes "PFX-" together with its hyphen, so no hyphen is left at
                // the start.
                if (txtPrefix.Text.Length > 0)
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("PFX", txtPrefix.Text.ToString());
                }
                else
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("PFX-", "");
                }
                strInvoiceFormat = strInvoiceFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());

                strInvoiceFormat = strInvoiceFormat.Replace("INVNO", txtInvNo.Text.ToString());
                // An empty suffix removes "-SFX" together with the hyphen before it.
                if (txtSuffix.Text.Length > 0)
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("-SFX", "");
                }

                txtStrInvNo.Text = strInvoiceFormat;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion


        #region txtBarCode_Leave
        /// <summary>
        /// The barcode is upper-cased before lookup, and the first matching item is used. With no
        /// match, the item and rate are cleared and focus returns to the barcode box. An exception
        /// while reading the item clears the item and is reported.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                // A blank or all-space barcode does nothing and leaves the current item selected.
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    // The barcode text is upper-cased but not trimmed before the lookup.
                    String BarCode = txtBarCode.Text.ToString().ToUpper();
                    DataTable ItemTable = new DataTable();
                    Program.ObjItemDL.Read_ItemFromBarcode(BarCode, ref ItemTable);
                    if (ItemTable.Rows.Count == 0) { MessageBox.Show("Item is not available for this barcode"); alstItem.SelText = ""; alstItem.SelId = 0; txtRate.Text = ""; txtBarCode.Focus(); txtBarCode.SelectAll(); return; }
                    alstItem.SelText = ItemTable.Rows[0]["IM_ItemName"].ToString();
                    // The group id is set before the item id.
                    alstItem.SelGroupId = int.Parse(ItemTable.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = int.Parse(ItemTable.Rows[0]["IM_ItemId"].ToString());
                }
            }
            catch (Exception ex)
            {
                alstItem.SelText = ""; alstItem.SelId = 0;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region gbMain_Enter
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        #endregion


        #region txtpymtdays_TextChanged
        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion


        #region txtItemRemarks_KeyDown
        /// <summary>
        /// Opens a keyword picker for the item remarks, but only when the RemarksMini INI key is
        /// "T". The chosen text goes into txtItemRemarks and a TAB moves focus on.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "RemarksMini", "F") == "T")
            {
                Weldano.AmisysItem BankItem;
                ABM_6.MDI.frmList fm = new frmList();
                fm.strKeyCode = "Size";
                fm.intKeyNo = 24;
                // Key values 65 to 90 are the letter keys A to Z. The letter's key name starts the
                // picker's search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    fm.InputText = e.KeyCode.ToString();

                List<Keyword> KeywordDetails = new List<Keyword>();
                // Keywords are read from keyword group 24, which matches intKeyNo, and each
                // becomes an AmisysItem of value and group.
                KeywordDetails = Program.ObjKeywordDL.FillList(24);
                List<AmisysItem> Keywords = new List<AmisysItem>();
                for (int i = 0; i < KeywordDetails.Count; i++)
                {
                    Keywords.Add(new AmisysItem(KeywordDetails[i].KeyValue__Z_KeyValue, KeywordDetails[i].GrpNo__Z_GrpNo));
                }
                fm.Myitems = Keywords;
                fm.X_Axis = txtItemRemarks.Location.X + 130;
                fm.Y_Axis = txtItemRemarks.Location.Y;
                fm.W_Width = 320;
                fm.H_Height = 350;
                // EnterKeyPressed tells the picker whether it was opened with Return.
                if (e.KeyCode == Keys.Return)
                    fm.EnterKeyPressed = true;
                else
                    fm.EnterKeyPressed = false;
                fm.ShowDialog();
                // The picker's SelItem is read after the modal dialog closes, and its Text
                // replaces the remarks.
                BankItem = fm.SelItem;
                txtItemRemarks.Text = BankItem.Text;
                // The TAB keystroke is sent to move focus to the next control once a keyword is
                // chosen.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }



        }
        #endregion


        #region label14_Click
        private void label14_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region cmbtcs_SelectedIndexChanged
        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }
        #endregion

        #region set_tcsper
        /// <summary>
        /// Writes the TCS percentage into column 34 of the row eight from the bottom, but only if
        /// that row is visible. For example, in a 10-row grid that is row index 2.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {

                if (cmbtcs.Text == "Yes")
                {
                    // "Yes" writes TcsPer. Any other text writes "0".
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }
        #endregion

        #region label11_Click
        private void label11_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region btnOrder_Click
        /// <summary>
        /// Opens the order picker for the selected customer. In Edit mode it also passes the order
        /// being edited.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            frm.CustId = alstcustomerNew.SelId;
            // The order type comes from the SalesOrderNew Prefix INI key, with default "O".
            string type = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesOrderNew", "Prefix", "O");
            frm.Type = type;
            // Without a customer, the picker is not opened and focus goes back to the customer
            // list.
            if (alstcustomerNew.SelId > 0)
            {
                if (SaveFlag == "Edit")
                {
                    frm.EditOrderId = this.EditOrderId;
                    frm.EditITID = this.GvId;
                }
                frm.ShowDialog();

                // A positive SelectedOrderId means an order was picked. Disabling the box before
                // the number is set is what lets txtOrderNo_TextChanged refill the grid.
                if (frm.SelectedOrderId > 0)
                {
                    // Clearing the box first, while it is still enabled, lets TextChanged fire
                    // without a refill. The later assignment then always raises TextChanged, even
                    // when the same order number is picked again.
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    txtOrderNo.Enabled = false;
                    txtOrderNo.Text = frm.SelectedOrderNo;
                }
            }
            else
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstcustomerNew.Focus();
            }

        }
        #endregion

        #region txtOrderNo_TextChanged
        /// <summary>
        /// Refills the grid from the chosen order when the order number changes.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            // Refills only for a new invoice, and only while the box is disabled, as
            // btnOrder_Click leaves it. Typing into an enabled box, or any change in Edit mode,
            // does not refill.
            if (SaveFlag == "New" && !txtOrderNo.Enabled)
            {
                Fillgv_AgainOrder();
            }
        }
        #endregion
    }
}
