/*
 * Lets the user send SMS messages about the invoices ticked in dataGridView1 and print invoice
 * reports or lists for the same ticked rows. Each SMS sender joins the ticked IM_Id values into a
 * comma list and loads the invoices with matching accounts from Program.ObjInvoiceDL. It fills a
 * text template by swapping @ tokens for invoice fields, then hands each message to Send_Message.
 * Send_Message picks a transport from Program.oGlobal.smsFlag and writes a CSV record to an outbox
 * folder when the reply is OK. The sender methods return true to mean "stop", and
 * btnSMSSeviceNew_Click relies on that to end its dispatch early.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using IxveRix;
using System.Data.SqlClient;
using ABM6_Account;
using ClassLibrary1;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Complaint;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList1 : Form
    {
        #region Invoice_SMS

     
        /// <summary>
        /// Sends one customer due message per selected invoice from the template SMSDesc. It
        /// returns true when nothing is ticked, when any invoice's account has no mobile number, or
        /// when an exception is caught. It returns false only after every invoice has been sent.
        /// </summary>
        public Boolean sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool flag = false;
                int Rowcount = dataGridView1.Rows.Count;
                string  selids = "";
                int Cnt = 0;
                  long selId ;
                // Column 0 holds the tick box. Convert.ToBoolean turns a null cell into false, so
                // rows never ticked are skipped.
                for (int row = 0; row < Rowcount; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        selId = 0;

                        // A ticked row with an empty IM_Id cell throws on ToString here, and the
                        // catch block below reports it and returns true.
                        selId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                        selids = selids + selId.ToString() + ",";
                        Cnt++;
                    }
                }
                if (Cnt > 0)
                {
                    // Drops the trailing comma. For ticked ids 5 and 9 the text goes from "5,9,"
                    // to "5,9".
                    selids = selids.Substring(0, selids.Length - 1);
                }
                else
                {
                    selids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true makes btnSMSSeviceNew_Click stop, so no further templates are
                    // tried after an empty selection.
                    return true;
                }
                List<ABM6_Account.Account> acclist = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice>  Invlist= new List<ABM6_Invoice.Defination.Invoice>();
                if (selids != "")
                {
                    // acclist is filled through ref alongside the returned invoices. The loop
                    // below reads acclist[row] for Invlist[row], so it relies on both lists lining
                    // up by position.
                    Invlist = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref acclist, selids);

                    #region FOR SEND SMS
                    // Each invoice starts again from the full template. Desc collects the output,
                    // and SMS holds the unread rest of the template.
                    for (int row = 0; row < Invlist.Count; row++)
                    {
                        string Tempstr = SMSDesc;
                        string SMS = SMSDesc;
                        string Desc = "";
                        string phonenumber = "";
                        if (acclist[row].AccDetails.CtMob1__AD_CtMob1 != null && acclist[row].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            phonenumber = acclist[row].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // Stops the whole batch at the first invoice without a mobile number.
                        // Invoices earlier in Invlist have already been sent; later ones are not.
                        if (phonenumber == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            flag = true;
                            return true;
                        }
                        // Worked example for the template "Bill @Invno dated @Invdate @Cmpname.".
                        // The output is "Bill " + reference + " " + " dated " + date + " " + " ~ "
                        // + company name. The double spaces come from the trailing space added
                        // after @Invno and from the text before each '@'.
                        bool recurring = SMS.Contains("@");
                        int count = 0;
                        while (recurring)
                        {
                            #region Temp String Fill

                            string TempSMSDesc = "";
                            int TempIndex = SMS.IndexOf("@");
                            // The loop runs only while an '@' remains, so IndexOf never returns -1
                            // here; text after the last token is added once the loop ends.
                            TempSMSDesc = SMS.Substring(0, TempIndex);
                            Desc = Desc + TempSMSDesc;
                            // SMS now begins with the '@' of the current token. Its next space, if
                            // any, marks where that token ends.
                            SMS = SMS.Substring(TempIndex);

                            int TempIndex1 = SMS.IndexOf(" ");

                            // A space at a positive index means more text follows the token. With
                            // no space (-1), the token runs to the end of the template.
                            if (TempIndex1 > 0)
                            {
                                TempSMSDesc = SMS.Substring(0, TempIndex1);
                                // Tokens are matched case-sensitively and exactly, so "@invamt" is
                                // lower case while "@Invno" and "@Invdate" are not; an
                                // unrecognised token is copied as it stands, up to the next space
                                // or the end, so the next pass moves on.
                                if (TempSMSDesc == "@Invno")
                                {
                                    // @Invno is filled from the customer reference number. The
                                    // invoice number itself is passed to Send_Message only to name
                                    // the outbox file.
                                    Desc = Desc + Invlist[row].CustRefNo__IM_CustRefNo.ToString() + " ";
                                    SMS = SMS.Substring(TempIndex1);
                                }
                                else if (TempSMSDesc == "@Invdate")
                                {
                                    // No space is appended after the date, unlike the other
                                    // fields. The date is written as day-month-two-digit-year.
                                    Desc = Desc + Invlist[row].Date__IM_Date.ToString("dd-MM-yy");
                                    SMS = SMS.Substring(TempIndex1);
                                }
                                else if (TempSMSDesc == "@invamt")
                                {
                                    Desc = Desc + Invlist[row].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMS = SMS.Substring(TempIndex1);
                                }
                                if (SMS == "@Cmpname.")
                                {
                                    SMS = "";
                                    Desc = Desc + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // @Cmpname. is replaced only when it is the whole remaining text,
                                // so it must be the last thing in the template. It is written as "
                                // ~ " followed by Program.CmpName.
                                if (SMS == "@Cmpname.")
                                {
                                    SMS = "";
                                    Desc = Desc + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Reached when the token matched nothing, so SMS still starts with
                            // '@'. The token is copied as literal text up to the space, or to the
                            // end when there is none. TempIndex1 still fits here because SMS was
                            // not cut in that case.
                            if (SMS.StartsWith("@"))
                            {
                                int TagEnd = TempIndex1 > 0 ? TempIndex1 : SMS.Length;
                                Desc = Desc + SMS.Substring(0, TagEnd);
                                SMS = SMS.Substring(TagEnd);
                            }

                            recurring = SMS.Contains("@");

                            #endregion
                        }
                        // Adds whatever text follows the last token, or the whole template when it
                        // held no '@' at all.
                        Desc = Desc + SMS;
                        Send_Message(Desc, phonenumber, Invlist[row].InvNo__IM_InvNo.ToString());
                        
                    }

                    #endregion

                }
                return flag;
            }
            catch (Exception ex)
            {
                // Error text has the form "Err ~ <form name> ~ <method>()  :   <message> Source :
                // <source>". It is both shown and written to the exception log. Returning true
                // stops the caller's dispatch.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

    
        /// <summary>
        /// Sends one L.R. message per selected invoice to the agent's mobile number, using invoices
        /// loaded through ReadAll_SelectedAgentName. It returns true on the same stop conditions as
        /// sendSMS_Due.
        /// </summary>
        public Boolean sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool flag = false;
                int Rowcount = dataGridView1.Rows.Count;
                string  selids = "";
                int Cnt = 0;
                 long selId ;
                for (int row = 0; row < Rowcount; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        selId = 0;

                        selId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                        selids = selids + selId.ToString() + ",";
                        Cnt++;
                    }
                }
                if (Cnt > 0)
                {
                    selids = selids.Substring(0, selids.Length - 1);
                }
                else
                {
                    selids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> acclist = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invlist = new List<ABM6_Invoice.Defination.Invoice>();
                if (selids != "")
                {
                    Invlist = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref acclist, selids);

                    #region FOR SEND SMS
                    for (int row = 0; row < Invlist.Count; row++)
                    {
                        string Tempstr = SMSDesc;
                        // Here the roles are the other way round from sendSMS_Due. SMS collects
                        // the output, starting empty, while Tempstr holds the unread rest of the
                        // template.
                        string SMS = "";
                        string Desc = "";
                        string phonenumber = "";
                        if (acclist[row].AccDetails.CtMob1__AD_CtMob1 != null && acclist[row].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            phonenumber = acclist[row].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (phonenumber == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            flag = true;
                            return true;
                        }
                        // The tokens recognised are @SuppName, @trana, @L.R.No. and @LRDate., each
                        // matched exactly up to the next space. Any other token is copied through
                        // as it stands by the block further down.
                        bool recurring = Tempstr.Contains("@");
                        int count = 0;
                        while (recurring)
                        {
                            #region Temp String Fill

                            string TempSMSDesc = "";
                            int TempIndex = Tempstr.IndexOf("@");
                            TempSMSDesc = Tempstr.Substring(0, TempIndex);
                            SMS += TempSMSDesc;
                            Tempstr = Tempstr.Substring(TempIndex);

                            int TempIndex1 = Tempstr.IndexOf(" ");

                            if (TempIndex1 > 0)
                            {
                                TempSMSDesc = Tempstr.Substring(0, TempIndex1);
                                // @SuppName is tested with its own if, but TempSMSDesc keeps its
                                // value, so none of the later comparisons can also match the same
                                // token.
                                if (TempSMSDesc == "@SuppName")
                                {
                                    SMS = SMS + Invlist[row].SuppName.ToString() + " ";
                                    Tempstr = Tempstr.Substring(TempIndex1);
                                }
                                if (TempSMSDesc == "@trana")
                                {
                                    SMS = SMS + Invlist[row].TransportName__IM_Transport.ToString() + " ";
                                    Tempstr = Tempstr.Substring(TempIndex1);
                                }
                                else if (TempSMSDesc == "@L.R.No.")
                                {
                                    // The L.R. number is followed by ". ", because the token's own
                                    // trailing period is dropped with the token.
                                    SMS = SMS + Invlist[row].LRNo__IM_LRNo.ToString() + ". ";
                                    Tempstr = Tempstr.Substring(TempIndex1);
                                }
                                else if (TempSMSDesc == "@LRDate.")
                                {
                                    SMS += Invlist[row].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    Tempstr = Tempstr.Substring(TempIndex1);
                                }
                               
                                // After a substitution Tempstr starts with the space that ended
                                // the token. So a closing " @Cmpname." is caught here, with its
                                // leading space, without another pass of the loop.
                                if (Tempstr == " @Cmpname.")
                                {
                                    Tempstr = "";
                                    SMS = SMS + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (Tempstr == "@Cmpname.")
                                {
                                    Tempstr = "";
                                    SMS = SMS + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (Tempstr.StartsWith("@"))
                            {
                                int TagEnd = TempIndex1 > 0 ? TempIndex1 : Tempstr.Length;
                                SMS = SMS + Tempstr.Substring(0, TagEnd);
                                Tempstr = Tempstr.Substring(TagEnd);
                            }

                            recurring = Tempstr.Contains("@");

                            #endregion
                        }
                        // Adds the text after the last token, then sends it. The invoice number is
                        // used only to name the outbox file.
                        SMS = SMS + Tempstr;
                        Send_Message(SMS, phonenumber,Invlist[row].InvNo__IM_InvNo.ToString());
                    }
                    #endregion
                }
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

        public Boolean sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                bool flag = false;
                int Rowcount = dataGridView1.Rows.Count;
                string  selids = "";
                int Cnt = 0;
                 long selId ;
                for (int row = 0; row < Rowcount; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        selId = 0;

                        selId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                        selids = selids + selId.ToString() + ",";
                        Cnt++;
                    }
                }
                if (Cnt > 0)
                {
                    selids = selids.Substring(0, selids.Length - 1);
                }
                else
                {
                    selids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> acclist = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invlist = new List<ABM6_Invoice.Defination.Invoice>();
                if (selids != "")
                {
                    // Loads the accounts by agent, as sendSMS_LRNo_Agent does, so the number read
                    // below belongs to the agent rather than the customer.
                    Invlist = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref acclist, selids);

                    #region FOR SEND SMS
 
                    for (int row = 0; row < Invlist.Count; row++)
                    {
                        string Tempstr = SMSDesc;
                        string SMS = SMSDesc;
                        string Desc = "";
                        string phonenumber = "";

                        if (acclist[row].AccDetails.CtMob1__AD_CtMob1 != null && acclist[row].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            phonenumber = acclist[row].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (phonenumber == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            flag = true;
                            return true;
                        }
                        bool recurring = SMS.Contains("@");
                        int count = 0;
                        while (recurring)
                        {
                            #region Temp String Fill

                            string TempSMSDesc = "";
                            int TempIndex = SMS.IndexOf("@");
                            TempSMSDesc = SMS.Substring(0, TempIndex);
                            Desc = Desc + TempSMSDesc;
                            SMS = SMS.Substring(TempIndex);

                            int TempIndex1 = SMS.IndexOf(" ");

                            if (TempIndex1 > 0)
                            {
                                TempSMSDesc = SMS.Substring(0, TempIndex1);
                                if (TempSMSDesc == "@Invno")
                                {
                                    Desc = Desc + Invlist[row].CustRefNo__IM_CustRefNo.ToString() + " ";
                                    SMS = SMS.Substring(TempIndex1);
                                }
                                else if (TempSMSDesc == "@Invdate")
                                {
                                    // Unlike sendSMS_Due, a space is added after the date here.
                                    Desc = Desc + Invlist[row].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    SMS = SMS.Substring(TempIndex1);
                                }
                                else if (TempSMSDesc == "@CustName")
                                {
                                    Desc = Desc + Invlist[row].CustName.ToString() + " ";
                                    SMS = SMS.Substring(TempIndex1);
                                }
                                else if (TempSMSDesc == "@invamt")
                                {
                                    Desc = Desc + Invlist[row].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMS = SMS.Substring(TempIndex1);
                                }
                                if (SMS == "@Cmpname.")
                                {
                                    SMS = "";
                                    Desc = Desc + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMS == "@Cmpname.")
                                {
                                    SMS = "";
                                    Desc = Desc + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SMS.StartsWith("@"))
                            {
                                int TagEnd = TempIndex1 > 0 ? TempIndex1 : SMS.Length;
                                Desc = Desc + SMS.Substring(0, TagEnd);
                                SMS = SMS.Substring(TagEnd);
                            }

                            recurring = SMS.Contains("@");

                            #endregion
                        }
                        Desc = Desc + SMS;
                        Send_Message(Desc, phonenumber, Invlist[row].InvNo__IM_InvNo.ToString());
                    }
                    #endregion
                }
                return flag;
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
        /// Sends Desc to Number through the transport chosen by Program.oGlobal.smsFlag. "D" uses
        /// the port, baud and time settings. "G" uses the gateway user id and password. "W" uses
        /// the stored user name and password. For any other flag FinalSt stays empty, so nothing is
        /// sent and no outbox file is written.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string ReturnSt = "";
            string FinalSt = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                FinalSt = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                // Only the gateway branch shows the reply to the user. It shows just "OK" when the
                // reply starts with it, and the full reply otherwise.
                FinalSt = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                if (FinalSt.Length > 1)
                {
                    // Takes the first two characters only when the reply has at least two, so a
                    // one-character or empty reply leaves ReturnSt empty.
                    ReturnSt = FinalSt.Substring(0, 2);
                }
                if (ReturnSt == "OK")
                {
                    MessageBox.Show(ReturnSt);
                }
                else
                {
                    MessageBox.Show(FinalSt);
                }
            }

            else if (Program.oGlobal.smsFlag == "W")
            {

                FinalSt = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            // The outbox file is written when the reply is exactly "OK", or when a gateway reply
            // starts with "OK".
            if (FinalSt == "OK" || ReturnSt == "OK")
            {
                // Both SMS and SMS\Outbox under the application's base folder are created on first
                // use before the file is opened.
                string serverPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(serverPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(serverPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(serverPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(serverPath + "\\SMS\\Outbox");
                }
                string cDate, CFilePath;
                // The timestamp is built as yyyyMMdd_HHmmss from the local clock, with each month,
                // day, hour, minute and second padded to two digits.
                cDate = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                // The file name has the form "<CmpCode>_<yyyyMMdd_HHmmss>_<InvNo>.csv".
                CFilePath = serverPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + cDate + "_" + InvNo + ".csv";
                // FileMode.Create replaces an existing file, so a second send for the same invoice
                // within the same second overwrites the first record.
                System.IO.FileStream fsFile = new FileStream(CFilePath, FileMode.Create, FileAccess.Write);
                System.IO.StreamWriter textWriter = new StreamWriter(fsFile);
                // The record is one line, the phone number, a comma, then the message text as
                // sent.
                Desc = Number + "," + Desc;
                textWriter.WriteLine(Desc);
                textWriter.Close();
            }
        }

        
        /// <summary>
        /// Opens the frmsms dialog and runs the customer templates, then the agent templates, that
        /// the user picked. Item and ItemA give each template's type, and SMSDescription and
        /// SMSAgentDescriptionAgent give its text at the same index.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                  DataGridViewRow DataRow = new  DataGridViewRow();
                  DataRow = dataGridView1.CurrentRow;
                intRow = DataRow.Index;
                // Only checks that the current row has an IM_Id. The senders themselves work from
                // the ticked rows. If there is no current row, reading Index throws and the catch
                // below reports it.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                string[] type, typecode,typeagent, typecodeagent;
                frmsms frm = new frmsms();
                bool b=false ;
                // ShowDialog blocks until frmsms closes, so its arrays are read only after the
                // user has finished choosing.
                frm.ShowDialog();
                 type = frm.Item;
                 typecode = frm.SMSDescription;
                 typeagent = frm.ItemA;
                 typecodeagent = frm.SMSAgentDescriptionAgent;


                 // A null or empty array skips that group. Type names other than "L.R." and "Due"
                 // are ignored.
                 if (type != null)
                     if (type.Length > 0)
                     {
                         for (int i = 0; i < type.Length; i++)
                         {
                             if (type[i] == "L.R.")
                             {
                                 // Any sender that returns true ends the whole click, so the
                                 // remaining customer templates and every agent template are
                                 // skipped.
                                 b = sendSMS_LRNo(typecode[i]);
                                if (b == true)
                                     return;
                             }
                             else if (type[i] == "Due")
                             {
                                 b = sendSMS_Due(typecode[i]);
                                 if (b == true)
                                     return;

                             }


                         }
                     }

                // Agent templates run only after all customer templates have finished without a
                // stop.
                if (typeagent != null)
                    if (typeagent.Length > 0)
                    {
                        for (int i = 0; i < typeagent.Length; i++)
                        {
                            if (typeagent[i] == "L.R.")
                            {
                                b = sendSMS_LRNo_Agent(typecodeagent[i]);
                                if (b == true)
                                    return;
                            }
                            else if (typeagent[i] == "Due")
                            {
                                b = sendSMS_Due_Agent(typecodeagent[i]);
                                if (b == true)
                                    return;

                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Print Invoice

        /// <summary>
        /// Prints the ticked invoices through one or two report viewers. The invoice ids and the
        /// print-type ids chosen in frmInvoiceMultiTypeNew are passed to them as arrays.
        /// </summary>
        public void print_Invoice()
        {
            // The last grid row is not scanned.
            int Rowcount = dataGridView1.Rows.Count - 1;
            int Cnt = 0;
            // The array has one slot per scanned row. Ticked ids fill it from the front, and slots
            // past Cnt stay 0 and are passed to the viewer with the rest.
            long[] selId = new long[Rowcount];
            List<long> Ids1 = new List<long>();
            for (int row = 0; row < Rowcount; row++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    Id = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                    selId[Cnt] = Id;
                    Cnt++;
                }
            }
            if (Cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                string InvTypeSetting = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "InvTypeOption", "");

                frmInvoiceMultiTypeNew Inv = new frmInvoiceMultiTypeNew();
                Inv.SectionName = "InvoiceAgencyList";
                Inv.ShowDialog();
                itemType = Inv.item;
                ReportNameInvoice = Inv.ReportNameInvoice;
                // An empty choice in the type dialog cancels printing. Itemtypelength comes from
                // item, while the ids come from itemid, so the code relies on both having the same
                // length.
                if (itemType.Length == 0)
                    return;
                int Itemtypelength = itemType.Length;
                long[] ItemType = new long[Itemtypelength];
                // Replaces the array just allocated with the dialog's own itemid array.
                ItemType = Inv.itemid;
                string HeaderVisible = "N";
                if (rbtnWithAdd.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else if (rbtnWithoutAdd.Checked == true)
                {
                    HeaderVisible = "N";
                }
                // With a single report name, SecondReport equals the first. That sends printing
                // down the one-viewer branch, the same as when both names are equal.
                string SecondReport = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    SecondReport = ReportNameInvoice[1].ToString() + ".rpt";
                }
                // With one report, one viewer gets every chosen type id. Otherwise the first
                // report gets only the first type id and the second report gets the rest. For
                // example, ids {11,12,13} with reports {A,B} give A {11} and B {12,13}.
                if (ReportNameInvoice[0].ToString() + ".rpt" == SecondReport)
                {
                    ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                    objViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    objViewer.DirectPrint = "F";
                    // DMFactor comes from MaxCounter1 in the InvoiceAgencyList section of the
                    // company INI file, and falls back to "20" when the key is absent.
                    string counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    List<AmisysItem> ai = new List<AmisysItem>();

                    ai.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ai.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ai.Add(new AmisysItem("DMFactor", 0, counter, 0));
                    objViewer.ParameterList = ai;
                    objViewer.intid = selId;
                    objViewer.Rptid = ItemType;

                    objViewer.Show();
                }
                else
                {
                    ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                    objViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    objViewer.DirectPrint = "F";
                    string counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    List<AmisysItem> ai = new List<AmisysItem>();

                    ai.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ai.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ai.Add(new AmisysItem("DMFactor", 0, counter, 0));
                    objViewer.ParameterList = ai;
                    objViewer.intid = selId;
                    // The first viewer is limited to the first chosen type.
                    long[] Final = new long[1];
                    Final[0] = ItemType[0];
                    objViewer.Rptid = Final;
                    objViewer.Show();

                    objViewer = new ABM_6.Reports.Master.rptViewer();
                    objViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    objViewer.DirectPrint = "F";
                    counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    ai = new List<AmisysItem>();

                    ai.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ai.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ai.Add(new AmisysItem("DMFactor", 0, counter, 0));
                    objViewer.ParameterList = ai;
                    objViewer.intid = selId;
                    // Copies every type id after the first, shifted down by one, into the second
                    // viewer's list.
                    Final = new long[Itemtypelength - 1];

                    for (int count = 0; count < Itemtypelength - 1; count++)
                    {
                        Final[count] = ItemType[count + 1];
                    }

                    objViewer.Rptid = Final;
                    objViewer.Show();
                }



            }

        }
        /// <summary>
        /// Prints the ticked invoices by passing them to the reports as text parameters. strIds1 is
        /// the comma list of invoice ids, and strIds2 is the Ids string returned by the type
        /// dialog. Errors are caught, shown and logged.
        /// </summary>
        public void Print_Invoice_QUERY()
        {
            try
            {
                // As in print_Invoice, the last grid row is not scanned.
                int Rowcount = dataGridView1.Rows.Count - 1;
                int Cnt = 0;
                string Ids1 = "";
                string Ids2 = "";
                List<long> selId = new List<long>();
                for (int row = 0; row < Rowcount; row++)
                {
                    long Id = 0;
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        Id = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                        Ids1 = Ids1 + Id.ToString() + ",";
                        Cnt++;

                    }
                }
                if (Cnt == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Cnt is above zero here, so there is always a trailing comma to drop.
                Ids1 = Ids1.Substring(0, Ids1.Length - 1);
                frmInvoiceMultiTypeNew Inv = new frmInvoiceMultiTypeNew();
                Inv.SectionName = "InvoiceAgencyList";
                Inv.ShowDialog();
                itemType = Inv.item;
                // strIds2 is passed to the report as it arrives from the dialog, without
                // reformatting.
                Ids2 = Inv.Ids;
                ReportNameInvoice = Inv.ReportNameInvoice;
                if (itemType.Length == 0)
                    return;


                int Itemtypelength = itemType.Length;

                string  HeaderVisible = "N";
                if (rbtnWithAdd.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                // Same one-report or two-report choice as print_Invoice. Here both viewers get
                // identical parameters and differ only in the report file.
                string SecondReport = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    SecondReport = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (ReportNameInvoice[0].ToString() + ".rpt" == SecondReport)
                {
                    ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                    objViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    string counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    List<AmisysItem> ai = new List<AmisysItem>();

                    ai.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ai.Add(new AmisysItem("strIds1", 0, Ids1, 0));
                    ai.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                    // This method takes the footer name from Program.oGlobal.CmpName. The other
                    // print methods use Program.CmpName.
                    ai.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                    ai.Add(new AmisysItem("DMFactor", 0, counter, 0));
                    objViewer.ParameterList = ai;
                    objViewer.Show();

                }
                else
                {
                    ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                    objViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    objViewer.ReportPath = Program.oGlobal.RptPath;

                    // In the two-report branch DMFactor is read from the DBSalesInvoiceList
                    // section, not InvoiceAgencyList.
                    string counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ai = new List<AmisysItem>();
                    ai.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ai.Add(new AmisysItem("strIds1", 0, Ids1, 0));
                    ai.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                    ai.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                    ai.Add(new AmisysItem("DMFactor", 0, counter, 0));
                    objViewer.ParameterList = ai;
                    objViewer.Show();


                    #region Second Invoice
                    objViewer = new ABM_6.Reports.Master.rptViewer();
                    objViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    ai = new List<AmisysItem>();
                    ai.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ai.Add(new AmisysItem("strIds1", 0, Ids1, 0));
                    ai.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                    ai.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                    ai.Add(new AmisysItem("DMFactor", 0, counter, 0));

                    objViewer.ParameterList = ai;
                    objViewer.Show();

                    #endregion
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }

        }

        #endregion

        #region Invoice_List

        /// <summary>
        /// Prints a list report for the ticked rows over the period set in amPeriod. The report
        /// file is chosen from cmbPrintList, and a sub-header lists the active filters. All tick
        /// boxes are cleared afterwards.
        /// </summary>
        public void Invoice_ListNew()
        {
            try
            {
                  DateTime dtpFromDate, dtpToDate;
                  dtpFromDate = amPeriod.FromDate;
                  dtpToDate = amPeriod.ToDate;
                int rowcount = dataGridView1.Rows.Count -1;
                int i = 0;
                long[] InvIds = new long[rowcount];
                List<long> Ids = new List<long>();
                string SelIds = "";
                // A row counts only when it is both ticked and visible, so rows hidden by a filter
                // are left out even if ticked.
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        long  iminnum= 0;
                        if (dataGridView1.Rows[row].Visible)
                        {
                            iminnum = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                            InvIds[i]= iminnum;
                            SelIds = SelIds + iminnum.ToString()+",";
                            i++;
                        }
                    }
                }
                if (i > 0)
                {
                    SelIds = SelIds.Substring(0, SelIds.Length - 1);
                    // The header flag defaults to "Y" and becomes "N" only when rbtnWithoutAdd is
                    // checked.
                    string HeaderVisible = "Y";
                    if (rbtnWithAdd.Checked)
                    {
                        HeaderVisible = "Y";

                    }
                    if (rbtnWithoutAdd.Checked)
                    {
                        HeaderVisible = "N";
                    }
                    // Any list name other than the four matched below falls back to
                    // TransportStatementListNew.rpt. The names must match cmbPrintList's text
                    // exactly.
                    string file = "TransportStatementListNew.rpt";
                    if (cmbPrintList.Text == "InvoiceList")
                    {
                        file = "InvoiceAgencyList1.Rpt";
                    }
                    else if (cmbPrintList.Text == "Coverting Letter")
                    {
                        file = "CoveringLetter1.rpt";
                    }
                    else if (cmbPrintList.Text == "Agentwise List")
                    {
                        file = "LetterForLRNew1.rpt";
                    }
                    else if (cmbPrintList.Text == "Transport")
                    {
                        file = "TransportStatementList1.rpt";
                    }
                    // Each filter that is set adds a labelled part, for example "  Supp - "
                    // followed by the supplier name. A filter counts as set when its SelId is
                    // above zero, or when its text box is not empty.
                    string Heade = "";
                    if (alstCustomer.SelId > 0)
                    {
                        Heade = Heade + " Cust - " + alstCustomer.SelText;
                    }
                    if (alstCustParty.SelId > 0)
                    {
                        Heade = Heade + "  Cust - " + alstCustParty.SelText;
                    }
                    if (alstSupplier1.SelId > 0)
                    {
                        Heade = Heade + "  Supp - " + alstSupplier1.SelText;
                    }
                    if (alstSupplierParty.SelId > 0)
                    {
                        Heade = Heade + "  Supp - " + alstSupplierParty.SelText;
                    }
                    if (alstAgent.SelId > 0)
                    {
                        Heade = Heade + "  Agent - " + alstAgent.SelText;
                    }
                    if (txtTransport.Text != "")
                    {
                        Heade = Heade + "  Transport - " + txtTransport.Text.ToString();
                    }
                    if (txtCity.Text != "")
                    {
                        Heade = Heade + "  City - " + txtCity.Text.ToString();
                    }
                    ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                    objViewer.ReportName = file;
                    string strheader;

                    // ToShortDateString formats both dates in the current culture.
                    strheader = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> ai = new List<AmisysItem>();
                    ai.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ai.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ai.Add(new AmisysItem("Header", 0, strheader, 0));
                    ai.Add(new AmisysItem("SubHeader", 0, Heade, 0));
                    ai.Add(new AmisysItem("strIds1", 0, SelIds, 0));
                    objViewer.ParameterList = ai;
                    objViewer.Show();
                    // Selection is cleared only after a report is shown. The empty-selection path
                    // leaves the ticks as they are.
                    chkSelectAll.Checked = false;
                    for (int row = 0; row < dataGridView1.Rows.Count; row++)
                    {
                        // Writes 0 into each tick cell, which Convert.ToBoolean reads back as
                        // false on the next scan.
                        dataGridView1[0, row].Value = 0;
                    }

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


    }
}
