/*
 * Prints, filters and sends SMS messages for the invoices checked in column 0 of dataGridView1.
 * Most print paths collect the IM_Id values of checked, visible rows and pass them to
 * Program.ObjInvoiceDL to prepare report data. They then show or print a .rpt report from
 * Program.oGlobal.RptPath, with the machine id as the first parameter. The SMS handler fills an
 * INI message template for each selected invoice and writes it with the customer's mobile number
 * to a csv file under the SMS folder. Key-press handlers limit the amount, payment-day and
 * invoice-number boxes to digits, backspace and at most one separator, and the filter handlers
 * rebuild the grid through Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;
using System.Data;
using ABM6_Account;
using ABM6_Item;
using System.Reflection;
using System.IO;
using System.Drawing;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList : Form
    {
        /// <summary>
        /// Prints invoices, challans, packing slips or transport slips for the checked, visible
        /// grid rows. It collects their IM_Id values and calls Delete_rpt_invoice(0) once. It then
        /// calls InsertData_FromInvoice_ToRptInvoice once per invoice, or once per invoice and copy
        /// type for "Invoice", and opens a report chosen by PrintFlag. itemType and
        /// ReportNameInvoice are form fields, so when the copy-type dialog is not shown they keep
        /// the values an earlier call left.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                // RowCnt1 counts every grid row, but hidden rows are skipped below, so a row that
                // was checked and then filtered out is not printed.
                int i, RowCnt1 = dataGridView1.Rows.Count;
                string SReportName = "";
                string ReportName = "";
                List<long> lstinvIds = new List<long>();
                for (i = 0; i < RowCnt1; i++)
                {
                    // Column 0 holds the selection checkbox; Convert.ToBoolean returns false for a
                    // null cell, so rows that were never touched are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // IM_Id must parse as a long; a blank or non-numeric cell throws and
                            // ends in the catch block before anything is printed.
                            lstinvIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int count = lstinvIds.Count;
                // With no ids the method returns before any Program.ObjInvoiceDL call is made.
                if (count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Runs once, before any insert below, and only after at least one id was
                // collected.
                long rep = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();

                // 'T' is only an initial value; each pass of the invoice loop overwrites it with
                // 'Y' or 'N'.
                char addressflag = 'T';
                // The INI value "T" under DBSalesRGInvoiceList/InvTypeOption turns on the
                // copy-type dialog for "Invoice" prints; a missing key reads as "" and skips the
                // dialog.
                SReportName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (SReportName.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceMultiType = new Forms.Invoice.frmInvoiceMultiTypeNew();

                        frmInvoiceMultiType.ShowDialog();

                        // itemType holds the copy types chosen in the dialog; an empty result
                        // cancels the print before any insert call, though Delete_rpt_invoice(0)
                        // has already run.
                        itemType = frmInvoiceMultiType.item;
                        ReportNameInvoice = frmInvoiceMultiType.ReportNameInvoice;
                        if (itemType.Length == 0) { return; }



                    }
                    else { }
                }
                else
                {
                    // Any PrintFlag other than "Invoice" uses the single copy label "Original" for
                    // every invoice.
                    Originaldup = "Original";
                }
                for (i = 0; i < count; i++)
                {
                    string header = "";
                    // lstinvIds already holds longs, so this ToString and Parse round trip yields
                    // the same value.
                    long GvId = long.Parse(lstinvIds[i].ToString());

                    // header stays "" for every print type; this branch assigns the same value
                    // again.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        header = "";
                    }

                    // The checkbox state becomes 'Y' or 'N' and is passed to each insert call for
                    // this invoice.
                    if (ChkWithAddress.Checked)
                    {
                        addressflag = 'Y';
                    }
                    else
                    {
                        addressflag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        int i1 = 0;
                        // One insert per chosen copy type: with two invoices and itemType holding
                        // two entries, four insert calls run, each labelled through Originaldup
                        // with the text of that entry.
                        for (i1 = 0; i1 < itemType.Length; i1++)
                        {
                            Originaldup = itemType[i1].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(GvId, Originaldup, header, PrintFlag, addressflag);
                        }
                    }
                    else
                    {
                        // Each invoice is inserted once here, with Originaldup set to "Original"
                        // before the loop.
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(GvId, Originaldup, header, PrintFlag, addressflag);
                    }
                }

                ABM_6.Reports.Master.rptViewerCustomer rpt1 = new ABM_6.Reports.Master.rptViewerCustomer();

                // count is at least 1 here because the empty case returned earlier.
                if (count != 0)
                {
                    // Start : PrintFlag Condition
                    if (PrintFlag == "Challan")
                    {
                        // Challan and Packing Slip share ChallanNew.rpt; they differ only in the
                        // PrintFlag value passed to the insert calls.
                        rpt1.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rpt1.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rpt1.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Every other PrintFlag, "Invoice" included, uses the first entry of
                        // ReportNameInvoice plus ".rpt"; that array must hold at least one entry,
                        // or the index error ends in the catch block.
                        rpt1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    rpt1.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared here, and the same count, 3, is passed
                    // to the direct-print call below.
                    rpt1.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag defaults to "F" when the INI key is missing and is set only
                        // for invoice prints.
                        rpt1.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag", "F");
                    }

                    // Only item[0], the machine id, is filled; the other nine slots stay null.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // With preview unchecked, the report goes straight to the printer through the
                    // static MyDirect_PrintToPrinter using ReportName, and rpt1 is configured but
                    // not shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        // The preview path passes the machine id through the viewer's own item
                        // array, not the local one.
                        rpt1.item[0] = Program.oGlobal.MacId.ToString();

                        rpt1.Show();
                    }

                } // end if for count != 0


                //End: PrintFlag Condition
            }
            catch (Exception E)
            {
                // The log text has the form "Err ~ form name ~ method()  :   message Source :
                // source"; it is shown to the user and then written to the exception log, and the
                // same pattern repeats in the handlers below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        // Start txtAmountFrom keypress
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Delegates to KeyPressValidation, so this box accepts digits, backspace and at
                // most one decimal point.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // end txtAmountFrom keypress

        // Start txtAmountTo keypress
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same rule as txtAmountFrom, through the shared KeyPressValidation.
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // end txtAmountTo keypress
        // start KeyPressValidation
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The decision depends on the text already in the box. While it has no '.',
                // digits, backspace (char 8) and '.' pass; once a '.' is present, only digits and
                // backspace pass. For "12" a '.' is accepted, while for "12.5" a second '.' is
                // swallowed because Handled becomes true.
                if (t.Text.Contains<char>('.'))
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8 || e.KeyChar == '.')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        // End  KeyPressValidation


        //Start Text Change
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the grid on every change to the transport text, which means one reload
                // per keystroke.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //end text change         

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes one SMS csv file per selected invoice. Ids of checked rows, hidden rows included
        /// unlike the print paths, are joined into a comma list. ReadAll_SelectedCustomerNum
        /// returns the invoices and fills lstAccount through ref. Invoice j is paired with
        /// lstAccount[j] by index, so both lists must line up.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int j = 0;
                int RowCnt = dataGridView1.Rows.Count;
                string strIds1 = "";
                int counter = 0;
                for (j = 0; j < RowCnt; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long GvId = 0;
                        GvId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());

                        // Ids 5 and 9 build "5,9,"; the trailing comma is cut off after the loop.
                        strIds1 = strIds1 + GvId.ToString() + ",";
                        counter = counter + 1;
                    }
                }
                if (counter > 0)
                {
                    // Only the final comma is dropped; with no checked rows the string stays empty
                    // and the send is skipped without any message.
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "";
                }

                //-------------------:SEND SMS CODE:------------------//
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds1 != "")
                {
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strIds1);

                    for (j = 0; j < lstInvoice.Count; j++)
                    {
                        // The default template applies only when the SMS/SMS1 key is missing from
                        // the company INI; the template is re-read for every invoice.
                        string iniFormate = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        iniFormate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", iniFormate);
                        // Each file line starts with the first mobile number and a comma, followed
                        // by the filled-in message.
                        string mMsg = lstAccount[j].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        //-----------Format Message Logic-----//
                        bool flag = iniFormate.Contains("@");
                        int k1 = 0;
                        // Each pass copies the text before the next '@', then takes the token up
                        // to the following space. The tokens @Invno, @Invdate, @invamt and
                        // @Cmpname are replaced by the invoice number, short date, bill amount or
                        // company name plus a space, and the rest of the template restarts at that
                        // space. Matching is case-sensitive, so @invno would not match.
                        while (flag)
                        {
                            string str = "";
                            int pos = iniFormate.IndexOf("@");

                            str = iniFormate.Substring(0, pos);
                            mMsg = mMsg + str;
                            iniFormate = iniFormate.Substring(pos);
                            // idx cannot be 0 because the remaining text starts with '@'; -1 means
                            // the token runs to the end of the template.
                            int idx = iniFormate.IndexOf(" ");
                            if (idx > 0)
                            {
                                str = iniFormate.Substring(0, idx);

                                if (str == "@Invno")
                                {
                                    mMsg = mMsg + lstInvoice[j].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    iniFormate = iniFormate.Substring(idx);
                                }
                                else if (str == "@Invdate")
                                {
                                    mMsg = mMsg + lstInvoice[j].Date__IM_Date.ToShortDateString() + " ";
                                    iniFormate = iniFormate.Substring(idx);
                                }
                                else if (str == "@invamt")
                                {
                                    mMsg = mMsg + lstInvoice[j].BillAmt__IM_BillAmt.ToString() + " ";
                                    iniFormate = iniFormate.Substring(idx);
                                }
                                else if (str == "@Cmpname")
                                {
                                    mMsg = mMsg + Program.CmpName.ToString() + " ";
                                    iniFormate = iniFormate.Substring(idx);
                                }
                                else
                                {
                                    mMsg = mMsg + str;
                                    iniFormate = iniFormate.Substring(idx);
                                }

                                // @Cmpname as the whole remaining text, with no trailing space,
                                // is handled here.
                                if (iniFormate == "@Cmpname")
                                {
                                    iniFormate = "";
                                    mMsg = mMsg + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Trace with the default template: after @invamt the rest is " is
                                // Due @Cmpname". The next pass copies " is Due " and leaves
                                // "@Cmpname" with no space, and this branch then appends the
                                // company name and empties the template. Any other final token is
                                // copied as it stands.
                                if (iniFormate == "@Cmpname")
                                {
                                    iniFormate = "";
                                    mMsg = mMsg + Program.CmpName.ToString();
                                }
                                else
                                {
                                    mMsg = mMsg + iniFormate;
                                    iniFormate = "";
                                }
                            }

                            // The loop ends once no '@' is left. A token that matches none of the
                            // cases is copied into the message as it stands.
                            flag = iniFormate.Contains("@");
                            k1++;
                        }
                        // Appends whatever text follows the last token; this is empty whenever the
                        // loop ended in the no-space branch.
                        mMsg = mMsg + iniFormate;
                        //-----------------------------End--------------//
                        //----------Write To File in Outbox-------------//                   
                        String basePath = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created only in the same run that creates SMS, and the file
                        // itself is written directly into the SMS folder.
                        if (!Directory.Exists(basePath + "\\SMS"))
                        {
                            Directory.CreateDirectory(basePath + "\\SMS");
                            if (!Directory.Exists(basePath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(basePath + "\\SMS\\Outbox");

                            }
                        }
                        // The time stamp is a four-digit year, a two-digit month and day, an
                        // underscore, then a two-digit hour, minute and second, all taken from
                        // DateTime.Now.
                        string fname = "" + (DateTime.Now.Date.Year) + "" + (DateTime.Now.Date.Month.ToString("00")) + "" + (DateTime.Now.Date.Day.ToString("00")) + "_" + (DateTime.Now.Hour.ToString("00")) + "" + (DateTime.Now.Minute.ToString("00")) + "" + (DateTime.Now.Second.ToString("00")) + "";
                        // Files written in the same second differ only by InvNo; FileMode.Create
                        // below overwrites any file that already has this name.
                        string SRCFILE_PATH = basePath + "SMS\\" + Program.CmpCode + "_" + fname + "_" + (lstInvoice[j].InvNo__IM_InvNo) + ".csv";
                        FileStream _outfs = new FileStream(SRCFILE_PATH, FileMode.Create, FileAccess.Write);
                        StreamWriter fw_out = new StreamWriter(_outfs);

                        // The file holds just this one line. The Close that follows flushes the
                        // writer and closes the FileStream with it, while an exception here skips
                        // Close and goes to the catch block.
                        fw_out.WriteLine(mMsg);
                        //----------End Writing---------------//
                        fw_out.Close();
                    }//end for
                    // Shown once after all files are written, and only when at least one row was
                    // checked.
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

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept only digits and backspace, so no sign or decimal point can
                // be typed.
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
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
                // The grid refills only when FilterFlag is "T"; any other value leaves it as it
                // is.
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
                // Same FilterFlag gate as the cash/credit filter.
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
        /// Saves the challan-received value of one invoice. When CurrentRowFlag is "T", the choice
        /// comes from the checkboxes through Get_Selected_Invoices, which must report exactly one
        /// row. Otherwise the current grid row is used.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int cntSeldRows = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cntSeldRows, ref GvId);
                    // Zero or several checked rows clear every checkbox and move focus to column 0
                    // of the current row; the method then stops without saving.
                    if (cntSeldRows > 1 || cntSeldRows == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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

                    // The last grid row is refused, so the current row must be one before it.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // intRow is set only on the current-row path, so on the checkbox path this line
                // reads whatever intRow already holds. The cell text goes unchanged to
                // Update_challan_RcvdFlag together with GvId.
                string challanRcvd = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, challanRcvd);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();

                // GvId is a form field, and it is set back to 0 only after the update and the
                // refresh through Update_FillGV.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, backspace and one '-' are allowed: "12" accepts '-', while "12-3"
                // rejects a second one.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8 || e.KeyChar == '-')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        /// Prints InvoiceListDetail.rpt for the selected invoices. Checked, visible rows are first
        /// scanned for the text "reference" in column 5, and a single such row stops the print. The
        /// id string then comes from Get_Selected_Invoices(ref counter) and goes to
        /// Insert_Data_In_RptInvoice_Details, after Delete_rpt_invoice(0) has run.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int j = 0;
                int RowCnt = dataGridView1.Rows.Count;
                string strIds1 = "";
                DataGridViewRow theRow = new DataGridViewRow();
                theRow = dataGridView1.CurrentRow;
                // A grid with no current row throws here and ends in the catch block.
                intRow = theRow.Index;

                string flag = "";
                int counter = 0;
                for (j = 0; j < RowCnt; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (dataGridView1.Rows[j].Visible)
                        { 
                            // The null check keeps ToString from throwing on an empty cell in
                            // column 5.
                            if(dataGridView1[5, j].Value != null)
                            {
                                if(dataGridView1[5, j].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }

                flag = Get_Selected_Invoices(ref counter);
                // counter is filled by Get_Selected_Invoices; a value of zero stops the print with
                // a message before any report data call.
                if (!(counter > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                long delete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                long insert = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(flag);

                ABM_6.Reports.Master.rptViewerCustomer rpt1 = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt1.ReportName = "InvoiceListDetail.rpt";

                string ReportName = "InvoiceListDetail.rpt";

                rpt1.ReportPath = Program.oGlobal.RptPath;
                rpt1.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // Same print-or-preview choice as in Read_InvoiceData_ToPrintNew.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt1.item[0] = Program.oGlobal.MacId.ToString();
                    rpt1.Show();
                }

                // After printing or preview, the select-all box and every row checkbox are
                // cleared, so the next print starts with no selection.
                int sumvoucher = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (j = 0; j < sumvoucher; j++)
                {
                    this.dataGridView1[0, j].Value = 0;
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
        /// Shows rptInvoiceDetailsList.rpt, or rptSalesGSTSummary.rpt when cmbPrintList reads "GST
        /// Summary". Data reaches the rptViewer through named parameters, with no report-table
        /// calls first. The viewer always opens, because chkPrintPreview is not read here.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                int j = 0;
                
                string flag = "";
                // This scan stops one row short of the end, while the id loop below covers every
                // row, so a "reference" value in the last row does not block the print.
                int RowCnt = dataGridView1.Rows.Count-1;
                for (j = 0; j < RowCnt; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (dataGridView1.Rows[j].Visible)
                        {
                            if (dataGridView1[5, j].Value != null)
                            {
                                if (dataGridView1[5, j].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime FromDT;
                DateTime Todt;
                // The period dates are used only to build the header text.
                FromDT = amPeriod.FromDate;
                Todt = amPeriod.ToDate;

                int counter = 0;
                // Sized to hold every grid row.
                long[] Ids = new long[dataGridView1.Rows.Count];


                for (j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long accountgvid = 0;
                        accountgvid = 0;
                        if (dataGridView1.Rows[j].Visible)
                        {
                            accountgvid = long.Parse(dataGridView1["IM_Id", j].Value.ToString());

                            // Ids 12 and 40 give "12,40," here and "12,40" after the trim below;
                            // this string becomes the strIds1 report parameter.
                            flag = flag + accountgvid.ToString() + ",";
                            Ids[counter] = accountgvid;

                            counter = counter + 1;
                        }
                    }
                }
                
                // If no checked, visible row was found, the method stops with a message before the
                // viewer is created.
                if (!(counter > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (flag.Length > 0)
                {
                    flag = flag.Substring(0, flag.Length - 1);
                }

                String strPrintAdd = "Y";
                if (ChkWithAddress.Checked)
                {
                    strPrintAdd = "Y";
                }
                else
                {
                    strPrintAdd = "N";
                }
                String strPaymentTerms = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPaymentTerms = "Y";
                }
                else
                {
                    strPaymentTerms = "N";
                }
                ABM_6.Reports.Master.rptViewer rpt1 = new ABM_6.Reports.Master.rptViewer();
                rpt1.ReportName = "rptInvoiceDetailsList.rpt";
                if (cmbPrintList.Text == "GST Summary")
                {
                    rpt1.ReportName = "rptSalesGSTSummary.rpt";
                }

                //Start:Header print From and To Date
                string header = "From :  " + FromDT.ToShortDateString() + "   To :  " + Todt.ToShortDateString();

                //start: Report with Parameter Value
                rpt1.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> para = new List<AmisysItem>();
                // HeaderVisible carries the address checkbox as "Y" or "N"; the initial "Y" in
                // strPrintAdd is always overwritten.
                para.Add(new AmisysItem("HeaderVisible", 0, strPrintAdd, 0));
                para.Add(new AmisysItem("strIds1", 0, flag, 0));
                para.Add(new AmisysItem("PymtDaysFlag", 0, strPaymentTerms, 0));
                
                // Parameter names must match those defined in the .rpt files; OrderBy is fixed at
                // "D".
                para.Add(new AmisysItem("OrderBy", 0, "D", 0));
                para.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                
                para.Add(new AmisysItem("Header", 0, header, 0));
                // "--ALL--" is sent as an empty SubHeader, and any other registration choice is
                // sent as its text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    para.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else { para.Add(new AmisysItem("SubHeader", 0, "", 0)); }
                
                rpt1.ParameterList = para;
                //End:Header print

                rpt1.Show();
                this.chkSelectAll.Checked = false;
                for (j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    this.dataGridView1[0, j].Value = 0;
                }               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the search box is left empty, it gets its placeholder back and the grid is
                // rebound to a fresh, unfiltered DataView over dt. Set_Color_CalculateTotal then
                // recolours the rows and recomputes the totals.
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder fires TextChanged, which skips searching because the
                    // text equals the placeholder.
                    txtSerch.Text = "type what you looking";
                    DataView dv1 = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv1;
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

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Filtering runs through AmiGridView.Serch_New on every change except to the
            // placeholder; this handler has no try/catch, so its exceptions are not logged here.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dc = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;

                int d1 = dc.ColumnIndex;
                int d2 = dc.RowIndex;

                // The grid becomes editable only in the checkbox column and never on the last row.
                // With 10 rows, column 0 of row 4 is editable, while column 0 of row 9 and column
                // 3 of row 4 are read-only.
                if (d1 != 0 || d2 == rowCount - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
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

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // Same FilterFlag gate as the other filter combo boxes.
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
        /// Builds and shows AgentWiseOutstanding.rpt after Delete_rpt_invoice(0). When
        /// chkShowreference is checked, checked, visible rows whose column 1 back colour is
        /// LightYellow go to Insert_DataFromReference_In_RptInvoice. All other checked, visible
        /// rows go to Insert_AgentOutsatnding_In_RptInvoiceNew.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                int j = 0;
                int RowCnt = dataGridView1.Rows.Count;
                string strIds1 = "";
                int counter = 0;

                long rep = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                strIds1 = "";
                if (chkShowreference.Checked == true)
                {
                    for (j = 0; j < RowCnt; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {
                            long GvId = 0;

                            // The match compares Color.ToString text, so it holds when the style
                            // was set from the named Color.LightYellow; the same colour built from
                            // ARGB values prints differently and would not match.
                            if (dataGridView1[1, j].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible)
                                {
                                    GvId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());

                                    strIds1 = strIds1 + GvId.ToString() + ",";
                                    counter = counter + 1;
                                }
                            }
                        }
                    }
                    if (counter > 0)
                    {
                        strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                        rep = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds1);

                    }
                    else
                    {
                        strIds1 = "";
                    }
                }

                // strIds1 starts empty again, but counter keeps its count from the first pass. If
                // only yellow rows are selected, the check below passes and the report still opens
                // without the second insert.
                strIds1 = "";
                for (j = 0; j < RowCnt; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long GvId = 0;

                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible)
                            {
                                GvId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());

                                strIds1 = strIds1 + GvId.ToString() + ",";
                                counter = counter + 1;
                            }
                        }
                    }
                }
                if (!(counter > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                    // The second argument is passed as an empty string.
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds1,"");
                }
                else
                {
                    strIds1 = "";
                }
                //--------------------------------------------------------------------------------//
                ABM_6.Reports.Master.rptViewerCustomer rpt1 = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt1.ReportName = "AgentWiseOutstanding.rpt";
                rpt1.ReportPath = Program.oGlobal.RptPath;
                rpt1.ParameterFieldCount = 3;
                rpt1.item[0] = Program.oGlobal.MacId.ToString();
                // The viewer always opens here; chkPrintPreview is not read.
                rpt1.Show();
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
