/*
 * Lets the user change the transport details of one existing invoice: LR number and date,
 * transport, destination, distance, vehicle, e-way bill number and remarks. On load,
 * Fill_ControlsWithData reads the invoice whose id is in ItemId into ObjInvoice and fills the
 * controls. When MultiLrUpdate is "T", it also reads the matching invoice of the company in
 * Program.oGlobal.CmpCode1 into ObjInvoice1. On save, Set_DataObject copies the controls back onto
 * ObjInvoice, and the invoice is updated. The second company's invoice is updated the same way
 * when it applies. After that, optional SMS and WhatsApp notices can go out, depending on INI
 * flags. The sending methods read customer or agent numbers through the invoice data layer, using
 * the invoice id as a string.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ObbeNix;
using System.Collections.Generic;
using ABM6_Account;
using ABM6_Item;
using System.IO.Ports;
using Weldano;
using IxveRix;
using ABM6_Utilites;
using ABM6_Challan;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmUpdateLRNo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only compared against "New", in both Set_DataObject methods, where it decides whether
        /// the entry date is reset to now.
        /// </summary>
        public string SaveFlag;
        public string Flag;
        /// <summary>
        /// Id of the invoice being edited. Load passes it to Fill_ControlsWithData, and sendWhatsup
        /// passes it as text to look up the customer's WhatsApp number.
        /// </summary>
        public long ItemId;
        string LogMessage;
        /// <summary>
        /// Both Set_DataObject methods append field values to it with " ," separators and then
        /// write the whole string to the log. Nothing in this form clears it, so each write
        /// includes everything appended before.
        /// </summary>
        string MasterLogString = "";
        /// <summary>
        /// Set to true only by the catch in Set_DataObject. btnSave_Click reads it to stop before
        /// any update.
        /// </summary>
        bool blnDataError = false;
        /// <summary>
        /// "T" makes Fill_ControlsWithData load the second company's invoice, and makes
        /// btnSave_Click update that copy too.
        /// </summary>
        public string MultiLrUpdate = "F";

        /// <summary>
        /// Replaced by the object read in Fill_ControlsWithData. Set_DataObject changes only some
        /// fields on it, so every other field keeps its loaded value. That is why BillAmt can be
        /// checked on save even though this form never edits it.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Filled from the second company only when MultiLrUpdate is "T". Otherwise it stays the
        /// empty instance created here.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice1 = new ABM6_Invoice.Defination.Invoice();
        public frmUpdateLRNo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form is first shown. Theme and user rights go on before the data is
        /// filled. Setting CancelButton makes Esc act like the Cancel button. Focus goes to the LR
        /// number, the main field being edited.
        /// </summary>
        private void frmUpdateLRNo_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);  // apply theams subcontrol
                Program.oGlobal.UserStatus(this, Program.LstUserRights); // to apply user rights
                this.CancelButton = btnCancel;
                Fill_ControlsWithData(ItemId);
                txtLrNo.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Copies the editable controls onto ObjInvoice and logs the values. It runs at the start
        /// of btnSave_Click, and any exception caught here sets blnDataError so the save stops.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                blnDataError = false;
                ABM6_Account.Account ObjCust = new ABM6_Account.Account();
                // Returning here leaves blnDataError false, so btnSave_Click goes on to its own
                // checks. Its later customer check is what stops the save in this case.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only a "New" SaveFlag resets the entry date. The modified date below is set to
                // now on every save.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Only the date is kept; the time of day is dropped.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // Empty text keeps the loaded bale count. Non-numeric text, or a number above
                // 32767, makes Convert.ToInt16 throw; the catch then sets blnDataError and the
                // save is cancelled.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                // Transport mode and vehicle type are fixed values, written over whatever was
                // loaded, on every save.
                ObjInvoice.TransMode__IM_TransMode = "Road";
                ObjInvoice.vehicleType__IM_vehicleType = "Regular";
                ObjInvoice.vehicleNo__IM_vehicleNo = txtvehicleNo.Text.ToString();
                // txtDistance_KeyPress lets only digits be typed, but a digit string above Int32
                // range still throws here and cancels the save through blnDataError.
                if (txtDistance.Text.ToString() != "")
                {
                    ObjInvoice.Distance__IM_Distance = Convert.ToInt32(txtDistance.Text.ToString());
                }
                ObjInvoice.EwayBillNo__IM_EwayBillNo = txtEwayBillNo.Text.ToString();
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                blnDataError = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same copy as Set_DataObject, but onto the second company's ObjInvoice1, and without the
        /// customer id and name log entries. Its catch only reports the error and does not set
        /// blnDataError, so btnSave_Click goes on to the second update after a failure here.
        /// </summary>
        public void Set_DataObject1()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjCust = new ABM6_Account.Account();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                ObjInvoice1.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice1.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice1.LRNo__IM_LRNo = txtLrNo.Text;
                if (SaveFlag == "New")
                {
                    ObjInvoice1.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice1.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice1.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice1.Date__IM_Date.ToString() + " ,";
                ObjInvoice1.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice1.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice1.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice1.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice1.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice1.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice1.TransMode__IM_TransMode = "Road";
                ObjInvoice1.vehicleType__IM_vehicleType = "Regular";
                ObjInvoice1.vehicleNo__IM_vehicleNo = txtvehicleNo.Text.ToString();
                if (txtDistance.Text.ToString() != "")
                {
                    ObjInvoice1.Distance__IM_Distance = Convert.ToInt32(txtDistance.Text.ToString());
                }
                ObjInvoice1.EwayBillNo__IM_EwayBillNo = txtEwayBillNo.Text.ToString();
                ObjInvoice1.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice1.Remarks1__IM_Remarks1 = txtRemarks.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the invoice and fills the controls in order. An exception stops the filling at
        /// that point: it is reported, and the controls after it keep their designer defaults.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                if (MultiLrUpdate == "T")
                {
                    // The second company's invoice is found from the first one's data. The lookup
                    // takes the whole ObjInvoice, not just the id.
                    ObjInvoice1 = Program.ObjInvoiceDL.Read_Datafrom_AnotherCompany(Program.oGlobal.CmpCode1, ObjInvoice);
                }
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                // An invoice with no LR number yet gets an LR date equal to the invoice date. For
                // example, an invoice dated the 5th with no LR shows the 5th as its LR date, and a
                // save without changing it stores that date.
                if (ObjInvoice.LRNo__IM_LRNo != "")
                {
                    txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                else
                {
                    dtpLrDate.Value = dtpDate.Value;
                }
                
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                // The picker keeps the transport's account id and account name. txtTransport,
                // filled next, holds the separately stored transport name text.
                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDistance.Text = ObjInvoice.Distance__IM_Distance.ToString();

                txtvehicleNo.Text = ObjInvoice.vehicleNo__IM_vehicleNo;
                txtEwayBillNo.Text = ObjInvoice.EwayBillNo__IM_EwayBillNo;
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Order matters here: fill the object, stop on a data error, refuse a bill amount of zero
        /// or less, check the customer, then update. Any SMS or WhatsApp notice is sent only after
        /// the update call returns.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                this.Set_DataObject();
                if (blnDataError)
                {
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                long VouchernoInt = 0;
                // The returned value decides whether the success message is shown.
                VouchernoInt = Program.ObjInvoiceDL.UPdate_LRNo_Invoice(ObjInvoice);
                if (MultiLrUpdate == "T")
                {
                    // The second update runs only if the form's current company is not the
                    // configured second company. Otherwise the same invoice would be written
                    // twice.
                    if (Program.CmpCode != Program.oGlobal.CmpCode1)
                    {
                        Set_DataObject1();
                        ObjInvoice1.Suffix__IM_Suffix = "T";
                        ObjInvoice1.blnclosing = false;
                        // The second company's invoice is updated only when it has item detail
                        // rows. When it is updated, its result replaces VouchernoInt, so the
                        // success message then reflects only the second update.
                        if (ObjInvoice1.InvoiceItemDetail1.Count > 0)
                        {
                            ObjInvoice1.SaveFlag = "New";
                            ObjInvoice1.WhereCondition = "";
                            VouchernoInt = Program.ObjInvoiceDL.UPdate_LRNo_Invoice_Another(ObjInvoice1, Program.oGlobal.CmpCode1);
                        }                        
                    }
                }

                if (VouchernoInt > 0)
                {
                    MessageBox.Show("Lr No Successfully Updated ");
                }
                // The LR SMS prompt is on only when the LRSMSFlag key in the company INI reads
                // "T"; the default is "F".
                string FlagMSG = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "LRSMSFlag", "F");
                if (FlagMSG == "T")
                {
                    switch (MessageBox.Show("You Want Send Message  ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            // Answering No returns from the handler before the WhatsApp step and
                            // before Close, so the form stays open after a successful update.
                            return;

                        case DialogResult.Yes:
                            SMS_AfterSave(ObjInvoice.Id__IM_Id);
                            break;
                    }
                }

                string blnflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "WhatsAppFlag", "F");
                string WhatsAppFlagPrompt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "WhatsAppFlagPrompt", "F");
                // WhatsApp sending runs only when WhatsAppFlag is "T". With WhatsAppFlagPrompt not
                // "T", blnSend stays true and the message goes without asking. In every case,
                // nothing is sent unless an LR number has been entered.
                if (blnflag == "T")
                {
                    bool blnSend = true;
                    if (WhatsAppFlagPrompt == "T")
                    {
                        DialogResult dlgWhatsAppFlag = MessageBox.Show("You Want Send whatsapp Message  ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgWhatsAppFlag == DialogResult.Yes)
                        {
                            blnSend = true;
                        }
                        else if (dlgWhatsAppFlag == DialogResult.No)
                        {
                            blnSend = false;
                        }
                    }
                    if (blnSend == true)
                    {
                        if (txtLrNo.Text.ToString().Length > 0)
                            sendWhatsup();
                    }
                }
                this.Close();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the dispatch notice from a fixed template and sends it for each invoice the
        /// lookup returns. It goes to the customer's WhatsApp number and to the company's own
        /// number, each when configured, and every send is also recorded by
        /// SendWhatsApp_insertEntry. It returns true on both success and error; btnSave_Click
        /// ignores the result.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {
                List<ABM6_Account.Account> AccBasList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                // Fills AccBasList through ref alongside the invoice list. The loop pairs them by
                // index, so account a must belong to invoice a.
                lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccBasList, ItemId.ToString());

                for (int a = 0; a < lstInvoice.Count; a++)
                {
                    SmsVariable filter = new SmsVariable();
                    filter.Prefix = lstInvoice[a].Prefix__IM_Prefix;
                    filter.InvNo = lstInvoice[a].InvNo__IM_InvNo;
                    filter.InvoiceNo = lstInvoice[a].InvoiceNumber__IM_InvoiceNo;
                    filter.InvDate = lstInvoice[a].Date__IM_Date;
                    filter.LrNo = lstInvoice[a].LRNo__IM_LRNo;
                    filter.LrDate = lstInvoice[a].LRDate__IM_LRDate;
                    filter.Amount = lstInvoice[a].BillAmt__IM_BillAmt;
                    filter.TransportName = lstInvoice[a].TransportName__IM_Transport;
                    filter.CustName = lstInvoice[a].CustName;
                    filter.AgentName = lstInvoice[a].AgentName;
                    // Each @ name is a placeholder that Create_Message_Invoice_Whatsapp replaces
                    // with the values in filter and with the company name.
                    string ShareText = "Dear *@CustName* ,Your material is dispatched by *@trana* transport on *@lrdate*. The L.R.No is *@lrno*. Your bill no *@invno*. ~ *@cmpname*";

                    string WhatsAppMessage = sms.Create_Message_Invoice_Whatsapp(ShareText, Program.CmpName, filter);

                    // Customer sending defaults to on ("T") when the key is missing. An account
                    // without a WhatsApp number is skipped quietly.
                    string flagC = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "WhatsAppCustomerNo", "T");
                    string flagA = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "WhatsAppAgentNo", "F");

                    string Mobno;
                    string DelvResult;
                    int flag;
                    if (flagC == "T")
                    {
                        if (AccBasList[a].WhatsappNo__AM_WhatsappNo != null && AccBasList[a].WhatsappNo__AM_WhatsappNo.ToString() != "")
                        {
                            Mobno = AccBasList[a].WhatsappNo__AM_WhatsappNo.ToString();
                            DelvResult = Program.ObjAccountDL.SendWhatsApp(Mobno, WhatsAppMessage);
                            flag = Program.ObjAccountDL.SendWhatsApp_insertEntry("Text", Mobno, WhatsAppMessage);
                        }

                    }

                    // An empty or missing WhatsAppSelfNo turns off the company's own copy.
                    string OwnNumber = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "WhatsAppSelfNo", "");
                    if (OwnNumber.ToString().Length > 0)
                    {
                        DelvResult = Program.ObjAccountDL.SendWhatsApp(OwnNumber, WhatsAppMessage);
                        flag = Program.ObjAccountDL.SendWhatsApp_insertEntry("Text", OwnNumber, WhatsAppMessage);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Opens the SMS picker as a modal dialog and then sends, for each chosen customer template
        /// and then for each chosen agent template, through sendSMS. A true from sendSMS means
        /// stop: the method returns before any later template, before the agent group, and before
        /// the final "OK" message.
        /// </summary>
        private void SMS_AfterSave(long Id)
        {
            try
            {
                string[] Item;
                string[] ItemArray;

                string[] ItemA;
                string[] ItemArrayA;


                frmsms Frmsms1 = new frmsms();
                bool blnSend = false;
                Frmsms1.blnlrflag = true;
                Frmsms1.ShowDialog();

                Item = Frmsms1.Item;
                ItemArray = Frmsms1.SMSDescription;

                ItemA = Frmsms1.ItemA;
                ItemArrayA = Frmsms1.SMSAgentDescriptionAgent;
                // Item is used only for its count. The text sent is ItemArray[i], so ItemArray
                // needs at least as many entries as Item; otherwise the index throws and the catch
                // reports it.
                if (Item != null && Item.Length > 0)
                {
                    for (int i = 0; i < Item.Length; i++)
                    {
                        blnSend = sendSMS(ItemArray[i], "C", Id.ToString());
                        if (blnSend == true)
                        {
                            return;
                        }
                    }

                }

                if (ItemA != null && ItemA.Length > 0)
                {
                    for (int i = 0; i < ItemA.Length; i++)
                    {
                        blnSend = sendSMS(ItemArrayA[i], "A", Id.ToString());
                        if (blnSend == true)
                        {
                            return;
                        }
                    }

                }
                MessageBox.Show("OK");
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends one SMS template to every mobile of each customer ("C") or, for any other flag,
        /// each agent linked to the given invoice ids. It returns false when all numbers were
        /// processed. It returns true when a contact has no mobile at all or an error occurs, which
        /// tells SMS_AfterSave to stop.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag, string strInvoicesList)
        {
            try
            {
                bool blnSend = false;
                List<ABM6_Account.Account> AccBasList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // An empty id string sends nothing and returns false.
                if (strInvoicesList != "")
                {

                    if (strFlag == "C")
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccBasList, strInvoicesList);
                    }
                    else
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AccBasList, strInvoicesList);
                    }
                    for (int a = 0; a < lstInvoice.Count; a++)
                    {
                        // The five mobiles are joined only to test whether any exists. Each
                        // non-empty one is sent to separately further down. For example, with only
                        // mobiles 1 and 3 filled, Number is non-empty and two messages go out.
                        string Number = "";
                        if (AccBasList[a].AccDetails.CtMob1__AD_CtMob1 != null && AccBasList[a].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = AccBasList[a].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (AccBasList[a].AccDetails.CtMob2__AD_CtMob2 != null && AccBasList[a].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = Number + AccBasList[a].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (AccBasList[a].AccDetails.CtMob3__AD_CtMob3 != null && AccBasList[a].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = Number + AccBasList[a].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (AccBasList[a].AccDetails.CtMob4__AD_CtMob4 != null && AccBasList[a].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = Number + AccBasList[a].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (AccBasList[a].AccDetails.CtMob5__AD_CtMob5 != null && AccBasList[a].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = Number + AccBasList[a].AccDetails.CtMob5__AD_CtMob5.ToString();

                        }
                        // The first contact with no mobile ends the whole run, including any
                        // invoices after it in the list.
                        if (Number == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnSend = true;
                            return true;
                        }


                        SmsVariable filter = new SmsVariable();
                        filter.Prefix = lstInvoice[a].Prefix__IM_Prefix;
                        filter.InvNo = lstInvoice[a].InvNo__IM_InvNo;
                        filter.InvoiceNo = lstInvoice[a].InvoiceNumber__IM_InvoiceNo;
                        filter.InvDate = lstInvoice[a].Date__IM_Date;
                        filter.LrNo = lstInvoice[a].LRNo__IM_LRNo;
                        filter.LrDate = lstInvoice[a].LRDate__IM_LRDate;
                        filter.Amount = lstInvoice[a].BillAmt__IM_BillAmt;
                        filter.TransportName = lstInvoice[a].TransportName__IM_Transport;
                        filter.CustName = lstInvoice[a].CustName;
                        filter.AgentName = lstInvoice[a].AgentName;
                        if (AccBasList[a].AccDetails.CtMob1__AD_CtMob1 != null && AccBasList[a].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = AccBasList[a].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[a].InvNo__IM_InvNo.ToString(), filter);
                        }
                        if (AccBasList[a].AccDetails.CtMob2__AD_CtMob2 != null && AccBasList[a].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = AccBasList[a].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[a].InvNo__IM_InvNo.ToString(), filter);
                        }
                        if (AccBasList[a].AccDetails.CtMob3__AD_CtMob3 != null && AccBasList[a].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = AccBasList[a].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[a].InvNo__IM_InvNo.ToString(), filter);
                        }
                        if (AccBasList[a].AccDetails.CtMob4__AD_CtMob4 != null && AccBasList[a].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = AccBasList[a].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[a].InvNo__IM_InvNo.ToString(), filter);
                        }
                        if (AccBasList[a].AccDetails.CtMob5__AD_CtMob5 != null && AccBasList[a].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = AccBasList[a].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Number, lstInvoice[a].InvNo__IM_InvNo.ToString(), filter);
                        }
                    }
                }
                return blnSend;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Builds the SMS text from the template and sends it through the gateway with the stored
        /// SMS credentials. Only when the gateway returns exactly "OK" is a CSV line written under
        /// the program folder in SMS\Outbox; the folders are created when they are missing.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string Mystr = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string blnSMSDlvStatus = "";
            blnSMSDlvStatus = sms.SendSMS_GateWay_New(Number, Mystr, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (blnSMSDlvStatus == "OK")
            {
                string curDir = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(curDir + "\\" + "SMS"))
                {
                    Directory.CreateDirectory(curDir + "\\" + "SMS");
                }
                if (!Directory.Exists(curDir + "\\" + "SMS" + "\\" + "Outbox"))
                {
                    Directory.CreateDirectory(curDir + "\\" + "SMS" + "\\" + "Outbox");
                }
                string datetime;
                // Builds a timestamp of year, two-digit month and day, an underscore, then
                // two-digit hour, minute and second. For example, month 3, day 7 at 09:05:02 gives
                // the year followed by 0307_090502.
                datetime = Convert.ToString(DateTime.Now.Year + "" + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00"));

                // FileMode.Append adds to an existing file. Two sends for the same invoice
                // within one second, such as two mobiles on one account, share a name, and each
                // adds its own line.
                string fullpath = curDir + "SMS\\" + "Outbox\\" + Program.CmpCode.ToString() + "_" + datetime + "_" + InvNo + ".csv";
                FileStream fs = new FileStream(fullpath, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                // The line logged is the number plus the template Desc, not the built message
                // Mystr that was sent.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                sw.Close();

            }
        }
        /// <summary>
        /// Any key pressed in the transport box opens the keyword list as a modal dialog. The list
        /// holds the entries that FillList returns for 12, the same number given as intKeyNo. The
        /// chosen text replaces the box's content, and Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str = txtTransport.Text.ToString();
                Weldano.AmisysItem ObjItem;
                ABM_6.MDI.frmList ObjfrmList = new ABM_6.MDI.frmList();
                ObjfrmList.strKeyCode = "Transport";
                ObjfrmList.Text = "Transport";
                ObjfrmList.intKeyNo = 12;
                // A letter key seeds the list's search with that key's name, so pressing B starts
                // the list filtered with "B". Other keys open it without a seed.
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> lstItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItem.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                ObjfrmList.Myitems = lstItem;
                ObjfrmList.X_Axis = txtTransport.Location.X + 20; ObjfrmList.Y_Axis = txtTransport.Location.Y; 
                ObjfrmList.W_Width = 320; ObjfrmList.H_Height = 350; 
                // Tells the list whether it was opened with Enter, so it can act on that key
                // differently.
                if (e.KeyCode == Keys.Return) ObjfrmList.EnterKeyPressed = true;  else ObjfrmList.EnterKeyPressed = false; 
                ObjfrmList.ShowDialog();
                ObjItem = ObjfrmList.SelItem;
                ObjfrmList.Dispose();
                txtTransport.Text = ObjItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception f)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + f.Message + " Source : " + f.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Turns Enter into Tab, so Enter moves through the fields in tab order.
        /// </summary>
        private void frmUpdateLRNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception f)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + f.Message + " Source : " + f.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Called before the transport picker opens its list. It places the popup relative to the
        /// form's screen position, sets its size, and limits it to the transport group of the
        /// second company object.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = this.Location.X + 127;
            alstTransport.Y_Axis = this.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// Keeps the free-text transport name in step with the picked transport account, since the
        /// two are saved as separate fields.
        /// </summary>
        private void alstTransport_SelIndexChanged()
        {
            txtTransport.Text = alstTransport.SelText;
        }

        private void txtDistance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only the characters '0' to '9' and backspace; any other key is marked
            // handled and never reaches the box.
            if ((e.KeyChar < 48 || e.KeyChar > 0x39) && !e.KeyChar.Equals((char)8))   // 8=backspace
                e.Handled = true;
            else
                e.Handled = false;
        }
        /// <summary>
        /// Closes without saving. Esc does the same, because Load makes this the form's
        /// CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
            this.Close();
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
        }


        private void btnSaveWA_Click(object sender, EventArgs e)
        {

        }


    }
}
