/*
 * Filters key presses in the invoice list's numeric boxes, routes print requests by the chosen
 * report name, and turns invoice templates into text messages. Each messaging routine collects the
 * IM_Id of every ticked grid row into a comma list. It then asks the invoice data layer for the
 * invoices and a parallel list of accounts, and expands the template by replacing '@' tokens with
 * invoice fields. The sendSMS_ routines hand each result to Send_Message, which sends through the
 * channel named by the global smsFlag and, on an exact "OK" reply, records "number,message" in a
 * CSV file under SMS\Outbox. btnSendSMS_Click instead writes its messages straight to CSV files
 * under SMS without sending them. Handler errors are shown to the user and written to the
 * exception log through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIOList : Form
    {
        #region Valiadtion--------------
        /// <summary>
        /// Restricts a text box to digits, backspace (char 8) and at most one decimal point. Once
        /// the text holds a '.', a second '.' is rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                // The decimal check looks at the whole current text, not at the caret or the
                // selection. So replacing a selected '.' by typing another '.' is still refused,
                // because the old point is still in the text when the key arrives.
                if (t.Text.Contains('.'))
                {
                    // Minus signs, letters and every control key other than backspace are refused,
                    // so negative values cannot be typed, and the number of digits after the point
                    // is not limited. For example, with the text "12.5" typing '7' is let through
                    // and typing '.' is dropped.
                    if ((e.KeyChar != '0' && e.KeyChar != '1' && e.KeyChar != '2' && e.KeyChar != '3'
                        && e.KeyChar != '4' && e.KeyChar != '5' && e.KeyChar != '6' && e.KeyChar != '7'
                        && e.KeyChar != '8' && e.KeyChar != '9' && e.KeyChar != 8))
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
                    // With no point yet, '.' joins the allowed set. So "12" accepts '.' to become
                    // "12.", and an empty box also accepts a leading '.'.
                    if ((e.KeyChar != '0' && e.KeyChar != '1' && e.KeyChar != '2' && e.KeyChar != '3'
                    && e.KeyChar != '4' && e.KeyChar != '5' && e.KeyChar != '6' && e.KeyChar != '7'
                    && e.KeyChar != '8' && e.KeyChar != '9' && e.KeyChar != '.' && e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // The same message goes both to the user and to the exception log, tagged with the
                // form and method name.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // The message box is modal and comes first, so the log line is written only after
                // the user closes the box.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion------------------
        #region Method----------


        /// <summary>
        /// Shares Fill_InviceGridView with the cash/credit filter, so both filters refresh the grid
        /// through the same routine.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            #region TextChange-------
            try
            {
                // The grid is re-queried on every keystroke in the transport box, so each
                // character typed triggers a full reload.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion-----------
        }
        #endregion---------

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Routes the print request by the exact text of cmbPrintList. Any text not listed here
        /// falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // If the grid has no current row, CurrentRow is null and the next line throws. The
                // catch below then reports it.
                dr = dataGridView1.CurrentRow;
                // intRow is set before dispatching, so every report routine below sees the index
                // of the row under the cursor.
                intRow = dr.Index;

                // Matching is exact, case-sensitive string equality. An entry such as "AgentWise
                // Outstanding" with a lower-case s would not reach Print_AgentWiseOutstanding and
                // would fall through to Print_InvoiceListNew.
                string CName = cmbPrintList.Text.ToString();
                // The single-invoice print goes through another click handler with the same sender
                // and event arguments, so it sees the intRow just set above.
                if (CName == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (CName == "InvoiceList" || CName == "CustomerWiseSummary" || CName == "AgentWiseSummary")
                {
                    // All three list names lead to the same call with no argument, so nothing in
                    // this method passes on which of the three was picked.
                    Print_InvoiceList();
                }
                else if (CName == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (CName == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" share one handler. Any difference
                    // between them is decided inside btnInvoiceList1_Click.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (CName == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (CName == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (CName == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (CName == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (CName == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (CName == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (CName == "AgentWise CustList")
                {
                    // "AgentWise CustList" and "Agent Summary" print through the same routine.
                    Print_AgentWiseCustSumary();
                }
                else if (CName == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (CName == "Delivery Challan New" || CName == "Packing Slip New")
                {
                    // The two "New" entries share one routine, while the older "Delivery Challan"
                    // and "Packing Slip" entries above go to separate button handlers.
                    Print_DelivaryChallan();
                }

                else
                {
                    // An empty combo text also ends up here, so with nothing chosen the new
                    // invoice list is printed.
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one message per ticked invoice from the "SMS1" template in the company INI file.
        /// It writes each message to a CSV file under SMS rather than SMS\Outbox, and never calls
        /// Send_Message.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            #region Send MSg------------------

            try
            {
                // The loop indexes rows by position and reads the cell in the column named IM_Id.
                // If the grid has no column by that name, the lookup throws and the catch reports
                // it.
                int iRowCount = dataGridView1.Rows.Count;
                string strSelectList = "";
                int iCmpanyGrTotal = 0;
                // Column 0 is the tick box. Only ticked rows contribute their IM_Id.
                for (int i = 0; i < iRowCount; i++)
                {
                    // Convert.ToBoolean turns a null cell value into false, so rows whose tick box
                    // was never touched are skipped rather than throwing.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 id = 0;
                        // An IM_Id cell that is empty or not numeric makes Int64.Parse throw. That
                        // aborts the whole click through the catch before any file is written.
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strSelectList = strSelectList + id.ToString() + ",";
                        // The counter only records whether at least one row was ticked, which
                        // decides below whether there is a trailing comma to drop.
                        iCmpanyGrTotal++;
                    }

                }
                if (iCmpanyGrTotal > 0)
                {
                    // Drops the trailing comma. For example, ticked ids 12 and 40 give "12,40".
                    strSelectList = strSelectList.Substring(0, strSelectList.Length - 1);
                }
                else
                {
                    // With nothing ticked the list stays empty, so the data layer is not queried,
                    // no file is written and no message box appears.
                    strSelectList = "";
                }
                List<ABM6_Account.Account> Accounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invoices = new List<ABM6_Invoice.Defination.Invoice>();
                if (strSelectList != "")
                {
                    // Accounts is filled through ref alongside Invoices. Accounts[i] is read as
                    // the account for Invoices[i], so both lists must come back the same length
                    // and in the same order.
                    Invoices = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Accounts, strSelectList);

                    //For Customer 

                    for (int i = 0; i < Invoices.Count; i++)
                    {
                        // Default template, used when the INI key is absent.
                        string SmsDesc = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template is read again for every invoice because the loop below
                        // consumes its copy. Each invoice therefore starts from the full text.
                        string SmsDesc1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SmsDesc);
                        // The line starts with the mobile number and a comma, so the file holds
                        // "number,message".
                        string CanvertMsg = Accounts[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        // A template with no '@' skips the loop entirely and is written unchanged
                        // after the number and comma.
                        Boolean Flag = SmsDesc1.Contains("@");
                        int k = 0;
                        // Each pass copies the literal text up to the next '@', then replaces one
                        // token. A token ends at the next space. The loop runs only while an
                        // '@' remains.
                        for (; (Flag == true); k++)
                        {

                            string Amp = "";
                            // This finds the first '@' still left in the template. Everything
                            // before it is literal text and is copied as it stands.
                            int n = SmsDesc1.IndexOf("@");
                            Amp = SmsDesc1.Substring(0, n);
                            CanvertMsg = CanvertMsg + Amp;
                            SmsDesc1 = SmsDesc1.Substring(n);
                            // A token with no following space can only be the last one. It is
                            // handled in the else branch.
                            int a = SmsDesc1.IndexOf(" ");
                            // The remainder now starts with '@', so a is never 0 here. It is
                            // either the length of the token or -1 when no space follows.
                            if (a > 0)
                            {

                                Amp = SmsDesc1.Substring(0, a);
                                // Trace with the default template and invoice number 123: the
                                // remainder "@Invno dated ..." gives the token "@Invno", "123 " is
                                // appended, and the remainder becomes " dated ...". That leading
                                // space is copied on the next pass, so two spaces sit between the
                                // number and "dated".
                                if (Amp == "@Invno")
                                {
                                    // This routine uses the InvoiceNumber field, while the
                                    // routines that call Send_Message build the number from the
                                    // prefix and InvNo fields.
                                    CanvertMsg = CanvertMsg + Invoices[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SmsDesc1 = SmsDesc1.Substring(a);
                                }
                                if (Amp == "@Invdate")
                                {
                                    // ToShortDateString follows the current culture of the running
                                    // thread, so the date layout in the message depends on the
                                    // machine's regional settings.
                                    CanvertMsg = CanvertMsg + Invoices[i].Date__IM_Date.ToShortDateString() + " ";
                                    SmsDesc1 = SmsDesc1.Substring(a);
                                }
                                if (Amp == "@invamt")
                                {
                                    // The amount is written with its default ToString. It appears
                                    // in whatever format that value and the current culture give,
                                    // with no currency sign added.
                                    CanvertMsg = CanvertMsg + Invoices[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SmsDesc1 = SmsDesc1.Substring(a);
                                }
                                // The company name is matched only when it is all that is left of
                                // the template.
                                if (SmsDesc1 == "@Cmpname")
                                {
                                    SmsDesc1 = "";
                                    CanvertMsg = CanvertMsg +  Program.CmpName.ToString();

                                }

                            }
                            else
                            {
                                // This branch is reached when no space is left, so the remainder
                                // is the last token. Only "@Cmpname" is replaced here; a value
                                // token written last, such as a trailing "@invamt", is not
                                // substituted and is copied as text by the next block.
                                if (SmsDesc1 == "@Cmpname")
                                {
                                    SmsDesc1 = "";
                                    CanvertMsg = CanvertMsg + Program.CmpName.ToString();

                                }

                            }
                            // This block keeps the loop moving. An unknown token, or a known one
                            // with no space after it, is copied as literal text up to its end;
                            // without this the same '@' would be found again and the loop would
                            // not end. For example "@foo bar" copies "@foo" and leaves " bar".
                            if (SmsDesc1.StartsWith("@"))
                            {
                                int TagEnd = a > 0 ? a : SmsDesc1.Length;
                                CanvertMsg = CanvertMsg + SmsDesc1.Substring(0, TagEnd);
                                SmsDesc1 = SmsDesc1.Substring(TagEnd);
                            }
                            Flag = SmsDesc1.Contains("@");

                        }
                        // Whatever follows the last token, such as closing words, is appended once
                        // the loop ends.
                        CanvertMsg = CanvertMsg + SmsDesc1;
                        // BaseDirectory is the folder of the running program, so the SMS folder is
                        // created beside the executable.
                        string ActualPath = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created here only in the same run that creates SMS.
                        if (!Directory.Exists(ActualPath + "\\SMS"))
                        {
                            Directory.CreateDirectory(ActualPath + "\\SMS");
                            if (!Directory.Exists(ActualPath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(ActualPath + "\\SMS\\Outbox");
                            }

                        }
                        
                            // Timestamp laid out as yyyyMMdd_HHmmss from the local clock, with
                            // month, day and time parts zero-padded to two digits.
                            string Dt1 = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                            // Name is company code, timestamp and invoice number. Two files for
                            // the same invoice in the same second share a name, and
                            // FileMode.Create overwrites the first.
                            string filename = ActualPath + "SMS\\" + Program.CmpCode.ToString() + "_" + Dt1 + "_" + Invoices[i].InvNo__IM_InvNo +".csv" ;
                            // FileMode.Create truncates any existing file of the same name rather
                            // than appending to it.
                            FileStream res = new System.IO.FileStream(filename, FileMode.Create, FileAccess.Write);
                            StreamWriter sw1 = new StreamWriter(res);

                            // A StreamWriter built on a stream writes UTF-8 without a byte order
                            // mark by default. Close flushes the line and also closes the
                            // underlying FileStream.
                            sw1.WriteLine(CanvertMsg);
                            sw1.Close();
                        
                       
                       
                    }
                    // Shown after the loop regardless of how many invoices were read.
                    MessageBox.Show("Success......");


                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion----------
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike KeyPressValidation, no decimal point is allowed, so the payment-days box takes
        /// only non-negative whole numbers and backspace.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Key Press---------
            try
            {


                if ((e.KeyChar != '0' && e.KeyChar != '1' && e.KeyChar != '2' && e.KeyChar != '3'
                    && e.KeyChar != '4' && e.KeyChar != '5' && e.KeyChar != '6' && e.KeyChar != '7'
                    && e.KeyChar != '8' && e.KeyChar != '9' && e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion------


        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The try block is empty, so key presses in the grid get only the grid's default
        /// behaviour.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            #region KeyDown-------
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion-------
        }

        /// <summary>
        /// The grid reloads on this change only while FilterFlag is "T".
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Selected index change-------
            try
            {
                // For any other value of FilterFlag, including null, the grid is left as it is,
                // since string equality with null is false.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion--------
        }
        #region New Sending Message LR GR======================
        /// <summary>
        /// Expands the given LR template for each ticked invoice's customer and sends every result
        /// through Send_Message. It returns true when it stops early, on no selection, a missing
        /// number or an exception, and false when every invoice was processed. RetVal is set to
        /// true only just before a return, so the final return always gives false.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            #region Color code3-------
            try
            {
                bool RetVal = false;
                int iRowCount = dataGridView1.Rows.Count;
                string strSelectList = "";
                int iCmpanyGrTotal = 0;
                // Ticked rows are collected as in btnSendSMS_Click: column 0 is the tick box and
                // the IM_Id values are joined with commas.
                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 id = 0;
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strSelectList = strSelectList + id.ToString() + ",";
                        iCmpanyGrTotal++;
                    }

                }
                if (iCmpanyGrTotal > 0)
                {
                    strSelectList = strSelectList.Substring(0, strSelectList.Length - 1);
                }
                else
                {
                    strSelectList = "";
                    // Unlike btnSendSMS_Click, an empty selection is reported to the user with an
                    // information box.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true here means nothing was sent.
                    return true;
                }
                List<ABM6_Account.Account> Accounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invoices = new List<ABM6_Invoice.Defination.Invoice>();
                if (strSelectList != "")
                {
                    // Customer accounts come from the same call that btnSendSMS_Click uses, so
                    // Accounts[i] again pairs with Invoices[i].
                    Invoices = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Accounts, strSelectList);

                    //For Customer 

                    for (int i = 0; i < Invoices.Count; i++)
                    {
                        // The parameter is copied so that each invoice starts from the full
                        // template, since the loop below consumes the copy.
                        string SmsDesc = SMSDesc;
                        string CanvertMsg = "";
                        string mobileNo = "";
                        // Only CtMob1 is used. An account with no CtMob1 stops the whole batch.
                        if ((Accounts[i].AccDetails.CtMob1__AD_CtMob1 != null) && (Accounts[i].AccDetails.CtMob1__AD_CtMob1.ToString() != ""))
                        { mobileNo = Accounts[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }

                        if (mobileNo == "")
                        {
                            // The box blocks until it is closed. After that the method returns
                            // without touching the remaining invoices.
                            MessageBox.Show("Enter Customer Number First");
                            RetVal = true;
                            // Messages for earlier invoices in this loop have already gone out
                            // before this return.
                            return true;
                        }
                        Boolean Flag = SmsDesc.Contains("@");
                        int k = 0;
                        // Same substitution loop as the due messages. @L.R.No. and @LRDate. are
                        // followed by ". " and dates use dd-MM-yy. For example, LR number 557
                        // yields "557. ".
                        for (; (Flag == true); k++)
                        {
                            string Amp = "";
                            int n = SmsDesc.IndexOf("@");
                            Amp = SmsDesc.Substring(0, n);
                            CanvertMsg = CanvertMsg + Amp;
                            SmsDesc = SmsDesc.Substring(n);
                            int a = SmsDesc.IndexOf(" ");
                            if (a > 0)
                            {
                                Amp = SmsDesc.Substring(0, a);
                                if (Amp == "@trana")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].TransportName__IM_Transport.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                // The token includes its dots, so the template must write
                                // "@L.R.No." followed by a space. A plain "@L.R.No" is not matched
                                // and is copied as literal text.
                                if (Amp == "@L.R.No.")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (Amp == "@LRDate.")
                                {
                                    // dd-MM-yy gives two digits each for day, month and year. For
                                    // example, day 5 of month 3 becomes "05-03-" followed by the
                                    // last two digits of the year.
                                    CanvertMsg = CanvertMsg + Invoices[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                // After a token is consumed, the remainder still begins with its
                                // separating space. That is why the company name is matched here
                                // with a leading space.
                                if (SmsDesc == " @Cmpname.")
                                {
                                    SmsDesc = "";
                                    // The company name is joined with " ~ " rather than the
                                    // template's own spacing.
                                    CanvertMsg = CanvertMsg + " ~ " + Program.CmpName.ToString();

                                }
                            }
                            else
                            {
                                // With no space left, the company token is matched without the
                                // leading space. Its final period belongs to the token and does
                                // not appear in the output.
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    CanvertMsg = CanvertMsg + " ~ " + Program.CmpName.ToString();

                                }

                            }
                            // This is the same fallback as in btnSendSMS_Click: unmatched tokens
                            // are copied word for word so the loop can move past them.
                            if (SmsDesc.StartsWith("@"))
                            {
                                int TagEnd = a > 0 ? a : SmsDesc.Length;
                                CanvertMsg = CanvertMsg + SmsDesc.Substring(0, TagEnd);
                                SmsDesc = SmsDesc.Substring(TagEnd);
                            }
                            Flag = SmsDesc.Contains("@");

                        }
                        // A template ending in "@Cmpname." leaves nothing to add here. Any other
                        // trailing literal text is appended as it stands.
                        CanvertMsg = CanvertMsg + SmsDesc;


                        // The invoice number goes to Send_Message only to name the log file.
                        Send_Message(CanvertMsg, mobileNo, Invoices[i].InvNo__IM_InvNo.ToString());


                    }


                }
                return RetVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception also returns true, the same value as the early exits, so a caller
                // cannot tell an error from an empty selection by the result alone.
                return true;
            }
            #endregion----------
        }

        /// <summary>
        /// Works like sendSMS_LRNo, with the same return rule and the same stop on a missing
        /// number. It fills invoice number, date and bill amount tokens instead of transport and LR
        /// tokens.
        /// </summary>
        public bool sendSMS_Due(string SMSDesc)
        {
            #region Color Code 1---------
            try
            {
                bool RetVal = false;
                int iRowCount = dataGridView1.Rows.Count;
                string strSelectList = "";
                int iCmpanyGrTotal = 0;
                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 id = 0;
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strSelectList = strSelectList + id.ToString() + ",";
                        iCmpanyGrTotal++;
                    }

                }
                if (iCmpanyGrTotal > 0)
                {
                    strSelectList = strSelectList.Substring(0, strSelectList.Length - 1);
                }
                else
                {
                    strSelectList = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> Accounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invoices = new List<ABM6_Invoice.Defination.Invoice>();
                if (strSelectList != "")
                {
                    Invoices = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Accounts, strSelectList);

                    //For Customer 

                    for (int i = 0; i < Invoices.Count; i++)
                    {
                        string SmsDesc = SMSDesc;
                        string SmsDesc1 = SMSDesc;
                        string CanvertMsg = "";
                        string mobileNo = "";
                        if ((Accounts[i].AccDetails.CtMob1__AD_CtMob1 != null) && (Accounts[i].AccDetails.CtMob1__AD_CtMob1.ToString() != ""))
                        { mobileNo = Accounts[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }

                        if (mobileNo == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            RetVal = true;
                            return true;
                        }

                        Boolean Flag = SmsDesc.Contains("@");
                        int k = 0;
                        // Unlike sendSMS_LRNo, there is no check for " @Cmpname." straight after a
                        // token. A final company token is therefore handled on a later pass, in
                        // the else branch below.
                        for (; (Flag == true); k++)
                        {

                            string Amp = "";
                            int n = SmsDesc.IndexOf("@");
                            Amp = SmsDesc.Substring(0, n);
                            CanvertMsg = CanvertMsg + Amp;
                            SmsDesc = SmsDesc.Substring(n);
                            int a = SmsDesc.IndexOf(" ");
                            if (a > 0)
                            {

                                Amp = SmsDesc.Substring(0, a);
                                if (Amp == "@Invno")
                                {
                                    // The invoice is shown as prefix, hyphen and number. For
                                    // example, prefix "A" and number 105 give "A-105 ".
                                    CanvertMsg = CanvertMsg + Invoices[i].Prefix__IM_Prefix + "-" + Invoices[i].InvNo__IM_InvNo.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (Amp == "@Invdate")
                                {
                                    // No space is appended after the date, unlike the other
                                    // tokens. Any gap must come from the template text.
                                    CanvertMsg = CanvertMsg + Invoices[i].Date__IM_Date.ToString("dd-MM-yy");
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (Amp == "@invamt")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    CanvertMsg = CanvertMsg + " ~ " + Program.CmpName.ToString();

                                }

                            }
                            else
                            {
                                // Trace: after @invamt the remainder is " @Cmpname.". The next
                                // pass copies the single space, finds no further space, and
                                // replaces the token with " ~ " and the company name. The amount's
                                // own trailing space, the copied space and the one in " ~ " all
                                // come before the tilde.
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    CanvertMsg = CanvertMsg + " ~ " + Program.CmpName.ToString();

                                }

                            }
                            if (SmsDesc.StartsWith("@"))
                            {
                                int TagEnd = a > 0 ? a : SmsDesc.Length;
                                CanvertMsg = CanvertMsg + SmsDesc.Substring(0, TagEnd);
                                SmsDesc = SmsDesc.Substring(TagEnd);
                            }
                            Flag = SmsDesc.Contains("@");

                        }
                        CanvertMsg = CanvertMsg + SmsDesc;
                        // Messages go out one at a time inside the loop. A stop on a later invoice
                        // does not undo the ones already sent.
                        Send_Message(CanvertMsg, mobileNo, Invoices[i].InvNo__IM_InvNo.ToString());


                    }


                }
                return RetVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

            #endregion------------
        }

        /// <summary>
        /// Agent counterpart of sendSMS_LRNo. Invoices come through ReadAll_SelectedAgentName,
        /// Accounts[i] is read as the agent for Invoices[i], and the message goes to that account's
        /// CtMob1.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            #region Color code3-------
            try
            {
                bool RetVal = false;
                int iRowCount = dataGridView1.Rows.Count;
                string strSelectList = "";
                int iCmpanyGrTotal = 0;
                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 id = 0;
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strSelectList = strSelectList + id.ToString() + ",";
                        iCmpanyGrTotal++;
                    }

                }
                if (iCmpanyGrTotal > 0)
                {
                    strSelectList = strSelectList.Substring(0, strSelectList.Length - 1);
                }
                else
                {
                    strSelectList = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> Accounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invoices = new List<ABM6_Invoice.Defination.Invoice>();
                if (strSelectList != "")
                {
                    Invoices = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Accounts, strSelectList);

                    for (int i = 0; i < Invoices.Count; i++)
                    {
                        string SmsDesc = SMSDesc;
                        string CanvertMsg = "";
                        string mobileNo = "";
                        if ((Accounts[i].AccDetails.CtMob1__AD_CtMob1 != null) && (Accounts[i].AccDetails.CtMob1__AD_CtMob1.ToString() != ""))
                        { mobileNo = Accounts[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }

                        if (mobileNo == "")
                        {
                            // A single agent without a number stops sending for all remaining
                            // rows.
                            MessageBox.Show("Enter Agent Number First");
                            RetVal = true;
                            return true;
                        }
                        Boolean Flag = SmsDesc.Contains("@");
                        int k = 0;
                        for (; (Flag == true); k++)
                        {
                            string Amp = "";
                            int n = SmsDesc.IndexOf("@");
                            Amp = SmsDesc.Substring(0, n);
                            CanvertMsg = CanvertMsg + Amp;
                            SmsDesc = SmsDesc.Substring(n);
                            int a = SmsDesc.IndexOf(" ");
                            if (a > 0)
                            {
                                Amp = SmsDesc.Substring(0, a);
                                // @CustName inserts the invoice's customer name followed by a
                                // space. Here the message goes to the agent's number rather than
                                // to the customer.
                                if (Amp == "@CustName")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].CustName.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }

                                if (Amp == "@trana")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].TransportName__IM_Transport.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (Amp == "@L.R.No.")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (Amp == "@LRDate.")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                // As in sendSMS_LRNo, the company token is caught here with its
                                // leading space, right after the previous token was consumed.
                                if (SmsDesc == " @Cmpname.")
                                {
                                    SmsDesc = "";
                                    CanvertMsg = CanvertMsg + " ~ " + Program.CmpName.ToString();

                                }
                            }
                            else
                            {
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    CanvertMsg = CanvertMsg + " ~ " + Program.CmpName.ToString();

                                }

                            }
                            if (SmsDesc.StartsWith("@"))
                            {
                                int TagEnd = a > 0 ? a : SmsDesc.Length;
                                CanvertMsg = CanvertMsg + SmsDesc.Substring(0, TagEnd);
                                SmsDesc = SmsDesc.Substring(TagEnd);
                            }
                            Flag = SmsDesc.Contains("@");

                        }
                        CanvertMsg = CanvertMsg + SmsDesc;


                        Send_Message(CanvertMsg, mobileNo, Invoices[i].InvNo__IM_InvNo.ToString());


                    }


                }
                return RetVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
            #endregion----------
        }

        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            #region Color Code 1---------
            try
            {
                bool RetVal = false;
                int iRowCount = dataGridView1.Rows.Count;
                string strSelectList = "";
                int iCmpanyGrTotal = 0;
                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 id = 0;
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strSelectList = strSelectList + id.ToString() + ",";
                        iCmpanyGrTotal++;
                    }

                }
                if (iCmpanyGrTotal > 0)
                {
                    strSelectList = strSelectList.Substring(0, strSelectList.Length - 1);
                }
                else
                {
                    strSelectList = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> Accounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invoices = new List<ABM6_Invoice.Defination.Invoice>();
                if (strSelectList != "")
                {
                    Invoices = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Accounts, strSelectList);

                    for (int i = 0; i < Invoices.Count; i++)
                    {
                        string SmsDesc = SMSDesc;
                        string SmsDesc1 = SMSDesc;
                        string CanvertMsg = "";
                        string mobileNo = "";
                        if ((Accounts[i].AccDetails.CtMob1__AD_CtMob1 != null) && (Accounts[i].AccDetails.CtMob1__AD_CtMob1.ToString() != ""))
                        { mobileNo = Accounts[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }

                        if (mobileNo == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            RetVal = true;
                            return true;
                        }
                        Boolean Flag = SmsDesc.Contains("@");
                        int k = 0;
                        for (; (Flag == true); k++)
                        {

                            string Amp = "";
                            int n = SmsDesc.IndexOf("@");
                            Amp = SmsDesc.Substring(0, n);
                            CanvertMsg = CanvertMsg + Amp;
                            SmsDesc = SmsDesc.Substring(n);
                            int a = SmsDesc.IndexOf(" ");
                            if (a > 0)
                            {

                                Amp = SmsDesc.Substring(0, a);
                                if (Amp == "@Invno")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].Prefix__IM_Prefix + "-" + Invoices[i].InvNo__IM_InvNo.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (Amp == "@Invdate")
                                {
                                    // Unlike sendSMS_Due, a space follows the date here, so the
                                    // same template gives one more space after the date in the
                                    // agent message.
                                    CanvertMsg = CanvertMsg + Invoices[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (Amp == "@CustName")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].CustName.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (Amp == "@invamt")
                                {
                                    CanvertMsg = CanvertMsg + Invoices[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(a);
                                }
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    CanvertMsg = CanvertMsg + " ~ " + Program.CmpName.ToString();

                                }

                            }
                            else
                            {
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    CanvertMsg = CanvertMsg + " ~ " + Program.CmpName.ToString();

                                }

                            }
                            if (SmsDesc.StartsWith("@"))
                            {
                                int TagEnd = a > 0 ? a : SmsDesc.Length;
                                CanvertMsg = CanvertMsg + SmsDesc.Substring(0, TagEnd);
                                SmsDesc = SmsDesc.Substring(TagEnd);
                            }
                            Flag = SmsDesc.Contains("@");

                        }
                        CanvertMsg = CanvertMsg + SmsDesc;

                        // One message per invoice, so an agent with several ticked invoices
                        // receives several messages.
                        Send_Message(CanvertMsg, mobileNo, Invoices[i].InvNo__IM_InvNo.ToString());


                    }


                }
                return RetVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

            #endregion------------
        }
        #endregion============================================================
        /// <summary>
        /// Sends one message through the channel chosen by smsFlag: "D" modem port, "G" gateway,
        /// "W" the WayToSMS service. Any other flag sends nothing and leaves errMsg empty, so
        /// nothing is logged.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            // gateway_response stays empty unless the G channel returns at least two characters.
            string gateway_response = "";
            string errMsg = "";

            // smsFlag is compared exactly, so a lower-case "d" matches no channel.
            if (Program.oGlobal.smsFlag == "D")
            {
                // Port, baud rate and timeout come from global settings.
                errMsg = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                // The gateway call takes the number before the text, the opposite order from the
                // modem call above. Both are passed by position, so the order matters.
                errMsg = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

                // Only the first two characters are compared, so a gateway reply that starts with
                // "OK" counts as success for the popup.
                if (errMsg.Length > 1)
                { gateway_response = errMsg.Substring(0, 2); }

                // Every gateway send shows a popup, so a batch shows one box per invoice.
                if (gateway_response == "OK")
                { MessageBox.Show(gateway_response); }
                else
                {MessageBox.Show(errMsg);}
            }

            else if (Program.oGlobal.smsFlag == "W")
            {
                // The W channel, like D, shows no popup. Its reply only decides whether the send
                // is logged below.
                errMsg = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }


            // The log is written only when the whole reply is exactly "OK". A gateway reply with
            // text after "OK" shows success but is not logged.
            if (errMsg == "OK")
            {
                // Unlike btnSendSMS_Click, SMS and Outbox are checked separately, so Outbox is
                // created even when SMS already exists.
                string ActualPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(ActualPath + "\\SMS"))
                {
                    Directory.CreateDirectory(ActualPath + "\\SMS");
                }
                if (!Directory.Exists(ActualPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(ActualPath + "\\SMS\\Outbox");
                }
                // The timestamp is built the same way as in btnSendSMS_Click, from the local clock
                // when the reply has already come back.
                string d2 = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // File name is company code, yyyyMMdd_HHmmss and invoice number under SMS\Outbox.
                // A repeat send for the same invoice within one second overwrites the earlier
                // file.
                string d1 = ActualPath + "SMS\\" + "Outbox" + "\\" + Program.CmpCode.ToString() + "_" + d2 + "_" + InvNo + ".csv";
                FileStream res = new System.IO.FileStream(d1, FileMode.Create, FileAccess.Write);
                StreamWriter sw1 = new StreamWriter(res);

                // The logged line is "number,message", the same shape btnSendSMS_Click writes.
                Desc = Number + "," + Desc;
                sw1.WriteLine(Desc);
                // Closing the writer flushes the line and also closes the file stream opened
                // above.
                sw1.Close();
            }
        }
    }
}
