/*
 * Lets the user pick invoices in dataGridView1 and turn them into printed reports, SMS text files
 * or a received-challan flag update, and filters what can be typed into its text boxes. The print
 * paths share one order of steps: collect the IM_Id of each checked row, clear the report staging
 * table with Delete_rpt_invoice(0), insert the chosen ids through Program.ObjInvoiceDL, then open
 * a report viewer or print directly with Program.oGlobal.MacId as the first report parameter.
 * Several methods rely on form fields set elsewhere, such as itemType, ReportNameInvoice,
 * Originaldup, intRow, GvId, FilterFlag and dt. Every handler that catches an error builds one
 * "Err ~ form ~ method()" text, shows it, and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AmisysPeriodL;
using Weldano;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;




using System.Data.SqlClient;
using System.IO;
using System.Data.OleDb;
using ClassLibrary1;
using CrystalDecisions.CrystalReports;
using ABM6_Invoice.Defination;
using ABM6_Account;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRGroceryList : System.Windows.Forms.Form
    {
        #region Print Invoice

        /// <summary>
        /// Prints invoices, challans, transport slips or packing slips for the checked, visible
        /// rows. PrintFlag chooses the report file and whether copy types are asked for. When
        /// PrintFlag is "Invoice" and the InvTypeOption setting is "T", a dialog asks for copy
        /// types, and one staging row is inserted per invoice per copy type. The report is then
        /// previewed or sent straight to the printer, depending on chkPrintPreview.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int NoRows = dataGridView1.Rows.Count;
                string reportname = "";
                string CompanyId = "";
                List<long> Itemlist = new List<long>();
                int count = 0;
                for (count = 0; count < NoRows; count++)
                {
                    // Column 0 is the selection check box. A null cell converts to false and
                    // counts as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, count].Value) == true)
                    {
                        // Rows that are hidden are skipped even when they are checked.
                        if (dataGridView1.Rows[count].Visible == true)
                        {
                            Itemlist.Add(long.Parse(dataGridView1["IM_Id", count].Value.ToString()));
                        }
                    }
                }

                int NoSelected = Itemlist.Count;
                if (NoSelected == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Clearing the staging table first keeps rows from an earlier print out of this
                // report.
                int NRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Objinv = new ABM6_Invoice.Defination.Invoice();

                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frm;
                char chkPrintwithaddress = 'T';

                // CompanyId is reused here to hold the InvTypeOption setting. It is reset to ""
                // before each insert below, so the inserts always receive an empty string.
                CompanyId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // When the option is not "T", itemType and ReportNameInvoice keep their
                    // current field values, and the insert loop and report name below depend on
                    // them. Closing the dialog with no copy type chosen cancels the whole print.
                    if (CompanyId.ToString() == "T")
                    {
                        frm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Non-invoice prints use a single "Original" copy label, which is passed on to
                    // each insert.
                    Originaldup = "Original";
                }

                for (count = 0; count < NoSelected; count++)
                {
                    CompanyId = "";
                    long id = long.Parse(Itemlist[count].ToString());

                    // The address flag becomes 'Y' or 'N' before every insert, so its starting
                    // value 'T' is never passed on.
                    if (ChkWithAddress.Checked)
                    {
                        chkPrintwithaddress = 'Y';
                    }
                    else
                    {
                        chkPrintwithaddress = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Each copy type adds its own staging row. For example, 2 selected
                        // invoices and 3 copy types give 6 inserts.
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            Originaldup = itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(id, Originaldup, CompanyId, PrintFlag, chkPrintwithaddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(id, Originaldup, CompanyId, PrintFlag, chkPrintwithaddress);
                    }
                }

                ABM_6.Reports.Master.rptViewerCustomer frmrptview = new ABM_6.Reports.Master.rptViewerCustomer();

                // NoSelected is at least 1 here, because a count of zero returned earlier.
                if (NoSelected != 0)
                {
                    // "Packing Slip" uses the same ChallanNew.rpt as "Challan". Any other flag,
                    // including "Invoice", uses the first ReportNameInvoice entry with ".rpt"
                    // appended.
                    if (PrintFlag == "Challan")
                    {
                        frmrptview.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmrptview.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrptview.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmrptview.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        reportname = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    frmrptview.ReportPath = Program.oGlobal.RptPath;
                    // The count 3 matches the parameter count passed to MyDirect_PrintToPrinter.
                    // Only the first slot of the array is filled, with the machine id.
                    frmrptview.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice") // For TAX INVOICE
                    {
                        // The export setting is read only for tax invoices and defaults to "F"
                        // when the INI entry is missing.
                        frmrptview.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag", "F");
                    }
                    string[] test1 = new string[10];
                    test1[0] = Program.oGlobal.MacId.ToString();

                    // Direct printing never shows frmrptview. Preview gives the viewer the machine
                    // id through item[0] instead.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, test1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmrptview.item[0] = Program.oGlobal.MacId.ToString();
                        frmrptview.Show();
                    }
                }
            }
            catch (Exception ex1)
            {
                // The log text has the form "Err ~ formName ~ method() : message Source : source".
                // It is shown to the user and then written to the exception log, and the method
                // ends without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Check Text Field

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Applies the shared numeric filter, which allows digits, backspace and at most
                // one decimal point, to the lower amount bound.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Applies the same numeric filter as the lower bound to the upper amount bound.
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits (codes 48 to 57) and backspace (8) in the box, plus '.' (46) only while
        /// the text has no '.' yet. With "12.5" in the box, a second '.' is rejected and '7' is
        /// accepted. Setting Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid on every change to the transport text. Unlike the combo
                // handlers, this does not check FilterFlag.
                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes one SMS text file per selected invoice. It gathers the IM_Id of each checked row
        /// (hidden rows included), loads the invoices and their accounts, fills the SMS1 template's
        /// @ tokens, and writes "mobile,message" to a .csv file under the SMS folder.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int NoRows = dataGridView1.Rows.Count;
                string ListItemDetails;

                ListItemDetails = "";
                int NoSelected = 0;
                for (int count = 0; count < NoRows; count++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, count].Value) == true)
                    {
                        long IM_Id;

                        IM_Id = 0;
                        IM_Id = long.Parse(dataGridView1["IM_Id", count].Value.ToString());
                        ListItemDetails = ListItemDetails + IM_Id.ToString() + ",";
                        NoSelected = NoSelected + 1;

                    }
                }

                if (NoSelected > 0)
                {
                    // Drops the trailing comma. For ids 5 and 9, "5,9," becomes "5,9".
                    ListItemDetails = ListItemDetails.Substring(0, ListItemDetails.Length - 1);
                }
                else
                {
                    ListItemDetails = "";
                }

                List<ABM6_Account.Account> RecAcnt = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> RecInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (ListItemDetails != "")
                {
                    // RecInvoice and RecAcnt are read by the same index below, so entry count of
                    // RecAcnt must belong to invoice count.
                    RecInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref RecAcnt, ListItemDetails);

                    for (int count = 0; count < RecInvoice.Count; count++)
                    {
                        // The built-in template is used only when the INI has no SMS1 entry. The
                        // setting is reread for each invoice.
                        string msg1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";


                        string msg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", msg1);


                        // The output line starts with the account's first mobile number and a
                        // comma, and the filled message is appended after it.
                        string Phone1 = ((ABM6_Account.baseAccount)RecAcnt[count]).AccDetails.Mobile1__AD_Mobile1.ToString() + ","; bool found = msg.Contains("@");
                        // Each pass copies the text before the next '@', then takes the token up
                        // to the next space. @Invno, @Invdate and @invamt become invoice values
                        // followed by a space, and unknown tokens are copied unchanged. For "Bill
                        // @Invno is Due @Cmpname" and invoice 42, the first pass appends "Bill 42
                        // " and leaves " is Due @Cmpname". The second pass appends " is Due " and
                        // then the company name, giving "Bill 42  is Due X".
                        for (int i = 0; found == true; i++)
                        {
                            string tempmsg = "";
                            int index = msg.IndexOf("@");
                            tempmsg = msg.Substring(0, index);
                            Phone1 += tempmsg;
                            msg = msg.Substring(index);
                            int index1 = msg.IndexOf(" ");

                            // msg starts with '@' here, so index1 is never 0. A value of -1 means
                            // the token runs to the end of the template.
                            if (index1 > 0)
                            {
                                tempmsg = msg.Substring(0, index1);
                                if (tempmsg == "@Invno")
                                {
                                    Phone1 = Phone1 + ((ABM6_Invoice.BaseInvoice)RecInvoice[count]).InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    msg = msg.Substring(index1);
                                }
                                else if (tempmsg == "@Invdate")
                                {
                                    // ToShortDateString formats the date with the current culture.
                                    Phone1 += ((ABM6_Invoice.BaseInvoice)RecInvoice[count]).Date__IM_Date.ToShortDateString() + " ";
                                    msg = msg.Substring(index1);
                                }
                                else if (tempmsg == "@invamt")
                                {
                                    Phone1 = Phone1 + ((ABM6_Invoice.BaseInvoice)RecInvoice[count]).BillAmt__IM_BillAmt.ToString() + " ";
                                    msg = msg.Substring(index1);
                                }
                                else
                                {
                                    Phone1 += tempmsg;
                                    msg = msg.Substring(index1);
                                }

                                if (msg == "@Cmpname")
                                {
                                    msg = "";
                                    Phone1 += Program.CmpName.ToString();
                                }


                            }
                            else
                            {
                                // With no space left, the last token is either @Cmpname, which is
                                // replaced by Program.CmpName, or text that is copied unchanged.
                                if (msg == "@Cmpname")
                                {
                                    msg = "";
                                    Phone1 += Program.CmpName.ToString();
                                }
                                else
                                {
                                    Phone1 += msg;
                                    msg = "";
                                }
                            }
                            found = msg.Contains("@");
                        }
                        // Appends any text left after the last token, for example a trailing "
                        // thanks" that contains no '@'.
                        Phone1 += msg;

                        string ExportDir;
                        string strdt;
                        string fileName;
                        FileStream FileOut;
                        StreamWriter OutFile;

                        ExportDir = System.AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only in the same step that creates the SMS
                        // folder. The files themselves go directly into SMS.
                        if (!Directory.Exists(ExportDir + "\\SMS"))
                        {
                            Directory.CreateDirectory(ExportDir + "\\SMS");

                            if (!Directory.Exists(ExportDir + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(ExportDir + "\\SMS\\Outbox");
                            }
                        }

                        // The timestamp has the form yyyyMMdd_HHmmss. The company code and InvNo
                        // are added to it to build the file name.
                        strdt = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        fileName = ExportDir + "SMS\\" + Program.CmpCode.ToString() + "_" + strdt + "_" + RecInvoice[count].InvNo__IM_InvNo.ToString() + ".csv";

                        // FileMode.Create replaces an existing file with the same name, which
                        // happens when one invoice number is sent twice within one second.
                        FileOut = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                        OutFile = new StreamWriter(FileOut);
                        OutFile.WriteLine(Phone1);
                        OutFile.Close();
                    }

                    // Shown only when at least one row was checked. With no selection the button
                    // does nothing.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The payment days box accepts only digits and backspace, so no sign or decimal
                // point can be typed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Filter combos reload the grid only while FilterFlag is "T". Changes made at
                // other times leave the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid for the yes/no filter under the same FilterFlag rule as the
                // cash/credit combo.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Updates the received-challan flag of one invoice. If CurrentRowFlag is "T", exactly one
        /// checked row is required. Otherwise the current row is used, and the last grid row is
        /// refused. The row's IM_RcvdChallan value is passed to Update_challan_RcvdFlag, the grid
        /// is refreshed, and GvId is reset to 0.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int Noselected = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // In this mode intRow is not set in this method. The IM_RcvdChallan read below
                    // therefore uses whatever intRow already holds, unless Get_Selected_Invoices
                    // sets it.
                    Get_Selected_Invoices(ref Noselected, ref GvId);
                    if (Noselected > 1 || Noselected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // After a wrong selection count, every check box is cleared and focus
                        // returns to the check column of the current row.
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
                     
                    if (dataGridView1.CurrentRow == null) { return; }
                     
                    // The last grid row is refused. Any other row stores its index in intRow and
                    // its id in GvId.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                       {
                       
                            intRow = ((System.Windows.Forms.DataGridView)(dataGridView1)).CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                       }
                       else
                       {
                           return;
                       }
                }

                // The current text of the IM_RcvdChallan cell is passed on as it is.
                string rcvdflag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, rcvdflag);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows digits, backspace and a single '-' (code 45) in the invoice number box.
                // Once a '-' is present, only digits and backspace are accepted.
                if (txtInvoiceNo.Text.Contains('-'))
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
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListDetail.rpt for the checked rows. If any checked, visible row has
        /// "reference" in column 5, the print is refused. The ids come from Get_Selected_Invoices
        /// as one string, which Insert_Data_In_RptInvoice_Details loads into the cleared staging
        /// table. All check boxes are cleared afterwards.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int NoRows = dataGridView1.Rows.Count;
                string reportname;
                reportname = "";

                int NoSelected = 0;

                DataGridViewRow drv1 = new DataGridViewRow();
                // If no row is current, reading Index throws, and the catch below reports the
                // error.
                drv1 = dataGridView1.CurrentRow;
                intRow = drv1.Index;
                string stotal16 = "";
                int count = 0;

                for (count = 0; count < NoRows; count++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, count].Value) == true)
                    {
                        if (dataGridView1.Rows[count].Visible == true)
                        {
                            if (dataGridView1[5, count].Value != null)
                            {
                                if (dataGridView1[5, count].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }

                stotal16 = Get_Selected_Invoices(ref NoSelected);
                if (NoSelected <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int NRows1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The staging table is cleared first, so the report shows only this selection.
                NRows1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(stotal16);

                ABM_6.Reports.Master.rptViewerCustomer frmrptview = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrptview.ReportName = "InvoiceListDetail.rpt";
                reportname = "InvoiceListDetail.rpt";

                frmrptview.ReportPath = Program.oGlobal.RptPath;
                frmrptview.ParameterFieldCount = 3;

                string[] item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmrptview.item[0] = Program.oGlobal.MacId.ToString();
                    frmrptview.Show();
                }

                // Unchecks Select All and every row, so the next print starts with no selection.
                int NoRows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (count = 0; count < NoRows1; count++)
                {
                    dataGridView1[0, count].Value = 0;

                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the invoice details list, or the GST summary, in a viewer. The checked, visible
        /// ids are passed as one comma-separated parameter instead of through the staging table.
        /// Header flags come from the address and payment-days check boxes, and the title uses the
        /// amPeriod date range.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string ListItemDetails = "";

                int NoRows = dataGridView1.Rows.Count - 1;

                // This check stops one row before the end, while the id loop below covers every
                // row.
                for (int count = 0; count < NoRows; count++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, count].Value) == true)
                    {
                        if (dataGridView1.Rows[count].Visible == true)
                        {
                            if (dataGridView1[5, count].Value != null)
                            {
                                if (dataGridView1[5, count].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }   

                // The period dates are used only to build the report header text.
                DateTime fromdate = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;

                int NoSelected = 0;
                long[] stotal16 = new long[NoRows];

                for (int count = 0; count < dataGridView1.Rows.Count; count++)
                {
                    long IM_Id;

                    if (Convert.ToBoolean(dataGridView1[0, count].Value) == true)
                    {
                        IM_Id = 0;
                        if (dataGridView1.Rows[count].Visible == true)
                        {
                            IM_Id = long.Parse(dataGridView1["IM_Id", count].Value.ToString());
                            ListItemDetails = ListItemDetails + IM_Id.ToString() + ",";
                            stotal16[NoSelected] = IM_Id;
                            NoSelected = NoSelected + 1;
                        }
                    }
                }

                if (NoSelected <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (ListItemDetails.Length > 0)
                {
                    ListItemDetails = ListItemDetails.Substring(0, ListItemDetails.Length - 1);

                }

                // Both header flags end up as "Y" or "N", following their check boxes.
                string ShowHeader = "Y"; 

                if (ChkWithAddress.Checked == true)
                {
                    ShowHeader = "Y";
                }
                else
                {
                    ShowHeader = "N";
                }

                string PymtDaysFlag = "N";

                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }
                ABM_6.Reports.Master.rptViewer frmrptview = new ABM_6.Reports.Master.rptViewer();

                frmrptview.ReportName = "rptInvoiceDetailsList.rpt";

                // Choosing "GST Summary" swaps only the report file. The parameter list stays the
                // same.
                if (cmbPrintList.Text == "GST Summary")
                {
                    frmrptview.ReportName = "rptSalesGSTSummary.rpt";
                }

                string compname = "From :  " + fromdate.ToShortDateString() + "   To :  " + todate.ToShortDateString();

                frmrptview.ReportPath = Program.oGlobal.RptPath;

                // Parameters are passed by name. strIds1 carries the id list, for example "5,9".
                // OrderBy is always "D", and SubHeader is empty when the registration filter is
                // "--ALL--".
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                item.Add(new AmisysItem("strIds1", 0, ListItemDetails, 0));
                item.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                item.Add(new AmisysItem("OrderBy", 0, "D", 0)); 
                item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                item.Add(new AmisysItem("Header", 0, compname, 0));
                if(cmbRegisterd.Text != "--ALL--")
                    item.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                else
                    item.Add(new AmisysItem("SubHeader", 0, "", 0));

                frmrptview.ParameterList = item; 

                // This list is always previewed, whatever the state of chkPrintPreview.
                frmrptview.Show();

                chkSelectAll.Checked = false;

                for (int count = 0; count < dataGridView1.Rows.Count; count++)
                {
                    dataGridView1[0, count].Value = 0;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back, the grid is bound
        /// to a fresh view of the full dt table, and the colors and totals are recalculated.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Skipping the search for the placeholder text stops the Leave handler from filtering
            // the grid by that text.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the check column and not on
        /// the last row. The ReadOnly flag for the whole grid is switched on each cell entry.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell Ccell = dataGridView1.CurrentCell;
                int NoRows = dataGridView1.Rows.Count;

                int columnIndex = Ccell.ColumnIndex;
                int rowIndex = Ccell.RowIndex;

                if (columnIndex == 0 && rowIndex != (NoRows - 1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid for the user filter only while FilterFlag is "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Print Agent Wise Outstanding

        /// <summary>
        /// Prints the agent-wise outstanding report in two passes over the checked, visible rows.
        /// Rows whose column 1 cell is LightYellow are treated as references. These are staged only
        /// when chkShowreference is checked. The other rows are staged through the agent
        /// outstanding insert. NoSelected adds up both passes, so a selection made only of yellow
        /// rows still opens the report.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string ListItemDetails = "";

                int NoSelected = 0;

                int NoRows = dataGridView1.Rows.Count;
                // The staging table is cleared once, before either pass inserts rows.
                int NRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ListItemDetails = "";
                if (chkShowreference.Checked)
                {
                    for (int count = 0; count < NoRows; count++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, count].Value) == true)
                        {
                            long IM_Id;

                            IM_Id = 0;

                            // Colors are compared by their ToString text, so the cell color must
                            // be the named LightYellow. An equal color built from ARGB values
                            // gives different text and does not match.
                            if (dataGridView1[1, count].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[count].Visible == true)
                                {
                                    IM_Id = long.Parse(dataGridView1["IM_Id", count].Value.ToString());
                                    ListItemDetails = ListItemDetails + IM_Id.ToString() + ",";
                                    NoSelected = NoSelected + 1;
                                }
                            }

                        }
                    }

                    if (NoSelected > 0)
                    {
                        ListItemDetails = ListItemDetails.Substring(0, ListItemDetails.Length - 1);

                        NRows = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ListItemDetails);
                    }
                    else
                    {
                        ListItemDetails = "";

                    }
                }

                // The second pass starts a new id list but keeps the NoSelected count from the
                // reference pass.
                ListItemDetails = "";
                for (int count = 0; count < NoRows; count++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, count].Value) == true)
                    {
                        long IM_Id;

                        IM_Id = 0;

                        if (dataGridView1[1, count].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[count].Visible == true)
                            {
                                IM_Id = long.Parse(dataGridView1["IM_Id", count].Value.ToString());
                                ListItemDetails = ListItemDetails + IM_Id.ToString() + ",";
                                NoSelected = NoSelected + 1;
                            }
                        }

                    }
                }

                if (NoSelected <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // When only reference rows were chosen, the list is empty and the agent insert is
                // skipped, so the report shows only the staged reference rows.
                if (ListItemDetails.Length > 0)
                {
                    ListItemDetails = ListItemDetails.Substring(0, ListItemDetails.Length - 1);
                    NRows = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(ListItemDetails, "");
                }
                else
                {
                    ListItemDetails = "";

                }

                ABM_6.Reports.Master.rptViewerCustomer frmrptview = new ABM_6.Reports.Master.rptViewerCustomer();

                frmrptview.ReportName = "AgentWiseOutstanding.rpt";

                frmrptview.ReportPath = Program.oGlobal.RptPath;
                frmrptview.ParameterFieldCount = 3;
                // The viewer is always shown, and the machine id is its first parameter. This
                // report has no direct-print option.
                frmrptview.item[0] = Program.oGlobal.MacId.ToString();

                frmrptview.Show();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
