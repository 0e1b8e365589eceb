/*
 * Event handlers and helpers for an invoice list form. They act on the rows ticked in the first
 * column of dataGridView1. Ticked rows can be sent as one WhatsApp web message to a single
 * customer, sent as gateway SMS per invoice and mobile number with a CSV line for each accepted
 * send, or given a new payment-days value in the data layer and in the grid. The filter combos and
 * the type box reload the grid through Fill_InviceGridView, and the type box opens a keyword
 * picker whose choice is written back into it. Both public send methods return true when no row is
 * ticked or an exception is caught, and most handlers show exceptions and write them to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using ABM6_Item;
using Weldano;
using Newtonsoft.Json;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpDiscList : Form
    {
        /// <summary>
        /// Builds one WhatsApp text from every ticked row and opens it in WhatsApp web. The first
        /// ticked row fixes the customer through IM_CustId; a later row with a different id stops
        /// the method with a message and false before anything opens. Returns true when no row is
        /// ticked or any step throws, for example when IM_Date or IM_LRDate cannot be converted,
        /// and false otherwise. The recipients come from the objAcc field, not from the rows.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                // strTmpMsg collects the body for all rows, while strMesgtoSend holds one
                // formatted template at a time.
                string strMesgtoSend="";
                string strTmpMsg = "";
                bool functionReturnValue = false;
                int intTotalRows = dataGridView1.Rows.Count;
                // PartyCount counts ticked rows, not distinct parties, and decides below whether
                // anything is sent.
                int PartyCount = 0;
                string CustTemp = "";

                for (int intRow = 0; intRow < intTotalRows; intRow++)
                {
                    // Column 0 is the tick box; Convert.ToBoolean reads a null cell value as
                    // false, so unticked and empty cells are both skipped.
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        // An empty CustTemp means no customer has been fixed yet, so the first
                        // ticked row sets it.
                        if (CustTemp == "")
                        {
                            CustTemp = dataGridView1["IM_CustId", intRow].Value.ToString();
                        }

                        if (CustTemp != dataGridView1["IM_CustId", intRow].Value.ToString())
                        {
                            System.Windows.Forms.MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return functionReturnValue;
                        }
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();

                        // Invoice number, customer reference and the three name columns are
                        // optional and are read only when the column exists. The date, LR, amount
                        // and transport columns are read by name unconditionally, so a missing
                        // column throws and the catch ends the method.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", intRow].Value.ToString();
                        }
                        // Dates and the amount are parsed from the cell text, so an empty or
                        // malformed cell throws and is reported by the catch.
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", intRow].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", intRow].Value.ToString());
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
                        // The first template is always applied, and a second template, when given,
                        // is formatted for the same row and appended after it. Each part is
                        // followed by two line breaks, so two ticked rows with two templates give
                        // four blocks separated by blank lines.
                        strMesgtoSend = SMSDescription[0];
                        strMesgtoSend = sms.Create_Message_Invoice_Whatsapp(strMesgtoSend, Program.CmpName, clsVariable);
                        strTmpMsg = strTmpMsg + strMesgtoSend;

                        strTmpMsg = strTmpMsg + System.Environment.NewLine + System.Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            strMesgtoSend = SMSDescription[1];
                            strMesgtoSend = sms.Create_Message_Invoice_Whatsapp(strMesgtoSend, Program.CmpName, clsVariable);
                            strTmpMsg = strTmpMsg + strMesgtoSend;

                            strTmpMsg = strTmpMsg + System.Environment.NewLine + System.Environment.NewLine;
                        }
                        PartyCount += 1;
                    }

                }
                // With at least one ticked row, the text starts with itemType[0] between
                // asterisks, which WhatsApp shows in bold, then a blank line and the collected
                // body.
                if (PartyCount > 0)
                {
                    string SendString = "";
                    SendString = "*" + itemType[0] + "*" + System.Environment.NewLine + System.Environment.NewLine;
                    SendString = SendString + strTmpMsg;

                    // Reads the amicompanyfooter key of the SMS section from the company INI file,
                    // passing "T" in the last argument.
                    string footer = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    // After wrapping, "F" becomes "*F*", which turns the footer off; "T" gives the
                    // company name; any other stored text is the footer itself.
                    footer = "*" + footer + "*";
                    if (footer != "*F*")
                    {
                        SendString += (footer == "*T*" ? "*" + Program.CmpName + "*" : footer);
                    }
                    // WhatsApp web reads the text from the URL query, so each CRLF pair is turned
                    // into a line feed and the whole text is URL-encoded.
                    SendString = Uri.EscapeDataString(SendString.Replace("\r\n", "\n"));


                    string tempString = "";
                    int sent = 0;
                    // Each of the three contacts on objAcc whose check flag is 'T' and whose
                    // number is not empty gets its own Process.Start call. 91 is put in front of
                    // the stored number in the phone parameter, and sent counts the links opened.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        tempString = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + SendString;
                        System.Diagnostics.Process.Start(tempString);
                        sent += 1;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        tempString = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + SendString;
                        System.Diagnostics.Process.Start(tempString);
                        sent += 1;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        tempString = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + SendString;
                        System.Diagnostics.Process.Start(tempString);
                        sent += 1;
                    }
                    // When no contact qualified, the link is opened without a phone parameter, so
                    // the chat is picked inside WhatsApp web.
                    if (sent == 0)
                    {
                        tempString = "https://web.whatsapp.com/send/?app_absent=1&text=" + SendString;
                        System.Diagnostics.Process.Start(tempString);
                    }
                }
                else
                {
                    // With nothing ticked the user is told, and true is returned, the same as on
                    // an error.
                    System.Windows.Forms.MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                // The message names the form and method. It is shown to the user and written to
                // the exception log, and the method returns true.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Lets only digits and Backspace into the payment-days box. KeyChar is cast to Keys, whose
        /// D0 to D9 values are 48 to 57, the same codes as the characters '0' to '9', and Keys.Back
        /// is 8, the Backspace character. Typing '7' (55) passes, while 'a' (97) or '-' (45) is
        /// marked handled and dropped.
        /// </summary>
        private void txtUpymtDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((((Keys)e.KeyChar) < Keys.D0) || (((Keys)e.KeyChar) > Keys.D9))
                {
                    if ((((Keys)e.KeyChar) != Keys.Back))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After confirmation, writes the typed payment days to every selected invoice, first
        /// through the data layer and then into the grid. The text goes through Convert.ToInt32, so
        /// a value too large for int throws and is caught.
        /// </summary>
        private void btnupdatepaymentdays_Click(object sender, EventArgs e)
        {
            try
            {
                // The current row's index is kept in the intRow field. When the grid has no
                // current row, reading Index throws and the catch reports it.
                DataGridViewRow drSel = new DataGridViewRow();
                drSel = dataGridView1.CurrentRow;
                intRow = drSel.Index;
                // An empty box or exactly "0" is refused before the selection is read.
                if ((txtUpymtDays.Text.Length == 0 || txtUpymtDays.Text == "0"))
                {
                    System.Windows.Forms.MessageBox.Show("Add to Payment Days.");
                    txtUpymtDays.Focus();
                    return;
                }
                string tmpichkselective;
                int totselectedindex = 0;
                // Get_Selected_Invoices returns the selection as a string and sets
                // totselectedindex through ref. The string goes unchanged to Update_PaymentDays.
                tmpichkselective = Get_Selected_Invoices(ref totselectedindex);
                if (totselectedindex <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select any records You want update payment days", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to update Payment days for selected Record", "Confirmation Update Payment Days", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        int tmp_pymt_days = 0;
                        tmp_pymt_days = Convert.ToInt32(txtUpymtDays.Text.ToString());
                        // The data layer is updated first, and grid cells change only after it
                        // returns, so an update that throws leaves the grid untouched.
                        Program.ObjInvoiceDL.Update_PaymentDays(tmpichkselective, tmp_pymt_days);
                        System.Windows.Forms.MessageBox.Show("Update Record Saved Successfully .");
                        // Only ticked rows that are also visible get the new value in IM_PymtDays,
                        // so rows hidden by a filter keep their shown value even though they were
                        // in the update.
                        for (int j = 0; j < dataGridView1.Rows.Count - 1 ; j++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                            {
                                if (dataGridView1.Rows[j].Visible == true)
                                {
                                    dataGridView1["IM_PymtDays", j].Value = tmp_pymt_days;
                                }
                            }
                        }
                        // The box is reset to "0", which the check above refuses, so the same
                        // value cannot be applied again without being retyped.
                        txtUpymtDays.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends a gateway SMS for each selected invoice to every non-empty mobile of its account.
        /// strFlag "C" loads the invoices with customer accounts, and any other value loads them
        /// with agent accounts. Both reads fill objAccColl through ref, and the loop pairs
        /// objAccColl[i] with objColl[i], so objAccColl must be at least as long and in the same
        /// order. Returns true when nothing is selected, an account has no number, or an exception
        /// is caught.
        /// </summary>
        public bool sendSMS(string SMSDesc , string strFlag)
        {
            try
            {
                bool functionReturnValue = false;

                int intTotalRows = dataGridView1.Rows.Count;

                string tmpichkselective = "";
                int totselectedindex = 0;
                int intRow = 0;

                // Collects the IM_Id values of ticked rows: ids 12 and 15 give "12,15,", and the
                // trailing comma is cut below to leave "12,15". A non-numeric IM_Id makes
                // Int64.Parse throw.
                for (intRow = 0; intRow < intTotalRows; intRow++)
                {
                        if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                        {
                            long Id;
                            Id = 0;
                            Id = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            tmpichkselective = tmpichkselective + Id.ToString() + ",";
                            totselectedindex += 1;
                        }
                }
                if (totselectedindex > 0)
                {
                    tmpichkselective = tmpichkselective.Substring(0, tmpichkselective.Length - 1);
                }
                else
                {
                    tmpichkselective = "";
                    System.Windows.Forms.MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                //SELECTED ID OF INVOICES
                List<ABM6_Account.Account> objAccColl = new List<ABM6_Account.Account>() ;
                List<ABM6_Invoice.Defination.Invoice> objColl = new List<ABM6_Invoice.Defination.Invoice>() ;
                if (!(tmpichkselective == ""))
                {
                    if (strFlag == "C")
                    {
                        objColl = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccColl, tmpichkselective);
                    }
                    else
                    {
                        objColl = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAccColl, tmpichkselective);
                    }
                    for (intRow = 0; intRow < objColl.Count; intRow++)
                    {
                        // This first pass over the five mobile fields only checks that the account
                        // has at least one number; the comma-joined text is not what gets sent.
                        string Mob = "";
                        if (!(objAccColl[intRow].AccDetails.CtMob1__AD_CtMob1 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob1__AD_CtMob1.ToString() == ""))
                            {
                                Mob = objAccColl[intRow].AccDetails.CtMob1__AD_CtMob1.ToString() + "," ;
                            }
                        }
                        if (!(objAccColl[intRow].AccDetails.CtMob2__AD_CtMob2 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob2__AD_CtMob2.ToString() == ""))
                            {
                                Mob = Mob + objAccColl[intRow].AccDetails.CtMob2__AD_CtMob2.ToString() + "," ;
                            }
                        }
                        if (!(objAccColl[intRow].AccDetails.CtMob3__AD_CtMob3 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob3__AD_CtMob3.ToString() == ""))
                            {
                                Mob = Mob + objAccColl[intRow].AccDetails.CtMob3__AD_CtMob3.ToString() + "," ;
                            }
                        }
                        if (!(objAccColl[intRow].AccDetails.CtMob4__AD_CtMob4 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob4__AD_CtMob4.ToString() == ""))
                            {
                                Mob = Mob + objAccColl[intRow].AccDetails.CtMob4__AD_CtMob4.ToString() + ",";
                            }
                        }
                        if (!(objAccColl[intRow].AccDetails.CtMob5__AD_CtMob5 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob5__AD_CtMob5.ToString() == ""))
                            {
                                Mob = Mob + objAccColl[intRow].AccDetails.CtMob5__AD_CtMob5.ToString() + ",";
                            }
                        }
                        // An account with no number stops the whole run and returns true. Invoices
                        // earlier in the list have already been sent, and later ones are not.
                        if ((Mob == ""))
                        {
                            System.Windows.Forms.MessageBox.Show("Enter  Number First");
                            functionReturnValue = true;
                            return functionReturnValue;
                        }

                        Mob = Mob.Substring(0, Mob.Length - 1);

                        // The message variables come from the invoice read through the data layer
                        // rather than from the grid cells.
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        clsVariable.Prefix = objColl[intRow].Prefix__IM_Prefix;
                        clsVariable.InvNo = objColl[intRow].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = objColl[intRow].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = objColl[intRow].Date__IM_Date;
                        clsVariable.LrNo = objColl[intRow].LRNo__IM_LRNo;
                        clsVariable.LrDate = objColl[intRow].LRDate__IM_LRDate;
                        clsVariable.Amount = objColl[intRow].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = objColl[intRow].TransportName__IM_Transport;

                        clsVariable.CustName = objColl[intRow].CustName;
                        clsVariable.AgentName = objColl[intRow].AgentName;

                        // Each non-empty mobile gets its own Send_Message call with the same
                        // variables, so an account with three numbers gives three sends and up to
                        // three outbox lines for that invoice.
                        if (!(objAccColl[intRow].AccDetails.CtMob1__AD_CtMob1 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob1__AD_CtMob1.ToString() == ""))
                            {
                                Mob = objAccColl[intRow].AccDetails.CtMob1__AD_CtMob1.ToString();
                                Send_Message(SMSDesc,Mob, objColl[intRow].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                        }
                        if (!(objAccColl[intRow].AccDetails.CtMob2__AD_CtMob2 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob2__AD_CtMob2.ToString() == ""))
                            {
                                Mob = objAccColl[intRow].AccDetails.CtMob2__AD_CtMob2.ToString();
                                Send_Message(SMSDesc, Mob, objColl[intRow].InvNo__IM_InvNo.ToString(), clsVariable);
                            }

                        }
                        if (!(objAccColl[intRow].AccDetails.CtMob3__AD_CtMob3 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob3__AD_CtMob3.ToString() == ""))
                            {
                                Mob = objAccColl[intRow].AccDetails.CtMob3__AD_CtMob3.ToString();
                                Send_Message(SMSDesc, Mob, objColl[intRow].InvNo__IM_InvNo.ToString(), clsVariable);
                            }

                        }
                        if (!(objAccColl[intRow].AccDetails.CtMob4__AD_CtMob4 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob4__AD_CtMob4.ToString() == ""))
                            {
                                Mob = objAccColl[intRow].AccDetails.CtMob4__AD_CtMob4.ToString();
                                Send_Message(SMSDesc, Mob, objColl[intRow].InvNo__IM_InvNo.ToString(), clsVariable);
                            }

                        }
                        if (!(objAccColl[intRow].AccDetails.CtMob5__AD_CtMob5 == null))
                        {
                            if (!(objAccColl[intRow].AccDetails.CtMob5__AD_CtMob5.ToString() == ""))
                            {
                                Mob = objAccColl[intRow].AccDetails.CtMob5__AD_CtMob5.ToString();
                                Send_Message(SMSDesc, Mob, objColl[intRow].InvNo__IM_InvNo.ToString(), clsVariable);
                            }

                        }
                    }
                }
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Formats Desc with the company name and invoice variables and sends it through the SMS
        /// gateway with the stored user id and password. The send is recorded only when the gateway
        /// returns exactly "OK". Exceptions are not caught here and reach the caller's catch.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string msg = global::Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string y = "";
            y = global::Weldano.sms.SendSMS_GateWay_New(Number, msg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (y == "OK")
            {
                // The SMS and SMS\Outbox folders under the application base directory are created
                // when missing.
                string chkdir = AppDomain.CurrentDomain.BaseDirectory;

                if (!System.IO.Directory.Exists(chkdir + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(chkdir + "\\SMS");
                }

                if (!System.IO.Directory.Exists(chkdir + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(chkdir + "\\SMS\\Outbox");
                }

                string FileDate;
                // FileDate is the current year, two-digit month and day, an underscore, then
                // two-digit hour, minute and second, so the file name is the company code,
                // FileDate and the invoice number joined by underscores, ending in .csv.
                FileDate = (DateTime.Now.Date.Year).ToString() + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // BaseDirectory normally ends with a separator, so it is joined here without a
                // backslash. FileMode.Append adds to an existing file, so the same invoice sent to
                // several numbers in one second keeps one line per number.
                string Path = chkdir + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + FileDate + "_" + InvNo + ".csv";
                FileStream objFStream = new FileStream(Path, FileMode.Append, FileAccess.Write);
                StreamWriter objStreamWriter = new StreamWriter(objFStream);
                Desc = Number + "," + Desc;
                objStreamWriter.WriteLine(Desc);
                // Closing the writer also closes its FileStream, which releases the file for the
                // next append.
                objStreamWriter.Close();
            }
        }

        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T"; with any other value, changing this
        /// combo leaves the grid as it is.
        /// </summary>
        private void cmbFilterByInvoices_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
            
        }

        /// <summary>
        /// Any key pressed in the type box opens the frmList picker over keyword group 102, keyed
        /// "PackedBy"; no key is filtered out before the dialog shows.
        /// </summary>
        private void txtstrType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();
                Weldano.AmisysItem SelItem;

                objList.strKeyCode = "PackedBy";
                objList.intKeyNo = 102;

               
                // Key values 65 to 90 are the letters A to Z, and the pressed letter, taken from
                // the key name, becomes the picker's starting text.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                   

                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                // The keyword rows are copied into AmisysItem entries built from their KeyValue
                // and GrpNo fields, and the picker is placed at a fixed offset from the gbWork
                // group box.
                Lst = Program.ObjKeywordDL.FillList(objList.intKeyNo);

                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = myItems;
                objList.X_Axis = this.gbWork.Location.X + 450;
                objList.Y_Axis = this.gbWork.Location.Y + 96;
                objList.W_Width = 300 ;
                objList.H_Height = 350;
                // Whether Enter opened the picker is passed on through EnterKeyPressed.
                if ((e.KeyCode == Keys.Return))
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;
              
                objList.ShowDialog();
               

                // The chosen item's text replaces the box text, which raises TextChanged and
                // reloads the grid. If SelItem is null, reading Text throws and the catch reports
                // it. The Tab sent afterwards moves focus to the next control.
                SelItem = objList.SelItem;
                txtstrType.Text = SelItem.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



            
        }


        /// <summary>
        /// Unlike the combo handlers, this reload does not check FilterFlag, so every text change,
        /// typed or set by the picker, refills the grid.
        /// </summary>
        private void txtstrType_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }


        /// <summary>
        /// Same FilterFlag gate as the invoice filter combo: only "T" reloads the grid.
        /// </summary>
        private void cmbMSME_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
            
        }

        /// <summary>
        /// The button caption follows the check box, showing "WhatsApp" when checked and otherwise
        /// "&amp;Print", where the ampersand makes P the Alt access key.
        /// </summary>
        private void chkwhatsappnew_CheckedChanged(object sender, EventArgs e)
        {
            btnPrintNew.Text = "&Print";
            if (chkwhatsappnew.Checked == true)
            {
                btnPrintNew.Text = "WhatsApp";
            }
        }

        /// <summary>
        /// Disposes the designer's component container only when called with disposing true, then
        /// lets the base Form release its own resources.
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
