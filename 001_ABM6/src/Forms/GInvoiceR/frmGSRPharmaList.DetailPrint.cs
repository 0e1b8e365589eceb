/*
 * Turns the checked, visible rows of the invoice grid into printed reports, SMS text files or a
 * received-challan update, and filters keystrokes and grid refreshes for the list form. Column 0
 * of dataGridView1 is the selection checkbox and the "IM_Id" column holds the invoice id that
 * every path reads. Most print paths run in the same order. First they clear the report table with
 * Delete_rpt_invoice(0). Then they fill it for the selected ids through Program.ObjInvoiceDL.
 * Last, they either print directly or open a viewer, passing Program.oGlobal.MacId as the first
 * parameter. Every handler catches its exception, shows it and writes it to the exception log in
 * one shared format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList : Form
    {
        /// <summary>
        /// Builds and prints one report for every checked, visible invoice. PrintFlag picks the
        /// layout: "Challan", "Transport" and "Packing Slip" each name a fixed report file, and any
        /// other value takes the invoice branch. In that branch the report name comes from
        /// ReportNameInvoice[0], and one report-table row is inserted per copy type in itemType.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                // Rows hidden by a search or filter are skipped below, so only rows the user can
                // see are printed even if their checkbox is still set.
                int totalRows = dataGridView1.Rows.Count;
                string Header = "";
                string rptName = "";
                #region Select Invoices for Printing...
                List<long> arrInv = new List<long>();
                for (int imp = 0; imp < totalRows; imp++)
                {
                    // A null checkbox cell converts to false, so rows that were never ticked are
                    // not selected.
                    if (System.Convert.ToBoolean(dataGridView1[0, imp].Value) == true)
                    {
                        if (dataGridView1.Rows[imp].Visible == true)
                        {
                            // A non-numeric IM_Id makes long.Parse throw, which ends the whole
                            // print in the catch block before anything is inserted.
                            arrInv.Add(long.Parse(dataGridView1["IM_Id", imp].Value.ToString()));
                        }
                    }
                }
                int TotSelectedInv = arrInv.Count;

                // Returning here happens before the report table is touched, so an empty selection
                // leaves earlier report data in place.
                if (TotSelectedInv == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                #endregion

                #region Load Report...

                // Runs before the insert loop, so the rows added below follow whatever this call
                // removes for this run.
                int RecCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice MyInvoice = new ABM6_Invoice.Defination.Invoice();

                // Starts as 'T' but is always overwritten inside the loop with 'Y' or 'N' from
                // ChkWithAddress, and that flag is passed to each insert.
                char flag = 'T';

                // The InvTypeOption key controls the copy-type dialog. Only the exact value "T"
                // opens it, and a missing key reads as "" and skips it.
                Header = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Header.ToString() == "T")
                    {
                        // The modal dialog fills both itemType, the copy types to insert per
                        // invoice, and ReportNameInvoice, whose first entry names the report file
                        // used later.
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvTypeOption = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmInvTypeOption.ShowDialog();
                        itemType = frmInvTypeOption.item;
                        ReportNameInvoice = frmInvTypeOption.ReportNameInvoice;
                        // An empty selection from the dialog aborts the print. By then the report
                        // table has already been cleared at the earlier step.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every non-invoice print inserts exactly one row per invoice, labelled
                    // "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < TotSelectedInv; i++)
                {
                    string machineName = "";
                    // The id was already parsed to long, so this round trip through a string
                    // yields the same value.
                    long invid = long.Parse(arrInv[i].ToString());

                    if (ChkWithAddress.Checked)
                    {
                        flag = 'Y';

                    }
                    else
                    {
                        flag = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Inserts one row per copy type per invoice. For example, 2 invoices with
                        // 3 types in itemType give 6 inserts, and each is labelled with its type
                        // through Originaldup.
                        for (int a = 0; a < itemType.Length; a++)
                        {
                            Originaldup = itemType[a].ToString();
                            // machineName is always the empty string here.
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invid, Originaldup,
                                                  machineName, PrintFlag, flag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invid, Originaldup,
                                                  machineName, PrintFlag, flag);
                    }


                }

                ABM_6.Reports.Master.rptViewerCustomer reportPrinter = new Reports.Master.rptViewerCustomer();
                #endregion

                #region Print Report...

                // Always true at this point, because an empty selection returned earlier.
                if (TotSelectedInv != 0)
                {
                    #region for Print Chalan...

                    if (PrintFlag == "Challan")
                    {
                        reportPrinter.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }
                    #endregion

                    #region for ConsignmentNote...

                    else if (PrintFlag == "Transport")
                    {
                        reportPrinter.ReportName = "Transport.rpt";
                        rptName = "Transport.rpt";
                    }
                    #endregion

                    #region for Packing Slip...
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing slips reuse the challan report file. Only the PrintFlag passed
                        // to each insert differs from a challan print.
                        reportPrinter.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }
                    #endregion

                    #region for Invoice...
                    else
                    {

                        // Only the first name in ReportNameInvoice is used, so every selected copy
                        // type prints through one report layout.
                        reportPrinter.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        rptName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    #endregion

                    reportPrinter.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, but only slot 0 of strParam or item is
                    // filled, with the machine id. The other slots stay null.
                    reportPrinter.ParameterFieldCount = 3;

                    #region For Export Option ...

                    if (PrintFlag == "Invoice")
                    {
                        // The export setting is read only for invoice prints and defaults to "F"
                        // when the key is absent.
                        reportPrinter.ExportFlag= ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag","F");
                    }

                    #endregion
                    string[] strParam = new string[10];
                    strParam[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the report goes straight to the printer through the static
                    // call. With preview on, the viewer instance opens instead and gets the
                    // machine id through its item array.
                    if (chkPrintPreview.Checked == false)
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, strParam);

                    else if (chkPrintPreview.Checked == true)
                    {
                        reportPrinter.item[0] = Program.oGlobal.MacId.ToString();
                        reportPrinter.Show();
                    }
                }
                #endregion
            }
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Amount Keypress Validation...
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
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
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits, backspace (code 8) and at most one decimal point. The check looks
        /// at the text already in the box: "12" accepts '.', while "12.5" rejects a second '.'. The
        /// minus sign and letters are always rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Refills the grid on every keystroke. Unlike the combo handlers, it does not check
        /// FilterFlag first.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region Send SMS To Customer...
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int totalrows = dataGridView1.Rows.Count;

                string invoiceid = "";
                int selRows = 0;
                for (int a = 0; a < totalrows; a++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, a].Value) == true)
                    {
                        long invid = 0;
                        invid = long.Parse(dataGridView1["IM_Id", a].Value.ToString());
                        // Builds a comma list such as "12,15,20". The trailing comma is removed
                        // below once at least one row was found.
                        invoiceid = invoiceid + invid.ToString() + ",";
                        selRows = selRows + 1;
                    }

                }
                if (selRows > 0)
                    invoiceid = invoiceid.Substring(0, invoiceid.Length - 1);
                else
                    invoiceid = "";

                List<ABM6_Account.Account> accountlist = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invoicelist = new List<ABM6_Invoice.Defination.Invoice>();

                if (invoiceid != "")
                {
                    // Fills accountlist in the same call. Index b is then used on both lists, so
                    // their order and count must match for each message to reach the right
                    // customer.
                    invoicelist = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref accountlist, invoiceid);
                    for (int b = 0; b < invoicelist.Count; b++)
                    {
                        string SMS1 = "";
                        string SMS2 = "";

                        // Used only when the INI file has no SMS1 key under the SMS section.
                        SMS1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        SMS2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMS1);
                        string sendSMS = "";
                        // Puts the mobile number and a comma before the message text, so each file
                        // holds one two-field CSV line.
                        sendSMS = accountlist[b].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool flag = SMS2.Contains("@");
                        int index = 0;

                        // Each pass copies the literal text before the next '@' and then consumes
                        // one known token; the loop ends once no '@' remains in the rest of the
                        // template, and that rest is kept.
                        while (flag)
                        {
                            string SMS3 = "";
                            int charIndex = SMS2.IndexOf('@');

                            SMS3 = SMS2.Substring(0, charIndex);
                            sendSMS = sendSMS + SMS3;
                            SMS2 = SMS2.Substring(charIndex);
                            // The token ends at the next space. If the last token is not
                            // "@Cmpname" and has no trailing space, Length is -1, and the
                            // remainder is copied as literal text.
                            int Length = SMS2.IndexOf(" ");
                            if (Length > 0)
                            {
                                SMS3 = SMS2.Substring(0, Length);
                                // Token names are case-sensitive: "@Invno" and "@Invdate" are
                                // capitalised, but "@invamt" is lower case. A token that matches
                                // none of these is copied as literal text.
                                if (SMS3 == "@Invno")
                                {
                                    // The replaced value is followed by a space, and the remaining
                                    // template also starts with one, so with the default template
                                    // the output has two spaces, as in "no 123  dated".
                                    sendSMS = sendSMS + invoicelist[b].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMS2 = SMS2.Substring(Length);
                                }
                                else if (SMS3 == "@Invdate")
                                {
                                    sendSMS = sendSMS + invoicelist[b].Date__IM_Date.ToShortDateString() + " ";
                                    SMS2 = SMS2.Substring(Length);
                                }
                                else if (SMS3 == "@invamt")
                                {
                                    sendSMS = sendSMS + invoicelist[b].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMS2 = SMS2.Substring(Length);
                                }
                                if (SMS2 == "@Cmpname")
                                {
                                    SMS2 = "";
                                    // The company name is filled in only when "@Cmpname" is the
                                    // whole remaining template, that is, the last word with
                                    // nothing after it. Elsewhere in the text it is copied as
                                    // written.
                                    sendSMS = sendSMS + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMS2 == "@Cmpname")
                                {
                                    SMS2 = "";
                                    sendSMS = sendSMS + Program.CmpName.ToString();
                                }
                            }
                            // Copies any unmatched token verbatim and moves past it. Without this
                            // step the same '@' would be found again on the next pass and the loop
                            // would never end. When no space follows, the token runs to the end of
                            // the text, so an unknown last token such as "@Cmp" is copied whole.
                            if (SMS2.StartsWith("@"))
                            {
                                int tokenEnd = Length > 0 ? Length : SMS2.Length;
                                sendSMS = sendSMS + SMS2.Substring(0, tokenEnd);
                                SMS2 = SMS2.Substring(tokenEnd);
                            }
                            flag = SMS2.Contains("@");
                            index++;
                        }
                        // Adds the literal text after the last token, or nothing when the company
                        // name consumed the rest.
                        sendSMS = sendSMS + SMS2;




                        string appPath;

                        //Get the curent application path...
                        appPath = AppDomain.CurrentDomain.BaseDirectory;

                        //Check that the sms directory exists or not, If not exists then create new...
                        if (!System.IO.Directory.Exists(appPath + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(appPath + "\\SMS");
                            if (!System.IO.Directory.Exists(appPath + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(appPath + "\\SMS\\Outbox");
                            }
                        }
                        //Define file name...
                        string nameOfFile = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_"
                + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        // The path joins appPath and "SMS\\" with no separator, relying on
                        // BaseDirectory ending in a backslash. The invoice number keeps files from
                        // the same second apart.
                        string nameAndPathOfFile = appPath + "SMS\\" + Program.CmpCode.ToString() + "_" + nameOfFile + "_" + (invoicelist[b].InvNo__IM_InvNo.ToString()) + ".csv";

                        // FileMode.Create truncates an existing file, so the same invoice sent
                        // twice within one second keeps only the last write.
                        System.IO.FileStream fs = new System.IO.FileStream(nameAndPathOfFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                        sw.WriteLine(sendSMS);

                        // Closing the writer flushes it and closes the underlying FileStream as
                        // well.
                        sw.Close();
                    }
                    // Shown once, after all files are written. With no checked rows, nothing is
                    // written and no message appears.
                    MessageBox.Show("Success......");
                }
            }

            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Payment days accept whole numbers only: digits and backspace. A decimal point or a minus
        /// sign is rejected.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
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
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // While FilterFlag holds anything other than "T", changing this combo does not
                // refill the grid.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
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
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Updates the received-challan flag for exactly one invoice. When CurrentRowFlag is "T",
        /// the invoice comes from the checked rows. Otherwise it comes from the grid's current row,
        /// which must not be the last row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int selRows = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices reports how many rows are checked and supplies GvId.
                    // Anything other than exactly one checked row is refused.
                    Get_Selected_Invoices(ref selRows, ref GvId);
                    if (selRows > 1 || selRows == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On a refused selection, every checkbox is cleared and focus returns to
                        // the current row's checkbox cell, so the user starts the selection again.
                        for (int imp = 0; imp < dataGridView1.Rows.Count; imp++)
                        {
                            dataGridView1[0, imp].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    // A grid with no current row does nothing. The last row is excluded, the same
                    // row that CellEnter keeps read-only.
                    if (dataGridView1.CurrentRow == null)
                        return;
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

                // Sends the flag value shown in the row's IM_RcvdChallan cell to
                // Update_challan_RcvdFlag, along with the invoice id.
                string strRcvdFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strRcvdFlag);

                MessageBox.Show("Record Update Successfully");

                // The grid is reloaded, and GvId is reset to 0 so a later click cannot reuse this
                // invoice id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Invoice No Keypress Validation...
        /// <summary>
        /// Invoice numbers accept digits, backspace and a single '-'. Once the text holds a '-', a
        /// second one is rejected.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " 
                    + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print InvoiceDetailList...

        /// <summary>
        /// Prints the invoice detail list for the checked rows. The whole print is refused if any
        /// checked, visible row has "reference" in column 5. Otherwise the report table is cleared,
        /// filled from the string Get_Selected_Invoices returns, and printed or previewed.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                #region Select Invoices for Printing...

                int totalRows = dataGridView1.Rows.Count;
                string rptName = "";

                DataGridViewRow cr = new DataGridViewRow();
                
                cr = dataGridView1.CurrentRow;
                // A grid with no current row makes cr null, and the Index read throws into the
                // catch block before anything is printed.
                intRow = cr.Index;

                int selCnt = 0;
                int imp = 0;

                for (imp = 0; imp < totalRows; imp++)
                {
                    
                    if (System.Convert.ToBoolean(dataGridView1[0, imp].Value) == true)
                    {
                        if (dataGridView1.Rows[imp].Visible == true)
                        {
                            if (dataGridView1[5, imp].Value != null)
                            {
                                // One reference row among the checked ones blocks the print for
                                // every selected row, not just that one.
                                if (dataGridView1[5, imp].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }

                string invoiceNo = "";
                invoiceNo = Get_Selected_Invoices(ref selCnt);
                // Checked after the reference scan, so a selection that holds reference rows is
                // refused with that message first.
                if (!(selCnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion

                #region Load Report...

                int RecCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // The inserts follow the clear above, so the detail report holds only the invoices
                // chosen now.
                RecCount = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(invoiceNo);

                ABM_6.Reports.Master.rptViewerCustomer reportPrinter = new Reports.Master.rptViewerCustomer();
                reportPrinter.ReportName = "InvoiceListDetail.rpt";
                rptName = "InvoiceListDetail.rpt";

                reportPrinter.ReportPath = Program.oGlobal.RptPath;
                
                reportPrinter.ParameterFieldCount = 3;

                string[] param=new string[10];
                param[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath,3 ,param);
                else if (chkPrintPreview.Checked == true)
                {
                    reportPrinter.item[0] = Program.oGlobal.MacId.ToString();
                    reportPrinter.Show();
                }

                totalRows = dataGridView1.Rows.Count;
                // After printing, the select-all box and every row checkbox are cleared, so the
                // next print starts from an empty selection.
                chkSelectAll.Checked = false;
                for (int aa = 0; aa < totalRows; aa++)
                {
                    dataGridView1[0, aa].Value = 0;
                }
                #endregion

            }
            #region Catch...
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        #endregion

        #region Print InvoiceDetailListNew...

        /// <summary>
        /// Opens the detail or GST-summary report by passing the selected ids and options as named
        /// parameters. It never uses the report table. It always opens the viewer, whatever
        /// chkPrintPreview says.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string invid = ""; 
                // Subtracting 1 keeps the last grid row out of the reference scan below.
                int totalRows = dataGridView1.Rows.Count-1;

                for (int alpha = 0; alpha < totalRows; alpha++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, alpha].Value) == true)
                    {
                        if (dataGridView1.Rows[alpha].Visible == true)
                        {
                            if (dataGridView1[5, alpha].Value != null)
                            {
                                if (dataGridView1[5, alpha].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                
                DateTime fromdt = amPeriod.FromDate;
                DateTime todt = amPeriod.ToDate;
                #region Select Invoices for Printing...
                int selRows = 0;
                // The selection loop below runs over every row, while this array is sized from the
                // shorter count.
                long[] InvId = new long[totalRows];
                for (int alpha = 0; alpha < dataGridView1.Rows.Count; alpha++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, alpha].Value) == true)
                    {
                        long invid1 = 0;
                        if (dataGridView1.Rows[alpha].Visible == true)
                        {
                            invid1 = long.Parse(dataGridView1["IM_Id", alpha].Value.ToString());
                            invid = invid + invid1.ToString() + ",";
                            InvId[selRows] = invid1;
                            selRows = selRows + 1;
                        }
                    }
                }
                if (selRows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Drops the trailing comma, turning "12,15," into "12,15" for the strIds1
                // parameter.
                if (invid.Length > 0)
                {
                    invid = invid.Substring(0, invid.Length - 1);
                }
                // Starts as "Y" but is always set from ChkWithAddress just below.
                string headerVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    headerVisible = "Y";
                }
                else
                {
                    headerVisible = "N";
                }
                string PymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    PymtDays = "Y";
                }
                else
                {
                    PymtDays = "N";
                }
                ABM_6.Reports.Master.rptViewer reportPrinter = new Reports.Master.rptViewer();
                reportPrinter.ReportName = "rptInvoiceDetailsList.rpt";

                // Picking "GST Summary" in cmbPrintList swaps the report file but keeps the same
                // parameter list.
                if (cmbPrintList.Text == "GST Summary")
                {
                    reportPrinter.ReportName = "rptSalesGSTSummary.rpt";
                }
                // Produces "From :  <from>   To :  <to>" with short dates in the current culture's
                // format, taken from the amPeriod control.
                string SubHeader = "From :  " + fromdt.ToShortDateString() + "   To :  " + todt.ToShortDateString();

                reportPrinter.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> rptParameter = new List<Weldano.AmisysItem>();
                rptParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerVisible));
                rptParameter.Add(new Weldano.AmisysItem("strIds1", 0, invid));
                rptParameter.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PymtDays));
                rptParameter.Add(new Weldano.AmisysItem("OrderBy", 0, "D"));
                
                rptParameter.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear));
                rptParameter.Add(new Weldano.AmisysItem("Header", 0, SubHeader));
                // "--ALL--" in the registered filter gives an empty sub-header. Any other choice
                // prints its text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                   rptParameter.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString()));
                }
                else
                {
                   rptParameter.Add(new Weldano.AmisysItem("SubHeader", 0, ""));
                }
                reportPrinter.ParameterList = rptParameter;

               
                reportPrinter.Show();
                

                totalRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int aa = 0; aa < totalRows; aa++)
                {
                    dataGridView1[0, aa].Value = 0;
                }

                

            }
            #endregion

            #region Catch...
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
            #endregion
        }
        #endregion

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the search box is left empty, the placeholder text is put back and the grid
                // is rebound to a fresh view over the whole table dt, which undoes any search
                // filter. Colours and totals are then recalculated.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dtview = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dtview;
                    Set_Color_CalculateTotal();
                }
            }
            #region Catch...
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }


        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Setting the placeholder text also fires this event, so the guard stops a search from
            // running for the placeholder itself.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1,ref txtSerch, ref dt);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int Rowcnt = dataGridView1.Rows.Count;
                int ColIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;

                // Only the checkbox column is editable, and never on the last row. Every other
                // cell makes the whole grid read-only.
                if (ColIndex == 0 && RowIndex != Rowcnt - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            #region Catch...
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The grid refills only while FilterFlag is "T", the same rule the other filter
                // combos follow.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            #region Catch...
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        #region function for print pending list by agent code...
        /// <summary>
        /// Prints the agent-wise outstanding report from the checked, visible rows. When
        /// chkShowreference is ticked, rows whose column 1 is shaded LightYellow go through the
        /// reference insert. All other checked rows go through the outstanding insert. The viewer
        /// always opens in preview.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                #region Select Invoices for Printing...

                string selInvoice = "";
                int selCnt = 0;
                int totalRows = dataGridView1.Rows.Count;
                int imp = 0;

                // The table is cleared before the selection is checked, so an empty selection
                // still leaves it cleared.
                int RecCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                #region for reference invoice...
                selInvoice = "";
                if (chkShowreference.Checked == true)
                {
                    for (imp = 0; imp < totalRows; imp++)
                    {
                        if (System.Convert.ToBoolean(dataGridView1[0, imp].Value) == true)
                        {
                            long invid1 = 0;
                            // Compares the colours' text forms, such as "Color [LightYellow]". A
                            // shade made from raw ARGB values prints differently and is treated as
                            // an ordinary row.
                            if (dataGridView1[1, imp].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[imp].Visible == true)
                                {
                                    invid1 = long.Parse(dataGridView1["IM_Id", imp].Value.ToString());
                                    selInvoice = selInvoice + invid1.ToString() + ",";
                                
                                    selCnt = selCnt + 1;
                                }
                            }
                        }
                    }
                    if (selCnt > 0)
                    {
                        selInvoice = selInvoice.Substring(0, selInvoice.Length - 1);
                        // Reference rows are inserted in this separate call, before the ordinary
                        // invoices.
                        RecCount = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(selInvoice);
                    }
                    else
                        selInvoice = "";
                }
                #endregion

                #region for other invoice ...   
                // The id string is reset here, but selCnt keeps counting from the reference pass.
                selInvoice = "";
                for (imp = 0; imp < totalRows; imp++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, imp].Value) == true)
                    {
                        long invid1 = 0;
                        if (dataGridView1[1, imp].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[imp].Visible == true)
                            {
                                invid1 = long.Parse(dataGridView1["IM_Id", imp].Value.ToString());
                                selInvoice = selInvoice + invid1.ToString() + ",";
                                
                                selCnt = selCnt + 1;
                            }
                        }
                    }
                }

                // selCnt includes reference rows, so selecting only reference rows passes this
                // check. Only the ordinary insert below is then skipped.
                if (selCnt == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (selInvoice.Length > 0)
                {
                    selInvoice = selInvoice.Substring(0, selInvoice.Length - 1);
                    // The second argument is passed as an empty string.
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(selInvoice,"");
                }
                else
                    selInvoice = "";
                #endregion
                #endregion

                #region Load Report...

                ABM_6.Reports.Master.rptViewerCustomer reportPrinter = new Reports.Master.rptViewerCustomer();
                reportPrinter.ReportName = "AgentWiseOutstanding.rpt";

                reportPrinter.ReportPath = Program.oGlobal.RptPath;
                reportPrinter.ParameterFieldCount = 3;

                // The machine id goes into the first viewer parameter, as in the other print
                // paths.
                reportPrinter.item[0] = Program.oGlobal.MacId.ToString();
                reportPrinter.Show();
                #endregion

            }
            catch (Exception exc)
            {
                //Err ~ FormName ~  CalledFrom()    :   Message    Source
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
