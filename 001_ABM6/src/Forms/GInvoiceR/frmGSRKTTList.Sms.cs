/*
 * Filters keystrokes, refreshes the invoice grid, prints reports and builds SMS texts for a form
 * whose grid holds a check box in column 0 and an IM_Id column. The challan print and the SMS
 * paths start the same way: they scan the grid for checked rows and join the IM_Id values of those
 * rows into a comma-separated string. That string goes either to a report viewer as a parameter or
 * to Program.ObjInvoiceDL, which returns the invoices and fills a list of accounts in parallel
 * with them. Each SMS path then walks a template and replaces @ tokens with fields of the matching
 * invoice. The result is either written as a one-line CSV file per invoice or passed, with a
 * mobile number and the invoice number, to Send_Message. Every method except Print_DelivaryChallan
 * and the two empty handlers catches exceptions, shows the message and writes it to the exception
 * log through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Voucher.Defination;
using System.IO;
using ABM6_Reports;
using ABM_6.Reports.Master;
using ABM6_Item.Defination;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM_6.Forms.GInvoiceR;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTList : Form
    {

        #region ............... KeyPress Events ...............

        /// <summary>
        /// Hands the key event to KeyPressValidation, so this amount box accepts only digits,
        /// backspace and a single decimal point.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". The same text is shown to the user and written to the exception log,
                // and every catch block below builds it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// To Perform Key Press Validation When Amount Text Box KP event Occur  
        /// </summary>
        /// <param name="t">Reference to Text Box </param>
        /// <param name="e"> Argument from the calling method</param>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // once a decimal point is present, only digits and backspace are allowed
                if (t.Text.Contains('.'))
                {
                    // Setting Handled to true drops the character before it reaches the box. The
                    // test looks at the whole text, not at the caret position, so a second '.' is
                    // refused anywhere in it. For example, with "12.5" in the box, typing '.' is
                    // rejected and typing '7' is accepted.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else // to allow .  
                {
                    // With no point present yet, a leading '.' is also accepted, so ".5" can be
                    // entered. Any character other than a digit, backspace or '.' is refused.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region ............... Textbox Events ...............

        /// <summary>
        /// To Load the Transpoter Wise List when Text Changes 
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            // Calls Fill_InviceGridView on every text change, so the grid is reloaded once for
            // each character the user types or deletes.
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }


        }

        #endregion

        #region ............... Combobox Events ...............

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Print Selected reccord 
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                // Stores the index of the grid's current row in the intRow field before the print
                // type is chosen. With no current row, reading Index throws, the catch block
                // reports the error, and nothing prints.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // The branches compare the exact, case-sensitive text of cmbPrintList. Text that
                // matches none of them does nothing and shows no message.
                string ss = cmbPrintList.Text.ToString();
                if (ss == "Invoice")
                {

                    Print_Invoice1();
                }
                else if (ss == "InvoiceList")  // Invoice List Print
                {

                    Print_InvoiceList();

                }
                else if (ss == "InvoiceDetail")
                {

                    Print_InvoiceListdetail();

                }
                else if (ss == "Challan")
                {

                    Print_DelivaryChallan();

                }

                else if (ss == "GST Summary" ||
                        ss == "TCS Summary" ||
                        ss == "GST Summary-HSNDetails" ||
                        ss == "GST Summary-Details" ||
                        ss == "CustWise GST Summary" ||
                        ss == "CustWise GST Summary-Details")
                {

                    // All six summary variants make the same call with no argument, so this method
                    // passes nothing that tells them apart.
                    Print_GSTSummary();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }




        /// <summary>
        /// Collects the IM_Id values of the checked, visible rows and opens SRChallanReport.Rpt
        /// with those ids as a parameter. It has no catch of its own, so when it is called from
        /// btnPrint_Click, a parse failure is reported by that handler.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            // The scan stops one row short of Rows.Count, so the last grid row is never examined.
            int ct = dataGridView1.Rows.Count - 1;
            int cntChk = 0;
            String strid = "";
            for (int i = 0; i < ct; i++)
            {
                long id = 0;
                // Convert.ToBoolean returns false for a null cell value, so a row whose check box
                // was never touched counts as unchecked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // A checked row that is hidden, for example by a filter, is skipped and is not
                    // printed.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // One checked, visible row with an empty or null IM_Id stops the whole
                        // print with a warning, even when other checked rows hold valid ids.
                        if (dataGridView1["IM_Id", i].Value != null && dataGridView1["IM_Id", i].Value.ToString() != "")
                        {
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            // For ids 12 and 15 this builds "12,15,". The trailing comma is
                            // removed after the scan.
                            strid = strid + id + ",";
                            cntChk = cntChk + 1;
                        }

                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            // No valid checked row means no report is opened.
            if (cntChk == 0)
            {
                MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Drops the trailing comma. cntChk above zero guarantees the string ends with one,
                // so "12,15," becomes "12,15".
                strid = strid.Substring(0, strid.Length - 1);

                // The header flag is always "Y" on this path.
                string HeaderVisible = "Y";

                Reports.Master.rptViewer f2 = new Reports.Master.rptViewer();
                f2.ReportName = "SRChallanReport.Rpt";
                f2.ReportPath = Program.oGlobal.RptPath;
                // When preview is unchecked, DirectPrint is set to "T". Otherwise it is left at
                // whatever value the viewer starts with.
                if (chkPrintPreview.Checked == false)
                    f2.DirectPrint = "T";

                // Reads key MaxCounter1 from section ChallanList of the company INI file and
                // passes "20" as the fallback value.
                string DM_Factor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> ParamList_1 = new List<AmisysItem>();

                // The report receives three named parameters, HeaderVisible, DMFactor and strIds1.
                // The numeric arguments of each AmisysItem are 0.
                ParamList_1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParamList_1.Add(new AmisysItem("DMFactor", 0, DM_Factor, 0));
                ParamList_1.Add(new AmisysItem("strIds1", 0, strid, 0));

                f2.ParameterList = ParamList_1;
                f2.Show();

            }
        }

        /// <summary>
        /// Writes one CSV file per selected invoice under the application folder. Each file holds a
        /// single line: the customer mobile number, a comma, then the filled-in message.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {

                // Unlike the challan print, this scan covers every row, including the last one,
                // and does not check visibility.
                int ct = dataGridView1.Rows.Count;
                String strid = "";
                Int64 cntChk = 0;
                for (int i = 0; i < ct; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        // A checked row whose IM_Id is null or not a number throws here. The catch
                        // reports it, and no file is written for any row.
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strid = strid + id.ToString() + ",";
                        cntChk = cntChk + 1;

                    }
                }

                // An empty selection leaves strid empty, so the block below is skipped without any
                // message to the user.
                if (cntChk > 0)
                {
                    strid = strid.Substring(0, strid.Length - 1);
                }
                else
                {
                    strid = "";
                }
                List<ABM6_Account.Account> AList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> iList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strid != "")
                {
                    // The invoices come back as the return value, and the accounts fill AList
                    // through the ref argument. The loop reads AList[ind] beside iList[ind], so
                    // both lists must have the same length and order.
                    iList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AList, strid);

                    for (int ind = 0; ind < iList.Count; ind++)
                    {
                        // The literal is the fallback passed to INIRead. A template stored under
                        // key SMS1 of section SMS in the company INI file takes its place.
                        string str1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        str1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", str1);
                        // Starting the output with the mobile number and a comma makes the written
                        // line "mobile,message". The number is taken from Mobile1, not from CtMob1
                        // as in the send methods below.
                        String str2 = AList[ind].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        // Each pass copies the text before the next '@', then consumes one token.
                        // The loop ends when no '@' is left in the unread part of the template.
                        Boolean flag = str1.Contains("@");
                        for (int l = 0; flag == true; l++)
                        {
                            string str3 = "";
                            // The loop is only entered while the template still holds an '@', so
                            // IndexOf finds one here on every pass.
                            int ind1 = str1.IndexOf("@");
                            // For "Your bill no @Invno dated ..." the first pass copies "Your bill
                            // no " into the output, and str1 then starts at "@Invno".
                            str3 = str1.Substring(0, ind1);
                            str2 = str2 + str3;
                            str1 = str1.Substring(ind1);
                            // A token runs from '@' to the next space. str1 starts with '@', so
                            // index1 is either -1, when no space follows, or at least 1.
                            int index1 = str1.IndexOf(" ");
                            // A token with no following space is only substituted when it is
                            // exactly "@Cmpname". Any other token is copied as it stands below.
                            if (index1 > 0)
                            {
                                str3 = str1.Substring(0, index1);
                                // An unrecognised token such as "@foo " is copied as it stands
                                // below.
                                if (str3 == "@Invno")
                                {
                                    // For "@Invno dated", the value and a space are appended, and
                                    // str1 keeps " dated ...", space included.
                                    str2 = str2 + iList[ind].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    str1 = str1.Substring(index1);
                                }
                                else if (str3 == "@Invdate")
                                {
                                    // ToShortDateString uses the current culture, so the date
                                    // layout follows the machine's regional settings.
                                    str2 = str2 + iList[ind].Date__IM_Date.ToShortDateString() + " ";
                                    str1 = str1.Substring(index1);
                                }
                                else if (str3 == "@invamt")
                                {
                                    str2 = str2 + iList[ind].BillAmt__IM_BillAmt.ToString() + " ";
                                    str1 = str1.Substring(index1);
                                }
                                if (str1 == "@Cmpname")
                                {
                                    str1 = "";
                                    str2 = str2 + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This is reached only when the token has no space after it, so it
                                // runs only at the end of the template.
                                if (str1 == "@Cmpname")
                                {
                                    str1 = "";
                                    str2 = str2 + Program.CmpName.ToString();
                                }
                            }
                            // Without this step an unmatched token would be found again on the
                            // next pass and the loop would never end. It copies up to the space,
                            // or to the end of the text when no space follows.
                            if (str1.StartsWith("@"))
                            {
                                int TagEnd = index1 > 0 ? index1 : str1.Length;
                                str2 = str2 + str1.Substring(0, TagEnd);
                                str1 = str1.Substring(TagEnd);
                            }
                            flag = str1.Contains("@");
                        }
                        // Appends whatever text follows the last token, for example a trailing
                        // full stop.
                        str2 = str2 + str1;
                        // BaseDirectory normally ends with a path separator, which is why the file
                        // path below joins "SMS\\" to it directly.
                        string dir = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only in the same run that creates SMS. If
                        // SMS already exists without Outbox, Outbox is not created. The files
                        // themselves are written to SMS, not to Outbox.
                        if (!Directory.Exists(dir + "\\SMS"))
                        {
                            Directory.CreateDirectory(dir + "\\SMS");
                            if (!Directory.Exists(dir + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(dir + "\\SMS\\Outbox");
                            }
                        }

                        // Builds a timestamp of a four-digit year, a two-digit month and day, an
                        // underscore, then two-digit hour, minute and second.
                        string time = (DateTime.Now.Date.Year) + (DateTime.Now.Date.Month).ToString("00") + (DateTime.Now.Date.Day).ToString("00") + "_" +
                                    (DateTime.Now.Hour).ToString("00") + (DateTime.Now.Minute).ToString("00") + (DateTime.Now.Second).ToString("00");
                        // The file name is company code, timestamp and invoice number.
                        // FileMode.Create replaces an existing file of that name, so two invoices
                        // with the same InvNo in the same second leave only the second message.
                        string fpath = dir + "SMS\\" + Program.CmpCode.ToString() + "_" + time + "_" + iList[ind].InvNo__IM_InvNo.ToString() + ".csv";
                        FileStream fs1 = new FileStream(fpath, FileMode.Create, FileAccess.Write);
                        StreamWriter m_streamWriter1 = new StreamWriter(fs1);
                        m_streamWriter1.WriteLine(str2);

                        // Closing the writer flushes the line and closes the underlying FileStream
                        // as well.
                        m_streamWriter1.Close();


                    }
                    // Shown once after every selected invoice has been written. Because the
                    // empty-selection case skips this block, it is never shown when nothing was
                    // checked.
                    MessageBox.Show("Success......");

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region ............... TextBox Events ...............

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept digits and backspace only, with no decimal point.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region ............... CheckBox Events ...............



        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // The grid is reloaded only while the FilterFlag field holds "T". Any other value
                // leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }


        }

        #endregion

        #region SMS CODE

        /// <summary>
        /// Sends a transport message for each checked invoice, with the customer's CtMob1 number as
        /// the recipient. It returns true whenever it stops early: no selection, a missing number
        /// or an exception. It returns false after every invoice has been passed to Send_Message.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool Flag1 = false;
                // As in btnSendSMS_Click, every row is scanned without a visibility check. A
                // checked row without a numeric IM_Id throws and ends the method with true.
                int ct = dataGridView1.Rows.Count;
                string strid1 = "";
                int cntChk = 0;

                for (int i = 0; i < ct; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strid1 = strid1 + id.ToString() + ",";
                        cntChk = cntChk + 1;

                    }
                }

                if (cntChk > 0)
                {
                    strid1 = strid1.Substring(0, strid1.Length - 1);
                }
                else
                {
                    strid1 = "";
                    // Unlike btnSendSMS_Click, an empty selection is reported to the user and
                    // counts as an early stop.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> AList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> iList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strid1 != "")
                {
                    // The accounts fill AList in parallel with the returned invoices, and
                    // AList[ind] is read beside iList[ind].
                    iList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AList, strid1);

                    for (int ind = 0; ind < iList.Count; ind++)
                    {
                        // The template comes from the caller, and the output starts empty because
                        // the mobile number is passed to Send_Message separately.
                        string str1 = SMSDesc;
                        String str2 = "";
                        string strmobile = "";
                        if (AList[ind].AccDetails.CtMob1__AD_CtMob1 != null && AList[ind].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strmobile = AList[ind].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // The first invoice whose account lacks a CtMob1 number stops the whole
                        // batch. Invoices earlier in the list have already been passed to
                        // Send_Message by then.
                        if (strmobile == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            Flag1 = true;
                            return true;
                        }
                        Boolean flag = str1.Contains("@");
                        for (int l = 0; flag == true; l++)
                        {
                            string str3 = "";
                            int ind1 = str1.IndexOf("@");
                            str3 = str1.Substring(0, ind1);
                            str2 = str2 + str3;
                            str1 = str1.Substring(ind1);
                            int index1 = str1.IndexOf(" ");
                            // The recognised tokens include their trailing dot, as in "@L.R.No."
                            // and "@LRDate.", because a token ends only at a space. Those two
                            // values are written followed by ". ", which puts the dot back into
                            // the output.
                            if (index1 > 0)
                            {
                                str3 = str1.Substring(0, index1);
                                if (str3 == "@trana")
                                {
                                    str2 = str2 + iList[ind].TransportName__IM_Transport.ToString() + " ";
                                    str1 = str1.Substring(index1);
                                }
                                else if (str3 == "@L.R.No.")
                                {
                                    str2 = str2 + iList[ind].LRNo__IM_LRNo.ToString() + ". ";
                                    str1 = str1.Substring(index1);
                                }
                                else if (str3 == "@LRDate.")
                                {
                                    // The LR date is written as dd-MM-yy, with a two-digit year.
                                    str2 = str2 + iList[ind].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    str1 = str1.Substring(index1);
                                }
                                // After a substitution, str1 starts with the space that followed
                                // the token. This check catches a template ending "@LRDate.
                                // @Cmpname.": str1 becomes " @Cmpname.", and " ~ " plus the
                                // company name is appended.
                                if (str1 == " @Cmpname.")
                                {
                                    str1 = "";
                                    str2 = str2 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Reached when "@Cmpname." is the last token and nothing follows
                                // it. Like the check above, it appends " ~ " and the company name
                                // in place of the token.
                                if (str1 == "@Cmpname.")
                                {
                                    str1 = "";
                                    str2 = str2 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (str1.StartsWith("@"))
                            {
                                int TagEnd = index1 > 0 ? index1 : str1.Length;
                                str2 = str2 + str1.Substring(0, TagEnd);
                                str1 = str1.Substring(TagEnd);
                            }
                            flag = str1.Contains("@");
                        }
                        str2 = str2 + str1;


                        Send_Message(str2, strmobile, iList[ind].InvNo__IM_InvNo.ToString());
                    }
                }
                return Flag1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Sends a due-bill message for each checked invoice, with the customer's CtMob1 number as
        /// the recipient. The template is consumed through orgstr, and the return values follow the
        /// same rules as sendSMS_LRNo.
        /// </summary>
        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool Flag1 = false;
                int ct = dataGridView1.Rows.Count;
                string strid1 = "";
                int cntChk = 0;

                for (int i = 0; i < ct; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strid1 = strid1 + id.ToString() + ",";
                        cntChk = cntChk + 1;

                    }
                }

                if (cntChk > 0)
                {
                    strid1 = strid1.Substring(0, strid1.Length - 1);
                }
                else
                {
                    strid1 = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> AList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> iList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strid1 != "")
                {
                    // The same customer lookup as sendSMS_LRNo, so AList again runs in parallel
                    // with iList.
                    iList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AList, strid1);

                    for (int ind = 0; ind < iList.Count; ind++)
                    {
                        string str1 = SMSDesc;
                        string orgstr = SMSDesc;
                        string str2 = "";
                        string strmobile = "";
                        if (AList[ind].AccDetails.CtMob1__AD_CtMob1 != null && AList[ind].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strmobile = AList[ind].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A missing number stops the batch at that invoice, after the earlier
                        // invoices have been sent.
                        if (strmobile == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            Flag1 = true;
                            return true;
                        }

                        Boolean flag = orgstr.Contains("@");
                        for (int l = 0; flag == true; l++)
                        {
                            string str3 = "";
                            int ind1 = orgstr.IndexOf("@");
                            str3 = orgstr.Substring(0, ind1);
                            str2 = str2 + str3;
                            orgstr = orgstr.Substring(ind1);
                            int index1 = orgstr.IndexOf(" ");
                            if (index1 > 0)
                            {
                                str3 = orgstr.Substring(0, index1);
                                if (str3 == "@Invno")
                                {
                                    // The invoice number is written as prefix, hyphen, then
                                    // number. For prefix "GS" and number 101, the output is
                                    // "GS-101 ".
                                    str2 = str2 + iList[ind].Prefix__IM_Prefix + "-" + iList[ind].InvNo__IM_InvNo + " ";
                                    orgstr = orgstr.Substring(index1);
                                }
                                else if (str3 == "@Invdate")
                                {
                                    // This date branch appends no space after the value, so only
                                    // the space left in the template follows the date.
                                    str2 = str2 + iList[ind].Date__IM_Date.ToString("dd-MM-yy");
                                    orgstr = orgstr.Substring(index1);
                                }
                                else if (str3 == "@invamt")
                                {
                                    str2 = str2 + iList[ind].BillAmt__IM_BillAmt.ToString() + " ";
                                    orgstr = orgstr.Substring(index1);
                                }
                                if (orgstr == "@Cmpname.")
                                {
                                    orgstr = "";
                                    str2 = str2 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A template ending "@invamt @Cmpname." reaches this point on the
                                // next pass. The leading space is copied first, orgstr becomes
                                // "@Cmpname.", and index1 is -1, so the token becomes " ~ " plus
                                // the company name.
                                if (orgstr == "@Cmpname.")
                                {
                                    orgstr = "";
                                    str2 = str2 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (orgstr.StartsWith("@"))
                            {
                                int TagEnd = index1 > 0 ? index1 : orgstr.Length;
                                str2 = str2 + orgstr.Substring(0, TagEnd);
                                orgstr = orgstr.Substring(TagEnd);
                            }
                            flag = orgstr.Contains("@");
                        }
                        str2 = str2 + orgstr;
                        // Each invoice's text, the customer number and the invoice number go to
                        // Send_Message, one call per invoice.
                        Send_Message(str2, strmobile, iList[ind].InvNo__IM_InvNo.ToString());
                    }
                }
                return Flag1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }



        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool Flag1 = false;
                int ct = dataGridView1.Rows.Count;
                string strid1 = "";
                int cntChk = 0;

                for (int i = 0; i < ct; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strid1 = strid1 + id.ToString() + ",";
                        cntChk = cntChk + 1;

                    }
                }

                if (cntChk > 0)
                {
                    strid1 = strid1.Substring(0, strid1.Length - 1);
                }
                else
                {
                    strid1 = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> AList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> iList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strid1 != "")
                {
                    // The agent lookup fills AList, and the number read below is taken from the
                    // AList entry at the same index as each invoice.
                    iList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AList, strid1);

                    for (int ind = 0; ind < iList.Count; ind++)
                    {
                        string str1 = SMSDesc;
                        String str2 = "";
                        string strmobile = "";
                        if (AList[ind].AccDetails.CtMob1__AD_CtMob1 != null && AList[ind].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strmobile = AList[ind].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (strmobile == "")
                        {
                            // The first invoice whose agent lacks a number stops the batch and
                            // returns true.
                            MessageBox.Show("Enter Agent Number First");
                            Flag1 = true;
                            return true;
                        }
                        Boolean flag = str1.Contains("@");
                        for (int l = 0; flag == true; l++)
                        {
                            string str3 = "";
                            int ind1 = str1.IndexOf("@");
                            str3 = str1.Substring(0, ind1);
                            str2 = str2 + str3;
                            str1 = str1.Substring(ind1);
                            int index1 = str1.IndexOf(" ");
                            if (index1 > 0)
                            {
                                str3 = str1.Substring(0, index1);
                                if (str3 == "@CustName")
                                {
                                    // After this substitution, str3 still holds "@CustName", so
                                    // none of the following comparisons match on this pass.
                                    str2 = str2 + iList[ind].CustName.ToString() + " ";
                                    str1 = str1.Substring(index1);
                                }
                                if (str3 == "@trana")
                                {
                                    str2 = str2 + iList[ind].TransportName__IM_Transport.ToString() + " ";
                                    str1 = str1.Substring(index1);
                                }
                                else if (str3 == "@L.R.No.")
                                {
                                    str2 = str2 + iList[ind].LRNo__IM_LRNo.ToString() + ". ";
                                    str1 = str1.Substring(index1);
                                }
                                else if (str3 == "@LRDate.")
                                {
                                    str2 = str2 + iList[ind].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    str1 = str1.Substring(index1);
                                }
                                // Same end-of-template shortcut as sendSMS_LRNo: a remaining "
                                // @Cmpname." becomes " ~ " plus the company name.
                                if (str1 == " @Cmpname.")
                                {
                                    str1 = "";
                                    str2 = str2 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (str1 == "@Cmpname.")
                                {
                                    str1 = "";
                                    str2 = str2 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (str1.StartsWith("@"))
                            {
                                // An unmatched token, or "@Cmpname." in the middle of the
                                // template, is copied verbatim so that the loop moves past it.
                                int TagEnd = index1 > 0 ? index1 : str1.Length;
                                str2 = str2 + str1.Substring(0, TagEnd);
                                str1 = str1.Substring(TagEnd);
                            }
                            flag = str1.Contains("@");
                        }
                        str2 = str2 + str1;


                        Send_Message(str2, strmobile, iList[ind].InvNo__IM_InvNo.ToString());
                    }
                }
                return Flag1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                bool Flag1 = false;
                int ct = dataGridView1.Rows.Count;
                string strid1 = "";
                int cntChk = 0;

                for (int i = 0; i < ct; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strid1 = strid1 + id.ToString() + ",";
                        cntChk = cntChk + 1;

                    }
                }

                if (cntChk > 0)
                {
                    strid1 = strid1.Substring(0, strid1.Length - 1);
                }
                else
                {
                    strid1 = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> AList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> iList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strid1 != "")
                {
                    // The same agent lookup as sendSMS_LRNo_Agent, read by the same index as each
                    // invoice.
                    iList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AList, strid1);

                    for (int ind = 0; ind < iList.Count; ind++)
                    {
                        string str1 = SMSDesc;
                        string orgstr = SMSDesc;
                        string str2 = "";
                        string strmobile = "";
                        if (AList[ind].AccDetails.CtMob1__AD_CtMob1 != null && AList[ind].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strmobile = AList[ind].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A missing agent number stops the batch at that invoice and returns true.
                        if (strmobile == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            Flag1 = true;
                            return true;
                        }

                        Boolean flag = orgstr.Contains("@");
                        for (int l = 0; flag == true; l++)
                        {
                            string str3 = "";
                            int ind1 = orgstr.IndexOf("@");
                            str3 = orgstr.Substring(0, ind1);
                            str2 = str2 + str3;
                            orgstr = orgstr.Substring(ind1);
                            int index1 = orgstr.IndexOf(" ");
                            if (index1 > 0)
                            {
                                str3 = orgstr.Substring(0, index1);
                                if (str3 == "@Invno")
                                {
                                    // Written as prefix, hyphen, then invoice number, followed by
                                    // a space.
                                    str2 = str2 + iList[ind].Prefix__IM_Prefix + "-" + iList[ind].InvNo__IM_InvNo + " ";
                                    orgstr = orgstr.Substring(index1);
                                }
                                else if (str3 == "@Invdate")
                                {
                                    // Unlike sendSMS_Due, this date is followed by an extra space.
                                    str2 = str2 + iList[ind].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    orgstr = orgstr.Substring(index1);
                                }
                                else if (str3 == "@CustName")
                                {
                                    str2 = str2 + iList[ind].CustName.ToString() + " ";
                                    orgstr = orgstr.Substring(index1);
                                }
                                else if (str3 == "@invamt")
                                {
                                    str2 = str2 + iList[ind].BillAmt__IM_BillAmt.ToString() + " ";
                                    orgstr = orgstr.Substring(index1);
                                }
                                if (orgstr == "@Cmpname.")
                                {
                                    orgstr = "";
                                    str2 = str2 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // When "@Cmpname." is the final token, it is replaced by " ~ " and
                                // the company name, and orgstr becomes empty so that the loop
                                // ends.
                                if (orgstr == "@Cmpname.")
                                {
                                    orgstr = "";
                                    str2 = str2 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (orgstr.StartsWith("@"))
                            {
                                int TagEnd = index1 > 0 ? index1 : orgstr.Length;
                                str2 = str2 + orgstr.Substring(0, TagEnd);
                                orgstr = orgstr.Substring(TagEnd);
                            }
                            flag = orgstr.Contains("@");
                        }
                        str2 = str2 + orgstr;
                        // One Send_Message call per invoice, with the agent's number as the
                        // recipient.
                        Send_Message(str2, strmobile, iList[ind].InvNo__IM_InvNo.ToString());
                    }
                }
                return Flag1;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed IM_Id parse or a failed lookup, is reported
                // and logged, and the method returns true as an early stop.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        #endregion
    }
}
