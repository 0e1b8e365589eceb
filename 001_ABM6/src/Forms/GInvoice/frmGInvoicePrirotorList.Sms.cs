/*
 * Prints, e-mails or exports reports for the invoices ticked in the grid, and sends invoice SMS
 * and WhatsApp messages for them. Printing gathers the IM_Id of each ticked, visible row into a
 * comma-separated list, picks a report file and header from the print-type combo, and gives the
 * viewer a list of named parameters. SMS sending starts from a dialog that returns message
 * templates; each template is passed to sendSMS, which reloads the selected invoices with their
 * accounts, sends one message per filled mobile number and logs each success to a CSV file. The
 * WhatsApp path builds one combined message from grid values and opens WhatsApp Web links for the
 * account the dialog returned. The e-mail and WhatsApp check boxes untick each other and relabel
 * the print button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorList : Form
    {
        #region events

        /// <summary>
        /// A header click can re-sort the rows, so Set_Color_CalculateTotal is run again after
        /// every click.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Only rows that are ticked and visible are printed, so a ticked row hidden by a filter is
        /// skipped. If any such row has a null or "reference" value in column 5, the whole print
        /// stops with a warning, even when other rows were valid. With no usable row it asks for a
        /// selection. Otherwise it picks the report, fills the parameters and then either e-mails,
        /// exports for WhatsApp, or shows the viewer.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // The loop runs to Rows.Count - 1, so the last grid row is never examined.
            int totalRow = dataGridView1.Rows.Count - 1;
            int rowCnt = 0;
            List<long> intList = new List<long>();
            string strIds = "";
            for (int rowno = 0; rowno < totalRow; rowno++)
            {
                long intId = 0;
                // Convert.ToBoolean turns a null checkbox cell into false, so rows that were never
                // ticked are skipped.
                if (Convert.ToBoolean(dataGridView1[0, rowno].Value) == true)
                {
                    if (dataGridView1.Rows[rowno].Visible == true)
                    {
                        if ((dataGridView1[5, rowno].Value != null) && (dataGridView1[5, rowno].Value.ToString() != "reference"))
                        {
                            // long.Parse throws on an empty or non-numeric IM_Id, and this method
                            // has no catch to handle it.
                            intId = long.Parse(dataGridView1["IM_Id", rowno].Value.ToString());
                            strIds = strIds + intId.ToString() + ",";
                            rowCnt = rowCnt + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (rowCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Removes the trailing comma. For example, ids 12 and 15 build "12,15," and become
                // "12,15".
                strIds = strIds.Substring(0, strIds.Length - 1);
                // The HeaderVisible report parameter is "Y" only when ChkWithAddress is ticked.
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                // The defaults are DeliveryChallanReport.Rpt with the delivery challan header. The
                // chain below replaces them by matching the exact combo text. Text that matches no
                // branch keeps the default report file but switches the header to packing slip.
                string strHeader = "D E L I V E R Y  C H A L L A N";
                Reports.Master.rptViewer ObjrptViewer = new Reports.Master.rptViewer();
                ObjrptViewer.ReportName = "DeliveryChallanReport.Rpt";
                // These are exact, case-sensitive string comparisons, so each combo item must
                // carry exactly the text written here, including its spelling.
                if (cmbPrintList.Text == "Challan")
                {
                    strHeader = "D E L I V E R Y  C H A L L A N";
                    ObjrptViewer.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    ObjrptViewer.ReportName = "DeliveryChallanReport.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    ObjrptViewer.ReportName = "rptPackingSlipDouble.Rpt";
                    strHeader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    ObjrptViewer.ReportName = "rptPackingSlipTriplicate.Rpt";
                    strHeader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    ObjrptViewer.ReportName = "rptInvoiceChallan.Rpt";
                    strHeader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    ObjrptViewer.ReportName = "rptHasteChallan.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    ObjrptViewer.ReportName = "rptTransportCopy.Rpt";
                    strHeader = "T R A N S P O R T  S L I P";
                }
                else if(cmbPrintList.Text == "E-WayBill-Transport")
                {
                    ObjrptViewer.ReportName = "rptTransportEwaybill.Rpt";
                    strHeader = "T R A N S P O R T  S L I P";
                }
                else
                {
                    strHeader = "P A C K I N G   S L I P";
                }

                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is unticked. Otherwise the viewer
                // keeps its own default.
                if (!chkPrintPreview.Checked)
                {
                    ObjrptViewer.DirectPrint = "T";
                }

                // Reads MaxCounter1 from the ChallanList section of the company INI file, with
                // "20" when it is missing. It is passed on as the DMFactor string without being
                // parsed here.
                string LinePerDelCh = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                // Builds the Place parameter as "City,State-Pincode". For example, city A, state B
                // and pincode 123456 give "A,B-123456".
                string strAdd3 = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // The report looks up these parameters by name. strIds1 carries the id list, and
                // State and StateCode are fixed literals rather than values taken from settings.
                List<Weldano.AmisysItem> objItems = new List<Weldano.AmisysItem>();
                objItems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                objItems.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                objItems.Add(new Weldano.AmisysItem("DMFactor", 0, LinePerDelCh, 0));
                objItems.Add(new Weldano.AmisysItem("Header", 0, strHeader, 0));
                objItems.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                objItems.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objItems.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                objItems.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                objItems.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                objItems.Add(new Weldano.AmisysItem("Place", 0, strAdd3, 0));
                objItems.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                objItems.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                ObjrptViewer.ParameterList = objItems;
                // E-mail is checked before WhatsApp, so if both were ticked the e-mail path would
                // win. The check-box handlers keep them from being ticked together.
                if (chkEmail.Checked)
                {
                    ObjrptViewer.blnmail = true;
                    ObjrptViewer.ToEmail = MailId;
                    ObjrptViewer.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    // The WhatsApp path exports to a file the user picks and hands the viewer the
                    // recipient number held in WhatsAppNo.
                    string strFile = "";
                    SaveFileDialog FileDialog = new SaveFileDialog();
                    FileDialog.Title = "Save PDF Files";
                    // ".pdf" is appended unless the chosen name already ends with it. If the
                    // dialog is cancelled, nothing is exported or sent.
                    if (FileDialog.ShowDialog() == DialogResult.OK)
                    {
                        strFile = FileDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? FileDialog.FileName : FileDialog.FileName + ".pdf";
                    }
                    else
                        return;
                    ObjrptViewer.FileName = strFile;
                    ObjrptViewer.blnwhatapp = true;
                    ObjrptViewer.ToNumber = WhatsAppNo;
                    ObjrptViewer.Load_Function();
                }
                else
                {
                    // When neither e-mail nor WhatsApp is ticked, the viewer form is opened with
                    // Show.
                    ObjrptViewer.Show();
                }
            }
        }
        /// <summary>
        /// Sends one SMS template for every ticked invoice. The flag "C" looks up invoices and
        /// accounts by customer; any other flag, including "A" and "S", uses the agent-name lookup.
        /// A return of true tells the caller to stop: it happens when nothing is selected, when an
        /// account has no mobile number, or on an exception. Otherwise isError, which is never set
        /// to true, is returned as false.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool isError = false;
                // Unlike printing, this scans every row up to Rows.Count and does not check
                // visibility, so ticked hidden rows are included.
                int totalRow = dataGridView1.Rows.Count;
                string strIds = "";
                int tmpCount = 0;
                for (int rowno = 0; rowno < totalRow; rowno++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rowno].Value) == true)
                    {
                        long intId = 0;
                        intId = long.Parse(dataGridView1["IM_Id", rowno].Value.ToString());
                        strIds = strIds + intId.ToString() + ",";
                        tmpCount++;
                    }
                }
                if (tmpCount > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true on an empty selection makes the caller stop its template
                    // loop, so the prompt appears only once.
                    return true;
                }
                List<ABM6_Account.Account> objAc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objQuoteItem = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    if (strFlag == "C")
                    {
                        // objAc is filled by ref next to the invoice list. The loop below uses the
                        // same index for both lists, so the data-layer call must return them in
                        // matching order, with objAc at least as long.
                        objQuoteItem = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAc, strIds);
                    }
                    else
                    {
                        objQuoteItem = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAc, strIds);
                    }
                    for (int rowno = 0; rowno < objQuoteItem.Count; rowno++)
                    {
                        // The five mobile fields are joined here only to test whether any of them
                        // is filled. The joined string itself is never sent.
                        string CustMobNo1 = "";
                        if (objAc[rowno].AccDetails.CtMob1__AD_CtMob1 != null && objAc[rowno].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            CustMobNo1 = objAc[rowno].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (objAc[rowno].AccDetails.CtMob2__AD_CtMob2 != null && objAc[rowno].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            CustMobNo1 += objAc[rowno].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (objAc[rowno].AccDetails.CtMob3__AD_CtMob3 != null && objAc[rowno].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            CustMobNo1 += objAc[rowno].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (objAc[rowno].AccDetails.CtMob4__AD_CtMob4 != null && objAc[rowno].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            CustMobNo1 += objAc[rowno].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (objAc[rowno].AccDetails.CtMob5__AD_CtMob5 != null && objAc[rowno].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            CustMobNo1 += objAc[rowno].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // One account with no number ends the whole run. Invoices earlier in the
                        // list have already been sent.
                        if (CustMobNo1 == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            isError = true;
                            return true;
                        }
                        // The template variables are filled from the reloaded invoice record, not
                        // from the grid.
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        clsVariable.Prefix = objQuoteItem[rowno].Prefix__IM_Prefix;
                        clsVariable.InvNo = objQuoteItem[rowno].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = objQuoteItem[rowno].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = objQuoteItem[rowno].Date__IM_Date;
                        clsVariable.LrNo = objQuoteItem[rowno].LRNo__IM_LRNo;
                        clsVariable.LrDate = objQuoteItem[rowno].LRDate__IM_LRDate;
                        clsVariable.Amount = objQuoteItem[rowno].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = objQuoteItem[rowno].TransportName__IM_Transport;
                        clsVariable.CustName = objQuoteItem[rowno].CustName;
                        clsVariable.AgentName = objQuoteItem[rowno].AgentName;

                        // Each filled mobile field gets its own message. An account with three
                        // numbers therefore gets three SMS and up to three log writes, and
                        // CustMobNo1 is reused to hold the current number.
                        if (objAc[rowno].AccDetails.CtMob1__AD_CtMob1 != null && objAc[rowno].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            CustMobNo1 = objAc[rowno].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, CustMobNo1, objQuoteItem[rowno].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAc[rowno].AccDetails.CtMob2__AD_CtMob2 != null && objAc[rowno].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            CustMobNo1 = objAc[rowno].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, CustMobNo1, objQuoteItem[rowno].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAc[rowno].AccDetails.CtMob3__AD_CtMob3 != null && objAc[rowno].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            CustMobNo1 = objAc[rowno].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, CustMobNo1, objQuoteItem[rowno].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAc[rowno].AccDetails.CtMob4__AD_CtMob4 != null && objAc[rowno].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            CustMobNo1 = objAc[rowno].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, CustMobNo1, objQuoteItem[rowno].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAc[rowno].AccDetails.CtMob5__AD_CtMob5 != null && objAc[rowno].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            CustMobNo1 = objAc[rowno].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, CustMobNo1, objQuoteItem[rowno].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                    }
                }
                return isError;
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user and written to the exception log, and the true return stops
                // the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the text from the template, the company name and the invoice variables, and sends
        /// it through the gateway with the stored SMS credentials. Only an exact "OK" reply is
        /// logged; any other reply is ignored without a message.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string SMSContent = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string retString = "";
            retString = Weldano.sms.SendSMS_GateWay_New(Number, SMSContent, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (retString == "OK")
            {
                string outbox = "";
                outbox = System.AppDomain.CurrentDomain.BaseDirectory;
                // BaseDirectory/SMS and then its Outbox subfolder are each created when they are
                // missing.
                if (!System.IO.Directory.Exists(outbox + @"\SMS"))
                {
                    System.IO.Directory.CreateDirectory(outbox + @"\SMS");
                }
                if (!System.IO.Directory.Exists(outbox + @"\SMS\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(outbox + @"\SMS\Outbox");
                }

                string today1 = "";
                // The timestamp is the year, then the two-digit month and day, an underscore, and
                // the two-digit hour, minute and second. It is combined with the company code and
                // invoice number to name the file.
                today1 = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // FileMode.Append adds to an existing file. Two sends for the same invoice
                // within the same second therefore both keep their lines.
                string outFilename = outbox + @"SMS\Outbox\" + Program.CmpCode + "_" + today1 + "_" + InvNo + @".csv";
                System.IO.FileStream outputFile = new System.IO.FileStream(outFilename, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter writerFile = new System.IO.StreamWriter(outputFile);
                // The CSV line holds the number and the template text passed in, not the built SMS
                // content.
                Desc = Number + "," + Desc;
                writerFile.WriteLine(Desc);
                // Closing the writer flushes it and closes the underlying FileStream.
                writerFile.Close();
            }
        }
        /// <summary>
        /// Opens the SMS dialog for the customer of the first ticked row. When the dialog returns
        /// SMS type 1, each template is sent in order: customer, then agent, then self. Any other
        /// type sends a single WhatsApp message. The dialog is disposed in finally, whichever way
        /// the method leaves.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Invoice.frmsmsNew ofrmsms = null;
            try
            {
               
                // The new row is replaced straight away by CurrentRow. If the current row has no
                // IM_Id, the method returns before the dialog opens.
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                string[] strLine1;
                string[] itemS;
                string[] itemA;
                string[] Desc;
                string[] DescSelf;
                string[] DescAgent;
                ofrmsms = new ABM_6.Forms.Invoice.frmsmsNew();
                bool isError = false;
                
                long CustId = 0;
                int rowno = 0;
                // Because of the break, only the first ticked row's IM_CustId is used, so the
                // CustId == 0 test is always true when it is reached. CustId stays 0 if no row is
                // ticked.
                for (rowno = 0; rowno < dataGridView1.Rows.Count - 1; rowno++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rowno].Value) == true)
                    {
                        if (CustId == 0)
                        {
                            CustId = long.Parse(dataGridView1["IM_CustId", rowno].Value.ToString());
                            break;
                        }
                    }
                }

                ofrmsms.CustId = CustId;
                ofrmsms.ShowDialog();
                // objAcc is the form field that sendSMS_WhatsApp reads for mobile numbers and
                // their tick flags, so it must be set from the dialog before that call.
                objAcc = ofrmsms.ObjAcc;

                // Type 1 means SMS. Every other value takes the WhatsApp branch, which sends
                // nothing when the dialog returns no descriptions.
                if (ofrmsms.ReturnSMSType == 1)
                {
                    strLine1 = ofrmsms.Item;
                    itemS = ofrmsms.ItemS;
                    itemA = ofrmsms.ItemA;
                    Desc = ofrmsms.SMSDescription;
                    DescSelf = ofrmsms.SMSDescriptionSelf;
                    DescAgent = ofrmsms.SMSAgentDescriptionAgent;

                    if (strLine1 != null && strLine1.Length > 0)
                    {
                        // Each loop is bounded by one array but indexes another: Item with
                        // SMSDescription, ItemA with the agent descriptions, ItemS with the self
                        // descriptions. The dialog must supply each description array at least as
                        // long as its item array. The first true result stops every remaining
                        // template and group.
                        for (rowno = 0; rowno < strLine1.Length; rowno++)
                        {
                            isError = sendSMS(Desc[rowno], "C");
                            if (isError == true)
                            {
                                return;
                            }
                        }
                    }
                    if (itemA != null && itemA.Length > 0)
                    {
                        for (rowno = 0; rowno < itemA.Length; rowno++)
                        {
                            isError = sendSMS(DescAgent[rowno], "A");
                            if (isError == true)
                            {
                                return;
                            }
                        }
                    }
                    if (itemS != null && itemS.Length > 0)
                    {
                        for (rowno = 0; rowno < itemS.Length; rowno++)
                        {
                            isError = sendSMS(DescSelf[rowno], "S");
                            if (isError == true)
                            {
                                return;
                            }
                        }
                    }
                    // "OK" is shown only when every sendSMS call returned false.
                    MessageBox.Show("OK");
                }
                else
                {
                    strLine1 = ofrmsms.Item;
                    Desc = ofrmsms.SMSDescription;
                    if (Desc != null && Desc.Length > 0)
                    {
                        // The whole description array and the item array are passed together.
                        // sendSMS_WhatsApp does not read the "C" flag.
                        isError = sendSMS_WhatsApp(Desc, strLine1, "C");
                        if (isError == true)
                        {
                            return;
                        }
                    }
                }                                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                if (ofrmsms != null)
                {
                    ofrmsms.Dispose();
                }
            }
        }
        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T".
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Same rule as the local/out-station filter: the grid is refilled only when FilterFlag is
        /// "T".
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }      
        /// <summary>
        /// Only when e-mail is ticked, this requires a non-empty sender id and password, showing
        /// the same setup message for either gap. It returns true when e-mail is unticked and also
        /// after an exception.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    string msg1 = "";
                    msg1 = "Please configure email" + Environment.NewLine;
                    msg1 += " Menu : Setting -> SMS and E-Mail Setting ";
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(msg1, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(msg1, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Unticking WhatsApp raises its handler, which sets the button to "&amp;Print". The label
        /// is set to "E-Mail" afterwards so it wins. The result of Validate_Mail is ignored here,
        /// so the box stays ticked even after the warning.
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
        /// This mirrors the e-mail handler: unticking e-mail first sets the button to "&amp;Print",
        /// and then "&amp;Whatsapp" replaces it.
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
        /// Builds one WhatsApp message for all ticked rows, which must share one IM_CustId. For
        /// each row it adds the first template, and the second one if present, each followed by a
        /// blank line. For example, two templates and three rows give six blocks in row order. It
        /// adds a bold title from itemType[0] and a footer, percent-encodes the text and opens a
        /// WhatsApp Web link for each eligible contact.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, String strFlag)
        {
            try
            {
                string SMSDesc = "";
                string Desc = "";
                bool isError = false;
                int totalRow = dataGridView1.Rows.Count;
                int tmpCount = 0;
                string custCode = "";
                for (int rowno = 0; rowno < totalRow; rowno++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rowno].Value) == true)
                    {
                        if (custCode == "")
                        {
                            // The first ticked row sets the customer that every later ticked row
                            // must match.
                            custCode = dataGridView1["IM_CustId", rowno].Value.ToString();
                        }
                        if (custCode != dataGridView1["IM_CustId", rowno].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            // A mixed-customer selection returns true (error), as nothing is sent.
                            return true;
                        }

                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        // Optional columns are read only when the grid has them. The columns read
                        // without a guard must exist and hold non-null values, or the exception
                        // goes to the catch below.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", rowno].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", rowno].Value.ToString();
                        }
                        // Convert.ToDateTime parses the cell text using the current culture.
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rowno].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", rowno].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", rowno].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", rowno].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", rowno].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            clsVariable.CustName = dataGridView1["CustName", rowno].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            clsVariable.SuppName = dataGridView1["SuppName", rowno].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            clsVariable.AgentName = dataGridView1["AgentName", rowno].Value.ToString();
                        }



                        // SMSDescription must have at least one entry. Only the first two
                        // templates are used, and any further ones are ignored.
                        SMSDesc = SMSDescription[0];
                        Desc = Desc + Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDesc, Program.CmpName, clsVariable);
                        Desc = Desc + Environment.NewLine + Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            SMSDesc = SMSDescription[1];
                            Desc = Desc + Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDesc, Program.CmpName, clsVariable);
                            Desc = Desc + Environment.NewLine + Environment.NewLine;
                        }
                        tmpCount++;
                    }
                }

                if (tmpCount > 0)
                {
                    string tmpDesc = "";
                    // Asterisks mark bold text in WhatsApp formatting, so the title from
                    // itemType[0] is shown bold.
                    string NewSMSDesc = "*" + itemType[0] + "*";
                    tmpDesc = NewSMSDesc + Environment.NewLine + Environment.NewLine + Desc;

                    // The footer is read from the SMS section, key amicompanyfooter, with "T" as
                    // the default. Only the exact value "F" turns the footer off; "T" prints the
                    // company name in bold, any other value is itself printed in bold.
                    string linetxt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if (linetxt != "F")
                    {
                        linetxt = "*" + (linetxt == "T" ? Program.CmpName : linetxt) + "*";
                        tmpDesc = tmpDesc + linetxt;
                    }

                    // The message goes into a URL query, so it is percent-encoded and line breaks
                    // become "%0a", which survive inside the URL's text parameter.
                    tmpDesc = Uri.EscapeDataString(tmpDesc).Replace("%0D%0A", "%0a");

                    string customURL = "";

                    int cntMsg = 0;
                    // Only contacts 1 to 3 are used. Each needs its tick flag set to 'T' and a
                    // non-empty number, which gets the "91" prefix. Each match opens its own link
                    // through Process.Start.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        customURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + tmpDesc;
                        System.Diagnostics.Process.Start(customURL);
                        cntMsg++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        customURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + tmpDesc;
                        System.Diagnostics.Process.Start(customURL);
                        cntMsg++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        customURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + tmpDesc;
                        System.Diagnostics.Process.Start(customURL);
                        cntMsg++;
                    }
                    // When no contact qualifies, the link has no phone, so the recipient is picked
                    // in WhatsApp itself.
                    if (cntMsg == 0)
                    {
                        customURL = "https://web.whatsapp.com/send/?app_absent=1&text=" + tmpDesc;
                        System.Diagnostics.Process.Start(customURL);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                // isError is never changed in this method, so a completed send returns false.
                return isError;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        #endregion
    }
}
