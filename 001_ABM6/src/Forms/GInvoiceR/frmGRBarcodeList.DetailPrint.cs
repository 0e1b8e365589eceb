/*
 * Prints, texts and flags invoices that the user has ticked in dataGridView1, and filters the
 * grid's keys and search. A row counts as chosen only when its column 0 check box is true and the
 * row is visible. Each print path first clears the rpt invoice table with Delete_rpt_invoice(0),
 * fills it through Program.ObjInvoiceDL and then opens a report viewer whose first item is the
 * machine id (MacId). The one exception is Print_InvoiceListdetailNew, which passes the ids as
 * report parameters. The form fields itemType, ReportNameInvoice, Originaldup, intRow, GvId,
 * FilterFlag and dt carry state between these handlers. Every handler catches exceptions and both
 * shows and logs a message built from the form name, the method name, the error text and its
 * source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM_6.Forms.Voucher;
using System.IO;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ClassLibrary1;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeList : Form
    {
        #region FillDataGridView

        /// <summary>
        /// Prints the chosen invoices as the document named by PrintFlag: "Invoice", "Challan",
        /// "Transport" or "Packing Slip". Any other value takes the Invoice report path but inserts
        /// rows the way the non-Invoice flags do. It collects the IM_Id of each ticked, visible
        /// row, rebuilds the rpt invoice table from those ids and then prints directly or opens a
        /// preview.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int R = dataGridView1.Rows.Count;
                string M = "";
                string PrintFileName = "";

                List<long> lngInvoiceIdToPrint = new List<long>();
                int i1 = 0;
                // Rows that are ticked but hidden by the search filter are skipped, so only what
                // the user can see is printed.
                for (i1 = 0; i1 < R; i1++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                       {
                              if (dataGridView1.Rows[i1].Visible)
                               {
                                       lngInvoiceIdToPrint.Add(long.Parse(dataGridView1["IM_Id", i1].Value.ToString()));
                                }
                       }
                    }

                int intInvoiceCount = lngInvoiceIdToPrint.Count;

                // Nothing is cleared or printed when no row qualifies.
                if (intInvoiceCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //REMOVE ALL OLD ENTRY FROM RPTINVOICE
                int intResult = 0;
                // The table is cleared here, before the copy-type dialog below, so cancelling that
                // dialog still leaves the table empty.
                intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
             
                char BarcodeFlag='T' ;
                // InvTypeOption "T" means the user picks copy types and the report for each
                // Invoice print. With any other value, itemType and ReportNameInvoice keep
                // whatever the fields already hold.
                M = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                        if (M.ToString() == "T")
                        {
                            frmInvoiceMultiTypeNew fMTPrint = new frmInvoiceMultiTypeNew();

                            fMTPrint.ShowDialog();
                            itemType = fMTPrint.item;
                            ReportNameInvoice = fMTPrint.ReportNameInvoice;
                            // An empty choice, such as closing the dialog without picking, ends
                            // the print.
                            if (itemType.Length == 0)
                            {
                                return;
                            }
                        }
                }
                else
                {
                    // Challan, transport and packing slip prints produce one copy per invoice,
                    // labelled "Original".
                    Originaldup = "Original";
                }

                // For an invoice print, each invoice is inserted once per chosen copy type. For
                // example, 3 invoices with 2 types chosen give 6 rows in the rpt table.
                for (i1 = 0; i1 < intInvoiceCount; i1++)
                {
                   
                    // Always passed as an empty string. The with-address choice travels in
                    // BarcodeFlag as 'Y' or 'N' instead.
                    string strBarcodeFlag = "";
                    long longCurrentId = long.Parse(lngInvoiceIdToPrint[i1].ToString());
                    if (ChkWithAddress.Checked)
                        BarcodeFlag = 'Y';
                    else
                        BarcodeFlag = 'N';
                    if (PrintFlag == "Invoice")
                    {
                        for (int j1 = 0; j1 < itemType.Length; j1++)
                        {
                            Originaldup = itemType[j1].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(longCurrentId, Originaldup, strBarcodeFlag, PrintFlag, BarcodeFlag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(longCurrentId, Originaldup, strBarcodeFlag, PrintFlag, BarcodeFlag);
                    }
                }

                ABM_6.Reports.Master.rptViewerCustomer Crv = new Reports.Master.rptViewerCustomer();

                if (intInvoiceCount != 0)
                {
                    // Challan and Packing Slip share ChallanNew.rpt. The Invoice path uses only
                    // the first report name the dialog returned.
                    if (PrintFlag == "Challan")
                    {
                      
                            Crv.ReportName = "ChallanNew.rpt";
                            PrintFileName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Crv.ReportName = "Transport.rpt";
                        PrintFileName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Crv.ReportName = "ChallanNew.rpt";
                        PrintFileName = "ChallanNew.rpt";
                    }
                    else
                    {
                        Crv.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        PrintFileName = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                   // The viewer takes three parameter fields. The report reads the rows for this
                   // machine through the MacId placed in item[0].
                   Crv.ReportPath = Program.oGlobal.RptPath; Crv.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                        {
                            // The export setting is read only for invoice prints and defaults to
                            // "F" when the key is absent.
                            Crv.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag", "F");
                        }
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Without preview the static MyDirect_PrintToPrinter sends the report straight
                    // to the printer. With preview the viewer instance is given the same MacId and
                    // shown.
                    if (!this.chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(PrintFileName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (this.chkPrintPreview.Checked)
                    {
                        Crv.item[0] = Program.oGlobal.MacId.ToString();
                        Crv.Show();
                    }
                }
               
            }
            catch (Exception ex)
            {
                // Every handler in this form builds its error text in this same format and both
                // shows it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


      
        /// <summary>
        /// Both amount boxes share KeyPressValidation, so they accept the same keys.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Accepts only digits (48 to 57) and backspace (8) in a decimal box, plus one '.' (46).
        /// The point is allowed only while the text has none yet, so typing '.' into "12.5" is
        /// refused. Setting e.Handled to true drops the key. Only t.Text is read through the ref
        /// parameter.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike the combo boxes below, this refills the grid on every change without checking
        /// FilterFlag.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion FillDataGridView

        /// <summary>
        /// Writes one SMS text file for each ticked, visible invoice. The ids are joined into a
        /// comma list, the invoices and their customers are read in one call, and each message is
        /// built from a template and saved as a .csv file under the SMS folder of the application
        /// directory.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int R = dataGridView1.Rows.Count;
                string strSmsInvIds = "";
                int strSmsInvCount = 0;
                for (int i = 0; i < R; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) && dataGridView1.Rows[i].Visible)
                    {
                        long LongId = 0;
                        LongId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Builds a comma list of ids. As in the print paths, hidden rows are
                        // left out.
                        strSmsInvIds = strSmsInvIds + LongId.ToString() + ",";
                        strSmsInvCount = strSmsInvCount + 1;

                    }
                }
                // Drops the trailing comma, so three rows give "5,9,12". With no rows the list
                // stays empty and nothing is read or written, and no message is shown.
                if (strSmsInvCount > 0)
                {
                    strSmsInvIds = strSmsInvIds.Substring(0, strSmsInvIds.Length - 1);
                }
                else
                {
                    strSmsInvIds = "";
                }


                List<ABM6_Account.Account> listOfcustomer = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> listOfInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strSmsInvIds != "")
                {
                    // The customer list is filled through the ref parameter. Its entry i is taken
                    // as the customer of invoice i, so the two lists are read by the same index.
                    listOfInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref listOfcustomer, strSmsInvIds);

                    for (int i = 0; i < listOfInvoice.Count; i++)
                    {
                        // This default text is used only when the SMS1 key of the SMS section is
                        // missing from the company INI file.
                        string smsInv = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        smsInv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", smsInv);
                        // Each file line starts with the customer's first mobile number and a
                        // comma, followed by the message text.
                        string txtOut = listOfcustomer[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool cond = true;

                        // Walks the template placeholder by placeholder. The text before each "@"
                        // is copied as is. A placeholder ends at the next space and is replaced by
                        // its value plus one space; an unknown one is copied as it stands. A
                        // template with no "@" is copied whole. The loop runs while any "@" remains.
                        for (int j = 0; cond; j++)
                        {
                            string firstCharctr = "";
                            int atPlace = smsInv.IndexOf("@");
                            if (atPlace < 0)
                            {
                                break;
                            }
                            firstCharctr = smsInv.Substring(0, atPlace);
                            txtOut = txtOut + firstCharctr;
                            smsInv = smsInv.Substring(atPlace);
                            int firstSpace = smsInv.IndexOf(" ");
                            if (firstSpace > 0)
                            {
                                firstCharctr = smsInv.Substring(0, firstSpace);
                                // Placeholder names are matched exactly and by case, so "@Invno",
                                // "@Invdate", "@invamt" and "@Cmpname" must appear in the template
                                // just as written here.
                                if (firstCharctr == "@Invno")
                                {
                                    txtOut = txtOut + listOfInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    smsInv = smsInv.Substring(firstSpace);
                                }
                                else if (firstCharctr == "@Invdate")
                                {
                                    txtOut = txtOut + listOfInvoice[i].Date__IM_Date.ToShortDateString() + " ";
                                    smsInv = smsInv.Substring(firstSpace);
                                }
                                else if (firstCharctr == "@invamt")
                                {
                                    txtOut = txtOut + listOfInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    smsInv = smsInv.Substring(firstSpace);
                                }
                                else if (firstCharctr == "@Cmpname")
                                {
                                    txtOut = txtOut + Program.CmpName.ToString() + " ";
                                    smsInv = smsInv.Substring(firstSpace);
                                }
                                else
                                {
                                    // An unknown placeholder such as "@Due" is copied without a
                                    // value. The space that ended it stays at the start of the
                                    // remaining text.
                                    txtOut = txtOut + firstCharctr;
                                    smsInv = smsInv.Substring(firstSpace);
                                }

                                if (smsInv == "@Cmpname")
                                {
                                    smsInv = "";
                                    txtOut = txtOut + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // When a placeholder is the last word of the template it has no
                                // space after it. Only "@Cmpname" is replaced in that position,
                                // and any other final placeholder is copied as written. For
                                // example, "due @Cmpname" ends with the company name, while "due
                                // @invamt" ends with the literal "@invamt".
                                if (smsInv == "@Cmpname")
                                {
                                    smsInv = "";
                                    txtOut = txtOut + Program.CmpName.ToString();
                                }
                                else
                                {
                                    txtOut = txtOut + smsInv;
                                    smsInv = "";
                                }
                            }
                            cond = smsInv.Contains("@");
                        }
                        // The text after the last placeholder, or the whole of a template with
                        // no "@", is kept.
                        txtOut = txtOut + smsInv;

                        //write a file for sms
                        string strPath = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only in the same step as a new SMS folder.
                        // The files themselves go directly into SMS.
                        if (!Directory.Exists(strPath + "\\SMS"))
                        {
                            Directory.CreateDirectory(strPath + "\\SMS");
                            if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                            }
                        }

                        
                        
                        // The timestamp has the form yyyyMMdd_HHmmss. The file name joins the
                        // company code, this timestamp and the invoice's IM_InvNo, for example
                        // "C1_20240105_093012_123.csv" for code C1.
                        string strFileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        string strPathFile = strPath + "SMS\\" + Program.CmpCode.ToString() + "_"
                           + strFileName + "_" + listOfInvoice[i].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces any file of the same name. Two messages with
                        // the same company code, second and invoice number therefore leave only
                        // the later one.
                        System.IO.FileStream fileStreamInvOut = new System.IO.FileStream(strPathFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter streamInvOut = new System.IO.StreamWriter(fileStreamInvOut);
                        streamInvOut.WriteLine(txtOut);
                        streamInvOut.Close();
                    }

                MessageBox.Show("Success......");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The payment-days box accepts only digits and backspace. There is no decimal point,
        /// unlike the amount boxes.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // FilterFlag "T" gates the refill, so setting the combo value while FilterFlag is
                // anything else does not reload the grid.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Toggles the challan-received flag of one invoice. The row is chosen either by ticks or
        /// by the current row, depending on CurrentRowFlag. The value in the row's IM_RcvdChallan
        /// column is passed to Update_challan_RcvdFlag and the grid is then reloaded.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int gvIndex = 0;
                // In tick mode Get_Selected_Invoices returns the number of ticked rows in gvIndex
                // and sets GvId. Anything other than exactly one tick is refused.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref gvIndex, ref GvId);
                    // On refusal every tick is cleared and the focus goes back to column 0 of the
                    // current row before returning.
                    if (gvIndex > 1 || gvIndex == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The grid's last row is refused in current-row mode, as it is in
                    // dataGridView1_CellEnter.
                    if (!((this.dataGridView1.Rows.Count - 1) == this.dataGridView1.CurrentRow.Index))
                    {
                        intRow = this.dataGridView1.CurrentRow.Index;

                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                    }
                    else
                    {
                        return;
                    }

                }


                // The flag is read from the grid as it now stands, and the data layer decides from
                // it how to update.
                string strFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strFlag);
                MessageBox.Show("Record Update Successfully");

                // The grid is reloaded before GvId is reset to 0, so the next click starts with no
                // remembered invoice.
                Update_FillGV();

                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, backspace and a single '-', so a number such as "12-345" can be typed
        /// but a second '-' is dropped.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != '-'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }







        #region  Print_InvoiceList

        /// <summary>
        /// Prints InvoiceListDetail.rpt for the ticked, visible rows. It refuses the whole print if
        /// any of them is marked "reference" in column 5. The ids and count come from
        /// Get_Selected_Invoices.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int i = dataGridView1.Rows.Count;
                string M = "";

                List<long> lngInvoiceIdToPrint = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                if (row != null)
                {
                    // Only records the current row index in intRow. The print itself works from
                    // the ticks.
                    intRow = row.Index;
                }
                string AckNo = "";
                int n = 0;
                int i1 = 0;
                for (i1 = 0; i1 < i; i1++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                    {
                        if (dataGridView1.Rows[i1].Visible)
                        {
                            // A single reference row among the chosen ones stops the print before
                            // the rpt table is touched.
                            if (dataGridView1[5, i1].Value != null && dataGridView1[5, i1].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                // The returned string is handed unchanged to Insert_Data_In_RptInvoice_Details,
                // and n tells how many rows were chosen.
                AckNo = Get_Selected_Invoices(ref n);

                int intInvoiceCount = n;

                if (intInvoiceCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //REMOVE ALL OLD ENTRY FROM RPTINVOICE
                int intResult = 0;
                // The table is cleared only after the checks pass, and is then filled from the
                // chosen ids.
                intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                intResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(AckNo);
                ABM_6.Reports.Master.rptViewerCustomer Crv = new Reports.Master.rptViewerCustomer();
                Crv.ReportName = "InvoiceListDetail.rpt";
                M = "InvoiceListDetail.rpt";
                Crv.ReportPath = Program.oGlobal.RptPath;

                Crv.ParameterFieldCount = 3;

                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // Print and preview work as in Read_InvoiceData_ToPrintNew, with the same three
                // parameters and MacId.
                if (!this.chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(M, Program.oGlobal.RptPath, 3, item);
                }
                else if (this.chkPrintPreview.Checked)
                {
                    Crv.item[0] = Program.oGlobal.MacId.ToString();
                    Crv.Show();
                }

                // After printing or opening the preview, all ticks and the select-all box are
                // cleared.
                int i2 = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (i1 = 0; i1 < i2; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Print_InvoiceList
        #region PrintNew

        /// <summary>
        /// Opens an invoice detail list, or the GST summary when cmbPrintList reads "GST Summary",
        /// for the ticked, visible rows. Unlike the other print paths it leaves the rpt table
        /// alone. The ids and options go straight to the report as named parameters, and the report
        /// is always previewed whatever chkPrintPreview says.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                // The reference check below covers every row except the grid's last one.
                int countGvRow = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < countGvRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                // The report header shows the range of the period control, and the dates are
                // formatted with ToShortDateString.
                DateTime startDate = amPeriod.FromDate;
                DateTime endDate = amPeriod.ToDate;

                int countRow = 0;
                // The array is sized by the row count minus one. Only the comma list strIds is
                // passed on.
                long[] lngInvoiceIdToPrint = new long[countGvRow];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                               {
                                    long longInvId = 0;
                                       if (dataGridView1.Rows[i].Visible)
                                       {
                                            longInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                            strIds = strIds + longInvId.ToString() + ",";
                                            lngInvoiceIdToPrint[countRow] = longInvId;
                                            countRow++;
                                        }
                                }
                }

            
                int intInvoiceCount = countRow;

                if (intInvoiceCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Removes the trailing comma, so the strIds1 parameter reads like "5,9,12".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                // The report receives "Y" or "N" as text for the address header and for the
                // payment-days column.
                string withInvHeader="Y";
                if (ChkWithAddress.Checked)
                    withInvHeader = "Y";
                else
                    withInvHeader = "N";


                string withPymtDays = "N";
                if (chkWithPymtDays.Checked)
                    withPymtDays = "Y";
                else
                    withPymtDays = "N";

                 // This viewer is rptViewer, not rptViewerCustomer, and it takes its values from
                 // ParameterList rather than from item.
                 ABM_6.Reports.Master.rptViewer Crv = new Reports.Master.rptViewer();
                 Crv.ReportName = "rptInvoiceDetailsList.rpt";
                 if (cmbPrintList.Text == "GST Summary")
                 {
                     Crv.ReportName = "rptSalesGSTSummary.rpt";
                 }
                 // For example, a period from 1 to 31 January gives "From :  " plus the first
                 // date, three spaces, "To :  " and the second date, in the machine's short date
                 // format.
                 string strHeader = "From :  " + startDate.ToShortDateString() + "   To :  " + endDate.ToShortDateString();
                Crv.ReportPath = Program.oGlobal.RptPath;



                // The report parameters are matched by name, so the names in these entries must
                // match the report's fields. OrderBy is fixed at "D".
                List<AmisysItem> items = new List<AmisysItem>();
                items.Add(new AmisysItem("HeaderVisible",0L,withInvHeader,0));
                items.Add(new AmisysItem("strIds1",0L,strIds ,0));
                items.Add(new AmisysItem("PymtDaysFlag",0L,withPymtDays ,0));
                items.Add(new AmisysItem("OrderBy",0L,"D",0));
                items.Add(new AmisysItem("CurrentYear",0L,Program.CurrentYear,0));               
                items.Add(new AmisysItem("Header",0L,strHeader,0));
                // SubHeader carries the registration filter text, or an empty string when
                // "--ALL--" is chosen.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    items.Add(new AmisysItem("SubHeader", 0L, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    items.Add(new AmisysItem("SubHeader", 0L, "", 0));
                }
                Crv.ParameterList = items;
                    Crv.Show();

                // As in Print_InvoiceListdetail, the ticks are cleared once the viewer is shown.
                int i1 = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < i1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion PrintNew
        /// <summary>
        /// When the search box is left empty, the prompt text is put back and the grid is bound
        /// again to an unfiltered view of dt. The colours and totals are then redone for all rows.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the prompt raises TextChanged, which skips the search because the
                    // text equals the prompt.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView();
                    dv = new DataView(dt);

                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Searches dt through AmiGridView.Serch_New on every change, except when the box holds the
        /// prompt text.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not on the last
        /// row. This means only the tick boxes can change, and only on rows other than the last.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int row = dataGridView1.Rows.Count;
                int col = currentCell.ColumnIndex;
                int cRow = currentCell.RowIndex;

                if ((col == 0) && (row - 1 != cRow))
                {
                    dataGridView1.ReadOnly = false;
                }

                else
                {
                    dataGridView1.ReadOnly = true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
                }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This is the handler that refills the grid when the user changes and FilterFlag is "T".
        /// The handler just above has an empty body.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints AgentWiseOutstanding.rpt from the ticked, visible rows. Rows whose column 1 back
        /// colour is LightYellow are treated apart from the rest. The rpt table is cleared, yellow
        /// rows are inserted from their reference only when chkShowreference is ticked, and the
        /// other rows are inserted as agent outstanding. The report is always previewed.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strTypeIds = "";
                int countGvRow = 0;
                int totalRowCount = dataGridView1.Rows.Count;

                //REMOVE ALL OLD ENTRY FROM RPTINVOICE
                int intResult = 0;
                // The table is cleared before any selection check, so an empty selection still
                // leaves it empty.
                intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strTypeIds = "";
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < totalRowCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long longInvId = 0;
                            // Colours are compared by their ToString text, so a cell matches only
                            // when its colour prints the same as Color.LightYellow.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {

                                if (dataGridView1.Rows[i].Visible)
                                {
                                    longInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strTypeIds = strTypeIds + longInvId.ToString() + ",";

                                    countGvRow++;

                                }
                            }
                        }
                    }

                    if (countGvRow > 0)
                    {
                        strTypeIds = strTypeIds.Substring(0, strTypeIds.Length - 1);
                        intResult = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strTypeIds);
                    }
                    else
                    {
                        strTypeIds = "";
                    }
                }
                // countGvRow is not reset here. Yellow rows counted above also satisfy the check
                // that follows.
                strTypeIds = "";
                for (int i = 0; i < totalRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long longInvId = 0;
                        // Yellow rows are left out of this pass whatever chkShowreference says.
                        // With the box unticked they are not printed at all.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[i].Visible)
                            {
                                longInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strTypeIds = strTypeIds + longInvId.ToString() + ",";

                                countGvRow++;

                            }
                        }
                    }

                }


                // The warning appears only when neither pass found a row.
                if (!(countGvRow > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // When only yellow rows were chosen, the list is empty and the agent outstanding
                // insert is skipped. The report then shows the reference rows alone.
                if (strTypeIds.Length > 0)
                {
                    strTypeIds = strTypeIds.Substring(0, strTypeIds.Length - 1);
                    intResult = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strTypeIds, "");
                }
                else
                {
                    strTypeIds = "";
                }

                // The viewer reads the rows for this machine through the MacId in item[0], as the
                // other rpt invoice reports do.
                ABM_6.Reports.Master.rptViewerCustomer Crv = new Reports.Master.rptViewerCustomer();
                Crv.ReportName = "AgentWiseOutstanding.rpt";
                Crv.ReportPath = Program.oGlobal.RptPath;
                Crv.ParameterFieldCount = 3;

                Crv.item[0] = Program.oGlobal.MacId.ToString();
                Crv.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
