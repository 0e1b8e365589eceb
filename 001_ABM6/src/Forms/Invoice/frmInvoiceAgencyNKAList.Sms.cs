/*
 * Builds and sends SMS messages for the invoices ticked in dataGridView1, and prints the invoice
 * reports, listings and envelopes for those same rows. Each path starts by collecting the ids of
 * the checked rows from column 0 into a comma-separated string or a long array, then hands them to
 * a data-layer read or to an rptViewer as a parameter. The SMS path runs btnSMSSeviceNew_Click,
 * then the sendSMS_* methods, then Send_Message. Each sendSMS_* fills a template by replacing
 * @-placeholders with invoice fields, then sends it and, when the send reports "OK", writes a
 * one-line CSV copy to SMS\Outbox. The sendSMS_* methods return true to tell the caller to stop
 * sending anything further.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM_6.Reports.Master;
using Weldano;
using ABM6_Invoice;
using ABM6_Account;
using SyncModels;

namespace ABM_6.Forms.Invoice
{
    using Account = ABM6_Account.Account;
    public partial class frmInvoiceAgencyNKAList : Form
    {
        #region Method
        /// <summary>
        /// Sends one filled-in LR template per selected invoice to the agent mobile number. Returns
        /// true when the caller must stop: no row selected, an agent without a number, or an
        /// exception. Returns false after all invoices have been processed.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool sendSMS = false;
                // All rows are scanned, including the last one, and only checked rows add their
                // IM_Id. For example, checked rows with ids 12 and 15 build "12,15," here, and the
                // trailing comma is cut off below.
                int count = dataGridView1.Rows.Count;
                string strId = "";

                int intCnt = 0;
                for (int i = 0; i < count; i++)
                {
                    // Column 0 holds the selection checkbox. Convert.ToBoolean turns a null cell
                    // into false, so unticked rows with no value are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intid = 0;
                        intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strId = strId + intid.ToString() + ",";
                        intCnt++;
                    }
                }

                if (intCnt > 0)
                    strId = strId.Substring(0, strId.Length - 1);
                else
                {
                    strId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true makes btnSMSSeviceNew_Click stop, so no later template type
                    // is tried when nothing is selected.
                    return true;
                }

                List<Account> aclsBaseAccount = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> aclsInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strId != "")
                {
                    // The invoice list is returned, and aclsBaseAccount is filled through the ref
                    // parameter. The loop below reads both lists by the same index i, so
                    // aclsBaseAccount must hold at least as many entries as aclsInvoice, with
                    // matching order.
                    aclsInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref aclsBaseAccount, strId);
                    for (int i = 0; i < aclsInvoice.Count; i++)
                    {
                        
                        // Each invoice starts from a fresh copy of the template. strSplit is the
                        // part still to scan, and strFee collects the finished message.
                        string strSplit = SMSDesc;
                        string strFee = "";
                        string strItemName = "";
                        // The mobile field is used only when it is non-null and non-empty.
                        // Otherwise strItemName stays "" and the check below stops the whole run.
                        if (aclsBaseAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && aclsBaseAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strItemName = aclsBaseAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        // Stopping here happens after any earlier invoices in the list have
                        // already been sent, so a missing number part-way through leaves those
                        // messages sent.
                        if (strItemName == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            sendSMS = true;
                            return sendSMS;
                        }

                        // Each pass copies the text before the next '@', then tries to consume one
                        // placeholder that ends at the next space. For example, "LR @L.R.No. on
                        // @LRDate. @Cmpname." becomes "LR " + LR number + ". " + " on " + date as
                        // dd-MM-yy + " ~ " + company name. The space after a placeholder stays in
                        // strSplit, so values that also add a space are followed by two.
                        bool Status = strSplit.Contains("@");
                        while (Status)
                        {
                            string strtemp = "";
                            int temp = strSplit.IndexOf("@");
                            strtemp = strSplit.Substring(0, temp);
                            strFee = strFee + strtemp;
                            strSplit = strSplit.Substring(temp);


                            // The placeholder runs from '@' up to the first space. An index of -1
                            // means the placeholder is the last word of the template. Because
                            // strSplit now starts with '@', index can never be 0 here.
                            int index = strSplit.IndexOf(" ");
                            if (index > 0)
                            {
                                strtemp = strSplit.Substring(0, index);
                                // @SuppName and @trana are tested by separate if statements, and
                                // the date and LR number follow @trana as else-if. A match removes
                                // the placeholder from strSplit but keeps the space that followed
                                // it.
                                if (strtemp == "@SuppName")
                                {
                                    strFee = strFee + aclsInvoice[i].SuppName.ToString() + " ";
                                    strSplit = strSplit.Substring(index);
                                }
                                if (strtemp == "@trana")
                                {
                                    strFee = strFee + aclsInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    strSplit = strSplit.Substring(index);
                                }
                                else if (strtemp == "@L.R.No.")
                                {
                                    // The LR number is followed by ". " because the placeholder
                                    // text itself ends with a dot.
                                    strFee = strFee + aclsInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    strSplit = strSplit.Substring(index);
                                }
                                else if (strtemp == "@LRDate.")
                                {
                                    // No space is added after the date. The space still at the
                                    // start of strSplit separates it from what follows.
                                    strFee = strFee + aclsInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    strSplit = strSplit.Substring(index);
                                }
                                // This handles a template ending in " @Cmpname." in the same pass
                                // that consumed the previous placeholder. Company names are
                                // substituted only when this tag is the final text, and the name
                                // is appended after " ~ ".
                                if (strSplit == " @Cmpname.")
                                {
                                    strSplit = "";
                                    strFee = strFee + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, only an exact trailing "@Cmpname." is
                                // replaced. Any other last placeholder is copied unchanged by the
                                // block below.
                                if (strSplit == "@Cmpname.")
                                {
                                    strSplit = "";
                                    strFee = strFee + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            // A placeholder that no branch above consumed is copied as it
                            // stands, up to the next space or the end, so the next pass moves on.
                            if (strSplit.StartsWith("@"))
                            {
                                int TagEnd = index > 0 ? index : strSplit.Length;
                                strFee = strFee + strSplit.Substring(0, TagEnd);
                                strSplit = strSplit.Substring(TagEnd);
                            }
                            // The loop ends once no '@' is left. Text after the last placeholder
                            // is added once the loop ends.
                            Status = strSplit.Contains("@");
                        }
                        // Whatever follows the last placeholder, or the whole template when it had
                        // no '@', is appended unchanged.
                        strFee = strFee + strSplit;

                        // The invoice number is passed only so that the outbox file name can
                        // include it.
                        Send_Message(strFee, strItemName, aclsInvoice[i].InvNo__IM_InvNo.ToString());

                    }
                }

                return sendSMS;
            }
            catch (Exception ex)
            {
                // The log line combines the form name, the running method's name, the exception
                // message and its source. It is shown to the user and written to the exception
                // log. Returning true stops the caller from sending anything further.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                bool sendSMS = false;
                int count = dataGridView1.Rows.Count;
                string strId = "";

                int intCnt = 0;
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intid = 0;
                        intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strId = strId + intid.ToString() + ",";
                        intCnt++;
                    }
                }

                if (intCnt > 0)
                    strId = strId.Substring(0, strId.Length - 1);
                else
                {
                    strId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<Account> aclsBaseAccount = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> aclsInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strId != "")
                {
                    // The same agent read is used as for LR messages, so aclsBaseAccount and
                    // aclsInvoice are again read in step by index i.
                    aclsInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref aclsBaseAccount, strId);
                    for (int i = 0; i < aclsInvoice.Count; i++)
                    {

                        string strSplit = SMSDesc;
                        string strFee = "";
                        string strItemName = "";
                        if (aclsBaseAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && aclsBaseAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strItemName = aclsBaseAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        // As in the LR method, a missing agent number stops the remaining invoices
                        // but keeps the messages already sent.
                        if (strItemName == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            sendSMS = true;
                            return sendSMS;
                        }

                        bool Status = strSplit.Contains("@");
                        while (Status)
                        {
                            string strtemp = "";
                            int temp = strSplit.IndexOf("@");
                            strtemp = strSplit.Substring(0, temp);
                            strFee = strFee + strtemp;
                            strSplit = strSplit.Substring(temp);


                            int index = strSplit.IndexOf(" ");
                            if (index > 0)
                            {
                                strtemp = strSplit.Substring(0, index);
                                if (strtemp == "@Invno")
                                {
                                    // @Invno is filled from the customer reference number field,
                                    // not from InvNo, which is only used in the outbox file name.
                                    strFee = strFee + aclsInvoice[i].CustRefNo__IM_CustRefNo.ToString() + " ";
                                    strSplit = strSplit.Substring(index);
                                }
                                else if (strtemp == "@Invdate")
                                {
                                    // The invoice date is written as dd-MM-yy and followed by a
                                    // space.
                                    strFee = strFee + aclsInvoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    strSplit = strSplit.Substring(index);
                                }
                                else if (strtemp == "@CustName")
                                {
                                    strFee = strFee + aclsInvoice[i].CustName.ToString() + " ";
                                    strSplit = strSplit.Substring(index);
                                }
                                else if (strtemp == "@invamt")
                                {
                                    // The bill amount uses the default ToString of its type, so
                                    // its format follows the current culture settings.
                                    strFee = strFee + aclsInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    strSplit = strSplit.Substring(index);
                                }
                                // After a placeholder is consumed, strSplit starts with a space,
                                // so this exact match does not hold here. A trailing "@Cmpname."
                                // is replaced instead on the next pass by the branch below, once
                                // the text before the '@' has been copied.
                                if (strSplit == "@Cmpname.")
                                {
                                    strSplit = "";
                                    strFee = strFee + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (strSplit == "@Cmpname.")
                                {
                                    strSplit = "";
                                    strFee = strFee + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A placeholder that no branch above consumed is copied as it
                            // stands, up to the next space or the end, so the next pass moves on.
                            if (strSplit.StartsWith("@"))
                            {
                                int TagEnd = index > 0 ? index : strSplit.Length;
                                strFee = strFee + strSplit.Substring(0, TagEnd);
                                strSplit = strSplit.Substring(TagEnd);
                            }
                            // Text after the last placeholder is added once the loop ends.
                            Status = strSplit.Contains("@");

                        }
                        strFee = strFee + strSplit;

                        // Each invoice is sent on its own, one Send_Message call per invoice.
                        Send_Message(strFee, strItemName, aclsInvoice[i].InvNo__IM_InvNo.ToString());

                    }
                }

                return sendSMS;

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Sends Desc to Number through one of three Weldano.sms calls chosen by
        /// Program.oGlobal.smsFlag ("D", "G" or "W"). Any other flag value sends nothing and writes
        /// no file. A copy is written to the outbox only when the call returns exactly "OK".
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string aStr = "";
            string amessageReturn = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                // The "D" branch passes the port, baud and time settings from Program.oGlobal to
                // SendSMS.
                amessageReturn = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                amessageReturn = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only the gateway branch shows the result to the user. It shows just "OK" when
                // the reply starts with those two letters, and the full reply otherwise. Replies
                // shorter than two characters leave aStr empty, so the full reply is shown.
                if (amessageReturn.Length > 1)
                {
                    aStr = amessageReturn.Substring(0, 2);
                }
                if (aStr == "OK")
                {
                    MessageBox.Show(aStr);
                }
                else
                {
                    MessageBox.Show(amessageReturn);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                amessageReturn = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            // The test needs the whole reply to equal "OK". A gateway reply that only starts with
            // "OK" is shown as "OK" but is not saved to the outbox.
            if (amessageReturn == "OK")
            {
                string ainboxLocation = "";
                ainboxLocation = AppDomain.CurrentDomain.BaseDirectory;
                // SMS and then SMS\Outbox are created under the application base directory when
                // missing, so the file can always be opened below.
                if (!System.IO.Directory.Exists(ainboxLocation + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(ainboxLocation + "\\SMS");
                }
                if (!System.IO.Directory.Exists(ainboxLocation + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(ainboxLocation + "\\SMS\\Outbox");
                }
                // The time stamp is built as year, two-digit month and day, "_", then two-digit
                // hour, minute and second. The file name becomes CmpCode_stamp_InvNo.csv.
                string YFN = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "" + DateTime.Now.Minute.ToString("00") + "" + DateTime.Now.Second.ToString("00");
                string file = ainboxLocation + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + YFN + "_" + InvNo + ".csv";
                // FileMode.Create replaces an existing file of the same name. Two sends for the
                // same invoice within one second therefore keep only the last message.
                System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);
                // The single CSV line is the number, a comma, then the message text. The text is
                // not quoted, so commas inside the message become extra fields.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);

                m_streamWriter.Close();
            }
        }

        #endregion
        #region btnSMSSeviceNew_Click
        /// <summary>
        /// Requires the current row to have an IM_Id, then shows frmsms to choose template types
        /// and texts. Customer templates (Item, SMSDescription) run first, then agent templates
        /// (ItemA, SMSAgentDescriptionAgent). Any send method returning true ends the whole click.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                
                DataGridViewRow Arow = new DataGridViewRow();
                // With no current row, Arow is null and reading Index throws. The catch below logs
                // that instead of sending.
                Arow = dataGridView1.CurrentRow;               
                intRow = Arow.Index;

                // An empty row, such as the grid's new-row line, has no IM_Id, so nothing is
                // offered.
                if (dataGridView1["IM_Id", intRow].Value == null)
                    return;

                
                String[] itemType = null, itemTypeAgent=null;
                String[] SMSDesc = null, SMSDescAgent = null;
                frmsms objsms = new frmsms();
                bool sendSMS = false;
                // The dialog is modal. Its arrays are read only after it closes, and they are null
                // when nothing was chosen.
                objsms.ShowDialog();
                itemType = objsms.Item;
                SMSDesc = objsms.SMSDescription;
                itemTypeAgent = objsms.ItemA;
                SMSDescAgent = objsms.SMSAgentDescriptionAgent;
               
                // Item and SMSDescription are parallel arrays: entry i's type picks the method and
                // entry i's text is the template. Types other than "L.R." and "Due" are skipped.
                if (itemType != null && itemType.Length > 0)
                {
                    for (int i = 0; i < itemType.Length; i++)
                    {
                        if (itemType[i] == "L.R.")
                        {
                            sendSMS = sendSMS_LRNo(SMSDesc[i]);
                            if (sendSMS)
                                return;
                        }
                        else if (itemType[i] == "Due")
                        {
                            sendSMS = sendSMS_Due(SMSDesc[i]);
                            if (sendSMS)
                                return;
                        }
                       
                    }
                
                }

                // The agent arrays run only if no customer send returned true, since a true return
                // leaves the method before this point.
                if (itemTypeAgent != null && itemTypeAgent.Length > 0)
                {
                    for (int i = 0; i < itemTypeAgent.Length; i++)
                    {
                        if (itemTypeAgent[i] == "L.R.")
                        {
                            sendSMS = sendSMS_LRNo_Agent(SMSDescAgent[i]);
                            if (sendSMS)
                                return;
                        }
                        else if (itemTypeAgent[i] == "Due")
                        {
                            sendSMS = sendSMS_Due_Agent(SMSDescAgent[i]);
                            if (sendSMS)
                                return;
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }
        #endregion

        #region print_Invoice
        /// <summary>
        /// Collects the checked invoice ids into a long array and lets frmInvoiceMultiTypeNew
        /// choose print types and report names. It then opens one rptViewer, or two when two
        /// different report names were chosen. Nothing is printed if no row is ticked or no type is
        /// chosen.
        /// </summary>
        public void print_Invoice()
        {
            // The last grid row is left out of the scan, and the array is sized to match.
            int count = dataGridView1.Rows.Count - 1;
            int j = 0;
            // Only the first j slots are filled. The rest keep the default 0, and the whole array,
            // zeros included, is passed to the viewer as intid.
            long[] intInvNo = new long[count];

            //Send All Selected 
            for (int i = 0; i < count; i++)
            {
                long intid = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                    intInvNo[j] = intid;

                    j++;

                }

            }

            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string strININame = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "InvTypeOption", "");


            frmInvoiceMultiTypeNew aForm = new frmInvoiceMultiTypeNew();
            aForm.SectionName = "InvoiceAgencyList";
            // The dialog is modal. itemType, ReportNameInvoice and itemid are read from it only
            // after it closes, and the first two are stored in fields of the form.
            aForm.ShowDialog();

            itemType = aForm.item;
            ReportNameInvoice = aForm.ReportNameInvoice;            

            // An empty type list means the dialog was left without a choice, so nothing is shown.
            if (itemType.Length == 0)
            {
                return;
            }

            int iterator = itemType.Length;
            long[] itemid = new long[iterator];
            itemid = aForm.itemid;




            // The header flag is "Y" only when rbtnWithAdd is checked. Otherwise it keeps "N", and
            // it becomes the HeaderVisible report parameter.
            string strheader = "N";

            if (rbtnWithAdd.Checked)
                strheader = "Y";
            else if (rbtnWithoutAdd.Checked)
                strheader = "N";

            Reports.Master.rptViewer objInvoice = new ABM_6.Reports.Master.rptViewer();

            // ReportNameA equals the viewer's name when only one report name came back or when
            // both names are the same. Either case uses a single viewer.
            objInvoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string ReportNameA = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
                ReportNameA = ReportNameInvoice[1].ToString() + ".rpt";


            if (ReportNameA == objInvoice.ReportName)
            {
                objInvoice.ReportPath = Program.oGlobal.RptPath;
                
                objInvoice.DirectPrint = "F";

                // MaxCounter1 is read from the InvoiceAgencyList section and defaults to "20" when
                // missing. It is passed as the DMFactor parameter.
                string strCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                List<AmisysItem> ParameterListInv = new List<AmisysItem>();
                ParameterListInv.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                ParameterListInv.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterListInv.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                objInvoice.ParameterList = ParameterListInv;



                objInvoice.intid = intInvNo;
                // All type ids chosen in the dialog go to the one viewer.
                objInvoice.Rptid = itemid;
                objInvoice.Show();
            }
            else
            {
                objInvoice.ReportPath = Program.oGlobal.RptPath;
                objInvoice.DirectPrint = "F";
                string strCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                List<AmisysItem> ParameterListInv = new List<AmisysItem>();
                ParameterListInv.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                ParameterListInv.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterListInv.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                objInvoice.ParameterList = ParameterListInv;
                objInvoice.intid = intInvNo;
                // With two different report names, the first viewer gets only the first type id.
                // For example, itemid {5, 7, 9} gives the first report {5} and the second report
                // {7, 9}.
                long[] Id = new long[1];
                Id[0] = itemid[0];
                objInvoice.Rptid = Id;
                objInvoice.Show();


                // A new rptViewer is created so the first one keeps its own settings while both
                // are open.
                objInvoice = new ABM_6.Reports.Master.rptViewer();
                objInvoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                objInvoice.ReportPath = Program.oGlobal.RptPath;
                objInvoice.DirectPrint = "F";

                strCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                ParameterListInv = new List<AmisysItem>();
                ParameterListInv.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                ParameterListInv.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterListInv.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                objInvoice.ParameterList = ParameterListInv;
                objInvoice.intid = intInvNo;
                // This copies itemid from position 1 to the end. It assumes itemid has at least
                // iterator entries.
                Id = new long[iterator - 1];
                for (int i = 0; i < iterator - 1; i++)
                {
                    Id[i] = itemid[i + 1];
                }
                objInvoice.Rptid = Id;
                objInvoice.Show();

            }
        }
        #endregion

        #region Print_Invoice_QUERY
        /// <summary>
        /// Like print_Invoice, but the selection is passed as report parameters rather than as
        /// arrays. strIds1 holds the comma-joined invoice ids and strIds2 holds the dialog's Ids
        /// string.
        /// </summary>
        public void Print_Invoice_QUERY()
        {
            try
            {
                int count = dataGridView1.Rows.Count - 1;
                int j = 0;
                string strId = "";
                string strName = "";

                //Send All Selected 
                for (int i = 0; i < count; i++)
                {
                    long intid = 0;

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strId = strId + intid.ToString() + ",";

                        j++;

                    }

                }

                if (j == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Reaching this line means j > 0, so strId ends in a comma that this removes.
                strId = strId.Substring(0, strId.Length - 1);

                frmInvoiceMultiTypeNew aForm = new frmInvoiceMultiTypeNew();
                aForm.SectionName = "InvoiceAgencyList";

                aForm.ShowDialog();

                itemType = aForm.item;
                // The Ids string from the dialog is passed unchanged as strIds2.
                strName = aForm.Ids;
                ReportNameInvoice = aForm.ReportNameInvoice;   

                if (itemType.Length == 0)
                {
                    return;
                }

                int iterator = itemType.Length;



                string strheader = "N";

                if (rbtnWithAdd.Checked)
                    strheader = "Y";
                else  
                    strheader = "N";

                Reports.Master.rptViewer objInvoice = new ABM_6.Reports.Master.rptViewer();

                objInvoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string ReportNameA = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                    ReportNameA = ReportNameInvoice[1].ToString() + ".rpt";



                // This uses the same single-versus-two-report test as print_Invoice. Here
                // DirectPrint is not set on either viewer.
                if (ReportNameA == objInvoice.ReportName)
                {
                    objInvoice.ReportPath = Program.oGlobal.RptPath;

                    string strCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterListInv = new List<AmisysItem>();
                    ParameterListInv.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                    ParameterListInv.Add(new AmisysItem("strIds1", 0, strId, 0));
                    ParameterListInv.Add(new AmisysItem("strIds2", 0, strName, 0));
                    ParameterListInv.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                    ParameterListInv.Add(new AmisysItem("DMFactor", 0, strCounter, 0));

                  

                    objInvoice.ParameterList = ParameterListInv;

                    objInvoice.Show();
                }
                else
                {
                    // In the two-report case, MaxCounter1 is read from the DBSalesInvoiceList
                    // section rather than InvoiceAgencyList.
                    objInvoice.ReportPath = Program.oGlobal.RptPath;

                    string strCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterListInv = new List<AmisysItem>();
                    ParameterListInv.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                    ParameterListInv.Add(new AmisysItem("strIds1", 0, strId, 0));
                    ParameterListInv.Add(new AmisysItem("strIds2", 0, strName, 0));
                    ParameterListInv.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                    ParameterListInv.Add(new AmisysItem("DMFactor", 0, strCounter, 0));

                    objInvoice.ParameterList = ParameterListInv;
                    objInvoice.Show();


                    // The second viewer gets the same parameter values as the first, including
                    // both id strings. Only its report name differs, so the ids are not split
                    // between the two reports.
                    objInvoice = new ABM_6.Reports.Master.rptViewer();
                    objInvoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    objInvoice.ReportPath = Program.oGlobal.RptPath;




                    strCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    ParameterListInv = new List<AmisysItem>();
                    ParameterListInv.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                    ParameterListInv.Add(new AmisysItem("strIds1", 0, strId, 0));
                    ParameterListInv.Add(new AmisysItem("strIds2", 0, strName, 0));
                    ParameterListInv.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                    ParameterListInv.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                    objInvoice.ParameterList = ParameterListInv;
                    objInvoice.Show();

                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Invoice_List
        /// <summary>
        /// Prints a listing of the checked, visible invoices with the report picked by
        /// cmbPrintList. The period, filter summary and ids are passed as parameters. Afterwards it
        /// clears every selection.
        /// </summary>
        public void Invoice_ListNew()
        {
            try
            {

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int count = dataGridView1.Rows.Count - 1;
                int j = 0;
                long[] intInvNo = new long[count];



                string strId = "";

                // All rows are scanned. A row counts only when it is both checked and visible, so
                // rows hidden by a filter never reach the report even if ticked.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            intInvNo[j] = intid;
                            strId = strId + intid.ToString() + ",";
                            j++;
                        }
                    }


                }

                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                strId = strId.Substring(0, strId.Length - 1);

                // HeaderVisible defaults to "Y" and becomes "N" only when rbtnWithoutAdd is
                // checked.
                string strheader = "Y";
                if (rbtnWithAdd.Checked) strheader = "Y";
                if (rbtnWithoutAdd.Checked) strheader = "N";

                // The combo text must match exactly. Any other text, including an empty one, keeps
                // TransportStatementListNew.rpt.
                string rptName = "TransportStatementListNew.rpt";
                if (cmbPrintList.Text == "InvoiceList")
                {
                    rptName = "InvoiceAgencyList1.Rpt";
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    rptName = "CoveringLetter1.rpt";
                }
                else if (cmbPrintList.Text == "Coverting Letter1")
                {
                    rptName = "CoveringLetter2.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    rptName = "LetterForLRNew1.rpt";
                }
                else if (cmbPrintList.Text == "Invoice Detailed Report")
                {
                    rptName = "rptinvoicereportAgency.rpt";
                }
                else if (cmbPrintList.Text == "Invoice Detailed Report-Customer")
                {
                    rptName = "rptinvoicereportAgency_C.rpt";
                }
                else if (cmbPrintList.Text == "Invoice Detailed Report-Supplier")
                {
                    rptName = "rptinvoicereportAgency_S.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    rptName = "TransportStatementList1.rpt";
                }

                // Each filter that is set adds a labelled part to the sub-header. For example, an
                // agent and a city give "  Agent - name  City - name". The four party lists count
                // as set when SelId is not "0".
                string subHeader = "";

                if (alstCustomer1.SelId != "0")
                    subHeader = subHeader + " Cust - " + alstCustomer1.SelText;
                if (alstCustParty1.SelId != "0")
                    subHeader = subHeader + "  Cust - " + alstCustParty1.SelText;
                if (alstSupplier1.SelId != "0")
                    subHeader = subHeader + "  Supp - " + alstSupplier1.SelText;
                if (alstSupplierParty1.SelId != "0")
                    subHeader = subHeader + "  Supp - " + alstSupplierParty1.SelText;

                // alstAgent's SelId is compared as a number, so any value above zero counts as
                // set.
                if (alstAgent.SelId > 0)
                    subHeader = subHeader + "  Agent - " + alstAgent.SelText;
                if (txtTransport.Text != "")
                    subHeader = subHeader + "  Transport - " + txtTransport.Text.ToString();
                if (txtCity.Text != "")
                    subHeader = subHeader + "  City - " + txtCity.Text.ToString();

                Reports.Master.rptViewer objListing = new Reports.Master.rptViewer();
                objListing.ReportName = rptName;
                string strPeriod = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                objListing.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterList.Add(new AmisysItem("Header", 0, strPeriod, 0));
                ParameterList.Add(new AmisysItem("SubHeader", 0, subHeader, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strId, 0));
                objListing.ParameterList = ParameterList;
                objListing.Show();
                // After the report opens, select-all is cleared and every row's checkbox cell is
                // set to 0, so the next action starts with nothing selected.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Invoice_Envelope
        /// <summary>
        /// Prints envelopes through rptEnvelopeInvoice.rpt for the checked, visible rows, then
        /// clears every selection the same way Invoice_ListNew does.
        /// </summary>
        public void Invoice_Envelope()
        {
            try
            {

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int count = dataGridView1.Rows.Count - 1;
                int j = 0;
                long[] intInvNo = new long[count];



                string strId = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // This collects IM_CPartyId, not IM_Id. Two selected invoices of the
                            // same party put that party id into StrIds twice, since no duplicates
                            // are removed.
                            intid = long.Parse(dataGridView1["IM_CPartyId", i].Value.ToString());
                            intInvNo[j] = intid;
                            strId = strId + intid.ToString() + ",";
                            j++;
                        }
                    }


                }

                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                strId = strId.Substring(0, strId.Length - 1);



                Reports.Master.rptViewer objListing = new Reports.Master.rptViewer();
                string rptName = "rptEnvelopeInvoice.rpt";
                objListing.ReportName = rptName;
                objListing.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                // The comma-joined party ids are the report's only parameter, under the name
                // StrIds.
                ParameterList.Add(new AmisysItem("StrIds", 0, strId, 0));
                objListing.ParameterList = ParameterList;
                objListing.Show();


                // Uncheck All and Set Value to 0.

                chkSelectAll.Checked = false;

                // Column 0 is reset to 0 in every row, visible or not, after the viewer has been
                // shown.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
