/*
 * Handles the SMS and print actions of the invoice list form. Every action is driven by the rows
 * ticked in column 0 of dataGridView1, and column 2 of each row holds its id. SMS sending joins
 * the ticked ids into a comma list, loads the matching invoices and accounts, and fills the
 * @-tokens of a template for each invoice. Each finished message goes to Send_Message, which picks
 * a transport from a global flag and records each successful send as a CSV file. Printing is
 * dispatched on the cmbPrintList text to routines that gather the ticked visible rows, read option
 * controls and INI settings, and open rptViewer with a report file and a parameter list. The SMS
 * senders return true to tell their caller to stop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using System.IO;
using ABM_6.Reports.Master;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceZALMEVEL : Form
    {
        #region SMS
        /// <summary>
        /// Sends one message per invoice found for the ticked rows, building each text from the
        /// template SMSDesc. Returns true when the caller should stop: nothing ticked, an account
        /// without a mobile number, or an exception. Returns false when every invoice was handled,
        /// and btnSMSSeviceNew_Click relies on this to decide whether to run the remaining message
        /// types.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {

                // flg stays false on the normal path; the early exits below return true directly.
                bool flg = false;
                long id;
                // Every grid row is scanned here, including the last one, while several print
                // routines stop at Rows.Count - 1.
                int intMaxrow = dataGridView1.Rows.Count;

                string id1 = "";
                int present = 0;
                // Each ticked row adds its column 2 id and a comma, so ticking rows with ids 12
                // and 45 gives "12,45," before trimming.
                for (int intRow = 0; intRow < intMaxrow; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        id = 0;
                        id = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                        id1 = id1 + id.ToString() + ",";
                        present = present + 1;

                    }
                }
                if (present > 0)
                {
                    // Drops the trailing comma, turning "12,45," into "12,45" for the data call.
                    id1 = id1.Substring(0, (id1.Length - 1));
                }
                else
                {
                    id1 = "";
                    // With nothing ticked the user is told and true is returned, so the caller
                    // sends no further message types.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> oAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInv = new List<ABM6_Invoice.Defination.Invoice>();

                // Always true at this point, because the empty case has already returned.
                if (id1 != "")
                {

                    // Fills oAcc through the ref parameter and returns the invoices. The loop
                    // below reads oAcc at the same index as oInv, so the two lists must line up
                    // one to one and oAcc must be at least as long.
                    oInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oAcc, id1);

                    for (int InvCntr = 0; InvCntr < oInv.Count; InvCntr++)
                    {
                        // SMSDesc2 is the part of the template still to scan and SMSDesc3 is the
                        // text built so far. Both restart from the full template for every
                        // invoice, so one invoice's values never leak into the next message.
                        string SMSDesc1 = SMSDesc;
                        string SMSDesc2 = SMSDesc;
                        string SMSDesc3 = "";
                        string SMSNumber = "";
                        // Only the first mobile field is used; a null or empty value leaves
                        // SMSNumber blank.
                        if (oAcc[InvCntr].AccDetails.CtMob1__AD_CtMob1 != null && oAcc[InvCntr].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            SMSNumber = oAcc[InvCntr].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // One account without a number stops the whole run. Invoices before it
                        // have already been sent, and later ones are not.
                        if (SMSNumber == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            flg = true;
                            return true;
                        }
                        // A token is an "@" followed by text up to the next space, matched
                        // case-sensitively, for example "@Invno" but "@invamt".
                        bool flgVar = SMSDesc2.Contains("@");
                        for (int altCntr = 0; flgVar; altCntr++)
                        {
                            string SMSDescVar = "";
                            // Copies the literal text before the next "@" into the output, then
                            // cuts SMSDesc2 so that it starts at that "@".
                            int curSmsVar = SMSDesc2.IndexOf("@");
                            SMSDescVar = SMSDesc2.Substring(0, curSmsVar);
                            SMSDesc3 = SMSDesc3 + SMSDescVar;
                            SMSDesc2 = SMSDesc2.Substring(curSmsVar);
                            // Because SMSDesc2 now starts with "@", the space index is either -1
                            // (no space left) or at least 1. The token taken below therefore never
                            // includes the space.
                            int curSmsVar1 = SMSDesc2.IndexOf(" ");
                            if (curSmsVar1 > 0)
                            {
                                SMSDescVar = SMSDesc2.Substring(0, curSmsVar1);
                                // A known token is replaced by its invoice value plus one space.
                                // The cut at curSmsVar1 keeps the original space as well, so each
                                // replacement is followed by two spaces. For example, "Dear
                                // @CustName bill" becomes "Dear " + name + " " + " bill".
                                if (SMSDescVar == "@Invno")
                                {
                                    // The invoice number is written as prefix, hyphen and number;
                                    // prefix "INV" and number 101 give "INV-101".
                                    SMSDesc3 = SMSDesc3 + oInv[InvCntr].Prefix__IM_Prefix + "-" + oInv[InvCntr].InvNo__IM_InvNo + " ";
                                    SMSDesc2 = SMSDesc2.Substring(curSmsVar1);
                                }
                                else if (SMSDescVar == "@Invdate")
                                {
                                    // The date uses the two-digit pattern dd-MM-yy.
                                    SMSDesc3 = SMSDesc3 + oInv[InvCntr].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    SMSDesc2 = SMSDesc2.Substring(curSmsVar1);
                                }
                                else if (SMSDescVar == "@CustName")
                                {
                                    SMSDesc3 = SMSDesc3 + oInv[InvCntr].CustName.ToString() + " ";
                                    SMSDesc2 = SMSDesc2.Substring(curSmsVar1);
                                }
                                else if (SMSDescVar == "@invamt")
                                {
                                    SMSDesc3 = SMSDesc3 + oInv[InvCntr].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSDesc2 = SMSDesc2.Substring(curSmsVar1);
                                }
                                else
                                {
                                    // An unrecognised token such as "@foo" is copied into the
                                    // message unchanged.
                                    SMSDesc3 = SMSDesc3 + SMSDescVar;
                                    SMSDesc2 = SMSDesc2.Substring(curSmsVar1);
                                }

                                if (SMSDesc2 == "@Cmpname.")
                                {
                                    SMSDesc2 = "";
                                    SMSDesc3 = SMSDesc3 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the remainder is the template's last word.
                                // Exactly "@Cmpname.", full stop included, becomes " ~ " plus the
                                // company name; anything else is copied as it is. Either way
                                // SMSDesc2 is emptied, which ends the loop.
                                if (SMSDesc2 == "@Cmpname.")
                                {
                                    SMSDesc2 = "";
                                    SMSDesc3 = SMSDesc3 + " ~ " + Program.CmpName.ToString();
                                }
                                else
                                {
                                    SMSDesc3 = SMSDesc3 + SMSDesc2;
                                    SMSDesc2 = "";
                                }
                            }
                            // The loop ends once nothing containing "@" is left. Text after the
                            // last token is then appended below.
                            flgVar = SMSDesc2.Contains("@");
                        }
                        // Appends the tail that holds no "@", such as " bill" in the example
                        // above, or nothing when the last branch already emptied SMSDesc2.
                        SMSDesc3 = SMSDesc3 + SMSDesc2;

                        // The invoice number is passed so that Send_Message can put it in the
                        // outbox file name.
                        Send_Message(SMSDesc3, SMSNumber, oInv[InvCntr].InvNo__IM_InvNo.ToString());
                    }

                }

                // False tells the caller that all invoices were processed and the next message
                // type may run.
                return flg;



            }
            catch (Exception err)
            {
                // Errors are shown, written to the exception log and turned into true, so the
                // caller stops as well.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Sends Desc to Number through the transport chosen by Program.oGlobal.smsFlag. When the
        /// transport returns exactly "OK", it writes the number and text to a new CSV file in
        /// SMS\Outbox under the application base directory. A flag other than "D", "G" or "W" sends
        /// nothing and leaves smsResult empty, so no file is written.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {

            string smsResult = "";
            string x = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                // "D" sends through a local device using the configured port, baud rate and time
                // setting.
                smsResult = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                // "G" sends through a gateway with the stored user id and password. Only this
                // branch reports the outcome to the user.
                smsResult = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // The first two characters are taken only when the reply has at least two. An
                // empty or one-character reply leaves x empty, so the raw reply is shown.
                if (smsResult.Length > 1)
                {
                    x = smsResult.Substring(0, 2);
                }
                // A reply starting with "OK" shows just "OK", and any other reply is shown in
                // full. The outbox file below still needs the whole reply to equal "OK".
                if (x == "OK")
                {
                    MessageBox.Show(x);
                }
                else
                {
                    MessageBox.Show(smsResult);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                // "W" sends through a third routine with the stored user name and password; its
                // result is not shown to the user.
                smsResult = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // Only a result of exactly "OK" counts as sent and gets an outbox record.
            if (smsResult == "OK")
            {
                string AmisysPath = AppDomain.CurrentDomain.BaseDirectory;
                // The SMS folder and its Outbox subfolder are each created when missing, parent
                // first, so the file can be opened below.
                if (!System.IO.Directory.Exists(AmisysPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(AmisysPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(AmisysPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(AmisysPath + "\\SMS\\Outbox");
                }
                string strDateTime;
                // Builds a timestamp of the form yyyyMMdd_HHmmss from the current time. Month,
                // day, hour, minute and second are padded to two digits, so names sort by time.
                strDateTime = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                // The file name combines the company code, the timestamp and the invoice number.
                // Messages for different invoices in the same second therefore get distinct files.
                string strFilepath = AmisysPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strDateTime + "_" + InvNo + ".csv";

                // FileMode.Create replaces any existing file of the same name, such as a second
                // send for the same invoice within one second.
                FileStream objFileStream = new FileStream(strFilepath, FileMode.Create, FileAccess.Write);
                StreamWriter objStreamWriter = new StreamWriter(objFileStream);
                // The record is one line of the form "number,text". The text is not quoted, so any
                // commas in it become extra CSV fields.
                Desc = Number + "," + Desc;
                objStreamWriter.WriteLine(Desc);
                // Closing the writer flushes the line and closes the underlying file stream too.
                objStreamWriter.Close();
            }
        }

        /// <summary>
        /// Opens the SMS chooser and sends each chosen message type, customer types first and agent
        /// types after, stopping as soon as any sender returns true.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // Stores the current row index in the form-level intRow. The row must carry an id
                // in column 2, or the click does nothing.
                intRow = dr.Index;

                if (dataGridView1[2, intRow].Value == null)
                {
                    return;
                }

                string[] textSMS;
                string[] SMSDescription;
                string[] textSMSA;
                string[] SMSDescriptionA;
                frmsms objnew = new frmsms();
                bool flg = false;
                // The dialog is modal, so its result arrays are read only after it closes.
                objnew.ShowDialog();
                // Item and SMSDescription are parallel arrays for customer messages, as are ItemA
                // and SMSAgentDescriptionAgent for agent messages. The type at each index uses the
                // template at the same index.
                textSMS = objnew.Item;
                SMSDescription = objnew.SMSDescription;
                textSMSA = objnew.ItemA;
                SMSDescriptionA = objnew.SMSAgentDescriptionAgent;

                // A null or empty array, for example when the dialog closes without a choice,
                // skips that group.
                if (textSMS != null && textSMS.Length > 0)
                {
                    for (int intRow1 = 0; intRow1 < textSMS.Length; intRow1++)
                    {

                        // Only "L.R." and "Due" are acted on; any other type name is ignored.
                        if (textSMS[intRow1] == "L.R.")
                        {
                            flg = sendSMS_LRNo(SMSDescription[intRow1]);
                            // A true result ends the whole click, so no later customer or agent
                            // message is sent.
                            if (flg)
                            {
                                return;
                            }

                        }
                        else if (textSMS[intRow1] == "Due")
                        {
                            flg = sendSMS_Due(SMSDescription[intRow1]);
                            if (flg)
                            {
                                return;
                            }
                        }


                    }
                }

                // Agent messages run only after every customer type returned false.
                if (textSMSA != null && textSMSA.Length > 0)
                {
                    for (int intRow1A = 0; intRow1A < textSMSA.Length; intRow1A++)
                    {
                        if (textSMSA[intRow1A] == "L.R.")
                        {
                            flg = sendSMS_LRNo_Agent(SMSDescriptionA[intRow1A]);
                            if (flg)
                            {
                                return;
                            }

                        }
                        else if (textSMSA[intRow1A] == "Due")
                        {
                            flg = sendSMS_Due_Agent(SMSDescriptionA[intRow1A]);
                            if (flg)
                            {
                                return;
                            }
                        }


                    }
                }

            }
            catch (Exception err)
            {
                // Errors end the click after being shown and written to the exception log;
                // messages already sent stay sent.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        /// <summary>
        /// Opens the transaction form for the double-clicked row with the table name
        /// invoice_transaction. It passes the id (column 2), invoice number (3), date (4), account
        /// name (8) and amount (17). An empty or unparsable cell throws and ends in the handler
        /// below.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction objfrmTranaction = new frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int intRow = dr.Index;
                long id = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                objfrmTranaction.Id = id;
                objfrmTranaction.InvoiceNum = dataGridView1[3, intRow].Value.ToString();
                // The date cell is converted through its string form, so that text must parse in
                // the current culture.
                objfrmTranaction.InvDate = Convert.ToDateTime(dataGridView1[4, intRow].Value.ToString());
                objfrmTranaction.AccName = dataGridView1[8, intRow].Value.ToString();
                objfrmTranaction.Amt = dataGridView1[17, intRow].Value.ToString();
                objfrmTranaction.TableName = "invoice_transaction";
                objfrmTranaction.StartPosition = FormStartPosition.CenterParent;
                objfrmTranaction.ShowDialog();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refills the grid each time the checkbox changes; any error from the refill is shown and
        /// logged.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {


                Fill_InviceGridView();


            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Dispatches on the exact text of cmbPrintList; text that matches none of the names does
        /// nothing.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    Print_Invoice();
                }
                else if (cmbPrintList.Text == "InvoiceList" || cmbPrintList.Text == "CustomerWiseSummary" || cmbPrintList.Text == "AgentWiseSummary")
                {
                    Print_InvoiceListNew();
                }
                else if (cmbPrintList.Text == "Delivery Challan" || cmbPrintList.Text == "Packing Slip")
                {
                    Print_DelivaryChallan();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    // Both due-list choices go to one routine, which picks the report file from
                    // the same combo text.
                    Print_CustDueList();
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    Print_CustDueList();
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstandingNew();
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    // Both agent choices share one routine. "Agent Summary" selects
                    // AgentSummary1.rpt, and "AgentWise CustList" selects AgentCustSummary1.rpt.
                    Print_AgentWiseCustSumaryNew();
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    Print_AgentWiseCustSumaryNew();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prints the ticked visible invoices with one or two report files chosen in a type dialog.
        /// idTemp holds the ticked ids in grid order and goes unchanged to every viewer, while the
        /// type ids from the dialog are split between the reports.
        /// </summary>
        public void Print_Invoice()
        {
            // The last grid row is never scanned, and idTemp gets one slot per scanned row, so it
            // always has room. Unused slots stay 0: a 6-row grid gives 5 slots, and ticking rows 1
            // and 3 gives {id1, id3, 0, 0, 0}.
            int intMaxrow = dataGridView1.Rows.Count - 1;
            int intPresentrow = 0;
            long[] idTemp = new long[intMaxrow];
            List<long> id = new List<long>();


            for (int intRow1 = 0; intRow1 < intMaxrow; intRow1++)
            {
                long id1 = 0;
                // A row counts only when it is both ticked and visible, so rows hidden in the grid
                // are left out even if ticked.
                if (Convert.ToBoolean(dataGridView1[0, intRow1].Value) && dataGridView1.Rows[intRow1].Visible == true)
                {
                    id1 = long.Parse(dataGridView1[2, intRow1].Value.ToString());
                    idTemp[intPresentrow] = id1;
                    intPresentrow = intPresentrow + 1;
                }

            }
            //---------------Select Record to Print
            if (intPresentrow == 0)
            {
                MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
            // The dialog gets SectionName "SalesInvoiceList" and returns the chosen item names,
            // report names and item ids through item, ReportNameInvoice and itemid.
            frmInvoiceMultiTypeNew frm2 = new frmInvoiceMultiTypeNew();
            frm2.SectionName = "SalesInvoiceList";
            frm2.ShowDialog();
            itemType = frm2.item;
            ReportNameInvoice = frm2.ReportNameInvoice;

            // With no type chosen, nothing is printed.
            if (itemType.Length == 0)
            {
                return;

            }

            int len = itemType.Length;

            long[] Strid = new long[len];
            // The array allocated above is replaced by the dialog's itemid array, so Strid has
            // whatever length the dialog returns.
            Strid = frm2.itemid;
            string HeaderPrint;
            HeaderPrint = "N";
            // The header flag is "Y" only when the with-address option is checked; otherwise it
            // stays "N".
            if (OptWithAddress.Checked)
                HeaderPrint = "Y";
            else if (optWithoutAdd.Checked)
                HeaderPrint = "N";
            rptViewer frm1 = new rptViewer();
            frm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string test = ReportNameInvoice[0].ToString() + ".rpt";
            // test becomes the second report name when there is one. It equals frm1.ReportName
            // when only one name came back or when both names are the same.
            if (ReportNameInvoice.Length > 1)
            {
                test = ReportNameInvoice[1].ToString() + ".rpt";
            }


            // With a single report, one viewer gets all type ids; itemid {5, 7, 9} with one report
            // name opens that report once with Rptid {5, 7, 9}.
            if (test == frm1.ReportName)
            {
                frm1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    frm1.DirectPrint = "T";
                string Mcnt1;
                // DMFactor comes from MaxCounter1 in the SalesInvoiceList section of the company
                // INI file, with "20" when the key is missing.
                Mcnt1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");


                List<AmisysItem> Parlst = new List<AmisysItem>();

                Parlst.Add(new AmisysItem("HeaderVisible", 0, HeaderPrint, 0));
                Parlst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Parlst.Add(new AmisysItem("DMFactor", 0, Mcnt1, 0));


                frm1.ParameterList = Parlst;
                frm1.intid = idTemp;
                frm1.Rptid = Strid;
                frm1.Show();

            }
            else
            {
                // With two reports, the first gets only the first type id and the second gets the
                // rest: itemid {5, 7, 9} with names A and B opens A with {5} and B with {7, 9}.
                frm1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    frm1.DirectPrint = "T";
                string Mcnt1;
                Mcnt1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> Parlst = new List<AmisysItem>();


                Parlst.Add(new AmisysItem("HeaderVisible", 0, HeaderPrint, 0));
                Parlst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Parlst.Add(new AmisysItem("DMFactor", 0, Mcnt1, 0));
                frm1.ParameterList = Parlst;
                frm1.intid = idTemp;

                long[] strtmpHeader1 = new long[1];
                strtmpHeader1[0] = Strid[0];

                frm1.Rptid = strtmpHeader1;
                frm1.Show();

                // Both viewers are opened with Show, so they are modeless and appear together.
                rptViewer frmQOfDetail2 = new rptViewer();
                frmQOfDetail2.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                frmQOfDetail2.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked != true)
                    frmQOfDetail2.DirectPrint = "T";

                string Mcnt11;
                Mcnt11 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> Parlst1 = new List<AmisysItem>();


                Parlst1.Add(new AmisysItem("HeaderVisible", 0, HeaderPrint, 0));
                Parlst1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Parlst1.Add(new AmisysItem("DMFactor", 0, Mcnt11, 0));
                frmQOfDetail2.ParameterList = Parlst1;
                frmQOfDetail2.intid = idTemp;


                // len is the length of itemType, so this copy requires itemid to have at least as
                // many entries as itemType.
                long[] strtmpHeader = new long[len - 1];
                for (int intCntr = 0; intCntr < len - 1; intCntr++)
                {
                    strtmpHeader[intCntr] = Strid[intCntr + 1];
                }

                frmQOfDetail2.Rptid = strtmpHeader;

                frmQOfDetail2.Show();

            }
        }
        /// <summary>
        /// Prints delivery challans or packing slips for the ticked visible rows with one report
        /// file. The combo text is passed as the Header parameter, so the same report serves both
        /// titles.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intMaxrow = dataGridView1.Rows.Count - 1;
            int intPresentrow = 0;
            long[] idTemp = new long[intMaxrow];
            List<long> id = new List<long>();
            long[] strid = new long[intMaxrow];

            for (int intRow1 = 0; intRow1 < intMaxrow; intRow1++)
            {
                long id1 = 0;
                // Hidden ticked rows are skipped. A ticked visible row whose column 5 is empty or
                // "reference" aborts the whole print before any viewer opens.
                if (Convert.ToBoolean(dataGridView1[0, intRow1].Value))
                {
                    if (dataGridView1.Rows[intRow1].Visible)
                    {
                        if (dataGridView1[5, intRow1].Value != null && dataGridView1[5, intRow1].Value.ToString() != "reference")
                        {
                            id1 = long.Parse(dataGridView1[2, intRow1].Value.ToString());
                            idTemp[intPresentrow] = id1;
                            intPresentrow = intPresentrow + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                }
            }
            //---------------Select Record to Print
            if (intPresentrow == 0)
            {
                MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string HeaderPrint = "N";
            if (OptWithAddress.Checked)
                HeaderPrint = "Y";
            else if (optWithoutAdd.Checked)
                HeaderPrint = "N";
            // Rptid always starts with 1, and its other slots stay 0.
            strid[0] = 1;
            rptViewer frm1 = new rptViewer();
            frm1.ReportName = "DeliveryChallanReport.Rpt";
            frm1.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked != true)
                frm1.DirectPrint = "T";
            string Mcnt1;
            // MaxCounter1 is read from the ChallanList section rather than SalesInvoiceList, with
            // "20" as default.
            Mcnt1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> Parlst = new List<AmisysItem>();

            Parlst.Add(new AmisysItem("HeaderVisible", 0, HeaderPrint, 0));
            Parlst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            Parlst.Add(new AmisysItem("DMFactor", 0, Mcnt1, 0));
            Parlst.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));

            frm1.ParameterList = Parlst;
            frm1.intid = idTemp;
            frm1.Rptid = strid;


            frm1.Show();

        }


        /// <summary>
        /// Opens the due list for the ticked visible rows and then unticks every row. The ids go in
        /// strIds1 as one comma list, and the period dates go in the header text.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                // Strid is sized from Rows.Count - 1, while the loop below scans every row.
                int flgcntrRow = dataGridView1.Rows.Count - 1;
                DateTime fdte;
                DateTime tdte;

                fdte = amPeriod.FromDate;

                tdte = amPeriod.ToDate;

                int present = 0;
                long[] Strid = new long[flgcntrRow];
                string id1 = "";

                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[intRow].Visible)
                        {
                            id = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                            Strid[present] = id;
                            // Ids are joined as in the SMS routine, giving for example "12,45"
                            // once the trailing comma is trimmed.
                            id1 = id1 + id.ToString() + ",";
                            present = present + 1;
                        }
                    }
                }
                if (present > 0)
                {
                    id1 = id1.Substring(0, (id1.Length - 1));
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // HeaderPrint starts at "Y", and only the without-address option turns it to "N",
                // so with neither option checked the header shows.
                string HeaderPrint = "Y";
                if (OptWithAddress.Checked)
                {
                    HeaderPrint = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    HeaderPrint = "N";
                }
                string PymtDFlag = "N";
                // PymtDaysFlag is "Y" when the payment-days box is checked and "N" otherwise.
                if (chkWithPymtDays.Checked)
                {
                    PymtDFlag = "Y";
                }
                else { PymtDFlag = "N"; }

                rptViewer frm1 = new rptViewer();
                // "Cust Due List" uses rptCustDueList.rpt. The other text that reaches this
                // routine, "CustWise Outstanding", uses rptCustDueListL.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frm1.ReportName = "rptCustDueList.rpt";
                }
                else { frm1.ReportName = "rptCustDueListL.rpt"; }

                // The header reads "From :  <from>   To :  <to>", with both dates in the short
                // date format of the current culture.
                string Header = "From :  " + fdte.ToShortDateString() + "   To :  " + tdte.ToShortDateString();
                frm1.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> lstFilter = new List<AmisysItem>();
                lstFilter.Add(new AmisysItem("HeaderVisible", 0, HeaderPrint, 0));
                lstFilter.Add(new AmisysItem("strIds1", 0, id1, 0));
                lstFilter.Add(new AmisysItem("PymtDaysFlag", 0, PymtDFlag, 0));
                lstFilter.Add(new AmisysItem("Header", 0, Header, 0));
                // OrderBy is always passed as "D".
                lstFilter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                string HeaderName = "CUSTOMER DUE LIST";
                lstFilter.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                frm1.ParameterList = lstFilter;
                frm1.Show();
                // After the viewer opens, the select-all box is cleared and every row's tick is
                // reset to 0, so the next action starts with no rows selected.
                chkSelectAll.Checked = false;

                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints invoice details for the ticked visible rows. It first refuses the whole print if
        /// any of those rows is marked "reference" in column 5.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string id1 = "";
                int flgcntrRow = dataGridView1.Rows.Count - 1;

                for (int intRow = 0; intRow < flgcntrRow; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {

                        if (dataGridView1.Rows[intRow].Visible)
                        {
                            // Unlike the challan check, a null column 5 passes here; only the
                            // exact text "reference" blocks the print.
                            if (dataGridView1[5, intRow].Value != null && dataGridView1[5, intRow].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }

                }



                DateTime fdte;
                DateTime tdte;

                fdte = amPeriod.FromDate;

                tdte = amPeriod.ToDate;

                int present = 0;
                long[] Strid = new long[flgcntrRow];

                // The second pass collects the ids and scans every row, while the check above
                // stops before the last one.
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[intRow].Visible)
                        {
                            id = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                            id1 = id1 + id.ToString() + ",";
                            Strid[present] = id;
                            present = present + 1;
                        }
                    }
                }
                if (present > 0)
                {
                    // present > 0 already guarantees a non-empty list here, so the trim always
                    // applies.
                    if (id1.Length > 0)
                    {
                        id1 = id1.Substring(0, (id1.Length - 1));
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string HeaderPrint = "Y";
                if (OptWithAddress.Checked)
                {
                    HeaderPrint = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    HeaderPrint = "N";
                }
                string PymtDFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    PymtDFlag = "Y";
                }
                else { PymtDFlag = "N"; }

                rptViewer frm1 = new rptViewer();
                frm1.ReportName = "rptInvoiceDetailsList.rpt";
                string Header = "From :  " + fdte.ToShortDateString() + "   To :  " + tdte.ToShortDateString();
                frm1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstFilter = new List<AmisysItem>();
                lstFilter.Add(new AmisysItem("HeaderVisible", 0, HeaderPrint, 0));
                lstFilter.Add(new AmisysItem("strIds1", 0, id1, 0));
                lstFilter.Add(new AmisysItem("PymtDaysFlag", 0, PymtDFlag, 0));
                lstFilter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                // CurrentYear is passed in addition to the parameters the due list uses.
                lstFilter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstFilter.Add(new AmisysItem("Header", 0, Header, 0));
                frm1.ParameterList = lstFilter;
                frm1.Show();
                chkSelectAll.Checked = false;

                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints an agent summary or an agent-wise customer summary for the ticked visible rows
        /// and then unticks every row. Rows whose column 1 background is light yellow are skipped.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string AgenReportType = cmbPrintList.Text.ToString();
                int flgcntrRow = dataGridView1.Rows.Count - 1;

                //--------------------------chkShowreference
                if (chkShowreference.Checked)
                {
                    for (int intRow = 0; intRow < flgcntrRow; intRow++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                        {
                            if (dataGridView1.Rows[intRow].Visible)
                            {
                                if (AgenReportType == "Agent summaryNew")
                                {
                                    if (dataGridView1[5, intRow].Value != null && dataGridView1[5, intRow].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }

                    }
                }

                DateTime fdte;
                DateTime tdte;

                fdte = amPeriod.FromDate;

                tdte = amPeriod.ToDate;

                int present = 0;
                long[] Strid = new long[flgcntrRow];
                string gid = "";

                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        long id = 0;
                        // Colours are compared by their ToString text, which for Color.LightYellow
                        // is the colour name, so only cells styled with that named colour are
                        // skipped.
                        if (dataGridView1[1, intRow].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[intRow].Visible)
                            {
                                id = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                                Strid[present] = id;
                                gid = gid + id.ToString() + ",";
                                present = present + 1;
                            }
                        }
                    }
                }

                if (present > 0)
                {
                    // Trims the trailing comma, so ids 12 and 45 give "12,45".
                    gid = gid.Substring(0, (gid.Length - 1));
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string HeaderPrint = "Y";
                if (OptWithAddress.Checked)
                {
                    HeaderPrint = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    HeaderPrint = "N";
                }

                rptViewer frm1 = new rptViewer();
                // Exactly "Agent Summary" picks AgentSummary1.rpt; any other text, including
                // "AgentWise CustList", picks AgentCustSummary1.rpt.
                if (AgenReportType == "Agent Summary")
                {
                    frm1.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    frm1.ReportName = "AgentCustSummary1.rpt";
                }

                string Header = "From :  " + fdte.ToShortDateString() + "   To :  " + tdte.ToShortDateString();
                frm1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstFilter = new List<AmisysItem>();
                // Only the header flag and the id list are passed to these reports.
                lstFilter.Add(new AmisysItem("HeaderVisible", 0, HeaderPrint, 0));
                lstFilter.Add(new AmisysItem("strIds1", 0, gid, 0));
                frm1.ParameterList = lstFilter;
                frm1.Show();
                chkSelectAll.Checked = false;

                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }
}
