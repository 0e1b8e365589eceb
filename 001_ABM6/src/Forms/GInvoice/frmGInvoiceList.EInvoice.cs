/*
 * Handles the invoice list's actions on grid rows ticked in column 0: printing challans and
 * packing slips, sending SMS or WhatsApp messages, and generating, cancelling or printing
 * e-invoices and e-way bills. Each action scans dataGridView1 and joins the IM_Id values of the
 * ticked rows into a comma-separated string such as "12,15,40". That string then goes either to a
 * Reports.Master.rptViewer as the "strIds1" parameter or to a Program.ObjInvoiceDL call. The text
 * of cmbPrintList picks the mode, so one method runs different branches for different list
 * entries. Generate and cancel calls are followed by FillGV(ObjInvoiceFilter), which reloads the
 * grid so new or cleared numbers show before the next action.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using System.Reflection;
using System.Data.Odbc;
using ABM6_Invoice;
using ClassLibrary1;
using ABM_6.Properties;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList : Form
    {
        #region Events
        /// <summary>
        /// Reloads the invoice grid when the commission filter changes, but only while FilterFlag
        /// is "T", so the reload happens only when that flag is set.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                // Builds the log line as "Err ~ <form name> ~  <method name>()  :   <message>
                // Source : <source>". The same text is shown to the user and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A click on a column header recomputes row colours and totals through
        /// Set_Color_CalculateTotal.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Prints, mails or sends by WhatsApp one challan, packing slip or transport report for all
        /// ticked, visible rows, chosen by cmbPrintList.Text. The ids go to the report as one
        /// comma-separated "strIds1" value, so one report covers all selected invoices.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // The count is reduced by one, so the last grid row is never examined here.
            int intRowCount = dataGridView1.Rows.Count - 1;
            int SelectRecord = 0;
            List<long> Ids = new List<long>();
            string strAssignIds = "";
            for (int intI = 0; intI < intRowCount; intI++)
            {
                long QryParaValue = 0;
                if (Convert.ToBoolean(dataGridView1[0, intI].Value) == true)
                {
                    if (dataGridView1.Rows[intI].Visible == true)
                    {
                        // A ticked, visible row is accepted only when column 5 holds a value other
                        // than "reference". Hidden ticked rows are skipped without a message.
                        if (dataGridView1[5, intI].Value != null && dataGridView1[5, intI].Value.ToString() != "reference")
                        {
                            QryParaValue = long.Parse(dataGridView1["IM_Id", intI].Value.ToString());
                            strAssignIds = strAssignIds + (QryParaValue.ToString() + ",");
                            SelectRecord++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // One rejected row aborts the whole print, even if earlier rows were
                            // already collected, and nothing is sent to the viewer.
                            return;
                        }

                    }
                }

            }
            // SelectRecord counts accepted rows, so this also catches the case where every ticked
            // row was hidden.
            if (SelectRecord == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Removes the trailing comma left by the loop, e.g. "12,15," becomes "12,15".
            // SelectRecord is above zero here, so the string is never empty at this point.
            strAssignIds = strAssignIds.Substring(0, strAssignIds.Length - 1);

            // The report receives "Y" or "N" as "HeaderVisible", taken from the ChkWithAddress
            // tick box.
            string ChkAdress = "N";
            if (ChkWithAddress.Checked)
            {
                ChkAdress = "Y";
            }
            else
            {
                ChkAdress = "N";
            }
            string strheader = "D E L I V E R Y  C H A L L A N";
            Reports.Master.rptViewer rViewer = new Reports.Master.rptViewer();
            rViewer.ReportName = "DeliveryChallanReport.Rpt";
            // Maps the list text to a report file and header. For example, "Packing Slip-Double"
            // gives rptPackingSlipDouble.Rpt with the packing slip header, while "Challan" and
            // "Packing Slip" share rptInvoiceChallan.Rpt and differ only in the header text.
            if (cmbPrintList.Text == "Challan")
            {
                strheader = "D E L I V E R Y  C H A L L A N";
                rViewer.ReportName = "rptInvoiceChallan.Rpt";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                rViewer.ReportName = "DeliveryChallanReport.Rpt";
                strheader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                rViewer.ReportName = "rptPackingSlipDouble.Rpt";
                strheader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                rViewer.ReportName = "rptPackingSlipTriplicate.Rpt";
                strheader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                rViewer.ReportName = "rptInvoiceChallan.Rpt";
                strheader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                rViewer.ReportName = "rptHasteChallan.Rpt";
                strheader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "E-WayBill-Transport")
            {
                rViewer.ReportName = "rptTransportEwaybill.Rpt";
                strheader = "T R A N S P O R T  S L I P";
            }
            else
            {
                // Any other text keeps the default DeliveryChallanReport.Rpt set above but with
                // the packing slip header.
                strheader = "P A C K I N G   S L I P";
            }
            rViewer.ReportPath = Program.oGlobal.RptPath;
            // Runs after the chain above, so "Transport" first falls into the default branch
            // (packing slip header) and then has only its report name replaced by
            // rptTransportCopy.Rpt.
            if (cmbPrintList.Text == "Transport")
            {
                rViewer.ReportName = "rptTransportCopy.Rpt";
            }
            // Without preview the viewer gets DirectPrint "T". When preview is ticked, DirectPrint
            // is left at whatever the viewer starts with.
            if (chkPrintPreview.Checked == false)
            {
                rViewer.DirectPrint = "T";
            }
            // Reads MaxCounter1 from the ChallanList section of the company INI file. "20" is
            // returned when no value is found, and the text is passed as "DMFactor".
            string maxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            // Joins the firm's city, state and pincode, e.g. city "Surat", state "Gujarat",
            // pincode "395003" give "Surat,Gujarat-395003".
            string FmPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

            // Every report parameter is passed as a string in the third AmisysItem argument.
            // "State" and "StateCode" are fixed literals here, not read from settings.
            List<AmisysItem> var = new List<AmisysItem>();
            var.Add(new AmisysItem("HeaderVisible", 0, ChkAdress, 0));
            var.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            var.Add(new AmisysItem("DMFactor", 0, maxCounter, 0));
            var.Add(new AmisysItem("Header", 0, strheader, 0));
            var.Add(new AmisysItem("strIds1", 0, strAssignIds, 0));
            var.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            var.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            var.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
            var.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
            var.Add(new AmisysItem("Place", 0, FmPlace, 0));
            var.Add(new AmisysItem("State", 0, "Gujarat", 0));
            var.Add(new AmisysItem("StateCode", 0, "24", 0));
            rViewer.ParameterList = var;

            // Email wins when both email and WhatsApp are ticked. Either path calls Load_Function
            // instead of showing the viewer window.
            if (chkEmail.Checked)
            {
                rViewer.blnmail = true;
                rViewer.ToEmail = MailId;
                rViewer.Load_Function();
            }
            else if (chkWhatsapp.Checked)
            {
                string strFullPath = "";
                var saveFile1 = new SaveFileDialog();
                saveFile1.Title = "Save PDF Files";
                // Cancelling the save dialog ends the method without producing the report.
                if (saveFile1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // ".pdf" is appended unless the chosen name already ends with it, e.g. "inv"
                    // becomes "inv.pdf".
                    strFullPath = saveFile1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFile1.FileName : saveFile1.FileName + ".pdf";
                }
                else
                {
                    return;
                }
                rViewer.FileName = strFullPath;
                rViewer.blnwhatapp = true;
                rViewer.ToNumber = WhatsappNo;
                rViewer.Load_Function();
            }
            else
            {
                // With neither email nor WhatsApp ticked, the viewer window is shown to the user.
                rViewer.Show();
            }
        }
        /// <summary>
        /// Sends the message text for every ticked invoice to each stored mobile number of its
        /// customer, or of its agent, or (flag "S") once to the firm's own number. A return of true
        /// tells the caller to stop. That happens when nothing is ticked, when an account has no
        /// number, or when an exception occurs.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool blnreturn = false;
                // Unlike the print paths, this loop covers every grid row, including the last one
                // and hidden rows, so a ticked row that a filter hid is still messaged.
                int intRowCount = dataGridView1.Rows.Count;
                string strAssignIds = "";
                int SelectRecord = 0;
                for (int intI = 0; intI < intRowCount; intI++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intI].Value) == true)
                    {
                        long QryParaValue = 0;
                        // Throws, and so reaches the catch below and returns true, when a ticked
                        // row has no IM_Id value.
                        QryParaValue = long.Parse(dataGridView1["IM_Id", intI].Value.ToString());
                        strAssignIds = strAssignIds + (QryParaValue.ToString() + ",");
                        SelectRecord++;
                    }
                }
                if (SelectRecord > 0)
                {
                    // Strips the trailing comma, e.g. "7,9," becomes "7,9".
                    strAssignIds = strAssignIds.Substring(0, strAssignIds.Length - 1);
                }
                else
                {
                    strAssignIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> AccInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strAssignIds != "")
                {
                    // "A" reads agent numbers. Every other flag takes the customer path.
                    if (strFlag != "A")
                    {
                        // The data layer fills lstAcc by reference and returns the invoices. The
                        // loop below pairs lstAcc[i] with AccInvoice[i] by position, so lstAcc
                        // must have at least as many entries as AccInvoice.
                        AccInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, strAssignIds);
                    }
                    else
                    {
                        AccInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, strAssignIds);
                    }
                    for (int intI = 0; intI < AccInvoice.Count; intI++)
                    {
                        // The five stored numbers are joined only to test whether any exists. The
                        // joined string is never sent, because each number is sent on its own
                        // further down.
                        string Mobilenum = "";
                        if (lstAcc[intI].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[intI].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Mobilenum = lstAcc[intI].AccDetails.CtMob1__AD_CtMob1.ToString() + "";
                        }
                        if (lstAcc[intI].AccDetails.CtMob2__AD_CtMob2 != null && lstAcc[intI].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Mobilenum = Mobilenum + lstAcc[intI].AccDetails.CtMob2__AD_CtMob2.ToString() + "";
                        }
                        if (lstAcc[intI].AccDetails.CtMob3__AD_CtMob3 != null && lstAcc[intI].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Mobilenum = Mobilenum + lstAcc[intI].AccDetails.CtMob3__AD_CtMob3.ToString() + "";
                        }
                        if (lstAcc[intI].AccDetails.CtMob4__AD_CtMob4 != null && lstAcc[intI].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Mobilenum = Mobilenum + lstAcc[intI].AccDetails.CtMob4__AD_CtMob4.ToString() + "";
                        }
                        if (lstAcc[intI].AccDetails.CtMob5__AD_CtMob5 != null && lstAcc[intI].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Mobilenum = Mobilenum + lstAcc[intI].AccDetails.CtMob5__AD_CtMob5.ToString() + "";
                        }
                        // For "S" the firm's own SelfMobileNo replaces the account numbers, so an
                        // empty SelfMobileNo stops the run at the check below even when the
                        // account has numbers.
                        if (strFlag == "S")
                            Mobilenum = Program.oGlobal.SelfMobileNo;
                        // The check runs per invoice inside the loop. If the third invoice's
                        // account has no number, the first two have already been sent and the
                        // method still returns true.
                        if (Mobilenum == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnreturn = true;
                            return true;
                        }
                        else
                        {
                            // Copies the invoice fields that Weldano.sms.Create_Message_Invoice
                            // uses to fill the message template for this invoice.
                            Weldano.SmsVariable clsVariable = new SmsVariable();

                            clsVariable.Prefix = AccInvoice[intI].Prefix__IM_Prefix;
                            clsVariable.InvNo = AccInvoice[intI].InvNo__IM_InvNo;
                            clsVariable.InvoiceNo = AccInvoice[intI].InvoiceNumber__IM_InvoiceNo;
                            clsVariable.InvDate = AccInvoice[intI].Date__IM_Date;
                            clsVariable.LrNo = AccInvoice[intI].LRNo__IM_LRNo;
                            clsVariable.LrDate = AccInvoice[intI].LRDate__IM_LRDate;
                            clsVariable.Amount = AccInvoice[intI].BillAmt__IM_BillAmt;
                            clsVariable.TransportName = AccInvoice[intI].TransportName__IM_Transport;
                            clsVariable.CustName = AccInvoice[intI].CustName;
                            clsVariable.AgentName = AccInvoice[intI].AgentName;
                            // The self flag sends one message per invoice and skips the per-number
                            // sends below.
                            if (strFlag == "S")
                            {
                                Send_Message(SMSDesc, Mobilenum, AccInvoice[intI].InvNo__IM_InvNo.ToString(), clsVariable);
                                continue;
                            }

                            // Each non-empty number among CtMob1 to CtMob5 gets its own send, so
                            // an account with three numbers receives three messages for the same
                            // invoice.
                            if (lstAcc[intI].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[intI].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                Mobilenum = lstAcc[intI].AccDetails.CtMob1__AD_CtMob1.ToString();
                                Send_Message(SMSDesc, Mobilenum, AccInvoice[intI].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (lstAcc[intI].AccDetails.CtMob2__AD_CtMob2 != null && lstAcc[intI].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                Mobilenum = lstAcc[intI].AccDetails.CtMob2__AD_CtMob2.ToString();
                                Send_Message(SMSDesc, Mobilenum, AccInvoice[intI].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (lstAcc[intI].AccDetails.CtMob3__AD_CtMob3 != null && lstAcc[intI].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                Mobilenum = lstAcc[intI].AccDetails.CtMob3__AD_CtMob3.ToString();
                                Send_Message(SMSDesc, Mobilenum, AccInvoice[intI].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (lstAcc[intI].AccDetails.CtMob4__AD_CtMob4 != null && lstAcc[intI].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                Mobilenum = lstAcc[intI].AccDetails.CtMob4__AD_CtMob4.ToString();
                                Send_Message(SMSDesc, Mobilenum, AccInvoice[intI].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (lstAcc[intI].AccDetails.CtMob5__AD_CtMob5 != null && lstAcc[intI].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                Mobilenum = lstAcc[intI].AccDetails.CtMob5__AD_CtMob5.ToString();
                                Send_Message(SMSDesc, Mobilenum, AccInvoice[intI].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                        }
                    }
                }
                // Reached only after every invoice has been handled, so the value is false here.
                return blnreturn;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Expands the template Desc with the company name and invoice values, sends it through the
        /// gateway with the stored user id and password, and on success appends a line to an outbox
        /// CSV file under the application folder.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {

            string Text = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string result = "";
            result = Weldano.sms.SendSMS_GateWay_New(Number, Text, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            // Only the exact reply "OK" counts as success. Any other reply writes no outbox file
            // and raises no message.
            if (result == "OK")
            {
                string CurrentPath = AppDomain.CurrentDomain.BaseDirectory;

                // Creates SMS and then SMS\Outbox when missing, so that opening the file below
                // does not fail on a missing folder.
                if (!System.IO.Directory.Exists(CurrentPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(CurrentPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(CurrentPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(CurrentPath + "\\SMS\\Outbox");
                }

                string date = "";
                string filepath = "";
                // Builds a timestamp as year, two-digit month and day, an underscore, then
                // two-digit hour, minute and second. For example, 9:05:03 on the 4th of July gives
                // "...0704_090503".
                date = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name is company code, timestamp and invoice number joined by
                // underscores, e.g. "3_<timestamp>_145.csv", so each invoice and second gets its
                // own file.
                filepath = CurrentPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + date + "_" + InvNo + ".csv";
                // FileMode.Append adds to an existing file, so a second send for the same invoice
                // within the same second adds a line after the first copy.
                System.IO.FileStream aFile = new System.IO.FileStream(filepath, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter sw = new System.IO.StreamWriter(aFile);

                // The logged line is the number, a comma and the raw template Desc, not the
                // expanded Text that was sent.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                sw.Close();
            }
        }
        /// <summary>
        /// Opens the message dialog for the customer of the first ticked row, then sends the chosen
        /// templates by SMS or WhatsApp. It returns at once when there is no current row or the
        /// current row has no IM_Id.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                if (row == null)
                {
                    return;
                }
                intRow = row.Index;
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                ABM_6.Forms.Invoice.frmsmsNew objsmsNew = new Invoice.frmsmsNew();

                string[] item;
                string[] itemA;
                string[] itemS;
                string[] SMSDescription;
                string[] SMSDescriptionSelf;
                string[] SMSAgentDescriptionAgent;
                bool blnInvDone = false;
                long custid = 0;
                // Takes IM_CustId from the first ticked row only and stops there. If nothing is
                // ticked, custid stays 0 and the dialog still opens with that id.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (custid == 0)
                        {
                            custid = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                objsmsNew.CustId = custid;
                // ShowDialog blocks, so everything below reads the dialog's results after the user
                // has closed it.
                objsmsNew.ShowDialog();
                // Keeps the dialog's account object in the form's objAcc field.
                objAcc = objsmsNew.ObjAcc;
                // ReturnSMSType 1 means SMS. Any other value takes the WhatsApp path below.
                if (objsmsNew.ReturnSMSType == 1)
                {
                    item = objsmsNew.Item;
                    itemS = objsmsNew.ItemS;
                    itemA = objsmsNew.ItemA;

                    SMSDescription = objsmsNew.SMSDescription;
                    SMSDescriptionSelf = objsmsNew.SMSDescriptionSelf;
                    SMSAgentDescriptionAgent = objsmsNew.SMSAgentDescriptionAgent;

                    if (item != null && item.Length > 0)
                    {
                        // Item decides how many customer templates are sent, and SMSDescription[i]
                        // supplies each one, so SMSDescription must be at least as long as Item.
                        // Every sendSMS call reads all ticked rows again, so each template goes to
                        // every selected invoice.
                        for (int i = 0; i < item.Length; i++)
                        {
                            // A true return means sendSMS already told the user why it stopped, so
                            // the agent and self sends that follow are skipped.
                            blnInvDone = sendSMS(SMSDescription[i], "C");
                            if (blnInvDone == true)
                            {
                                return;
                            }

                        }
                    }
                    // Agent templates run only after all customer templates succeeded, and use the
                    // "A" flag so agent numbers are read.
                    if (itemA != null && itemA.Length > 0)
                    {
                        for (int i = 0; i < itemA.Length; i++)
                        {
                            blnInvDone = sendSMS(SMSAgentDescriptionAgent[i], "A");
                            if (blnInvDone == true)
                            {
                                return;
                            }

                        }
                    }
                    // Self templates run last with the "S" flag and go to the firm's own number.
                    if (itemS != null && itemS.Length > 0)
                    {
                        for (int i = 0; i < itemS.Length; i++)
                        {
                            blnInvDone = sendSMS(SMSDescriptionSelf[i], "S");
                            if (blnInvDone == true)
                            {
                                return;
                            }

                        }
                    }
                    // The "OK" message appears only when no sendSMS call returned true.
                    MessageBox.Show("OK");
                }
                else
                {
                    item = objsmsNew.Item;
                    SMSDescription = objsmsNew.SMSDescription;

                    if (SMSDescription != null && SMSDescription.Length > 0)
                    {
                        // The WhatsApp path passes the whole template and item arrays in one call
                        // with the customer flag.
                        blnInvDone = sendSMS_WhatsApp(SMSDescription, item, "C");
                        if (blnInvDone == true)
                        {
                            return;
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
        /// Reloads the grid on a local or out-station filter change while FilterFlag is "T". Unlike
        /// the commission handler, exceptions here are not caught.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Same gating as above for the registered filter, also without exception handling.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Generates, cancels or prints e-invoices for ticked, visible rows, depending on whether
        /// cmbPrintList.Text is "E-Invoice-Gen", "E-Invoice-Cancel" or "E-Invoice-Print". A row
        /// counts as done when its IM_EInvoiceIRN cell is not empty.
        /// </summary>
        public void Generate_EInvoice()
        {
            int i = 0;

            // Stops before any grid work when no GST id is configured, so none of the three modes
            // run without it.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string path = Program.oGlobal.EwayPath;
            int rec = 0;
            string strRef = "";
            string InvoiceNo = "";
            string eWayBillNo = "";
            // Unlike the challan print, this loop includes the last grid row.
            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                path = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    long QryParaValue = 0;
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        InvoiceNo = dataGridView1["IM_InvoiceNo", j].Value.ToString();
                        // Both cells are read with ToString, so every ticked, visible row needs
                        // non-null IM_InvoiceNo and IM_EInvoiceIRN values.
                        eWayBillNo = dataGridView1["IM_EInvoiceIRN", j].Value.ToString();

                        string PDF_Invoice = InvoiceNo + "_" + eWayBillNo;
                        path = path + PDF_Invoice + ".pdf";

                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // A row that already has an IRN is unticked and left out with a
                            // message, and the loop goes on with the other rows.
                            if (eWayBillNo != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, j].Value = false;
                            }
                            else
                            {
                                QryParaValue = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strRef = strRef + (QryParaValue.ToString() + ",");
                                rec++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // A row without an IRN ends the whole cancel at once, after unticking
                            // it, before any data-layer call.
                            if (eWayBillNo == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, j].Value = false;
                                return;
                            }
                            QryParaValue = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strRef = strRef + (QryParaValue.ToString() + ",");
                            rec++;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // For printing, rows without an IRN are unticked and skipped with no
                            // message.
                            if (eWayBillNo == "")
                            {
                                dataGridView1[0, j].Value = false;
                            }
                            else
                            {
                                QryParaValue = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strRef = strRef + (QryParaValue.ToString() + ",");
                                rec++;
                            }
                        }

                    }
                }
            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strRef.Length > 0)
                {
                    // Removes the trailing comma. An empty list means no row passed the checks,
                    // e.g. every ticked row already had an IRN.
                    strRef = strRef.Substring(0, strRef.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The data layer returns a count. The grid is reloaded in every case, but the
                // completion message appears only when the count is above zero.
                i = Program.ObjInvoiceDL.Generate_EInvoice_Http(strRef);
                FillGV(ObjInvoiceFilter);
                if (i > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }

            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // The confirmation comes before the single-record check, so a user with two rows
                // ticked confirms first and is then refused.
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Cancel accepts exactly one id. rec counts the rows added to strRef.
                    if (rec > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else
                    {
                        if (strRef.Length > 0)
                        {
                            strRef = strRef.Substring(0, strRef.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // The second argument is "I" for this e-invoice cancel.
                        i = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strRef, "I");
                        FillGV(ObjInvoiceFilter);
                        if (i > 0)
                        {
                            MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                    }
                }
                else
                {
                    return;
                }

            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // With nothing to print the method returns without a message, because rows without
                // an IRN were unticked silently above.
                if (strRef.Length > 0)
                {
                    strRef = strRef.Substring(0, strRef.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(strRef, "0");
            }
        }
        /// <summary>
        /// Same flow as the e-invoice method but for e-way bills, keyed on the IM_EwayBillNo cell.
        /// The modes are Gen, Cancel, GeneratePDF, Print and (ShipTo)-Print, and each row's file
        /// name is built from IM_StrInvno and the e-way bill number.
        /// </summary>
        public void Generate_EwayBill()
        {
            int i = 0;

            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string path = Program.oGlobal.EwayPath;
            int rec = 0;
            string strRef = "";
            string InvoiceNo = "";
            string eWayBillNo = "";
            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                // The path is reset for each row. Otherwise each row's file name would be added to
                // the one before, and File.Exists would look for a joined-up name.
                path = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    long QryParaValue = 0;
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        InvoiceNo = dataGridView1["IM_StrInvno", j].Value.ToString();
                        eWayBillNo = dataGridView1["IM_EwayBillNo", j].Value.ToString();

                        // For example, EwayPath "C:\Eway\", invoice "A12" and e-way bill "3456"
                        // give "C:\Eway\A12_3456.pdf".
                        string PDF_Invoice = InvoiceNo + "_" + eWayBillNo;
                        path = path + PDF_Invoice + ".pdf";

                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (eWayBillNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, j].Value = false;
                            }
                            else
                            {
                                QryParaValue = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strRef = strRef + (QryParaValue.ToString() + ",");
                                rec++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            if (eWayBillNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, j].Value = false;
                                return;
                            }
                            QryParaValue = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strRef = strRef + (QryParaValue.ToString() + ",");
                            rec++;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // An existing PDF is opened through the shell and the row is not
                            // queued. Only rows without a file but with an e-way bill number go on
                            // to be generated.
                            if (File.Exists(path) == true)
                            {
                                System.Diagnostics.Process.Start(path);
                            }
                            else
                            {
                                if (eWayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, j].Value = false;
                                }
                                else
                                {
                                    QryParaValue = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    strRef = strRef + (QryParaValue.ToString() + ",");
                                    rec++;
                                }
                            }

                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // The two print entries treat rows the same way. They differ only in
                            // the report chosen in Print_EwayBill_Einvoice.
                            if (eWayBillNo == "")
                            {
                                dataGridView1[0, j].Value = false;
                            }
                            else
                            {
                                QryParaValue = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strRef = strRef + (QryParaValue.ToString() + ",");
                                rec++;
                            }
                        }

                    }
                }
            }
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strRef.Length > 0)
                {
                    strRef = strRef.Substring(0, strRef.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                i = Program.ObjInvoiceDL.Generate_EwayBill_Http(strRef);
                FillGV(ObjInvoiceFilter);
                if (i > 0)
                {
                    MessageBox.Show("Done");
                }

            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Unlike the e-invoice cancel, this path asks for no confirmation before
                // cancelling.
                if (rec > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    if (strRef.Length > 0)
                    {
                        strRef = strRef.Substring(0, strRef.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // eWayBillNo still holds the value from the last ticked, visible row the loop
                    // read. Since only one record reaches this call, that is the selected row's
                    // number.
                    i = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strRef, eWayBillNo);
                    FillGV(ObjInvoiceFilter);
                    if (i > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }

            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                // An empty list returns quietly, for example when every ticked row's PDF already
                // existed and was opened above.
                if (strRef.Length > 0)
                {
                    strRef = strRef.Substring(0, strRef.Length - 1);
                }
                else
                {
                    return;
                }

                // The result of the PDF call is not checked. The grid is reloaded afterwards in
                // every case.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strRef);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strRef.Length > 0)
                {
                    strRef = strRef.Substring(0, strRef.Length - 1);
                }
                else
                {
                    return;
                }
                // Both print entries pass the same id list. The ShipTo difference is decided
                // inside the print method from cmbPrintList.Text.
                Print_EwayBill_Einvoice(strRef, "0");
            }
        }
        /// <summary>
        /// Shows or mails one report for the comma-separated ids in StrRefIds. The report file is
        /// picked again from cmbPrintList.Text: rptEwaybill.rpt by default, the ShipTo variant, or
        /// rptEInvoicebill.rpt for "E-Invoice-Print".
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string StrReportname;
                StrReportname = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    StrReportname = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    StrReportname = "rptEInvoicebill.rpt";
                }
                Reports.Master.rptViewer rViewer = new Reports.Master.rptViewer();
                List<AmisysItem> var = new List<AmisysItem>();

                rViewer.ReportName = StrReportname;
                rViewer.ReportPath = Program.oGlobal.RptPath;
                // The place string is built with char separators and gives the same
                // "City,State-Pincode" text as in the challan print.
                string FmPlace = Program.oGlobal.FormCity + ',' + Program.oGlobal.FormState + '-' + Program.oGlobal.FormPincode;

                // Only ids, GST number, firm name and place are passed here, fewer parameters than
                // the challan print sends.
                var.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                var.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                var.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                var.Add(new AmisysItem("Place", 0, FmPlace, 0));
                rViewer.ParameterList = var;
                // Email sends through Load_Function without showing the window. There is no
                // WhatsApp branch in this method.
                if (chkEmail.Checked)
                {
                    rViewer.blnmail = true;
                    rViewer.ToEmail = MailId;
                    rViewer.Load_Function();
                }
                else
                {
                    rViewer.Show();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
