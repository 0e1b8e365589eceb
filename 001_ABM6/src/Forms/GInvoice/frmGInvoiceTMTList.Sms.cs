/*
 * Part of the invoice list form that turns the rows ticked in column 0 of dataGridView1 into
 * printed or shared reports, SMS and WhatsApp messages, manual clear changes and net-amount
 * updates. Print_DelivaryChallan_Double joins the ticked IM_Id values into a comma list and passes
 * it, with company settings, as parameters to the report viewer, which previews, prints, e-mails
 * or saves a PDF depending on the check boxes. btnSMSSeviceNew_Click opens the SMS dialog and
 * stores its account in objAcc. It then either calls sendSMS once per chosen template for
 * customers, agents and self, or calls sendSMS_WhatsApp once, which reads the numbers from objAcc.
 * sendSMS returns true to tell its caller to stop, and Send_Message writes a one-line CSV under
 * SMS\Outbox for each send that the gateway answers with "OK".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Reflection;
using System.Diagnostics;
using System.IO;


using ABM6_Account;
using ABM6_Reports;
using Weldano;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceTMTList : Form
    {
        /// <summary>
        /// Builds the ID list from ticked, visible rows and opens the report chosen in
        /// cmbPrintList. If any ticked row has a null or "reference" value in column 5, the method
        /// shows a warning and returns, even if other rows were already collected, so nothing is
        /// printed in that case.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // The loop stops one short of Rows.Count, so the grid's last row is never read here,
            // while sendSMS and button2_Click scan every row.
            int intRowsCount = dataGridView1.Rows.Count - 1;
            int iCnt = 0;
            List<Int64> oLst = new List<long>();
            // Iml collects IDs as "id," pieces: ticked rows with IM_Id 12 and 15 give "12,15,",
            // and the trailing comma is cut after the loop.
            String Iml = "";
            for (int i = 0; i < intRowsCount; i++)
            {

                 Int64 iValsingle = 0;
                 // Column 0 holds the tick box, and Convert.ToBoolean returns false for a null
                 // cell, so unticked rows are skipped.
                 if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Rows hidden by a filter are ignored even when ticked.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != (object)null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            // IM_Id must hold a whole number, because Int64.Parse of any other
                            // text throws.
                            iValsingle = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Iml = Iml + iValsingle.ToString() + ",";
                            iCnt = iCnt + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            // iCnt counts only rows that passed the column 5 check, so zero means no ticked
            // visible row was found.
            if (iCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Cutting the last character is valid here because iCnt above zero means at least
                // one "id," was appended.
                Iml = Iml.Substring(0, Iml.Length - 1);

                // The flag reaches the report as HeaderVisible, "Y" when ChkWithAddress is ticked
                // and "N" otherwise.
                string withaddress = "N";
                if (ChkWithAddress.Checked == true)
                {
                    withaddress = "Y";
                }
                else
                {
                    withaddress = "N";
                }


                string _strHeader = "D E L I V E R Y  C H A L L A N";


                // The report name and header start at the delivery challan values, and the
                // branches below replace them per print type. A cmbPrintList text that matches no
                // branch keeps DeliveryChallanReport.Rpt but switches the header to the packing
                // slip title.
                ABM_6.Reports.Master.rptViewer FrmRpt = new ABM_6.Reports.Master.rptViewer();
                FrmRpt.ReportName = "DeliveryChallanReport.Rpt";
                // Each print type maps to one report file and one header. "Challan" and "Packing
                // Slip" share rptInvoiceChallan.Rpt with different headers, "Challan-Double"
                // repeats the default pair, and the three transport types share the transport slip
                // header.
                if (cmbPrintList.Text == "Challan")
                {
                    _strHeader = "D E L I V E R Y  C H A L L A N";
                    FrmRpt.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    FrmRpt.ReportName = "DeliveryChallanReport.Rpt";
                    _strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    FrmRpt.ReportName = "rptPackingSlipDouble.Rpt";
                    _strHeader = "P A C K I N G   S L I P";

                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    FrmRpt.ReportName = "rptPackingSlipTriplicate.Rpt";
                    _strHeader = "P A C K I N G   S L I P";

                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    FrmRpt.ReportName = "rptInvoiceChallan.Rpt";
                    _strHeader = "P A C K I N G   S L I P";

                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    FrmRpt.ReportName = "rptHasteChallan.Rpt";
                    _strHeader = "D E L I V E R Y  C H A L L A N";

                }
                else if (cmbPrintList.Text == "Transport")
                {
                    FrmRpt.ReportName = "rptTransportCopy.Rpt";
                    _strHeader = "T R A N S P O R T  S L I P";
                }

                else if (cmbPrintList.Text == "Transport Sticker")
                {
                    FrmRpt.ReportName = "rptTransportSticker.Rpt";
                    _strHeader = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    FrmRpt.ReportName = "rptTransportEwaybill.Rpt";
                    _strHeader = "T R A N S P O R T  S L I P";
                }
                else
                {
                    _strHeader = "P A C K I N G   S L I P";
                }


                // Reports load from the global report path. DirectPrint is set to "T" only when
                // preview is unticked, and otherwise the viewer keeps its own setting.
                FrmRpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    FrmRpt.DirectPrint = "T";
                }
                // MaxCounter1 from the ChallanList section of the company INI file is passed to
                // the report as DMFactor, with "20" as the fallback value given to INIRead.
                string maxcounterFromINI = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                // Place joins city, state and pincode, so city A, state B and pincode 123456 give
                // "A,B-123456".
                string strPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                // strIds1 carries the comma-separated ID list built above, and the other items
                // carry header, company and GST settings. State and StateCode are fixed text here
                // rather than read from settings.
                List<AmisysItem> _Parameterlist = new List<AmisysItem>();

                _Parameterlist.Add(new AmisysItem("HeaderVisible", 0, withaddress, 0));
                _Parameterlist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                _Parameterlist.Add(new AmisysItem("DMFactor", 0, maxcounterFromINI, 0));
                _Parameterlist.Add(new AmisysItem("Header", 0, _strHeader, 0));

                _Parameterlist.Add(new AmisysItem("strIds1", 0, Iml, 0));

                _Parameterlist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                _Parameterlist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                _Parameterlist.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                _Parameterlist.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                _Parameterlist.Add(new AmisysItem("Place", 0, strPlace, 0));
                _Parameterlist.Add(new AmisysItem("State", 0, "Gujarat", 0));
                _Parameterlist.Add(new AmisysItem("StateCode", 0, "24", 0));

                FrmRpt.ParameterList = _Parameterlist;
                // Email takes precedence if both boxes are ticked, though the two check-box
                // handlers normally untick each other. Both sharing paths call Load_Function
                // instead of Show.
                if (chkEmail.Checked == true)
                {
                    FrmRpt.blnmail = true;
                    FrmRpt.ToEmail = MailId;
                    FrmRpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string fileName = "";
                    // The chosen path gets ".pdf" appended, so a name typed as "bill" becomes
                    // "bill.pdf". If the dialog is cancelled, fileName keeps its initial value and
                    // Load_Function still runs.
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();

                    saveFileDialog1.Title = "Save PDF Files";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    { fileName = saveFileDialog1.FileName + ".pdf"; }

                    FrmRpt.FileName = fileName;
                    FrmRpt.blnwhatapp = true;
                    FrmRpt.ToNumber = WhatsAppNo;
                    FrmRpt.Load_Function();
                }
                else
                {
                    FrmRpt.Show();
                }
            }
        }

        /// <summary>
        /// Sends one SMS template to the contact numbers of every ticked invoice. Returns true when
        /// the caller should stop: when no row is ticked, when an invoice's account has no number,
        /// or when any exception occurs. A normal run returns false, which lets
        /// btnSMSSeviceNew_Click go on to the next template.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                Boolean blnRes = false;
                int strRecords = dataGridView1.Rows.Count;
                String strItem = "";
                int iNoSelect = 0;

                // Unlike the print loop, this scans every row and ignores visibility, so ticked
                // rows hidden by a filter are included.
                for (int j = 0; j < strRecords; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        Int64 iValsingle = 0;
                        iValsingle = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        strItem = strItem + iValsingle.ToString() + ",";
                        iNoSelect = iNoSelect + 1;
                    }
                }
                if (iNoSelect > 0)
                {
                    strItem = strItem.Substring(0, strItem.Length - 1);
                }
                else
                {
                    strItem = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true makes the caller abandon its remaining templates, so this
                    // warning appears only once.
                    return true;
                }
                List<ABM6_Account.Account> Oaclist = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Oinclist = new List<ABM6_Invoice.Defination.Invoice>();
                if (strItem != "")
                {
                    // Only "C" reads by customer, and both "A" and "S" use the agent lookup.
                    // Oaclist is filled through ref and is read with the same index j as the
                    // invoice list, so one account is taken to line up with each invoice.
                    if (strFlag == "C")
                    { Oinclist = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Oaclist, strItem); }
                    else
                    { Oinclist = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Oaclist, strItem); }

                    for (int j = 0; j < Oinclist.Count; j++)
                    {
                        // mobile serves only as a test of whether any of the five numbers is
                        // filled in. The joined text is never sent, because each number is sent
                        // separately below.
                        string mobile = "";
                        if (Oaclist[j].AccDetails.CtMob1__AD_CtMob1 != null && Oaclist[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        { mobile = Oaclist[j].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        if (Oaclist[j].AccDetails.CtMob2__AD_CtMob2 != null && Oaclist[j].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        { mobile = mobile + Oaclist[j].AccDetails.CtMob2__AD_CtMob2.ToString(); }
                        if (Oaclist[j].AccDetails.CtMob3__AD_CtMob3 != null && Oaclist[j].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        { mobile = mobile + Oaclist[j].AccDetails.CtMob3__AD_CtMob3.ToString(); }
                        if (Oaclist[j].AccDetails.CtMob4__AD_CtMob4 != null && Oaclist[j].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        { mobile = mobile + Oaclist[j].AccDetails.CtMob4__AD_CtMob4.ToString(); }
                        if (Oaclist[j].AccDetails.CtMob5__AD_CtMob5 != null && Oaclist[j].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        { mobile = mobile + Oaclist[j].AccDetails.CtMob5__AD_CtMob5.ToString(); }


                        // An account with no numbers stops the whole run, including later
                        // invoices, after the SMS for earlier invoices have already gone out.
                        if (mobile == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnRes = true;
                            return true;
                        }

                        // These invoice values are what Create_Message_Invoice can place into the
                        // template, and the same object is reused for every number of this
                        // invoice.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = Oinclist[j].Prefix__IM_Prefix;
                        clsVariable.InvNo = Oinclist[j].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = Oinclist[j].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = Oinclist[j].Date__IM_Date;
                        clsVariable.LrNo = Oinclist[j].LRNo__IM_LRNo;
                        clsVariable.LrDate = Oinclist[j].LRDate__IM_LRDate;
                        clsVariable.Amount = Oinclist[j].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = Oinclist[j].TransportName__IM_Transport;
                        clsVariable.CustName = Oinclist[j].CustName;
                        clsVariable.AgentName = Oinclist[j].AgentName;

                        // Each filled slot from 1 to 5 gets its own Send_Message call, so an
                        // account with three numbers receives three messages.
                        if (Oaclist[j].AccDetails.CtMob1__AD_CtMob1 != null && Oaclist[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            mobile = Oaclist[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, mobile, Oinclist[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (Oaclist[j].AccDetails.CtMob2__AD_CtMob2 != null && Oaclist[j].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            mobile = Oaclist[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, mobile, Oinclist[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (Oaclist[j].AccDetails.CtMob3__AD_CtMob3 != null && Oaclist[j].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            mobile = Oaclist[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, mobile, Oinclist[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (Oaclist[j].AccDetails.CtMob4__AD_CtMob4 != null && Oaclist[j].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            mobile = Oaclist[j].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, mobile, Oinclist[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (Oaclist[j].AccDetails.CtMob5__AD_CtMob5 != null && Oaclist[j].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            mobile = Oaclist[j].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, mobile, Oinclist[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }


                    }
                }
                return blnRes;
            }
            catch (Exception ex)
            {
                // Any failure is shown, written to the exception log and reported as true so the
                // caller stops.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Fills the template with the company name and invoice values and sends it through the
        /// gateway with the global SMS credentials. A send is recorded only when the gateway
        /// answers exactly "OK".
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string _Message = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string Sendres = "";
            Sendres = sms.SendSMS_GateWay_New(Number, _Message, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (Sendres == "OK")
            {
                string StartupPath = AppDomain.CurrentDomain.BaseDirectory;

                // Both folder levels are created if absent before the file is opened, since
                // FileStream does not create directories.
                if (!System.IO.Directory.Exists(StartupPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(StartupPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(StartupPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(StartupPath + "\\SMS\\Outbox");
                }
                // The stamp is the year, two-digit month and day, an underscore, then two-digit
                // hour, minute and second, so the file name takes the form
                // CompanyCode_YYYYMMDD_HHMMSS_InvNo.csv.
                string strRandom = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" +
                    DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                string filename = StartupPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strRandom + "_" + InvNo + ".csv";
                FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                // The line written is the number, a comma and Desc as the caller passed it. The
                // filled-in _Message is only sent, not written.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                // Closing the writer flushes the line and also closes fs.
                sw.Close();
            }
        }

        /// <summary>
        /// Opens the SMS dialog for the customer of the first ticked row, then sends SMS or
        /// WhatsApp messages from the templates the user picked.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow DR = new DataGridViewRow();
                DR = dataGridView1.CurrentRow;
                intRow = DR.Index;
                if (dataGridView1["IM_Id", intRow].Value == null) { return; }
                String[] Items, ItemsS, ItemsAgent, SMSDescription, SMSDescriptionSelf, SMSDescriptionAgent;
                Forms.Invoice.frmsmsNew FrmField = new Forms.Invoice.frmsmsNew();
                Boolean blnResult = false;
                Int64 iCustId = 0;
                // Only the first ticked row's IM_CustId is used, because the loop breaks as soon
                // as one is found. If nothing is ticked, 0 is passed.
                for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        if (iCustId == 0)
                        {
                            iCustId = Int64.Parse(dataGridView1["IM_CustId", k].Value.ToString());
                            break;
                        }
                    }
                }
                FrmField.CustId = iCustId;
                FrmField.ShowDialog();
                // objAcc has to be set here before sendSMS_WhatsApp runs, because that method
                // reads the contact numbers and their tick flags from it.
                objAcc = FrmField.ObjAcc;
                // A ReturnSMSType of 1 selects the SMS branch, and any other value selects the
                // WhatsApp branch.
                if (FrmField.ReturnSMSType == 1)
                {
                    Items = FrmField.Item;
                    ItemsS = FrmField.ItemS;
                    ItemsAgent = FrmField.ItemA;
                    SMSDescription = FrmField.SMSDescription;
                    SMSDescriptionSelf = FrmField.SMSDescriptionSelf;
                    SMSDescriptionAgent = FrmField.SMSAgentDescriptionAgent;
                    // Each selected item j is paired with SMSDescription[j], so each description
                    // array must be at least as long as its item array. The same holds for the
                    // agent and self arrays.
                    if (Items != null && Items.Length > 0)
                    {
                        for (int j = 0; j < Items.Length; j++)
                        {
                            // A true result ends the handler at once, so later templates and
                            // groups are skipped and "OK" is not shown. Groups run in the order
                            // customer, agent, self.
                            blnResult = sendSMS(SMSDescription[j], "C");
                            if (blnResult == true)
                            {
                                return;
                            }
                        }

                    }
                    if (ItemsAgent != null && ItemsAgent.Length > 0)
                    {
                        for (int j = 0; j < ItemsAgent.Length; j++)
                        {
                            blnResult = sendSMS(SMSDescriptionAgent[j], "A");
                            if (blnResult == true)
                            {
                                return;
                            }
                        }

                    }
                    if (ItemsS != null && ItemsS.Length > 0)
                    {
                        for (int j = 0; j < ItemsS.Length; j++)
                        {
                            blnResult = sendSMS(SMSDescriptionSelf[j], "S");
                            if (blnResult == true)
                            {
                                return;
                            }
                        }

                    }
                    // Reached only when every sendSMS call returned false.
                    MessageBox.Show("OK");
                }
                else
                {
                    Items = FrmField.Item;
                    SMSDescription = FrmField.SMSDescription;
                    if (SMSDescription != null && SMSDescription.Length > 0)
                    {
                        
                            // All WhatsApp descriptions go to one call, which merges them into one
                            // text per contact.
                            blnResult = sendSMS_WhatsApp (SMSDescription, Items, "C");
                            if (blnResult == true)
                            {
                                return;
                            }
                        

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// The grid is refilled only while FilterFlag is "T", so changes made while it holds
        /// another value do not reload the list.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T") Fill_InviceGridView();
        }

        /// <summary>
        /// Gated by FilterFlag in the same way as the other filter combo boxes.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T") Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual clear state of the current invoice through ManualClear_GenerateComm,
        /// using the AgentCommId cell as the current state. An empty cell or 0 offers to clear
        /// (passes 1), 1 offers to unclear (passes 0), and any value above 1 is refused.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }
                // A missing current row and the grid's last row are both rejected, so GvId is set
                // only from a data row.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else { return; }

                // A row whose column 3 is painted LightYellow cannot be cleared. The check
                // compares the text forms of the two colours.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                int iFlag = 0;
                // A non-numeric AgentCommId makes Convert.ToInt32 throw, and the catch block
                // reports it.
                if (dataGridView1["AgentCommId", intRow].Value != null && dataGridView1["AgentCommId", intRow].Value.ToString() != "") iFlag = Convert.ToInt32(dataGridView1["AgentCommId", intRow].Value.ToString());

                if (iFlag > 1)
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (iFlag == 1)
                {

                    // The No branch only writes a log line, and the grid is still refreshed below.
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 0);
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 1);

                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // Update_FillGV runs after either answer to either question, and GvId is then
                // reset to 0.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the stored net amount of each ticked invoice one at a time, then shows
        /// "Done" and refills the grid. With no row ticked, it only warns.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {


            Int32 iFlag = 0;
            // All rows are scanned, visible or not.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {

                    Int64 _ID = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                    Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master(_ID);
                    iFlag = iFlag + 1;
                }

            }
            if (iFlag == 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;

            }
            else
            {
                MessageBox.Show("Done");
                Fill_InviceGridView();
            }
        }



        /// <summary>
        /// Places the list at a fixed offset from gbWork, 430 to the right and 96 down. It also
        /// points the list at Program.MyCmp2, the UserAccountList12 INI section and the GrpHaste
        /// group number.
        /// </summary>
        private void alstHaste_ShowList()
        {
            alstHaste.X_Axis = gbWork.Location.X + 430;
            alstHaste.Y_Axis = gbWork.Location.Y + 96;
            alstHaste.objCmp = Program.MyCmp2;
            alstHaste.strSectionName = "UserAccountList12";
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();

        }

        /// <summary>
        /// Any selection refills the grid, without the FilterFlag check that the combo boxes use.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Returns false after a warning when email is ticked but the sender address or password
        /// setting is empty. Otherwise it returns true, including when email is unticked or when an
        /// exception has been logged.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    String strErrorMsg = "";
                    strErrorMsg = "Please configure email" + Environment.NewLine;
                    strErrorMsg = strErrorMsg + " Menu : Setting -> SMS and E-Mail Setting ";
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(strErrorMsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(strErrorMsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Unticking WhatsApp runs that box's handler, which sets the button text to "&amp;Print",
        /// so the E-Mail text is set after it. The result of Validate_Mail is not used, and the
        /// call only shows its warning.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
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
        /// Unticking email runs chkEmail_CheckedChanged, which resets the text to "&amp;Print", so
        /// "&amp;Whatsapp" is set afterwards.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked == true)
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
        /// Builds one WhatsApp text from the ticked rows of a single customer. It then opens a
        /// WhatsApp Web send link for each ticked contact number in objAcc. Only the first two
        /// entries of SMSDescription and the first entry of itemType are used.
        /// </summary>
        public bool sendSMS_WhatsApp(String[] SMSDescription, String[] itemType, string strFlag)
        {
            try
            {
                string Message;
                string SMSFullText = "";
                bool blnRes = false;
                int strRecords = dataGridView1.Rows.Count;
                int iNoSelect = 0;
                string _custId = "";
                // The first ticked row fixes _custId. A ticked row for another customer shows a
                // stop message and returns false, so no link is opened.
                for (int j = 0; j < strRecords; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (_custId == "")
                        {
                            _custId = dataGridView1["IM_CustId", j].Value.ToString();
                        }
                        if (_custId != dataGridView1["IM_CustId", j].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return blnRes;
                        }
                        SmsVariable clsVariable = new SmsVariable();


                        // Optional columns are read only if the grid has them. IM_Date, IM_LRNo,
                        // IM_LRDate, IM_BillAmt and IM_Transport are read unconditionally, so a
                        // null or unparsable cell there throws and is reported by the catch block.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo") == true)
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", j].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo") == true)
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", j].Value.ToString();
                        }
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", j].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", j].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", j].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", j].Value.ToString()); ;
                        clsVariable.TransportName = dataGridView1["IM_Transport", j].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName") == true)
                        {
                            clsVariable.CustName = dataGridView1["CustName", j].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName") == true)
                        {
                            clsVariable.SuppName = dataGridView1["SuppName", j].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName") == true)
                        {
                            clsVariable.AgentName = dataGridView1["AgentName", j].Value.ToString();
                        }
                        // Each row adds the first template, then the second if present, each
                        // followed by a blank line. With two rows and two templates, the order is
                        // row 1 template 1, row 1 template 2, row 2 template 1, row 2 template 2.
                        Message = SMSDescription[0];
                        SMSFullText = SMSFullText + sms.Create_Message_Invoice_Whatsapp(Message, Program.CmpName, clsVariable);
                        SMSFullText = SMSFullText + Environment.NewLine + Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            Message = SMSDescription[1];
                            SMSFullText = SMSFullText + sms.Create_Message_Invoice_Whatsapp(Message, Program.CmpName, clsVariable);
                            SMSFullText = SMSFullText + Environment.NewLine + Environment.NewLine;
                        }

                        iNoSelect = iNoSelect + 1;
                    }
                }
                if (iNoSelect > 0)
                {
                    string SMSTEXT = "";
                    // The heading is itemType[0] between asterisks, which WhatsApp shows in bold,
                    // followed by a blank line before the row blocks.
                    string strtype = "*" + itemType[0] + "*";
                    SMSTEXT = strtype + Environment.NewLine + Environment.NewLine + SMSFullText;
                    // The amicompanyfooter value from the SMS section of the company INI, with "T"
                    // as the fallback, is wrapped in asterisks. "F" adds no footer, "T" adds the
                    // company name in bold, and any other text is added in bold as it stands.
                    string strdisplayFooter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    strdisplayFooter = "*" + strdisplayFooter + "*";
                    if (strdisplayFooter != "*F*")
                    {
                        SMSTEXT += (strdisplayFooter == "*T*" ? "*" + Program.CmpName + "*" : strdisplayFooter);
                    }

                    // The text is URL-encoded, and each line break becomes %0a, so '&', '#' and
                    // '%' reach the message as typed.
                    SMSTEXT = Uri.EscapeDataString(SMSTEXT).Replace("%0D%0A", "%0a");
                    string url = "";
                    int iCnt = 0;
                    // Only contact slots 1 to 3 of objAcc are used, each when its flag is 'T' and
                    // its number is filled in. Every qualifying number opens its own link with the
                    // same text.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + SMSTEXT;
                        // Process.Start hands the link to the system, which normally opens it in
                        // the default browser.
                        System.Diagnostics.Process.Start(url);
                        iCnt = iCnt + 1;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + SMSTEXT;
                        System.Diagnostics.Process.Start(url);
                        iCnt = iCnt + 1;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + SMSTEXT;
                        System.Diagnostics.Process.Start(url);
                        iCnt = iCnt + 1;
                    }
                    // With no usable number, the link carries only the text, so the recipient is
                    // chosen in WhatsApp Web.
                    if (iCnt == 0)
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&text=" + SMSTEXT;
                        System.Diagnostics.Process.Start(url);
                    }

                }
                else
                {
                    // As in sendSMS, true tells the caller to stop.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                return blnRes;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Places the item list 125 to the right and 630 down from gbWork. Its search mode comes
        /// from ItemFilter in the Common INI section, with "false" as the fallback.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 125;
            alstItem.Y_Axis = gbWork.Location.Y + 630;
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
        /// <summary>
        /// Any item selection refills the grid without checking FilterFlag.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            Fill_InviceGridView();
        }
        /// <summary>
        /// Gated by FilterFlag like the other filter combo boxes.
        /// </summary>
        private void cmbFilterByNote_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T") Fill_InviceGridView();
        }

        /// <summary>
        /// The text is reset to "&amp;Print" first and becomes "WhatsApp" only when the box is
        /// ticked. Unlike the other two boxes, this one does not untick anything.
        /// </summary>
        private void chkwhatsappnew_CheckedChanged(object sender, EventArgs e)
        {
            btnPrintNew.Text = "&Print";
            if (chkwhatsappnew.Checked == true)
            {
                btnPrintNew.Text = "WhatsApp";
            }
        }
    }
}
