/*
 * Prints and processes the invoices ticked in this form's list grid. Each invoice is picked out by
 * its IM_Id column. The print methods clear and refill the rpt_invoice staging data through
 * Program.ObjInvoiceDL, then either send a report straight to the printer or open it in an
 * rptViewerCustomer preview, with the machine id as the first report parameter. Other handlers
 * write one SMS text file per selected invoice from an INI template, set a challan's received
 * flag, update or generate agent commission for ticked rows, and filter keystrokes in numeric
 * boxes. Form fields such as itemType, ReportNameInvoice, Originaldup, intRow and GvId are set in
 * one step and read in a later one, so for invoices the type dialog must run before the staging
 * inserts and the report loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxveRix;
using Weldano;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using System.Reflection;
using ABM6_Reports;
using ABM6_Account;
using ObbeNix;
using System.Data.SqlClient;
using CrystalDecisions.Shared;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;
using ClassLibrary1;
using System.IO;
using System.Web.UI;
using ExpandableGridView;
using ABM6_Attendence;
using IxveRix.Defination;
using SyncModels;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorList : Form
    {
        /// <summary>
        /// Prints every ticked row, hidden ones included, and for invoices prints one report per
        /// type chosen in the dialog. The type is passed as the second parameter so each copy shows
        /// only its own staged rows. Control runs in a fixed order: collect ids, clear staging,
        /// pick types, insert staging rows per invoice, then print or preview. Any exception,
        /// including one from a null current row, is caught, shown and logged.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int intIdx = dataGridView1.Rows.Count;
                string strInviceType = "";
                string strReport = "";
                List<long> IId = new List<long>();

                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = dataGridView1.CurrentRow;
                // Stores the current row index in the shared intRow field, which other handlers on
                // this form also read.
                intRow = dgrow.Index;


                

                // Collects the IM_Id of every row whose first column is ticked. Convert.ToBoolean
                // turns a null cell into false, so empty tick cells are skipped. Row visibility is
                // not checked here, so rows hidden by a filter are printed too.
                for (int i = 0; i < intIdx; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        IId.Add(long.Parse(dataGridView1[dataGridView1.Columns["IM_Id"].Index, i].Value.ToString()));
                    }
                }
                int Cnt = IId.Count;
                // Stops with a warning before the staging data is touched when nothing is ticked.
                if (Cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Called with 0 before any insert, so whatever it removes is gone before this
                // batch's rows are added and the report reads only this batch.
                int a = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                // The 'T' start value is never used for an insert, because the loop below always
                // sets it to 'Y' or 'N' before each insert.
                char cChallanAddress = 'T';
                // InvTypeOption comes from section DBSalesGInvoiceList of the company INI file,
                // defaulting to empty. Only the exact value "T" opens the type dialog; any other
                // value leaves itemType and ReportNameInvoice holding whatever the form fields
                // already contain.
                strInviceType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strInviceType.ToString() == "T")
                    {
                        // The dialog is modal, so itemType and ReportNameInvoice are read only
                        // after it closes. The two arrays are used index by index together in the
                        // report loop below.
                        Forms.Invoice.frmInvoiceMultiTypeNew objN = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        objN.ShowDialog();
                        itemType = objN.item;
                        ReportNameInvoice = objN.ReportNameInvoice;
                        // An empty type list cancels the print. By this point the staging data has
                        // already been cleared.
                        if (itemType.Length == 0)
                        {
                            return;
                        }

                    }
                    else
                    {

                    }
                }
                else
                {
                    // Challan, Transport and Packing Slip prints always stage their rows as
                    // "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < Cnt; i++)
                {
                    string strChallanRate = "";
                    long g_IMid = long.Parse(IId[i].ToString());
                    // The rate flag becomes "False" only for Challan or Packing Slip with the rate
                    // box unticked; in every other case an empty string is passed on.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strChallanRate = "False";
                        }
                    }
                    // The address flag depends only on the checkbox, so every invoice in the batch
                    // gets the same 'Y' or 'N'.
                    if (ChkWithAddress.Checked == true)
                    {
                        cChallanAddress = 'Y';
                    }
                    else
                    {
                        cChallanAddress = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Each invoice is staged once per chosen type. Three ticked invoices with
                        // two types chosen make six insert calls, and Originaldup is left holding
                        // the last type.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(g_IMid, Originaldup, strChallanRate, PrintFlag, cChallanAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(g_IMid, Originaldup, strChallanRate, PrintFlag, cChallanAddress);
                    }

                    


                }
                // Always true here, because an empty selection has already returned above.
                if (Cnt != 0)
                {
                    //-Print Report-//
                    rptViewerCustomer obj = new rptViewerCustomer();

                    obj.ReportPath = Program.oGlobal.RptPath;
                    obj.ParameterFieldCount = 3;
                    // Only str[0], and for invoices str[1], are filled; the other slots stay null.
                    string[] str = new string[10];
                    str[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        strReport = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            // Direct printing passes the report file, folder, parameter count and
                            // the str values; the viewer object is then only used to hold the
                            // name.
                            rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 3, str);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            // The preview gets the machine id through the viewer's item array
                            // instead of str.
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj.ReportName = "Transport.rpt";
                        strReport = "Transport.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 3, str);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing Slip reuses the challan report but direct printing passes 2
                        // parameters instead of 3. The staging rows differ only by the PrintFlag
                        // given to the insert.
                        obj.ReportName = "ChallanNew.rpt";
                        strReport = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 2, str);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }
                    }
                    else
                    {
                        // One report per entry in ReportNameInvoice, paired with itemType at the
                        // same index, so itemType must be at least as long. Two entries give two
                        // printer jobs or two separate preview windows.
                        for (int j=0; j<ReportNameInvoice.Length;j++)
                        {
                            // A fresh viewer is made for each report so each preview is its own
                            // window; the viewer made before the branch is dropped for invoices.
                            obj = new rptViewerCustomer();
                            obj.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            strReport = ReportNameInvoice[j].ToString() + ".rpt";

                            obj.ReportPath = Program.oGlobal.RptPath;
                            obj.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                str[0] = Program.oGlobal.MacId.ToString();
                                str[1] = itemType[j].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 3, str);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                obj.item[0] = Program.oGlobal.MacId.ToString();
                                obj.item[1] = itemType[j].ToString();
                                obj.Show();
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line holds the form name, the method name found through reflection, the
                // message and the source, and the same text is shown to the user.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the same staged data as the method above but only for ticked rows that are also
        /// visible, and always as a single report. For invoices only the first report name is used
        /// and no type is passed as the second parameter, so the report gets every staged type
        /// together. It does not read the current row or set intRow.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intIdx = dataGridView1.Rows.Count;
                string strInviceType = "";
                string strReport = "";
                List<long> IId = new List<long>();




                for (int i = 0; i < intIdx; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by the grid filter are skipped even when ticked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            IId.Add(long.Parse(dataGridView1[dataGridView1.Columns["IM_Id"].Index, i].Value.ToString()));
                        }
                    }
                }
                int Cnt = IId.Count;
                if (Cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                int a = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                char cChallanAddress = 'T';
                strInviceType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strInviceType.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew objN = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        objN.ShowDialog();
                        itemType = objN.item;
                        ReportNameInvoice = objN.ReportNameInvoice;
                        // As above, cancelling the type dialog returns after the staging data has
                        // been cleared.
                        if (itemType.Length == 0)
                        {
                            return;
                        }

                    }
                    else
                    {

                    }


                }
                else
                {
                    Originaldup = "Original";
                }


                for (int i = 0; i < Cnt; i++)
                {
                    string strChallanRate = "";
                    long g_IMid = long.Parse(IId[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strChallanRate = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        cChallanAddress = 'Y';
                    }
                    else
                    {
                        cChallanAddress = 'N';
                    }

                    // Staging still inserts once per chosen type, even though only one report is
                    // printed for them all.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(g_IMid, Originaldup, strChallanRate, PrintFlag, cChallanAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(g_IMid, Originaldup, strChallanRate, PrintFlag, cChallanAddress);
                    }
                }
                if (Cnt != 0)
                {
                    //-Print Report-//
                    rptViewerCustomer obj = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        strReport = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj.ReportName = "Transport.rpt";
                        strReport = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        strReport = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Needs ReportNameInvoice to have at least one entry. Only entry 0 is used
                        // and any further names are ignored.
                        obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        strReport = ReportNameInvoice[0].ToString() + ".rpt";
                    }



                    obj.ReportPath = Program.oGlobal.RptPath;
                    obj.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {

                        // Only invoice prints read ExportFlag, defaulting to "F"; other print
                        // kinds leave the viewer's own value.
                        obj.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }



                    string[] str = new string[10];
                    str[0] = Program.oGlobal.MacId.ToString();
                    // Here every print kind, Packing Slip included, passes 3 parameters with only
                    // the machine id filled.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 3, str);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        obj.item[0] = Program.oGlobal.MacId.ToString();
                        obj.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both amount-range boxes share the same key filter.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through digits (48 to 57), backspace (8), and a dot (46) only while the box has no
        /// dot yet. With "12" typed a dot is accepted; with "12.5" a second dot is rejected. The
        /// check reads the box's current text, not what replacing a selection would leave, and keys
        /// pasted rather than typed are not filtered.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the grid on every text change, so each keystroke in the transport box runs a new
        /// fill.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes one CSV file per ticked invoice, hidden rows included. Each file holds a single
        /// line: the customer's first mobile number, a comma, and the filled-in message. The ids go
        /// to the data layer as one comma-separated string, and the returned invoice list is paired
        /// by index with the account list filled through ref.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string idList = "";
                int RowCnt=0;
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1[dataGridView1.Columns["IM_Id"].Index, i].Value.ToString());
                        // Every id is followed by a comma; ids 5 and 9 build "5,9," here.
                        idList = idList + Id.ToString() + ",";
                        RowCnt = RowCnt + 1;
                    }
                }
                if (RowCnt > 0)
                {
                    // Removes the trailing comma, so "5,9," becomes "5,9".
                    idList = idList.Substring(0, idList.Length - 1);
                }
                else
                {
                    idList = "";
                }
                
                List<ABM6_Account.Account> values0 = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> values1 = new List<ABM6_Invoice.Defination.Invoice>();
                // With nothing ticked the method ends without any message.
                if (idList != "")
                {
                    // values0[i] must be the account for values1[i], because the mobile number and
                    // the invoice fields are both read at index i.
                    values1 = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref values0, idList);
                    for (int i = 0; i < values1.Count; i++)
                    {
                        // The built-in template is only the default. The SMS1 key in section SMS
                        // of the company INI file replaces it, and it is read again for each
                        // invoice.
                        string msg1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string LstMsg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", msg1);
                        // Every message starts with the mobile number and a comma, making the line
                        // a two-field CSV record.
                        string strMsg = values0[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool flag = LstMsg.Contains("@");
                        // Copies the text before each "@" as it is, then swaps in the token, which
                        // runs up to the next space or to the end of the template. @Cmpname is
                        // replaced only when it is the last thing left in the template; any other
                        // unknown token is copied as it stands.
                        while (flag == true)
                        {
                            String SBuild;
                            int Inival = LstMsg.IndexOf("@");
                            SBuild = LstMsg.Substring(0, Inival);
                            strMsg = strMsg + SBuild;
                            LstMsg = LstMsg.Substring(Inival);
                            // Example: "Bill @Invno is due @Cmpname" with invoice number 42 yields
                            // "Bill 42  is due " and then the company name. The double space comes
                            // from the space added after the number plus the space left in the
                            // rest of the template.
                            int Space = LstMsg.IndexOf(" ");
                            if (Space < 0) Space = LstMsg.Length;
                            if (Space > 0)
                            {
                                SBuild = LstMsg.Substring(0, Space);
                                if (SBuild == "@Invno")
                                {
                                    strMsg = strMsg + values1[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    LstMsg = LstMsg.Substring(Space);
                                }
                                else if (SBuild == "@Invdate")
                                {
                                    strMsg = strMsg + values1[i].Date__IM_Date.ToShortDateString() + " ";
                                    LstMsg = LstMsg.Substring(Space);
                                }
                                else if (SBuild == "@invamt")
                                {
                                    strMsg = strMsg + values1[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    LstMsg = LstMsg.Substring(Space);
                                }
                                else if (LstMsg != "@Cmpname")
                                {
                                    strMsg = strMsg + SBuild;
                                    LstMsg = LstMsg.Substring(Space);
                                }
                                if (LstMsg == "@Cmpname")
                                {
                                    LstMsg = "";
                                    strMsg = strMsg + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (LstMsg == "@Cmpname")
                                {
                                    LstMsg = "";
                                    strMsg = strMsg + Program.CmpName.ToString();
                                }
                            }
                            // Loops again while any "@" remains; the text after the last token is
                            // added below.
                            flag = LstMsg.Contains("@");
                        }
                        // Adds any text left after the last token; it is empty once @Cmpname has
                        // been replaced.
                        strMsg = strMsg + LstMsg;
                        string exePath = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only together with a new SMS folder, and
                        // the file itself is written in SMS, not Outbox.
                        if (!Directory.Exists(exePath + "\\SMS"))
                        {
                            Directory.CreateDirectory(exePath + "\\SMS");
                            if (!Directory.Exists(exePath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(exePath + "\\SMS\\Outbox");
                            }
                        }
                        // Builds the timestamp from the year as a plain number, then two-digit
                        // month and day, an underscore, and two-digit hour, minute and second.
                        object[] strNft = { DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") };
                        string DateTimeFormat = string.Concat(strNft);
                        // The name joins the company code, timestamp and invoice number. Two
                        // invoices with the same number in the same second get the same name.
                        string LogFileName = exePath + "SMS\\" + Program.CmpCode.ToString() + "_" + DateTimeFormat + "_" + values1[i].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces any file already at that name.
                        FileStream objFilestream = new FileStream(LogFileName, FileMode.Create, FileAccess.Write);
                        StreamWriter objStreamWriter = new StreamWriter((Stream)objFilestream);
                        objStreamWriter.WriteLine(strMsg);
                        // Closing the writer flushes the line and also closes the file stream
                        // under it.
                        objStreamWriter.Close();
                    }
                    // Shown once after all files are written, not once per invoice.
                    MessageBox.Show("Success......");
                }                
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Payment days accepts only digits and backspace, so it can never hold a dot or sign.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; otherwise changing the combo
                // does not refilter.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same FilterFlag rule as the cash/credit combo.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Sets the received flag of exactly one challan, chosen in one of two ways depending on
        /// CurrentRowFlag. In "T" mode the ticked rows are counted and GvId comes from
        /// Get_Selected_Invoices. Otherwise the current row supplies intRow and GvId. The grid is
        /// then refilled and GvId reset.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int Intrate = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Intrate, ref GvId);
                    // Zero or several ticked rows are both refused. Every tick box is cleared and
                    // focus goes back to the first column of the current row.
                    if (Intrate > 1 || Intrate == 0)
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
                    // Nothing happens when the current row is the grid's last row.
                    if ((dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) != true)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[dataGridView1.Columns["IM_Id"].Index, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                // The received value is read from the intRow row. In "T" mode that is whatever
                // intRow holds after Get_Selected_Invoices, since this method does not set it in
                // that branch. The cell's text is passed on unchanged.
                string strRcvd = dataGridView1[dataGridView1.Columns["IM_RcvdChallan"].Index, intRow].Value.ToString();



                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strRcvd);
                MessageBox.Show("Record Update Successfully");
                // The grid is refilled after the update, and GvId is reset to 0 so a later action
                // starts without this id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same rule as KeyPressValidation but for a hyphen (45): digits and backspace
                // always, and one hyphen only while the box has none.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip is set again on each hover.
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the agent commission percent on all ticked invoices after a Yes/No confirmation.
        /// Get_Selected_Invoices returns the id string sent to Update_AgentComm. On success the
        /// ticked, visible grid rows are updated in place, so no refill is needed, and the box is
        /// reset to "0".
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                
                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = dataGridView1.CurrentRow;
                // A null current row throws here before any check, and the catch reports it.
                intRow = dgrow.Index;
              
                // Only an empty box is refused; "0" passes, and because the box is reset to "0"
                // after each update, pressing again sends 0.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strDLCNo = "";
                int intRows = 0;
                strDLCNo = Get_Selected_Invoices(ref intRows);
                if (intRows > 0)
                {
                    string message = "Are You sure want to update Agent Comm for selected Record";
                    string captionDel = "Confirmation Update Comm";
                    MessageBoxButtons buttonsDel = MessageBoxButtons.YesNo;
                    DialogResult resultDel1 = MessageBox.Show(message, captionDel, buttonsDel, MessageBoxIcon.Question);

                    switch (resultDel1.ToString())
                    {
                        case "Yes":
                            double AComm = 0;
                            // Conversion follows the current culture. A box holding only "." or
                            // more than one dot throws, and the catch reports it after the
                            // confirmation.
                            AComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                            Program.ObjInvoiceDL.Update_AgentComm(strDLCNo, AComm);
                            MessageBox.Show("Update Record Saved Successfully .");
                            // The loop stops one row short of the grid's row count, so the last
                            // row is never updated even when ticked.
                            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                                {
                                    if (dataGridView1.Rows[i].Visible == true)
                                    {
                                        // The grid cell is given the box's text, not the converted
                                        // number.
                                        dataGridView1[dataGridView1.Columns["IM_AgentCommPer"].Index, i].Value = txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            }
                            txtAgnetCommPer.Text = "0";


                            break;
                        case "No":
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm"
                        , "Message"
                      , MessageBoxButtons.OK
                      , MessageBoxIcon.Warning);
                    return;
                }                               
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, backspace and dot are let through. Unlike KeyPressValidation, the
                // existing text is not checked, so more than one dot can be typed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the agent-commission form for the ticked invoices, but only after an agent has
        /// been picked in the filter and the confirmation is answered Yes.
        /// Get_Selected_PaidInvoices returns the id string and the count, and sets Flag; when Flag
        /// is true the action is refused.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = dataGridView1.CurrentRow;
                intRow = dgrow.Index;
                // A SelId of 0 means no agent is selected in the filter, so focus is moved to the
                // agent box instead.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First"
                        , "Message"
                      , MessageBoxButtons.OK
                      , MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                string strDLCNo = "";
                int intRows = 0;
                bool Flag = false;
                strDLCNo = Get_Selected_PaidInvoices(ref intRows, ref Flag);
                int Len = strDLCNo.Length;
                if (intRows > 0)
                {
                    // Any selection that makes the helper set Flag is refused as a whole; no ids
                    // are sent.
                    if (Flag == true)
                    {
                        MessageBox.Show("Please select only Paid records"
                        , "Message"
                      , MessageBoxButtons.OK
                      , MessageBoxIcon.Warning);                       
                        return;
                    }

                    string message = "Are You sure want to Generate Agent Commission";
                    string captionDel = "Confirmation Generate Comm";
                    MessageBoxButtons buttonsDel = MessageBoxButtons.YesNo;
                    DialogResult resultDel1 = MessageBox.Show(message, captionDel, buttonsDel, MessageBoxIcon.Question);

                    switch (resultDel1.ToString())
                    {
                        case "Yes":
                            // UpdateAFlag is set to "F" before the commission form opens.
                            UpdateAFlag = "F";

                            // The commission form opens as a non-modal MDI child of this form's
                            // parent, getting the ids, the agent id and DirectFlag "T". This
                            // method returns at once and does not wait for it.
                            ABM_6.Forms.Invoice.frmAgentcommNew ObjGInv = new ABM_6.Forms.Invoice.frmAgentcommNew();
                            ObjGInv.DirectFlag = "T";
                            ObjGInv.strChallanId = strDLCNo;
                            ObjGInv.AgentId = alstagent.SelId;
                            ObjGInv.MdiParent = this.MdiParent;
                            ObjGInv.Show();
                            break;
                        case "No":
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission"
                        , "Message"
                      , MessageBoxButtons.OK
                      , MessageBoxIcon.Warning);
                    return;
                }
               


            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
