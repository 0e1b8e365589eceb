/*
 * Handles the grocery invoice list form's actions: printing the selected invoices, challans,
 * transport slips and packing slips; writing SMS reminder files; setting the received-challan
 * flag; updating and generating agent commission; limiting keystrokes in number boxes; and
 * printing invoice detail lists. Most actions read the grid's first column as a checkbox and take
 * the IM_Id of the checked rows, often only the visible ones. Read_InvoiceData_ToPrintNew and
 * Print_InvoiceListdetail first clear the report table through Program.ObjInvoiceDL, then fill it
 * for the chosen ids, then print it directly or open a preview. Both pass the machine id as the
 * first report parameter. Print_InvoiceListdetailNew instead passes the ids as named report
 * parameters. Each handler with a body catches every exception, shows the message and writes it to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObbeNix;
using AmisysPeriodL;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using System.Linq;
using System.IO;

using System.Drawing.Imaging;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGroceryList : Form
    {       
        #region a

        #region COMMON METHODS

        /// <summary>
        /// Prints the checked, visible invoices in the layout named by PrintFlag ("Invoice",
        /// "Challan", "Transport" or "Packing Slip"). It gathers the ids, clears the report table
        /// and inserts one or more report rows per invoice. It then picks the .rpt file and either
        /// sends it to the printer or opens a preview. Any other PrintFlag value goes down the
        /// non-invoice branches when rows are inserted, but reaches the final else branch when the
        /// report is chosen, so ReportNameInvoice is used there.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                // Rows.Count includes every grid row. The loop below counts a row only if its
                // checkbox cell converts to true and the row is visible, so rows hidden by a
                // filter are never printed even when checked.
                int Count = dataGridView1.Rows.Count;
                string itemname = "";
                string report = "";
                List<long> arravailIds = new List<long>();
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            arravailIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int CountCall = arravailIds.Count;
                // Nothing is checked, so the method warns and stops before the report table is
                // touched.
                if (CountCall == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Clears the report table before new rows go in. If the copy-type dialog below is
                // cancelled, the table stays empty.
                int retint = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char head = 'T';
                // InvTypeOption in the company INI decides whether invoice printing first asks for
                // copy types. Only the exact value "T" opens the dialog; a missing key reads as
                // "".
                itemname = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


                if (PrintFlag == "Invoice")
                {
                    if (itemname.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew oInvType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        oInvType.ShowDialog();
                        // The dialog sets both itemType, which lists the copies to insert, and
                        // ReportNameInvoice, whose first element names the report file. An empty
                        // itemType means nothing was picked, and the method ends there.
                        itemType = oInvType.item;

                        ReportNameInvoice = oInvType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        { return; }
                    }

                }
                else
                {
                    // Non-invoice layouts always insert a single row per invoice labelled
                    // "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < CountCall; i++)
                {
                    string dtl1 = "";
                    long invid = long.Parse(arravailIds[i].ToString());
                    // dtl1 is "False" only for challans and packing slips when chkwithRate is
                    // unchecked. In every other case it stays "", and the insert call receives
                    // that empty value.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {

                        if (!chkwithRate.Checked)
                        {
                            dtl1 = "False";
                        }
                    }
                    // head tells the insert whether to include the address header: 'Y' when
                    // ChkWithAddress is checked, 'N' otherwise.
                    if (ChkWithAddress.Checked)
                    {
                        head = 'Y';
                    }
                    else
                    {
                        head = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Invoices get one insert per element of itemType, each element passed as
                        // the copy label. With two elements, each selected invoice yields two
                        // report rows, one per label. When InvTypeOption is not "T", this loop
                        // uses whatever itemType already holds.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invid, Originaldup, dtl1, PrintFlag, head);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invid, Originaldup, dtl1, PrintFlag, head);
                    }
                }

                Reports.Master.rptViewerCustomer rptInvoice = new Reports.Master.rptViewerCustomer();

                // CountCall is already known to be non-zero here, because the earlier check
                // returned on zero.
                if (CountCall != 0)
                {
                    // Challan and Packing Slip share ChallanNew.rpt and differ only in the rows
                    // inserted above. For an invoice, the file name is the first element of
                    // ReportNameInvoice followed by ".rpt".
                    if (PrintFlag == "Challan")
                    {
                        rptInvoice.ReportName = "ChallanNew.rpt";
                        report = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {

                        rptInvoice.ReportName = "Transport.rpt";
                        report = "Transport.rpt";

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptInvoice.ReportName = "ChallanNew.rpt";
                        report = "ChallanNew.rpt";
                    }
                    else
                    {
                        // PrintFlag="Invoice"
                        rptInvoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        report = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    rptInvoice.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared. Only ParameterValue[0], the machine id,
                    // is filled, and the other nine array slots stay null.
                    rptInvoice.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // The export flag is read only for invoices, from ExportFlag in the
                        // company INI, and defaults to "F" when the key is missing.
                        rptInvoice.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] ParameterValue = new string[10];
                    ParameterValue[0] = Program.oGlobal.MacId.ToString();
                    // An unchecked preview box sends the report straight to the printer through
                    // the static helper. A checked box loads the machine id into the viewer and
                    // shows it.
                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(report, Program.oGlobal.RptPath, 3, ParameterValue);

                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptInvoice.item[0] = Program.oGlobal.MacId.ToString();
                        rptInvoice.Show();
                    }


                }

            }
            catch (Exception ex)
            {
                // The log line joins the form name, the current method name, the exception message
                // and its source. It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region TEXT BOX
        /// <summary>
        /// Keys typed into the amount-from box pass through KeyPressValidation, so only a decimal
        /// number can be entered.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through digits, backspace and a single '.'. Once the text contains a '.', any
        /// further '.' is swallowed by setting Handled. Example: in "12.5" a typed '.' is dropped,
        /// while in "125" it is accepted. The check looks at the whole text, not the selection, so
        /// a '.' that sits inside selected text still blocks a new one.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every change to the transport text reloads the grid, with no FilterFlag check, unlike
        /// the combo box handlers further down.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region SEND SMS
        /// <summary>
        /// Writes one CSV file per checked invoice into the SMS folder under the application
        /// directory. Each file holds the customer's first mobile number, a comma, and the message
        /// template with its @ tokens filled in from that invoice. Visibility is not checked here,
        /// so hidden checked rows are included too.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string Ids = "";
                int StrCount = 0;
                // Builds a comma-separated id list such as "12,15," and trims the final comma
                // below to get "12,15". With nothing checked the list stays "" and the method does
                // nothing, not even show a message.
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Ids = Ids + Id.ToString() + ",";
                        StrCount++;
                    }
                }

                if (StrCount > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                }
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (Ids != "")
                {
                    // lstAccount is filled through ref alongside the returned invoice list. Both
                    // lists are read at the same index i, so they must line up one account per
                    // invoice, in the same order.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, Ids);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string SMSText = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from SMS1 in the [SMS] section of the company INI,
                        // falling back to the default text above. It is reread for each invoice
                        // because the loop below consumes strtempSMS.
                        string strtempSMS = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSText);
                        // The line starts with the mobile number and a comma, giving a two-field
                        // CSV row once the message text is appended.
                        string SMSfile = ((ABM6_Account.baseAccount)lstAccount[i]).AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool boolcon = true;
                        int count = 0;
                        // Walks the template one '@' at a time. Each pass copies the text before
                        // the '@', then, if a space follows, swaps a known token for the invoice's
                        // value plus a space and keeps the rest from that space on. @Cmpname is
                        // replaced only when it is the very last thing left. With the default
                        // template, the final passes copy " is Due " and leave exactly "@Cmpname",
                        // which the no-space branch turns into the company name, ending the loop.
                        while (boolcon == true)
                        {
                            string Output = "";
                            // A pass with no '@' left copies the rest of the text as is and ends
                            // the walk.
                            int index = strtempSMS.IndexOf("@");
                            if (index < 0)
                            {
                                SMSfile = SMSfile + strtempSMS;
                                break;
                            }
                            Output = strtempSMS.Substring(0, index);
                            SMSfile = SMSfile + Output;
                            strtempSMS = strtempSMS.Substring(index);
                            // strtempSMS now starts with '@', so index1 is never 0. A value of -1
                            // means the token is the last word of the template.
                            int index1 = strtempSMS.IndexOf(" ");
                            if (index1 > 0)
                            {
                                Output = strtempSMS.Substring(0, index1);
                                // Tokens are matched case-sensitively. "@Invno" and "@Invdate" are
                                // capitalized but "@invamt" is lower-case, and any other token
                                // such as "@Foo" is copied through as typed.
                                if (Output == "@Invno")
                                {
                                    SMSfile = SMSfile + ((ABM6_Invoice.BaseInvoice)lstInvoice[i]).InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    strtempSMS = strtempSMS.Substring(index1);
                                }
                                else if (Output == "@Invdate")
                                {
                                    SMSfile = SMSfile + ((ABM6_Invoice.BaseInvoice)lstInvoice[i]).Date__IM_Date.ToShortDateString() + " ";
                                    strtempSMS = strtempSMS.Substring(index1);
                                }
                                else if (Output == "@invamt")
                                {
                                    SMSfile = SMSfile + ((ABM6_Invoice.BaseInvoice)lstInvoice[i]).BillAmt__IM_BillAmt.ToString() + " ";
                                    strtempSMS = strtempSMS.Substring(index1);
                                }
                                else
                                {
                                    SMSfile = SMSfile + Output;
                                    strtempSMS = strtempSMS.Substring(index1);
                                }
                                // After a replacement the rest starts with a space, so it equals
                                // "@Cmpname" only if the template had no leading space before that
                                // token. This check covers that case.
                                if (strtempSMS == "@Cmpname")
                                {
                                    strtempSMS = "";
                                    SMSfile = SMSfile + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A last word without a space after it is replaced only if it is
                                // "@Cmpname". Any other last word is copied as is, and the walk
                                // ends either way.
                                if (strtempSMS == "@Cmpname")
                                {
                                    strtempSMS = "";
                                    SMSfile = SMSfile + Program.CmpName.ToString();
                                }
                                else
                                {
                                    SMSfile = SMSfile + strtempSMS;
                                    strtempSMS = "";
                                }
                            }
                            // The walk goes on while text remains. Both the no-'@' break and the
                            // final-token branches end it.
                            boolcon = strtempSMS != "";
                        }
                        //Create DIrectory 
                        string BaseURL = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox subfolder is created only in the same pass that first creates
                        // the SMS folder. The files themselves are written into the SMS folder.
                        if (!System.IO.Directory.Exists(BaseURL + @"\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(BaseURL + @"\SMS");
                            if (!System.IO.Directory.Exists(BaseURL + @"\SMS\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(BaseURL + @"\SMS\Outbox");
                            }
                        }
                        // Get Date 
                        string curDate = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        //Add File for SMS
                        string strFilename = BaseURL + @"SMS\" + Program.CmpCode.ToString() + "_" + curDate + "_" + ((ABM6_Invoice.BaseInvoice)lstInvoice[i]).InvNo__IM_InvNo.ToString() + ".csv";

                        // The file name is the company code, a timestamp of four-digit year,
                        // two-digit month and day, an underscore, then two-digit hour, minute and
                        // second, and then the invoice number. FileMode.Create overwrites a file
                        // with the same name, so running the same invoice twice within one second
                        // keeps only the last file.
                        FileStream FsStream = new FileStream(strFilename, FileMode.Create, FileAccess.Write);
                        StreamWriter FileSms = new StreamWriter(FsStream);
                        FileSms.WriteLine(SMSfile);
                        FileSms.Close();
                    }
                    // Reached only when at least one id was checked, after every file has been
                    // written.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region COMBOBOX
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region TEXTBOX
        /// <summary>
        /// Payment days accept only digits and backspace, so no decimal point or minus sign can be
        /// typed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region GridView
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region CMBCREDIT SELECTED CASH CHANGE
        /// <summary>
        /// The grid is reloaded only when FilterFlag is "T", so changes made while FilterFlag has
        /// another value do not reload the grid.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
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
        }
        #endregion
        #region COMBOBOX Y/N SELECTED EVENT
        /// <summary>
        /// Follows the same FilterFlag rule as the cash/credit combo box.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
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
        }
        #endregion

        #region BUTTON1
        /// <summary>
        /// Saves the received-challan flag of exactly one invoice, taken from the IM_RcvdChallan
        /// cell of row intRow. It then reloads the grid and resets GvId to 0.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int id = 0;
                // When CurrentRowFlag is "T", selection is by checkboxes: Get_Selected_Invoices
                // returns the checked count in id and sets GvId. Any count other than one unchecks
                // every row and returns.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref id, ref GvId);
                    if (id > 1 || id == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // In current-row mode the last grid row is skipped. Any other row sets intRow
                    // and reads GvId from its IM_Id cell.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // In checkbox mode intRow is not set here, so it keeps the value some earlier code
                // left in it.
                string RcvdFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdFlag);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region GENRAL
        /// <summary>
        /// Invoice number input allows digits, backspace and at most one '-'. It follows the same
        /// rule as KeyPressValidation, with '-' in place of '.'.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region COMMISSION
        /// <summary>
        /// Sets the tooltip text on each hover. Repeated calls simply replace it.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the typed agent commission percentage for every checked invoice, after
        /// confirmation. It then copies the value into the IM_AgentCommPer cells of the checked,
        /// visible rows. With no current row, currentrow.Index throws and the catch reports it.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentrow = new DataGridViewRow();
                currentrow = dataGridView1.CurrentRow;
                intRow = currentrow.Index;
                // Only an empty box is refused. After a successful update the box is reset to "0",
                // which a later click will accept as zero percent.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strInvId = "";
                int StrCount = 0;
                // Get_Selected_Invoices returns the ids of the checked rows as one string and
                // their count through StrCount.
                strInvId = Get_Selected_Invoices(ref StrCount);
                if (StrCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult result = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:

                        double dblPer = 0;
                        dblPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(strInvId, dblPer);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The grid refresh stops one row short of Rows.Count, so the last row is
                        // never updated, and hidden rows are skipped as well.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();

                                }
                            }
                        }
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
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
        /// Allows digits, backspace and '.', with no limit on how many dots. Parsing is left to
        /// BtnUpAComm_Click.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the agent commission form for the checked paid challans of the agent chosen in the
        /// filter. An agent must be chosen first, and the selection must be non-empty and contain
        /// only paid records.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentrow = new DataGridViewRow();
                currentrow = dataGridView1.CurrentRow;
                intRow = currentrow.Index;
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string challanIds = "";
                int Strcount = 0;
                bool flag = false;
                // Get_Selected_PaidInvoices returns the checked ids and their count. It sets flag
                // to true when a checked record fails the paid test, which aborts with a warning.
                challanIds = Get_Selected_PaidInvoices(ref Strcount, ref flag);
                int len = challanIds.Length;
                if (Strcount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (flag == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult result = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is reset to "F" before the commission form opens.
                        UpdateAFlag = "F";
                        Forms.Invoice.frmAgentcommNew objfrm = new ABM_6.Forms.Invoice.frmAgentcommNew();
                        objfrm.DirectFlag = "T";
                        objfrm.strChallanId = challanIds;
                        objfrm.AgentId = alstagent.SelId;
                        // The commission form opens as a modeless child of the same MDI parent, so
                        // this method returns at once. DirectFlag "T" and the challan ids tell
                        // that form what to load.
                        objfrm.MdiParent = this.MdiParent;
                        objfrm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        /// <summary>
        /// Prints the detail list for the checked invoices through the report table and
        /// InvoiceListDetail.rpt. A checked, visible row whose column 5 reads "reference" stops the
        /// print with a warning. Afterwards every checkbox and Select All are cleared, whether the
        /// report was printed or previewed.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string report = "";
                List<long> lstValue = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // intRow is set from the current row, and dr.Index throws into the catch when the
                // grid has no current row.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string strInvIds = "";
                int StrCount = 0;

                // This check runs before any table change, so a single "reference" row leaves the
                // report table untouched.
                for (int i = 0; i < Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                // The ids come from Get_Selected_Invoices, not from the loop above, so that helper
                // decides which checked rows count.
                strInvIds = Get_Selected_Invoices(ref StrCount);
                if (StrCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The report table is cleared and then refilled with detail rows for the id
                // string. The report reads that data, with the machine id passed as its first
                // parameter.
                int retint = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                retint = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strInvIds);
                Reports.Master.rptViewerCustomer rptInvoice = new Reports.Master.rptViewerCustomer();

                rptInvoice.ReportName = "InvoiceListDetail.rpt";
                report = "InvoiceListDetail.rpt";
                rptInvoice.ReportPath = Program.oGlobal.RptPath;
                rptInvoice.ParameterFieldCount = 3;
                string[] ParameterValue = new string[10];
                ParameterValue[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(report, Program.oGlobal.RptPath, 3, ParameterValue);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptInvoice.item[0] = Program.oGlobal.MacId.ToString();
                    rptInvoice.Show();
                }


                // Sets every checkbox cell to 0 and clears Select All, so the next action starts
                // with no selection.
                int totalcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Builds the invoice detail list report from named parameters instead of the report table,
        /// and always opens a preview: chkPrintPreview is not read here. The header line shows the
        /// From and To dates of the period picker.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string Ids = "";
                // The "reference" check covers every row except the last, while the id loop below
                // covers every row.
                int Count = dataGridView1.Rows.Count-1;
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime FrmDt = amPeriod.FromDate;
                DateTime ToDtm = amPeriod.ToDate;
                int CountCall = 0;                
                long[] arravailIds = new long[Count];                         
                
                // Collects the ids of the checked, visible rows into a comma-separated string, the
                // same way btnSendSMS_Click does.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + Id.ToString() + ",";
                            arravailIds[CountCall] = Id;
                            CountCall++;
                        }
                    }
                }         
                if (CountCall == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma, so "12,15," becomes "12,15" before it is passed as
                // strIds1.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }

                // HeaderVisible is "Y" when ChkWithAddress is checked, otherwise "N". PymtDaysFlag
                // follows chkWithPymtDays the same way.
                string HeaderPrintFlag = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderPrintFlag = "Y";
                }
                else
                {
                    HeaderPrintFlag = "N"; 
                }

                string PrintSummaryFlag = "N"; 
                if (chkWithPymtDays.Checked == true)
                {
                    PrintSummaryFlag = "Y";
                }
                else
                {
                    PrintSummaryFlag = "N";
                }
                Reports.Master.rptViewer rptInvoiceList = new Reports.Master.rptViewer();
                rptInvoiceList.ReportName = "rptInvoiceDetailsList.rpt";
                string strheader = "From :  " + FrmDt.ToShortDateString() + "   To :  " + ToDtm.ToShortDateString();
                rptInvoiceList.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> lstDts = new List<Weldano.AmisysItem>();
                // Each parameter is passed by name. OrderBy is always "D", and CurrentYear comes
                // from Program.CurrentYear.
                lstDts.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderPrintFlag, 0));
                lstDts.Add(new Weldano.AmisysItem("strIds1", 0, Ids, 0));
                lstDts.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PrintSummaryFlag, 0));
                lstDts.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                lstDts.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstDts.Add(new Weldano.AmisysItem("Header", 0, strheader, 0));
                rptInvoiceList.ParameterList = lstDts;
                rptInvoiceList.Show(); 
                // After the preview opens, every checkbox and Select All are cleared, as in
                // Print_InvoiceListdetail.
                int TotalCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
