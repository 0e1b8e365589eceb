/*
 * Sends SMS messages to the agents of checked invoices, opens a transaction dialog when a grid row
 * is double-clicked, and prints invoice, list, challan and due-list reports for the checked rows
 * of dataGridView1. Every selection path reads the check box in column 0 and the record ID in
 * column 2, and most also skip rows that are not visible. The IDs are gathered either into long
 * arrays assigned to the viewer's intid, or into comma-joined strings passed as the "strIds1"
 * report parameter. btnPrintNew_Click routes the cmbPrintList choice to one print method, and
 * several methods read a MaxCounter1 value from the company INI file for the report's "DMFactor"
 * parameter. Errors are shown in a message box and written to the exception log through the form's
 * LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using ClassLibrary1;

using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM_6.Reports.Master;
using System.IO;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceBELSAREX : Form
    {
        /// <summary>
        /// Builds one SMS per invoice of the checked rows and sends it to that invoice's agent
        /// mobile number. The result is true whenever the run stops after showing the user a
        /// message (nothing selected, a missing number, or an exception), and false only after
        /// every invoice returned by ReadAll_SelectedAgentName has been passed to Send_Message.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
            
                bool ret = false;
                int Rcount = dataGridView1.Rows.Count;
                string strIds = "";
                int flag = 0;

                // All rows are scanned here, hidden ones included, unlike the print methods, which
                // also test Visible.
                for (int i = 0; i < Rcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1[2, i].Value.ToString());
                        strIds = strIds + Id.ToString() + ",";
                        flag = flag + 1;
                    }
                }
                if (flag > 0)
                {
                    // Removes the trailing comma, so IDs 10 and 12 give "10,12". This is reached
                    // only when at least one ID was appended.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> account = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> myInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // account is filled through the ref argument and is then read with the same
                    // index i as myInvoice, so its entries must line up by position with the
                    // invoices.
                    myInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref account, strIds);
                
                    for (int i = 0; i < myInvoice.Count(); i++)
                    {
                        String Desc = SMSDesc;
                        string msgToSent = SMSDesc;
                        string actdesc = "";
                        string ph1 = "";
                        if (account[i].AccDetails.CtMob1__AD_CtMob1 != null && account[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            ph1 = account[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // One invoice without an agent mobile number stops the whole run, and
                        // messages already sent for earlier invoices are not undone.
                        if (ph1 == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            ret = true;
                            return ret;
                        }
                        Boolean chk = true;
                        int j = 0;
                        // Walks the template from one "@" to the next. Text before each "@" is
                        // copied, and the token up to the next space is replaced. A recognised
                        // token is therefore substituted only when a space follows it: "@Invno" at
                        // the very end, or "@Invno," with a comma, is copied as written by the
                        // block below.
                        while (chk == true)
                        {
                            string tempstr = "";
                            // The first pass runs without checking for "@", so this relies on the
                            // template holding at least one "@".
                            int n = msgToSent.IndexOf("@");
                            tempstr = msgToSent.Substring(0, n);
                            actdesc += tempstr;
                            msgToSent = msgToSent.Substring(n);

                            // msgToSent starts with "@" here, so any space found has an index
                            // above 0, and space is -1 only when no space remains.
                            int space = msgToSent.IndexOf(" ");
                            if (space > 0)
                            {
                                tempstr = msgToSent.Substring(0, space);
                                if (tempstr == "@Invno")
                                {
                                    // For prefix "INV" and number 45 this appends "INV-45 ". The
                                    // remaining text keeps its own leading space, so the sent text
                                    // carries two spaces after each replaced token.
                                    actdesc = actdesc + myInvoice[i].Prefix__IM_Prefix + "-" + myInvoice[i].InvNo__IM_InvNo + " ";
                                    msgToSent = msgToSent.Substring(space);
                                }
                                else if (tempstr == "@Invdate")
                                {
                                    actdesc = actdesc + myInvoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    msgToSent = msgToSent.Substring(space);
                                }
                                else if (tempstr == "@CustName")
                                {
                                    actdesc = actdesc + myInvoice[i].CustName.ToString() + " ";
                                    msgToSent = msgToSent.Substring(space);
                                }
                                else if (tempstr == "@invamt")
                                {
                                    actdesc = actdesc + myInvoice[i].BillAmt__IM_BillAmt + " ";
                                    msgToSent = msgToSent.Substring(space);
                                }

                                // The company-name token is recognised only when it is the entire
                                // remaining text, including the final period. Its value is joined
                                // with " ~ " instead of replacing the token in place.
                                if (msgToSent == "@Cmpname.")
                                {
                                    msgToSent = "";
                                    actdesc = actdesc + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (msgToSent == "@Cmpname.")
                                {
                                    msgToSent = "";
                                    actdesc = actdesc + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // An unknown token, which leaves msgToSent starting with that same "@",
                            // is copied as written.
                            if (msgToSent.StartsWith("@"))
                            {
                                actdesc = actdesc + (space > 0 ? msgToSent.Substring(0, space) : msgToSent);
                                msgToSent = space > 0 ? msgToSent.Substring(space) : "";
                            }
                            // The loop ends once no "@" is left. Any text after the last token is
                            // never appended to actdesc.
                            chk = msgToSent.Contains("@");
                            j++;
                        }
                        // The invoice number is passed so that Send_Message can include it in the
                        // outbox file name.
                        Send_Message(actdesc, ph1, myInvoice[i].InvNo__IM_InvNo.ToString()); 
                    }
                }

                return ret;
            }
            catch (Exception Ex)
            {
                // Builds a log line of the form "Err ~ <form name> ~ <method>() : <message> Source
                // : <source>", which is then both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Sends one message through the channel chosen by Program.oGlobal.smsFlag: "D" for the
        /// device routine called with port, baud and time settings, "G" for the gateway, and "W"
        /// for the WayToSMS routine. With any other flag, Result stays empty and nothing is sent or
        /// written.
        /// </summary>
        public void Send_Message(String Desc, String Number, String InvNo)
        {
            string ok = "";

            string Result = "";

            if (Program.oGlobal.smsFlag == "D")
            {
                Result = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                Result = sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

                // A result of one character or less leaves ok empty, so the full Result is shown
                // instead.
                if (Result.Length > 1)
                {
                    // Only the gateway result is shown to the user, and only its first two
                    // characters decide whether it counts as "OK".
                    ok = Result.Substring(0, 2);
                }

                if (ok == "OK")
                {
                    MessageBox.Show(ok);
                }
                else
                {
                    MessageBox.Show(Result);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                Result = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // A line is written to the outbox only when the whole result equals "OK". For example,
            // a gateway reply of "OK:123" shows "OK" to the user above but fails this test.
            if (Result == "OK")
            {
		    string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // Both folders are created on first use so that the FileStream below can open its
                // path.
                if (!Directory.Exists(baseDirectory + "\\SMS"))
                {
                    Directory.CreateDirectory(baseDirectory + "\\SMS");
                }
                if (!Directory.Exists(baseDirectory + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(baseDirectory + "\\SMS\\Outbox");
                }

                String builder, path;
                // Builds a stamp of the form YYYYMMDD_HHMMSS, with month, day, hour, minute and
                // second padded to two digits, so the file is named
                // CmpCode_YYYYMMDD_HHMMSS_InvNo.csv.
                builder = (DateTime.Now.Date.Year).ToString() + (DateTime.Now.Date.Month).ToString("00") +
                          (DateTime.Now.Date.Day).ToString("00") + "_" + (DateTime.Now.Hour).ToString("00") + (DateTime.Now.Minute).ToString("00")
                          + (DateTime.Now.Second).ToString("00");
                path = baseDirectory + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + builder + "_" + InvNo + ".csv";        
           
                // FileMode.Create overwrites any file of the same name, which can happen when the
                // same invoice is messaged twice in one second.
                FileStream sw = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter f1 = new System.IO.StreamWriter(sw);
                // The number becomes the first field and the message text follows unquoted, so any
                // comma inside the message starts a further field of the same line.
                Desc = Number + "," + Desc;
                f1.WriteLine(Desc);        

                f1.Close();
            }
        }
       
        /// <summary>
        /// Opens a modal transaction dialog for the double-clicked row. Most of its values are
        /// copied by column index, so a null cell throws, and the error is then reported by the
        /// catch below.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow myrow = new DataGridViewRow();
                myrow = dataGridView1.CurrentRow;
                int SelectedRow = myrow.Index;

                // Because && binds tighter than ||, each pair tests that the current cell is in
                // column 1, 3, 4, 5 or 6 and that the same cell is painted DarkBlue. Any other
                // cell, including a DarkBlue one in another column, opens the invoice transaction
                // form.
                if (dataGridView1.CurrentCell == dataGridView1[1, SelectedRow] && dataGridView1[1, SelectedRow].Style.BackColor == Color.DarkBlue || dataGridView1.CurrentCell == dataGridView1[3, SelectedRow] && dataGridView1[3, SelectedRow].Style.BackColor == Color.DarkBlue || dataGridView1.CurrentCell == dataGridView1[4, SelectedRow] && dataGridView1[4, SelectedRow].Style.BackColor == Color.DarkBlue || dataGridView1.CurrentCell == dataGridView1[5, SelectedRow] && dataGridView1[5, SelectedRow].Style.BackColor == Color.DarkBlue || dataGridView1.CurrentCell == dataGridView1[6, SelectedRow] && dataGridView1[6, SelectedRow].Style.BackColor == Color.DarkBlue)
                {
                    // This branch shows the sales-return transaction list and passes only ID,
                    // number, date, name and amount.
                    frmTranactionSalesAgainReturns frmTranactionSalesAgainReturns1 = new ABM_6.Forms.Invoice.frmTranactionSalesAgainReturns();

                    Int64 SelectedID = Convert.ToInt64(dataGridView1[2, SelectedRow].Value.ToString());
                    frmTranactionSalesAgainReturns1.Id = SelectedID;
                    frmTranactionSalesAgainReturns1.InvoiceNum = dataGridView1[3, SelectedRow].Value.ToString();
                    frmTranactionSalesAgainReturns1.InvDate = Convert.ToDateTime(dataGridView1[4, SelectedRow].Value.ToString());
                    frmTranactionSalesAgainReturns1.AccName = dataGridView1[8, SelectedRow].Value.ToString();
                    frmTranactionSalesAgainReturns1.Amt = dataGridView1[17, SelectedRow].Value.ToString();
                    frmTranactionSalesAgainReturns1.TableName = "invoice_transaction";
                    frmTranactionSalesAgainReturns1.ListName = "SR";
                    frmTranactionSalesAgainReturns1.SectionName = "SalesReturnTransactionList";
                    frmTranactionSalesAgainReturns1.StartPosition = FormStartPosition.CenterParent;

                    frmTranactionSalesAgainReturns1.ShowDialog();

                }
                else
                {
                    // This branch shows the invoice transaction list and also passes the received
                    // (26), pending (28) and SR (39) amount columns.
                    frmTranaction frmTranaction1 = new ABM_6.Forms.Invoice.frmTranaction();

                    Int64 SelectedID = Convert.ToInt64(dataGridView1[2, SelectedRow].Value.ToString());
                    frmTranaction1.Id = SelectedID;
                    frmTranaction1.InvoiceNum = dataGridView1[3, SelectedRow].Value.ToString();
                    frmTranaction1.InvDate = Convert.ToDateTime(dataGridView1[4, SelectedRow].Value.ToString());
                    frmTranaction1.AccName = dataGridView1[8, SelectedRow].Value.ToString();
                    frmTranaction1.Amt = dataGridView1[17, SelectedRow].Value.ToString();
                    frmTranaction1.RcvdAmt = dataGridView1[26, SelectedRow].Value.ToString();
                    frmTranaction1.PendingAmt = dataGridView1[28, SelectedRow].Value.ToString();
                    frmTranaction1.SrAmt = dataGridView1[39, SelectedRow].Value.ToString();

               
                    frmTranaction1.TableName = "invoice_transaction";
                    frmTranaction1.SectionName = "SalesInvoiceTransactionList";
                    frmTranaction1.StartPosition = FormStartPosition.CenterParent;
                    frmTranaction1.ShowDialog();
                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A failure while refilling the grid is shown and logged here, so it does not
                // leave the event handler.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one of the branches below can run, because the option texts all differ.
                // "Invoice" and "Mtrs Invoice" sit outside the else-if chain, so after them the
                // chain is still tested and simply matches nothing.
                string findOption = cmbPrintList.Text.ToString();

                if (findOption == "Invoice")
                {
                    Print_Invoice();
                }
                if (findOption == "Mtrs Invoice")
                {
                    Print_Invoice();
                }
                if (findOption == "Talmera Invoice")
                {
                    Print_Invoice();
                }
                else if (findOption == "InvoiceList")
                {
                    Print_InvoiceListNew();
                }
                else if (findOption == "Transport Slip")
                {
                    Print_InvoiceListNew();
                }
                else if (findOption == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (findOption == "Cust Due List")
                {
                    Print_CustDueList();
                }
                else if (findOption == "CustWise Outstanding")
                {
                    Print_CustDueList();
                }
                else if (findOption == "Challan" || findOption == "Mtrs Challan" || findOption == "Packing Slip")
                {
                    Print_DelivaryChallan();
                }
                else if (findOption == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstandingNew();
                }
                else if (findOption == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumaryNew();
                }
                else if (findOption == "Agent Summary")
                {
                    Print_AgentWiseCustSumaryNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked visible invoices through report layouts chosen in
        /// frmInvoiceMultiTypeNew. It has no try/catch of its own, so its exceptions reach the
        /// handler in btnPrintNew_Click.
        /// </summary>
        public void Print_Invoice()
        {
            // The loop stops before the last grid row, so that row's check box is never read.
            int RCount = dataGridView1.Rows.Count - 1;
            int Cnt = 0;
            long[] intId = new long[RCount];
            List<long> list = new List<long>(); ;
            for (int i = 0; i < RCount; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true && dataGridView1.Rows[i].Visible == true)
                {
                    Id = long.Parse(dataGridView1[2, i].Value.ToString());
                    // IDs are packed from the start of intId. The array keeps its full length, so
                    // the slots after Cnt stay 0 and are passed to the viewer that way.
                    intId[Cnt] = Id;
                    Cnt = Cnt + 1;
                }
            }
            if (Cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The dialog's SectionName follows the chosen print type, so each type can offer its
            // own list of layouts.
            frmInvoiceMultiTypeNew frmInvoiceMultiTypeNew1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            frmInvoiceMultiTypeNew1.SectionName = "SalesInvoiceList";

            if (cmbPrintList.Text == "Mtrs Invoice")
            {
                frmInvoiceMultiTypeNew1.SectionName = "SalesInvoiceListMtrs";
            }
            else if (cmbPrintList.Text == "Talmera Invoice")
            {
                frmInvoiceMultiTypeNew1.SectionName = "SalesInvoiceListTalmera";
            }

            frmInvoiceMultiTypeNew1.ShowDialog();
            // The dialog's choices are read only after ShowDialog returns. An empty item array
            // means the user picked nothing, and printing stops.
            itemType = frmInvoiceMultiTypeNew1.item;
            ReportNameInvoice = frmInvoiceMultiTypeNew1.ReportNameInvoice;

            if (itemType.Length == 0)
            {
                return;
            }

            int SuppCount = itemType.Length;
            long[] supplierintId = new long[SuppCount];
            // From here on, supplierintId refers to the dialog's itemid array, one ID per chosen
            // item.
            supplierintId = frmInvoiceMultiTypeNew1.itemid;

            // Defaults to "N" unless the with-address option is checked, and is passed as
            // "HeaderVisible".
            string Withadd = "N";
            if (OptWithAddress.Checked == true)
            {
                Withadd = "Y";
            }

            else if (optWithoutAdd.Checked == true)
            {
                Withadd = "N";
            }

            rptViewer rpt1 = new rptViewer();
            rpt1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string ReportNameCopy = ReportNameInvoice[0].ToString() + ".rpt";
            // When a second report name exists, it is used for the copy. With a single name, the
            // copy name equals the main name.
            if (ReportNameInvoice.Length > 1)
            {
                ReportNameCopy = ReportNameInvoice[1].ToString() + ".rpt";
            }

            // If both names are the same, one viewer prints all chosen item IDs. For example,
            // names {"A"} with items {1,2,3} give A.rpt with Rptid {1,2,3}.
            if (ReportNameCopy == rpt1.ReportName)
            {
                rpt1.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is unchecked. Otherwise it is left
                // as the viewer created it.
                if (chkPrintPreview.Checked != true)
                {
                    rpt1.DirectPrint = "T";
                }
                // The INI section matches the print type, so each layout family can have its own
                // MaxCounter1, defaulting to "20".
                string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                if (cmbPrintList.Text == "Mtrs Invoice")
                {
                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListMtrs", "MaxCounter1", "20");
                }
                else if (cmbPrintList.Text == "Talmera Invoice")
                {
                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListTalmera", "MaxCounter1", "20");
                }

                List<AmisysItem> paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, Withadd, 0));
                paramList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                rpt1.ParameterList = paramList;
                rpt1.intid = intId;
                rpt1.Rptid = supplierintId;
                rpt1.Show();
            }
            else
            {

                // The names differ here, so the first report gets only the first chosen item and a
                // second viewer gets the rest. For example, names {"A","B"} with items {1,2,3}
                // give A.rpt with Rptid {1}, then B.rpt with Rptid {2,3}.
                rpt1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                {
                    rpt1.DirectPrint = "T";
                }
                string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                if (cmbPrintList.Text == "Mtrs Invoice")
                {
                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListMtrs", "MaxCounter1", "20");
                }
                else if (cmbPrintList.Text == "Talmera Invoice")
                {
                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListTalmera", "MaxCounter1", "20");
                }

                List<AmisysItem> paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, Withadd, 0));
                paramList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                rpt1.ParameterList = paramList;
                rpt1.intid = intId;

                long[] intSuppid1 = new long[1];
                intSuppid1[0] = supplierintId[0];
                rpt1.Rptid = intSuppid1;
                rpt1.Show();

                //Print Duplicate
                rpt1 = new rptViewer();
                // The copy viewer takes the same invoice IDs, address flag and DMFactor as the
                // first one and differs only in report name and item IDs.
                rpt1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                rpt1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                {
                    rpt1.DirectPrint = "T";
                }

                MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                if (cmbPrintList.Text == "Mtrs Invoice")
                {
                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListMtrs", "MaxCounter1", "20");
                }
                else if (cmbPrintList.Text == "Talmera Invoice")
                {
                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListTalmera", "MaxCounter1", "20");
                }

                paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, Withadd, 0));
                paramList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                rpt1.ParameterList = paramList;
                rpt1.intid = intId;

                // Holds every chosen item ID except the first, shifted down one slot.
                long[] intSuppid2 = new long[SuppCount - 1];
                for (int i = 0; i < SuppCount - 1; i++)
                {
                    intSuppid2[i] = supplierintId[i + 1];
                }

                rpt1.Rptid = intSuppid2;
                rpt1.Show();
            }
        }

        /// <summary>
        /// Prints a list report of the checked visible invoices. Rows whose column 5 reads
        /// "reference" are counted as a selection but left out of the IDs sent to the report.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strIds1 = "";
                DateTime dtpFromDate = amPeriod.FromDate;
                DateTime dtpToDate = amPeriod.ToDate;

                int Rcount = dataGridView1.Rows.Count - 1;
                int Cnt = 0;
                int Cnt1 = 0;
                long[] intId = new long[Rcount];
                long[] intId1 = new long[Rcount];
                // This loop covers every row, while intId and intId1 were sized one shorter.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A null column-5 value counts as an ordinary invoice here.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds1 = strIds1 + Id.ToString() + ",";
                                intId1[Cnt1] = Id;
                                Cnt1 = Cnt1 + 1;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                intId[Cnt] = Id;
                                Cnt = Cnt + 1;
                            }
                        }
                    }
                }
                // A selection made only of reference rows passes this check and prints with an
                // empty "strIds1".
                if (Cnt > 0 || Cnt1 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                // Defaults to "Y". It becomes "N" only when the without-address option is checked.
                string Header = "Y";
                if (OptWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    Header = "N";
                }

                string WithPymtDays = "N";
                if (chkWithPymtDays.Checked == true) { WithPymtDays = "Y"; }
                else { WithPymtDays = "N"; }

                rptViewer rpt = new rptViewer();

                // rptInvoiceList.rpt is used unless the selected text names one of the three other
                // layouts.
                rpt.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rpt.ReportName = "rptAgentWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "Transport Slip")
                {
                    rpt.ReportName = "TransportSlip.rpt";
                }

                // The period is formatted with ToShortDateString, so the header follows the
                // current culture's date format.
                string Date = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                // The report receives the IDs as the comma-joined string. The intId arrays built
                // above are not passed to it.
                paramList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                paramList.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));
                paramList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                paramList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                paramList.Add(new AmisysItem("Header", 0, Date, 0));

                rpt.ParameterList = paramList;
                rpt.Show();

                // After printing, the selection is cleared by unchecking chkSelectAll and setting
                // every row's check cell to 0, which Convert.ToBoolean reads as false.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the detail report for the checked visible invoices. It refuses to print at all if
        /// any of them is a reference row.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";

                int Rcount = dataGridView1.Rows.Count - 1;

                // This check loop stops before the last row, while the collecting loop below reads
                // every row.
                for (int i = 0; i < Rcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A single checked reference row blocks the whole print, unlike
                            // Print_InvoiceListNew, which just leaves such rows out.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                DateTime dtpFromDate = amPeriod.FromDate;
                DateTime dtpToDate = amPeriod.ToDate;

                int Cnt = 0;
                long[] intId = new long[Rcount];
                // Reaching here means no checked visible row among those checked above is a
                // reference row, so every checked visible row's ID is collected.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = long.Parse(dataGridView1[2, i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            intId[Cnt] = Id;
                            Cnt = Cnt + 1;
                        }
                    }
                }
                if (Cnt > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                string Header = "Y";
                if (OptWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    Header = "N";
                }

                string WithPymtDays = "N";
                if (chkWithPymtDays.Checked == true) { WithPymtDays = "Y"; }
                else { WithPymtDays = "N"; }

                rptViewer rpt = new rptViewer();

                // The parameter set matches the list report, with only the layout name changed.
                rpt.ReportName = "rptInvoiceDetailsList.rpt";

                string Date = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                paramList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                paramList.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));
                paramList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                paramList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                paramList.Add(new AmisysItem("Header", 0, Date, 0));

                rpt.ParameterList = paramList;
                rpt.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a delivery challan, metre challan or packing slip for the checked visible rows.
        /// It has no try/catch, so its errors reach btnPrintNew_Click.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int RCount = dataGridView1.Rows.Count - 1;
            int Cnt = 0;
            long[] intId = new long[RCount];
            List<long> list = new List<long>(); ;
            long[] supplierintId = new long[RCount];
            for (int i = 0; i < RCount; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Here a null column-5 value counts like "reference": the else branch
                        // cancels the whole print, and rows already collected are discarded.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1[2, i].Value.ToString());
                            intId[Cnt] = Id;
                            Cnt = Cnt + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }

            // Counts only rows that passed the check above, which means every checked visible row
            // when this line is reached.
            if (Cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Defaults to "N", the opposite default of the list methods, and becomes "Y" only with
            // the with-address option.
            string Header = "N";
            if (OptWithAddress.Checked == true)
            {
                Header = "Y";
            }

            else if (optWithoutAdd.Checked == true)
            {
                Header = "N";
            }

            // Rptid is always the array whose first slot is 1 and the rest 0.
            supplierintId[0] = 1;
            rptViewer rpt1 = new rptViewer();
            string Header_s = "";
            // "Mtrs Challan" uses its own layout and leaves the title empty. The packing slip and
            // the plain challan share a layout and differ only in the title sent as "Header".
            if (cmbPrintList.Text == "Mtrs Challan")
            {
                rpt1.ReportName = "DeliveryChallanMReport.Rpt";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                rpt1.ReportName = "DeliveryChallanReport.Rpt";
                Header_s = "P A C K I N G   S L I P";
            }
            else
            {
                rpt1.ReportName = "DeliveryChallanReport.Rpt";
                Header_s = "D E L I V E R Y   C H A L L A N";
            }
            rpt1.ReportPath = Program.oGlobal.RptPath;
            
                if (chkPrintPreview.Checked != true)
                {
                    rpt1.DirectPrint = "T";
                }

            // All three variants read MaxCounter1 from the "ChallanList" section, with a default
            // of "20".
            string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> paramList = new List<AmisysItem>();
            paramList.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
            paramList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
            paramList.Add(new AmisysItem("Header", 0, Header_s, 0));
            rpt1.ParameterList = paramList;
            rpt1.intid = intId;
            rpt1.Rptid = supplierintId;
            rpt1.Show();
        }

        /// <summary>
        /// Prints a customer due report for the checked visible rows, passing their IDs as a
        /// comma-joined string, and then clears the selection.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int RCount = dataGridView1.Rows.Count - 1;
                DateTime dtpFromDate = amPeriod.FromDate;
                DateTime dtpToDate = amPeriod.ToDate;

                int Cnt = 0;
                long[] intId = new long[RCount];
                string strIds1 = "";
                // Reads all rows into intId, which is one slot shorter than the row count.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = long.Parse(dataGridView1[2, i].Value.ToString());
                            intId[Cnt] = Id;
                            strIds1 = strIds1 + Id.ToString() + ",";
                            Cnt = Cnt + 1;
                        }
                    }
                }


                if (Cnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The trim is unconditional, which is valid because Cnt > 0 guarantees at least
                // one ID followed by a comma.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);


                string Header = "Y";
                if (OptWithAddress.Checked == true)
                {
                    Header = "Y";
                }

                if (optWithoutAdd.Checked == true)
                {
                    Header = "N";
                }

                string WithPymtDays = "N";
                if (chkWithPymtDays.Checked == true) { WithPymtDays = "Y"; }
                else { WithPymtDays = "N"; }

                rptViewer rpt1 = new rptViewer();

                // "CustWise Outstanding" from the print button reaches the else branch and gets
                // the rptCustDueListL layout.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rpt1.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    rpt1.ReportName = "rptCustDueListL.rpt";
                }


                string Date = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                rpt1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                paramList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                paramList.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));
                paramList.Add(new AmisysItem("Header", 0, Date, 0));
                paramList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                // Both layouts get the same "CUSTOMER DUE LIST" title. Unlike the invoice list
                // reports, no "CurrentYear" parameter is sent.
                string HeaderName = "CUSTOMER DUE LIST";
                paramList.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                rpt1.ParameterList = paramList;
                rpt1.Show();

                // After printing, chkSelectAll is unchecked and every row's check cell is reset to
                // 0, so the next print starts with nothing selected.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
