/*
 * Sends invoice details from the checked grid rows over WhatsApp, cancels or restores a single
 * invoice, and copies the item images of the checked invoices into a per-invoice temporary folder.
 * Every action starts by reading the checkbox in column 0 of dataGridView1, and most then pass the
 * checked rows' IM_Id values as one comma-separated string to the invoice data layer. The WhatsApp
 * paths differ in where they get the text and the numbers. sendSMS_WhatsApp builds one browser URL
 * from grid values and the contacts held in objAcc. sendWhatsup and sendWhatsupMultiple reload
 * invoices and accounts from the data layer and call the account layer's WhatsApp API once per
 * number. Errors are caught in each method, shown to the user and written to the exception log.
 */
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Reports;
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressList : Form
    {
        /// <summary>
        /// Builds one combined message for all checked rows and opens it in the browser through
        /// WhatsApp Web links. It returns true when nothing is checked or an exception is caught.
        /// It returns false after sending and also when the checked rows belong to different
        /// customers.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                // Holds the template for the row being processed. Index 0 gets "@newl@cmpname"
                // appended before substitution.
                string SMSDescriptionTmpline = "";
                // Accumulates the substituted text of every checked row, each part followed by a
                // blank line.
                string smshtmleandl = "";

                bool flag = false;

                // The loop runs over every row, including the last one.
                int abc = dataGridView1.Rows.Count;
                int num1 = 0;
                string custid = "";
                for (int x = 0; x < abc; x++)
                {

                    
                    if (Convert.ToBoolean(dataGridView1[0, x].Value) == true)
                    {
                        // The first checked row fixes the customer id. Any later checked row with
                        // a different IM_CustId aborts before anything is sent, because the
                        // recipients come from the single objAcc account, not from the rows.
                        if (custid == "")
                        {
                            custid = dataGridView1["IM_CustId", x].Value.ToString();
                        }
                        if (custid != dataGridView1["IM_CustId", x].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return flag;
                        }

                        SmsVariable variable = new SmsVariable();
                        // InvoiceNo, CustRefNo and the three name fields are copied only when
                        // their columns exist in the current grid layout. The date, LR, amount and
                        // transport columns are read unconditionally, so a null or unparsable
                        // value there throws and lands in the catch block.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo") == true)
                            variable.InvoiceNo = dataGridView1["IM_InvoiceNo", x].Value.ToString();

                        if (dataGridView1.Columns.Contains("IM_CustRefNo") == true)
                            variable.CustRefNo = dataGridView1["IM_CustRefNo", x].Value.ToString();

                        variable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", x].Value.ToString());
                        variable.LrNo = dataGridView1["IM_LRNo", x].Value.ToString();
                        variable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", x].Value.ToString());

                        variable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", x].Value.ToString());

                        variable.TransportName = dataGridView1["IM_Transport", x].Value.ToString();


                        if (dataGridView1.Columns.Contains("CustName") == true)
                            variable.CustName = dataGridView1["CustName", x].Value.ToString();
                        if (dataGridView1.Columns.Contains("SuppName") == true)
                            variable.SuppName = dataGridView1["SuppName", x].Value.ToString();
                        if (dataGridView1.Columns.Contains("AgentName") == true)
                            variable.AgentName = dataGridView1["AgentName", x].Value.ToString();


                        SMSDescriptionTmpline = SMSDescription[0];
                        SMSDescriptionTmpline = SMSDescriptionTmpline + "@newl@cmpname";
                        smshtmleandl = smshtmleandl + Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDescriptionTmpline, Program.CmpName, variable);
                        smshtmleandl = smshtmleandl + Environment.NewLine + Environment.NewLine;

                        // Only the first two template entries are used. A second entry adds
                        // another substituted block for the same row, without the appended company
                        // token.
                        if (SMSDescription.Length > 1)
                        {
                            SMSDescriptionTmpline = SMSDescription[1];
                            smshtmleandl = smshtmleandl + Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDescriptionTmpline, Program.CmpName, variable);
                            smshtmleandl = smshtmleandl + Environment.NewLine + Environment.NewLine;
                        }

                        num1 = num1 + 1;
                    }
                }
                if (num1 > 0)
                {
                    string Asample = "";
                    // The first itemType entry becomes a bold heading, since WhatsApp renders text
                    // between asterisks in bold.
                    string strfintot = "*" + itemType[0] + "*";
                    Asample = strfintot + Environment.NewLine + Environment.NewLine + smshtmleandl;

                    // The footer setting defaults to "T" when the INI key is missing. After
                    // wrapping, "F" means no footer and "T" means the bold company name. Any other
                    // value is used as its own bold text; for example, "Thanks" becomes
                    // "*Thanks*".
                    string footer = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    footer = "*" + footer + "*";
                    if (footer != "*F*")
                    {
                        Asample = Asample + (footer == "*T*" ? "*" + Program.CmpName + "*" : footer);
                    }

                    // Line breaks are turned into the URL-encoded newline so the text survives as
                    // a single query-string value; Environment.NewLine is "\r\n" on Windows, so
                    // the earlier separators are caught here.
                    Asample = Asample.Replace("\r\n", "%0a");

                    string urlAddress = "";


                    // Counts how many contact slots received the link. Each of the first three
                    // slots is used only when its check flag is 'T' and its mobile number is
                    // non-empty, and each such slot opens its own browser tab with "91" prefixed
                    // to the number.
                    int chknofor = 0;
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        urlAddress = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + Asample;
                        System.Diagnostics.Process.Start(urlAddress);
                        chknofor = chknofor + 1;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        urlAddress = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + Asample;
                        System.Diagnostics.Process.Start(urlAddress);
                        chknofor = chknofor + 1;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        urlAddress = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + Asample;
                        System.Diagnostics.Process.Start(urlAddress);
                        chknofor = chknofor + 1;
                    }

                    // When no slot qualified, the link is opened without a phone parameter, so the
                    // recipient is chosen in WhatsApp itself.
                    if (chknofor == 0)
                    {
                        urlAddress = "https://web.whatsapp.com/send/?app_absent=1&text=" + Asample;
                        System.Diagnostics.Process.Start(urlAddress);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Cancels the single checked invoice, or restores it if it is already cancelled, after a
        /// chain of checks where any failure shows a message and returns. The order matters:
        /// grid-based checks run first, then the data-layer validations, and only then the
        /// confirmation dialog.
        /// </summary>
        private void btncancelbill_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int FindTrueCheckbox = 0;
                // Get_Selected_Invoices fills the checked-row count and GvId by reference. intRow,
                // used below as the selected row's index, is not assigned in this method.
                Get_Selected_Invoices(ref FindTrueCheckbox, ref GvId);

                // Exactly one checked row is required. Otherwise every checkbox is cleared and
                // focus returns to column 0 of the current row.
                if (FindTrueCheckbox > 1 || FindTrueCheckbox == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    { dataGridView1[0, i].Value = 0; }
                    dataGridView1.Focus();
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                    return;
                }

                // A LightYellow background on column 1 marks a row that cannot be cancelled. The
                // colours are compared through their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not cancel this Record.");
                    return;
                }

                // A bill with a positive amount is blocked when its Flag is "C" or "P", unless it
                // is a Cash bill. This check is skipped entirely when the grid has no Flag column.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if (dataGridView1.Columns.Contains("Flag") == true)
                    {
                        if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() =="P" ) && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                        {


                            LogMessage = "you can not cancel this bill";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                    }
                }

                // Any non-zero AgentCommId blocks cancellation, because agent commission has
                // already been generated for the bill.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "you can not cancel this bill ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                bool returnflag = false;

                // In both data-layer validations, true means the invoice must not be cancelled
                // here. The GST check sends the user to the invoice list screen instead.
                returnflag = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (returnflag)
                {
                    LogMessage = "Sorry... This Record Can Not Be cancelled.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                returnflag = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (returnflag)
                {
                    LogMessage = "Sorry you can not edit or cancel this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or cancel this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                string YNFlag = "Y";
                LogMessage = "Are You sure want to cancel This Invoice No : " + InvoiceNo + " Record";

                // An already-cancelled invoice switches the dialog text to a restore prompt.
                // YNFlag "N" tells CancelInvoice to restore rather than cancel; for example, a
                // live invoice keeps "Y" and is cancelled on Yes.
                returnflag = Program.ObjInvoiceDL.Validate_InvoiceCancelled(GvId.ToString());
                if (returnflag)
                {
                    LogMessage = "This Record already cancelled. Do you want to retrive this record ???";
                    YNFlag = "N";
                }
                switch (MessageBox.Show(LogMessage, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            // Only a return value of 1 counts as success and triggers the message
                            // and the grid reload. Any other value ends silently.
                            int i = Program.ObjInvoiceDL.CancelInvoice(GvId, YNFlag, false);
                            if (i == 1)
                            {
                                if (YNFlag == "Y")
                                    MessageBox.Show("Invoice cancelled successfully.");
                                else
                                    MessageBox.Show("Record Retrive successfully.. edit once and saved Record. ");

                                Fill_InviceGridView();
                            }
                        }
                        break;
                    case DialogResult.No:
                        { Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record."); }
                        break;
                }

                // GvId is cleared after the dialog whether the user answered Yes or No. The early
                // returns above leave it as Get_Selected_Invoices set it.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbFilterByInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid reloads only while FilterFlag is "T", so changes to the filter combo at
            // other times do not trigger a query.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            sendWhatsup();
        }

        /// <summary>
        /// Sends a fixed dispatch message for each checked invoice to the customer account's
        /// WhatsApp number through the account layer's API. It returns true when nothing is checked
        /// or an exception is caught, and false otherwise.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {
                bool flag = false;

                int abc = dataGridView1.Rows.Count;
                string num1 = "";

                int num3 = 0;
                for (int x = 0; x < abc; x++)
                {
                    // Collects the IM_Id of each checked row into a comma-separated list. For
                    // example, ids 12 and 15 give "12,15,", and the trailing comma is removed
                    // below to leave "12,15".
                    if (Convert.ToBoolean(dataGridView1[0, x].Value) == true)
                    {
                        long num2 = 0;

                        num2 = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                        num1 = num1 + num2.ToString() + ",";
                        num3 = num3 + 1;
                    }
                }
                if (num3 > 0)
                {
                    num1 = num1.Substring(0, (num1.Length) - 1);
                }
                else
                {
                    num1 = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> _objInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (num1 != "")
                {
                    // The call returns the invoices and fills objAccount by reference. The loop
                    // reads objAccount[i] alongside _objInvoice[i], so it relies on both lists
                    // having matching order and length.
                    _objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccount, num1);

                    for (int i = 0; i < _objInvoice.Count; i++)
                    {
                        SmsVariable objSM = new SmsVariable();
                        objSM.Prefix = _objInvoice[i].Prefix__IM_Prefix;
                        objSM.InvNo = _objInvoice[i].InvNo__IM_InvNo;
                        objSM.InvoiceNo = _objInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        objSM.InvDate = _objInvoice[i].Date__IM_Date;
                        objSM.LrNo = _objInvoice[i].LRNo__IM_LRNo;
                        objSM.LrDate = _objInvoice[i].LRDate__IM_LRDate;
                        objSM.Amount = _objInvoice[i].BillAmt__IM_BillAmt;
                        objSM.TransportName = _objInvoice[i].TransportName__IM_Transport;
                        objSM.CustName = _objInvoice[i].CustName;
                        objSM.AgentName = _objInvoice[i].AgentName;

                        // An invoice is skipped when its account has a null or empty WhatsApp
                        // number.
                        if (objAccount[i].WhatsappNo__AM_WhatsappNo != null)
                        {
                            if (objAccount[i].WhatsappNo__AM_WhatsappNo.ToString() != "")
                            {
                                // The @ tokens in this template are replaced by
                                // Create_Message_Invoice using the values set on objSM and the
                                // company name.
                                string inputdata = "Dear @CustName ,Your material is dispatched by @trana transport on @LRDate. The L.R.No is @L.R.No. Your bill no @Invno.";
                                string mobilenumber = objAccount[i].WhatsappNo__AM_WhatsappNo.ToString();
                                string msgsssss = Weldano.sms.Create_Message_Invoice(inputdata, Program.CmpName, objSM);
                                Program.ObjAccountDL.callWhatsAPP_api(mobilenumber, msgsssss, "", "");
                            }
                        }
                    }
                }

                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Copies the item images listed on each checked invoice into a temporary folder named
        /// after the company code and invoice number, under the application's parent directory.
        /// </summary>
        private void btnCopyImage_Click(object sender, EventArgs e)
        {
            try
            {
                // The bound is Rows.Count - 1, so the last grid row is never examined.
                int i1 = dataGridView1.Rows.Count - 1;
                string num1 = "";
                int num2 = 0;
                for (int i = 0; i < i1; i++)
                {
                    long num3 = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        num3 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        num1 = num1 + num3.ToString() + ",";
                        num2 = num2 + 1;
                    }
                }
                if (num2 == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                num1 = num1.Substring(0, (num1.Length) - 1);
                // The comma-separated id list goes to InsertRecordByInvoice, whose returned table
                // supplies IM_InvoiceNo and IM_ImagesName for each invoice.
                DataTable dtskyins = Program.ObjInvoiceDL.InsertRecordByInvoice(num1);




                if (dtskyins.Rows.Count > 0)
                {
                    // The source folder is the image path plus the company code, or the bare image
                    // path when SaveMessgeItemFlag is "Y". In both cases an Item subfolder is
                    // appended.
                    string ff = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                    if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                    {
                        ff = Program.oGlobal.ItemImagesPath;
                    }
                    ff = ff + "\\Item\\";
                    for (int i = 0; i < dtskyins.Rows.Count; i++)
                    {
                        // Each invoice gets its own destination folder, which is created when
                        // missing even if the invoice has no images.
                        string ss1 = AppDomain.CurrentDomain.BaseDirectory + @"..\ABM-6_Temp\" + Program.oGlobal.CmpCode + "\\" + dtskyins.Rows[i]["IM_InvoiceNo"].ToString() + "\\";
                        if (!Directory.Exists(ss1))
                        {
                            Directory.CreateDirectory(ss1);
                        }
                        // A database null arrives as DBNull rather than null, and its ToString is
                        // empty, so the empty-string test is what skips invoices without images.
                        if (dtskyins.Rows[i]["IM_ImagesName"] != null)
                        {
                            if (dtskyins.Rows[i]["IM_ImagesName"].ToString() != "")
                            {
                                string ff1 = dtskyins.Rows[i]["IM_ImagesName"].ToString();
                                // Appending a comma ensures the last name is processed. For
                                // example, "a.jpg,b.jpg" becomes "a.jpg,b.jpg,", which yields
                                // "a.jpg", then "b.jpg", and then an empty remainder that ends the
                                // loop.
                                ff1 = ff1 + ",";
                                while (ff1.Contains(","))
                                {
                                    int index = ff1.IndexOf(",");
                                    string filename = ff1.Substring(0, index);
                                    string sourcef = ff + filename;
                                    string destinationf = ss1 + filename;
                                    // Missing source files are skipped without a message. An empty
                                    // name from ",," resolves to the folder itself, which
                                    // File.Exists reports as false. Existing destination files are
                                    // overwritten.
                                    if (System.IO.File.Exists(sourcef))
                                    {
                                        System.IO.File.Copy(sourcef, destinationf, true);
                                    }
                                    ff1 = ff1.Substring(index + 1);
                                }
                            }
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

        private void chkwhatsappnew_CheckedChanged(object sender, EventArgs e)
        {
            // The caption reverts to "&Print", with the ampersand making P the access key, unless
            // the WhatsApp checkbox is ticked.
            btnPrintNew.Text = "&Print";
            if (chkwhatsappnew.Checked == true)
            {
                btnPrintNew.Text = "WhatsApp";
            }
        }

        private void cmbMSM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the invoice filter combo, this one reloads the grid only while FilterFlag is
            // "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void btnLRWhatsApp_Click(object sender, EventArgs e)
        {
            sendWhatsupMultiple();
        }

        /// <summary>
        /// Works like sendWhatsup, but sends the dispatch message to the account's contact numbers
        /// instead of its WhatsApp number. It returns true when nothing is checked or an exception
        /// is caught, and false otherwise.
        /// </summary>
        public bool sendWhatsupMultiple()
        {
            try
            {
                bool flag = false;

                int abc = dataGridView1.Rows.Count;
                string num1 = "";

                int num3 = 0;
                for (int x = 0; x < abc; x++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, x].Value) == true)
                    {
                        long num2 = 0;

                        num2 = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                        num1 = num1 + num2.ToString() + ",";
                        num3 = num3 + 1;
                    }
                }
                if (num3 > 0)
                {
                    num1 = num1.Substring(0, (num1.Length) - 1);
                }
                else
                {
                    num1 = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> _objInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (num1 != "")
                {
                    // As in sendWhatsup, objAccount is filled by reference and is indexed in step
                    // with the returned invoices.
                    _objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccount, num1);

                    for (int i = 0; i < _objInvoice.Count; i++)
                    {
                        SmsVariable objSM = new SmsVariable();
                        objSM.Prefix = _objInvoice[i].Prefix__IM_Prefix;
                        objSM.InvNo = _objInvoice[i].InvNo__IM_InvNo;
                        objSM.InvoiceNo = _objInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        objSM.InvDate = _objInvoice[i].Date__IM_Date;
                        objSM.LrNo = _objInvoice[i].LRNo__IM_LRNo;
                        objSM.LrDate = _objInvoice[i].LRDate__IM_LRDate;
                        objSM.Amount = _objInvoice[i].BillAmt__IM_BillAmt;
                        objSM.TransportName = _objInvoice[i].TransportName__IM_Transport;
                        objSM.CustName = _objInvoice[i].CustName;
                        objSM.AgentName = _objInvoice[i].AgentName;

                        string inputdata = "Dear @CustName ,Your material is dispatched by @trana transport on @LRDate. The L.R.No is @L.R.No. Your bill no @Invno.";
                        // The message is built once per invoice and reused for every contact that
                        // receives it.
                        string msgsssss = Weldano.sms.Create_Message_Invoice(inputdata, Program.CmpName, objSM);
                        string mobilenumber;

                        // Each of the five contact slots whose check flag is 'T' receives its own
                        // API call, so an invoice can be sent up to five times. Only the flag is
                        // tested before the number is used.
                        if (objAccount[i].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            mobilenumber = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Program.ObjAccountDL.callWhatsAPP_api(mobilenumber, msgsssss, "", "");
                        }
                        if (objAccount[i].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            mobilenumber = objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Program.ObjAccountDL.callWhatsAPP_api(mobilenumber, msgsssss, "", "");
                        }
                        if (objAccount[i].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            mobilenumber = objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Program.ObjAccountDL.callWhatsAPP_api(mobilenumber, msgsssss, "", "");
                        }
                        if (objAccount[i].AccDetails.CtChk4__AD_CtChk4 == 'T')
                        {
                            mobilenumber = objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Program.ObjAccountDL.callWhatsAPP_api(mobilenumber, msgsssss, "", "");
                        }
                        if (objAccount[i].AccDetails.CtChk5__AD_CtChk5 == 'T')
                        {
                            mobilenumber = objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Program.ObjAccountDL.callWhatsAPP_api(mobilenumber, msgsssss, "", "");
                        }
                    }
                }

                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
    }
}
