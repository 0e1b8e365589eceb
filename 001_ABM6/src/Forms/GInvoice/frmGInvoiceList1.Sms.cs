/*
 * Prints, e-mails, saves for WhatsApp, texts and WhatsApps the invoices ticked in column 0 of
 * dataGridView1, and keeps the e-mail and WhatsApp check boxes and the print button caption in
 * step. Print_DelivaryChallan_Double gathers the ticked IM_Id values into a comma list and hands
 * it, with a report name picked from cmbPrintList, to an rptViewer. btnSMSSeviceNew_Click opens
 * frmsmsNew, copies its ObjAcc into the form field objAcc, and then calls either sendSMS for each
 * chosen template (which calls Send_Message per mobile) or sendSMS_WhatsApp. sendSMS_WhatsApp
 * reads that objAcc field, so it depends on the dialog having run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ABM6_Invoice;
using System.Reflection;
using ExpandableGridView;
using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
	public partial class frmGInvoiceList1 : Form{

    /// <summary>
    /// Only checked rows that are also visible are printed; a checked row hidden by a filter is
    /// skipped without a message. One checked, visible row whose column 5 is null or "reference"
    /// cancels the whole print, even if other rows were valid.
    /// </summary>
    public void Print_DelivaryChallan_Double() {
			// The loop stops one short of Rows.Count, so the grid's last row is never read here,
			// unlike sendSMS, which walks every row.
			int TotRows = dataGridView1.Rows.Count-1;
			int cntselect = 0;
			List<long> numbers = new List<long>();
			string Str = "";
			for (int intRow = 0; intRow < TotRows; intRow++) {
                long longIMNumber = 0;                

                if (Convert.ToBoolean(dataGridView1[0, intRow].Value)) {                    

                    if (dataGridView1.Rows[intRow].Visible)
                    {
                        if (dataGridView1[5, intRow].Value != null && dataGridView1[5, intRow].Value.ToString() != "reference" )
                        {
                            longIMNumber = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            Str = Str + longIMNumber.ToString() + ",";
                            cntselect = cntselect + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }                    
                }
            }
			if (cntselect == 0) {
				MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			} else {
				// Drops the trailing comma, so ids 12 and 15 give "12,15", the form passed to the
				// report as strIds1.
				Str = Str.Substring(0, Str.Length - 1);
			}            

			// The report gets "Y" or "N" as HeaderVisible, taken straight from ChkWithAddress.
			string strHeaderVisible = "N";
			if (ChkWithAddress.Checked) {
				strHeaderVisible = "Y";
			} else {
				strHeaderVisible = "N";
			}

			string header = "D E L I V E R Y  C H A L L A N";

			// The combo text must match these literals exactly, spelling included. Any text not
			// listed keeps DeliveryChallanReport.Rpt but with the packing slip header.
			rptViewer frmViewer = new rptViewer();
			frmViewer.ReportName = "DeliveryChallanReport.Rpt";
			if (cmbPrintList.Text == "Challan") {
				header = "D E L I V E R Y  C H A L L A N";
				frmViewer.ReportName = "rptInvoiceChallan.Rpt";
			} else if (cmbPrintList.Text == "Challan-Double") {
				frmViewer.ReportName = "DeliveryChallanReport.Rpt";
				header = "D E L I V E R Y  C H A L L A N";
			} else if (cmbPrintList.Text == "Packing Slip-Double") {
				frmViewer.ReportName = "rptPackingSlipDouble.Rpt";
				header = "P A C K I N G   S L I P";
			} else if (cmbPrintList.Text == "Packing Slip-Triplicate") {
				frmViewer.ReportName = "rptPackingSlipTriplicate.Rpt";
				header = "P A C K I N G   S L I P";
			} else if (cmbPrintList.Text == "Packing Slip") {
				frmViewer.ReportName = "rptInvoiceChallan.Rpt";
				header = "P A C K I N G   S L I P";
			} else if (cmbPrintList.Text == "Challan Trasport") {
				frmViewer.ReportName = "rptHasteChallan.Rpt";
				header = "D E L I V E R Y  C H A L L A N";
			} else if (cmbPrintList.Text == "E-WayBill-Transport") {
                frmViewer.ReportName = "rptTransportEwaybill.Rpt";
                header = "T R A N S P O R T  S L I P";
            } else if (cmbPrintList.Text == "Transport" ){
				frmViewer.ReportName = "rptTransportCopy.Rpt";
				header = "T R A N S P O R T  S L I P";
			} else {
				header = "P A C K I N G   S L I P";
			}
			frmViewer.ReportPath = Program.oGlobal.RptPath;

			// DirectPrint is only set when preview is off, and it is set to "T"; with preview on,
			// the viewer's own default stays.
			if (chkPrintPreview.Checked == false) {
				frmViewer.DirectPrint = "T";
			}

			// DMFactor comes from the company INI, section ChallanList, key MaxCounter1, and is
			// "20" when the key is absent.
			string Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
			string strcompanyPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
			List<AmisysItem> PList = new List<AmisysItem>();
			PList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
            PList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            PList.Add(new AmisysItem("DMFactor", 0, Counter, 0));
            PList.Add(new AmisysItem("Header", 0, header, 0));
			PList.Add(new AmisysItem("strIds1", 0, Str, 0));
			PList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
			PList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
			PList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
			PList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
			PList.Add(new AmisysItem("Place", 0, strcompanyPlace, 0));
			PList.Add(new AmisysItem("State", 0, "Gujarat", 0));
			PList.Add(new AmisysItem("StateCode", 0, "24", 0));

			frmViewer.ParameterList = PList;

			// E-mail takes priority over WhatsApp. chkEmail_CheckedChanged and
			// chkWhatsapp_CheckedChanged also clear each other, so normally at most one is set.
			if (chkEmail.Checked) {
				frmViewer.blnmail = true;
				frmViewer.ToEmail = MailId;
				frmViewer.Load_Function();
			} else if (chkWhatsapp.Checked) {
				string filepath = "";
				System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
				saveFileDialog.Title = "Save PDF Files";
				// ".pdf" is added when the chosen name lacks it. If the dialog is cancelled,
				// nothing is sent.
				if (saveFileDialog.ShowDialog() == DialogResult.OK) {
					filepath = saveFileDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog.FileName : saveFileDialog.FileName + ".pdf";
				}
				else {
					return;
				}
				frmViewer.FileName = filepath;
				frmViewer.blnwhatapp = true;
				frmViewer.ToNumber = WhatsAppNo;
				frmViewer.Load_Function();
			} else {
				frmViewer.Show();
			}					
		}


        /// <summary>
        /// Returns true to tell the caller to stop sending and false to go on. True comes back when
        /// nothing is ticked, when an account has no mobile number, or when an exception is caught;
        /// false only after every fetched invoice has been handled.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
			try
			{
				bool boolRetValue = false;
				int intTotalRows = dataGridView1.Rows.Count;
				string str = "";
				int intNoOfRowsSelected = 0;
				// Every ticked row counts here, hidden ones included.
				for (int intRow = 0; intRow < intTotalRows; intRow++)
				{
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        long longIMNumber = 0;
                        longIMNumber = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        str = str + longIMNumber.ToString() + ",";
						intNoOfRowsSelected++;
                    }
                }
				if( intNoOfRowsSelected > 0 )
				{
					str = str.Substring(0, str.Length - 1);
				}
				else
				{
					str = "";
					MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return true;
				}                

				// This local list hides the form field objAcc within this method, so the dialog's
				// account is not used for SMS. The data layer fills the list by reference
				// alongside the invoices.
				List<ABM6_Account.Account> objAcc = new List<ABM6_Account.Account>();
				List<ABM6_Invoice.Defination.Invoice> Invoice = new List<ABM6_Invoice.Defination.Invoice>();

				// After the check above, str always holds at least one id when control reaches
				// here.
				if (str != "")
				{
					// Only "C" reads customer numbers. Every other flag, including "A" and "S"
					// from btnSMSSeviceNew_Click, goes through the agent query.
					if (strFlag == "C")
					{
						Invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAcc, str);
					}
					else
					{
						Invoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAcc, str);
					}

					// Invoice[i] and objAcc[i] are taken as a pair, so the data layer must return
					// both lists in the same order and of at least the same length.
					for (int i = 0; i < Invoice.Count; i++)
					{
                        // Joining the five mobiles serves only to see whether any is filled; the
                        // joined text is never sent. The numbers are sent one by one further down.
                        string strNumber = "";
                        if (objAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && objAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
						{
							strNumber = objAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
						}
						if (objAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && objAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
						{
							strNumber = strNumber + objAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
						}
						if (objAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && objAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
						{
							strNumber = strNumber + objAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
						}
						if (objAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && objAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
						{
							strNumber = strNumber + objAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
						}
						if (objAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && objAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
						{
							strNumber = strNumber + objAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
						}

                        // Stops at the first invoice whose account has no mobile at all. Messages
                        // already sent for earlier invoices stand, and later invoices are not
                        // tried.
                        if (strNumber == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            boolRetValue = true;
                            return true;
                        }

                        // The same SmsVariable is reused for every number of this invoice, so each
                        // mobile gets identical text.
                        SmsVariable clsVariable = new SmsVariable();
						clsVariable.Prefix = Invoice[i].Prefix__IM_Prefix;
						clsVariable.InvNo = Invoice[i].InvNo__IM_InvNo;
						clsVariable.InvoiceNo = Invoice[i].InvoiceNumber__IM_InvoiceNo;
						clsVariable.InvDate = Invoice[i].Date__IM_Date;
						clsVariable.LrNo = Invoice[i].LRNo__IM_LRNo;
						clsVariable.LrDate = Invoice[i].LRDate__IM_LRDate;
						clsVariable.Amount = Invoice[i].BillAmt__IM_BillAmt;
						clsVariable.TransportName = Invoice[i].TransportName__IM_Transport;
						clsVariable.CustName = Invoice[i].CustName;
						clsVariable.AgentName = Invoice[i].AgentName;

                        // Each filled mobile of the five gets its own message, so one invoice can
                        // cost up to five sends and five log files.
                        if (objAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && objAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNumber = objAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            this.Send_Message(SMSDesc, strNumber, Invoice[i].InvNo__IM_InvNo.ToString(), clsVariable);                            
                        }

                        if (objAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && objAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strNumber = objAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            this.Send_Message(SMSDesc, strNumber, Invoice[i].InvNo__IM_InvNo.ToString(), clsVariable);                            
                        }

                        if (objAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && objAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strNumber = objAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            this.Send_Message(SMSDesc, strNumber, Invoice[i].InvNo__IM_InvNo.ToString(), clsVariable);

                        }

                        if (objAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && objAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strNumber = objAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            this.Send_Message(SMSDesc, strNumber, Invoice[i].InvNo__IM_InvNo.ToString(), clsVariable);

                        }

                        if (objAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && objAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strNumber = objAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            this.Send_Message(SMSDesc, strNumber, Invoice[i].InvNo__IM_InvNo.ToString() , clsVariable);
                        }                        

                    }
                }
				return boolRetValue;
			}
			catch (Exception Err)
			{
                // The error is shown and logged. Returning true makes btnSMSSeviceNew_Click stop
                // the remaining templates.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
			}

		}
				
		/// <summary>
		/// Builds the text from the template and company name, sends it through the gateway with
		/// the stored SMS credentials, and writes a log file only when the gateway answers exactly
		/// "OK". Any other reply leaves no trace here.
		/// </summary>
		public void Send_Message(string Desc, string Number,string InvNo, SmsVariable clsVariable) {

			string sms_msg = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string strReturnValue = "";
            strReturnValue = sms.SendSMS_GateWay_New(Number, sms_msg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (strReturnValue == "OK")
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                // Both folders are created on demand, parent first, so the first successful send
                // sets up the Outbox.
                if (!System.IO.Directory.Exists(strPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }

                // Year.ToString("00") still gives four digits. The stamp is therefore
                // yyyyMMdd_HHmmss taken from the clock, read field by field, so a company code 3
                // and invoice 105 give "3_<yyyyMMdd>_<HHmmss>_105.csv".
                string ymd = ((DateTime.Now.Date.Year.ToString("00")) + (DateTime.Now.Date.Month.ToString("00")) + (DateTime.Now.Date.Day.ToString("00")) + "_" + (DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00")));

                String filepath = strPath + "SMS\\Outbox\\"+ Program.CmpCode.ToString() + "_" + ymd + "_" + InvNo + ".csv";

                // FileMode.Create replaces a file of the same name. Two sends for one invoice
                // within the same second leave only the last number's line.
                System.IO.FileStream fs1 = new System.IO.FileStream(filepath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter writer = new System.IO.StreamWriter(fs1);

                // The line holds the number and the raw template Desc, not the message built from
                // it.
                Desc = Number + "," + Desc;
                writer.WriteLine(Desc);
                writer.Close();
            }
        }


        /// <summary>
        /// The current row only gates the action: with no current row, or one lacking IM_Id,
        /// nothing happens. The dialog's customer comes from the first ticked row instead.
        /// </summary>
        void btnSMSSeviceNew_Click(object sender, EventArgs e)
		{
            try

            {               
                // start for SMS service
                DataGridViewRow intGetCurrentrow = new DataGridViewRow();
                intGetCurrentrow = dataGridView1.CurrentRow;
                if (intGetCurrentrow == null) {
                    return;
                }
                // intRow is a form field, so this also changes its value for other members that
                // read it.
                intRow = intGetCurrentrow.Index;
                if (dataGridView1["IM_Id", intRow].Value == null) {
                    return;
                }
                string[] item;
                string[] itemA;
                string[] itemS;
                string[] SMSDescription;
                string[] SMSDescriptionSelf;
                string[] SMSAgentDescriptionAgent;
                frmsmsNew frm = new frmsmsNew();
                bool blnRetValue = false;
                long custid = 0;
                // Only the first ticked row's IM_CustId is taken; the break ends the loop there.
                // With nothing ticked, custid stays 0.
                for (int i1 = 0; i1 < dataGridView1.Rows.Count - 1; i1++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                    {
                        if (custid == 0)
                        {
                            custid = long.Parse(dataGridView1["IM_CustId", i1].Value.ToString());
                            break;
                        }
                    }
                }
                frm.CustId = custid;
                frm.ShowDialog();

                // Must be stored before sendSMS_WhatsApp runs, since that method reads the
                // account's mobiles and check flags from this field.
                objAcc = frm.ObjAcc;
                // Type 1 means SMS. Any other value sends by WhatsApp, using only the customer
                // templates.
                if (1 == frm.ReturnSMSType)
                {
                    item = frm.Item;
                    itemS = frm.ItemS;
                    itemA = frm.ItemA;
                    SMSDescription = frm.SMSDescription;
                    SMSDescriptionSelf = frm.SMSDescriptionSelf;
                    SMSAgentDescriptionAgent = frm.SMSAgentDescriptionAgent;

                    // Each chosen item uses the template at the same index, so the description
                    // arrays must be at least as long as the item arrays. Customer, then agent,
                    // then self templates are sent, stopping at the first true.
                    if (item != null && item.Length > 0)
                    {
                        for (int i1 = 0; i1 < item.Length; i1++)
                        {
                            blnRetValue = sendSMS(SMSDescription[i1], "C");
                            if (blnRetValue)
                            {
                                return;
                            }
                        }
                    }
                    if (itemA != null && itemA.Length > 0)
                    {
                        for (int i1 = 0; i1 < itemA.Length; i1++)
                        {
                            blnRetValue = sendSMS(SMSAgentDescriptionAgent[i1], "A");
                            if (blnRetValue)
                            {
                                return;
                            }
                        }
                    }
                    if (itemS != null && itemS.Length > 0)
                    {
                        for (int i1 = 0; i1 < itemS.Length; i1++)
                        {
                            blnRetValue = sendSMS(SMSDescriptionSelf[i1], "S");
                            if (blnRetValue)
                            {
                                return;
                            }
                        }
                    }
                    // Reached only when no sendSMS call returned true.
                    MessageBox.Show("OK");
                }
                else
                {
                    item = frm.Item;
                    SMSDescription = frm.SMSDescription;

                    if (SMSDescription != null && SMSDescription.Length > 0)
                    {
                        blnRetValue = sendSMS_WhatsApp(SMSDescription, item, "C");
                        if (blnRetValue)
                        {
                            return;
                        }
                    }
                }
                //end for SMS Service
            }
			catch (Exception Err)
			{
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
		}

        
		/// <summary>
		/// Refilling only when FilterFlag is "T" lets other code set filter controls without
		/// reloading the grid each time.
		/// </summary>
		private void cmbLocalOutStation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (FilterFlag == "T")
			{
				Fill_InviceGridView();
			}
		}
       
        private void cmbRegisterd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (FilterFlag == "T")
			{
				Fill_InviceGridView();
			}
		}

		/// <summary>
		/// Checks only when e-mail is ticked. False means the sender address or its password is
		/// empty; true covers every other case, including an unticked box and a caught exception.
		/// </summary>
		public bool Validate_Mail()
		{
			try
			{
				if (chkEmail.Checked )
				{
					string strerr;
					strerr = "Please configure email" + Environment.NewLine;
					strerr = strerr + " Menu : Setting -> SMS and E-Mail Setting ";
					if (Program.oGlobal.FromEmailId == "" )
					{
						MessageBox.Show(strerr," Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					if (Program.oGlobal.FromEmailPassword == "" )
					{
						MessageBox.Show(strerr," Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
			}
			return true;
			}
			catch (Exception Err)
			{
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
		}


		/// <summary>
		/// Unticking WhatsApp first may run its handler, which sets the caption to "&amp;Print".
		/// The caption is set after it, so "E-Mail" is the final text. The Validate_Mail result
		/// does not untick the box.
		/// </summary>
		private void chkEmail_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkEmail.Checked )
			{
				chkWhatsapp.Checked = false;
				Validate_Mail();
				btnPrintNew.Text = "E-Mail";
			}
			else
			{
				btnPrintNew.Text = "&Print";
			}
		}

		/// <summary>
		/// Unticking chkEmail runs its handler and sets "&amp;Print" before this line sets
		/// "&amp;Whatsapp", so the final caption is still right.
		/// </summary>
		private void chkWhatsapp_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkWhatsapp.Checked )
			{
				chkEmail.Checked = false;
				btnPrintNew.Text = "&Whatsapp";
			}
			else
			{
				btnPrintNew.Text = "&Print";
			}
		}


        /// <summary>
        /// Builds one WhatsApp text from all ticked rows of a single customer and opens a send URL
        /// for each of the dialog account's enabled mobiles. Only the first one or two templates in
        /// SMSDescription are used, and only itemType[0] becomes the heading.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType,string strFlag)
        {
            try
            {
                string sms_msg = "";
                string sms_finalmessage = "";
                bool boolRetValue = false;                
                int intTotalRows = dataGridView1.Rows.Count;
                int intNoOfRowsSelected = 0;
                string itemTypeName = "";

                for (int intRow = 0; intRow < intTotalRows; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        // The first ticked row fixes the customer. A row of another customer stops
                        // everything and returns false, so no link is opened.
                        if (itemTypeName == "")
                        {
                            itemTypeName = dataGridView1["IM_CustId", intRow].Value.ToString();
                        }
                        if (itemTypeName != dataGridView1["IM_CustId", intRow].Value.ToString())
                        {
                            System.Windows.Forms.MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return boolRetValue;
                        }
                        SmsVariable clsVariable = new SmsVariable();
                        // Optional columns are read only when the grid has them. IM_Date, IM_LRNo,
                        // IM_LRDate, IM_BillAmt and IM_Transport are read without a check, so a
                        // missing column or empty cell throws and ends in the catch, returning
                        // true.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", intRow].Value.ToString();
                        }
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", intRow].Value.ToString();
                        clsVariable.LrDate =Convert.ToDateTime( dataGridView1["IM_LRDate", intRow].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", intRow].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            clsVariable.CustName = dataGridView1["CustName", intRow].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            clsVariable.SuppName = dataGridView1["SuppName", intRow].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            clsVariable.AgentName = dataGridView1["AgentName", intRow].Value.ToString();
                        }
                        sms_msg = SMSDescription[0];
                        sms_finalmessage += sms.Create_Message_Invoice_Whatsapp(sms_msg, Program.CmpName, clsVariable);
                        // Two line breaks after each filled template keep the invoices apart in
                        // the chat.
                        sms_finalmessage += Environment.NewLine + Environment .NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            sms_msg = SMSDescription[1];
                            sms_finalmessage += sms.Create_Message_Invoice_Whatsapp(sms_msg, Program.CmpName, clsVariable);
                            sms_finalmessage += Environment.NewLine + Environment.NewLine;
                        }
                        intNoOfRowsSelected++;
                    }
                }

                if (intNoOfRowsSelected > 0)
                {
                    string sms_msgheader = "";
                    // The asterisks make WhatsApp show the heading in bold.
                    string strItemNameText = "*" + itemType[0] + "*";
                    sms_msgheader = strItemNameText + Environment.NewLine + Environment.NewLine + sms_finalmessage;
                    // The footer key defaults to "T". "F" leaves out the footer, "T" puts the
                    // company name in bold, and any other value is shown in bold as written, so
                    // "Thanks" gives "*Thanks*".
                    string strfooterchk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    strfooterchk = "*" + strfooterchk + "*";
                    if (strfooterchk != "*F*")
                    {
                        sms_msgheader += (strfooterchk == "*T*" ? "*" + Program.CmpName + "*" : strfooterchk);
                    }


                    // EscapeDataString turns each CRLF into %0D%0A, which is then cut to %0a so
                    // the line breaks survive in the link.
                    sms_msgheader = Uri.EscapeDataString(sms_msgheader);
                    sms_msgheader = sms_msgheader.Replace("%0D%0A", "%0a");
                    String sendmsg_str = "";
                    int chkcnt = 0;
                    // Only mobiles whose matching check flag is 'T' and whose number is not empty
                    // get a link, up to three, each opened by Process.Start.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        sendmsg_str = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + sms_msgheader + "";
                        System.Diagnostics.Process.Start(sendmsg_str);
                        chkcnt++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        sendmsg_str = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + sms_msgheader + "";
                        System.Diagnostics.Process.Start(sendmsg_str);
                        chkcnt++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        sendmsg_str = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + sms_msgheader + "";
                        System.Diagnostics.Process.Start(sendmsg_str);
                        chkcnt++;
                    }

                    // When no contact qualifies, the link carries no phone, so the person picks
                    // the chat in WhatsApp Web.
                    if (chkcnt == 0)
                    {
                        sendmsg_str = "https://web.whatsapp.com/send/?app_absent=1&text=" + sms_msgheader + "";
                        System.Diagnostics.Process.Start(sendmsg_str);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }


                return boolRetValue;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

		}

		/// <summary>
		/// Frees the designer's components container before the base Form cleanup; when disposing
		/// is false, only the base cleanup runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

    }
}
