/*
 * Lets the user act on checked rows of an invoice grid: print them through a report viewer, mark a
 * bill cleared or uncleared by hand, and text the customer's contacts. Each action scans
 * dataGridView1 row by row, skips the final grid row, and reads the IM_Id and other named columns.
 * Print paths join the checked ids into a comma list and pass it with INI-driven settings as
 * report parameters. The SMS path runs btnsms_Click, which calls Send_Message once per qualifying
 * contact number; the strSMSError field carries gateway failures from Send_Message back to
 * btnsms_Click for one final message. Filter and sort events call back into the grid refresh and
 * totals routines.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using LorraTor;
using ClassLibrary1;
using ABM6_Reference;
using Weldano;

using ABM6_Account;
using ABM6_Challan;
using ABM6_Invoice;

using ABM6_Reports;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeList : Form
    {
        /// <summary>
        /// Counts checked rows but stops at the second one, so intSelRecs ends as 0, 1 or 2 and a
        /// caller can tell "none", "exactly one" and "more than one" apart. intID and the intRow
        /// field hold the last counted row; with two checked rows that is the second, not the
        /// first. When nothing is checked, intID is left as passed in. Errors are shown, logged and
        /// swallowed, leaving the ref values partly set.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
               
                int intCount = dataGridView1.Rows.Count;
                intSelRecs = 0;

                // The upper bound intCount - 1 leaves the grid's final row out of the scan, the
                // same bound the other loops here use.
                for (int i = 0; i < (intCount - 1); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;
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
        /// <summary>
        /// Prints every checked row as one HD invoice report. Ids are collected in grid order into
        /// a comma list. For checked ids 12 and 40 the list builds as "12,40," and is trimmed to
        /// "12,40" before it becomes the strIds1 parameter.
        /// </summary>
        public void Print_HasteInvoice()
        {

            int RecordCount = dataGridView1.Rows.Count-1;
            int intSelectedRow = 0;
            long[] strID = new long[RecordCount];

            List<long> GvIds = new List<long>();
            string InvId = "";
            string InvNO = "";

            for (int i = 0; i < RecordCount; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strID[intSelectedRow] = intID;
                    InvId = InvId + intID.ToString() + ",";
                    intSelectedRow = intSelectedRow + 1;
                }
            }



            // This return must come before the trim below; with no checked row InvId is empty and
            // Substring(0, -1) would throw.
            if (intSelectedRow <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            InvId = InvId.Substring(0, InvId.Length - 1);
            int count = 1;
            long[] other = new long[count];
            other[0] = 1;
            // strIds2 is always sent as "1" from this method.
            InvNO = "1";

            // HeaderVisible is "Y" only when ChkWithAddress is ticked; otherwise "N".
            string str = "N";
            if (ChkWithAddress.Checked == true)
            {
                str = "Y";            
            }
            else
            {
                str = "N";
            }

            rptViewer reportViewForm1 = new rptViewer();
          

            reportViewForm1.ReportName = "rptGInvoiceHDReport.rpt";
            reportViewForm1.ReportPath = Program.oGlobal.RptPath;

            // With preview unchecked the viewer is told DirectPrint = "T"; with preview on the
            // property is left at the viewer's own default.
            if (chkPrintPreview.Checked == false)
            {
                reportViewForm1.DirectPrint = "T";
            }

            // Read from the company INI file, section DBSalesRGInvoiceList, key MaxCounter1,
            // falling back to "20" when absent, and passed through as text.
            String DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> param1 = new List<Weldano.AmisysItem>();
            param1.Add(new AmisysItem("HeaderVisible", 0, str, 0));
            param1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            param1.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            param1.Add(new AmisysItem("strIds1", 0, InvId, 0));
            param1.Add(new AmisysItem("strIds2", 0, InvNO, 0));
            param1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

            reportViewForm1.ParameterList = param1;
            reportViewForm1.Show();


        }
        
        /// <summary>
        /// Refreshes the grid on every click, with no FilterFlag check, unlike the combo handlers
        /// below.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual-clear state of the current row's bill after a Yes/No prompt, then
        /// refreshes the grid. GvId and intRow are fields set here from the current row, and GvId
        /// is reset to 0 at the end.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try 
            {
                if (dataGridView1.CurrentRow == null) return;
                // The final grid row has no bill behind it, so selecting it does nothing.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // The comparison is between string forms of the colours, so it matches only when
                // the cell style was given Color.LightYellow itself; a colour built from the same
                // ARGB values prints differently and would not block.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // Both flags default to "F" when their cell is null or empty. With Flag "T" and
                // IM_RMClear "F" the bill counts as cleared by other means and cannot be toggled;
                // with IM_RMClear "T" the user is offered unclear (writes "F"); any other
                // combination offers clear (writes "T").
                String RMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    RMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                String TLc = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    TLc = dataGridView1["Flag", intRow].Value.ToString();
                }

                if (TLc == "T" && RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (RMClear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // A GvId of 0 or below skips the write but still falls through to the
                            // refresh below.
                            if (GvId > 0)
                            {
                                
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId , "F");

                               
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);

                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId >0 )
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId,"T");

                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);

                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }

                }
                // Runs after every path that reaches it, including when the user answered No, so
                // the grid is reloaded either way.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try 
            {
                // Grid refreshes on filter changes happen only while FilterFlag is "T"; any other
                // value leaves the grid as it is.
                if (FilterFlag == "T") Fill_InviceGridView();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recomputes row colours and totals after a header click, since sorting reorders rows.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints checked, visible rows as a challan or packing slip chosen from cmbPrintList. A
        /// checked row whose column 5 cell is null or holds "reference" aborts the whole print with
        /// a warning, even if other rows were fine.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {

            int RecordCount = dataGridView1.Rows.Count-1;
            int intSelectedRow = 0;

            List<long> GvIds = new List<long>();
            string InvId = "";
            for (int i = 0; i < RecordCount; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    //This is to prevent problem occuring in sortMode
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Column 5 is read by index, not by name, so reordering grid columns
                        // changes which value this test sees.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvId = InvId + intID.ToString() + ",";
                            intSelectedRow = intSelectedRow + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intSelectedRow == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            InvId = InvId.Substring(0, InvId.Length - 1);
            string str = "N";
            if (ChkWithAddress.Checked == true)
            {

                str = "Y";
            }
            else
            {
                str = "N";
            }

            // Each cmbPrintList text selects a report file and header text. Unmatched text keeps
            // DeliveryChallanReport.Rpt with the packing-slip header.
            string header = "D E L I V E R Y  C H A L L A N";

            rptViewer reportViewForm1 = new rptViewer();
            

            reportViewForm1.ReportName = "DeliveryChallanReport.Rpt";

            if (cmbPrintList.Text == "Challan")
            {
                header = "D E L I V E R Y  C H A L L A N";
                reportViewForm1.ReportName = "rptInvoiceChallan.Rpt";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                reportViewForm1.ReportName = "DeliveryChallanReport.Rpt";
                header = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                reportViewForm1.ReportName = "rptPackingSlipDouble.Rpt";
                header = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                reportViewForm1.ReportName = "rptPackingSlipTriplicate.Rpt";
                header = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                reportViewForm1.ReportName = "rptInvoiceChallan.Rpt";
                header = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                reportViewForm1.ReportName = "rptHasteChallan.Rpt";
                header = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                header = "P A C K I N G   S L I P";
            }

            reportViewForm1.ReportPath = Program.oGlobal.RptPath;

            // This override comes after the chain above. For "Transport" the chain's else branch
            // has already set the packing-slip header and kept DeliveryChallanReport.Rpt, and only
            // the file name is replaced here, so the header stays "P A C K I N G   S L I P".
            if (cmbPrintList.Text == "Transport")
            {
              
                reportViewForm1.ReportName = "rptTransportCopy.Rpt";
            }

            if (chkPrintPreview.Checked == false)
            {
                reportViewForm1.DirectPrint = "T";
            }

            // Same key and default as the invoice print, but from the ChallanList section, so the
            // two prints can be configured apart.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> param1 = new List<Weldano.AmisysItem>();
            param1.Add(new AmisysItem("HeaderVisible", 0, str, 0));
            param1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            param1.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            param1.Add(new AmisysItem("Header", 0, header, 0));
            param1.Add(new AmisysItem("strIds1", 0, InvId, 0));

            reportViewForm1.ParameterList = param1;
            reportViewForm1.Show();

        }

        /// <summary>
        /// Same FilterFlag guard as the other filter combos.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }

        /// <summary>
        /// For each checked row, loads the customer account by IM_CustId and sends the configured
        /// text to every contact slot that is ticked and has a mobile number. A customer with the
        /// same number in two ticked slots gets two messages.
        /// </summary>
        private void btnsms_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so a failure from an earlier run is not reported again.
                strSMSError = "";

                  
                ABM6_Account.Account oAccount = new ABM6_Account.Account();
                // Any exception, such as a null cell in a column read with ToString, jumps to the
                // catch and ends the run: later rows are not sent and neither the summary nor
                // "Done" is shown.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        string strdesc = "";
                        long Cust_ID = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        oAccount = Program.ObjAccountDL.ReadAccountNew(Cust_ID);

                        // The template comes from the SMS section, key SRSMS1, with the built-in
                        // text as the fallback; its @ placeholders are filled by
                        // Create_Message_Receipt from clsVariable.
                        strdesc = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SRSMS1",
                                "Your Credit note of bill no: @AgainBillNo amount @amt is acccepted and your credit note no is @invno. Thank You  ~ @Company Name");



                        SmsVariable clsVariable = new SmsVariable();

                        clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        clsVariable.CustName = dataGridView1["CustName", i].Value.ToString();                       
                        clsVariable.AgainNo = dataGridView1["InvNo", i].Value.ToString();

                        // With ShowRefNo set to "T", the against-number comes from IM_OtherRef
                        // instead of InvNo.
                        if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                        {
                            clsVariable.AgainNo = dataGridView1["IM_OtherRef", i].Value.ToString();
                        }

                        // IM_Note3 may be null, so DocNo falls back to an empty string instead of
                        // throwing.
                        if (dataGridView1["IM_Note3", i].Value != null)
                            clsVariable.DocNo = dataGridView1["IM_Note3", i].Value.ToString();
                        else
                            clsVariable.DocNo = "";

                       



                        // Number holds whatever the last checked contact set; the warning below
                        // appears only when no selected contact has a number.
                        string Number = "";

                        // Each of the five slots is checked on its own, so one customer can
                        // receive up to five sends, one per ticked slot.
                        if (oAccount.AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            Number = oAccount.AccDetails.CtMob1__AD_CtMob1;
                            if (Number != "")
                            {
                                Send_Message(strdesc, Number, clsVariable.InvoiceNo, clsVariable);
                            }

                        }
                        if (oAccount.AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            Number = oAccount.AccDetails.CtMob2__AD_CtMob2;
                            if (Number != "")
                            {
                                Send_Message(strdesc, Number, clsVariable.InvoiceNo, clsVariable);
                            }

                        }
                        if (oAccount.AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            Number = oAccount.AccDetails.CtMob3__AD_CtMob3;
                            if (Number != "")
                            {
                                Send_Message(strdesc, Number, clsVariable.InvoiceNo, clsVariable);
                            }

                        }
                        if (oAccount.AccDetails.CtChk4__AD_CtChk4 == 'T')
                        {
                            Number = oAccount.AccDetails.CtMob4__AD_CtMob4;
                            if (Number != "")
                            {
                                Send_Message(strdesc, Number, clsVariable.InvoiceNo, clsVariable);
                            }

                        }
                        if (oAccount.AccDetails.CtChk5__AD_CtChk5 == 'T')
                        {
                            Number = oAccount.AccDetails.CtMob5__AD_CtMob5;
                            if (Number != "")
                            {
                                Send_Message(strdesc, Number, clsVariable.InvoiceNo, clsVariable);
                            }

                        }
                        // Repeats each slot's send condition, so this warning appears exactly when
                        // none of the five sends above was attempted for this row.
                        if (!(oAccount.AccDetails.CtChk1__AD_CtChk1 == 'T' && oAccount.AccDetails.CtMob1__AD_CtMob1 != "")
                            && !(oAccount.AccDetails.CtChk2__AD_CtChk2 == 'T' && oAccount.AccDetails.CtMob2__AD_CtMob2 != "")
                            && !(oAccount.AccDetails.CtChk3__AD_CtChk3 == 'T' && oAccount.AccDetails.CtMob3__AD_CtMob3 != "")
                            && !(oAccount.AccDetails.CtChk4__AD_CtChk4 == 'T' && oAccount.AccDetails.CtMob4__AD_CtMob4 != "")
                            && !(oAccount.AccDetails.CtChk5__AD_CtChk5 == 'T' && oAccount.AccDetails.CtMob5__AD_CtMob5 != ""))
                        {
                            MessageBox.Show("Mobile No Not Found in " + clsVariable.InvoiceNo);
                        }
                    }

                }

                // A message the gateway refused is shown once here instead of "Done".
                if (strSMSError != "")
                {
                    // Each failed send in Send_Message overwrites strSMSError, so this box shows
                    // only the last failure of the run.
                    MessageBox.Show(strSMSError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Done");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shared state between btnsms_Click and Send_Message: reset at the start of a run and
        /// written by each failed send.
        /// </summary>
        private string strSMSError = "";
        /// <summary>
        /// Sends one message and, only when the gateway replies "OK", appends a CSV line for it to
        /// a file under SMS\Outbox in the application folder; any other reply is logged and kept
        /// for btnsms_Click, which shows it once.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {

            // Builds the final text from the template, company name and invoice fields, then
            // passes it to the gateway with the stored credentials. Only an exact "OK" reply
            // counts as sent.
            string Str = Weldano.sms.Create_Message_Receipt(Desc, Program.CmpName, clsVariable);
            string stz = "";

            stz = Weldano.sms.SendSMS_GateWay_New(Number, Str, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);


            if (stz == "OK")
            {

                string DirPath;
                DirPath = AppDomain.CurrentDomain.BaseDirectory;

                // Both folder levels are created on demand, so the first successful send on a
                // machine sets up SMS\Outbox.
                if (!System.IO.Directory.Exists(DirPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(DirPath + @"\SMS");
                }
                if (!System.IO.Directory.Exists(DirPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(DirPath + @"\SMS\Outbox");
                }

                // Builds a yyyyMMdd_HHmmss stamp from separate DateTime.Now reads, with each part
                // zero-padded to two digits except the year.
                string strDateTime = "" + System.DateTime.Now.Date.Year + "" + System.DateTime.Now.Date.Month.ToString("00") + "" + System.DateTime.Now.Date.Day.ToString("00") + "_" +
                    System.DateTime.Now.Hour.ToString("00") + "" + System.DateTime.Now.Minute.ToString("00") + "" + System.DateTime.Now.Second.ToString("00");


                // BaseDirectory already ends with a backslash, so no separator is added here. Two
                // sends for the same invoice within the same second get the same file name, and
                // each send appends its line to that file.
                string sFile = DirPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() +
                   "_" + strDateTime + "_" + string.Join("_", InvNo.Split(System.IO.Path.GetInvalidFileNameChars())) + ".csv";
                // Characters that are invalid in file names are split out and joined with
                // underscores; an invoice number "A/12" becomes "A_12". FileMode.Append creates
                // the file if needed and otherwise adds to it.
                System.IO.FileStream fileStream_1 = new System.IO.FileStream(sFile, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter fileWrt = new System.IO.StreamWriter(fileStream_1);

                // The logged line is the number, a comma, then the message text exactly as sent.
                Str = Number + "," + Str;

                fileWrt.WriteLine(Str);


                // Closing the writer also closes the underlying FileStream and flushes the line to
                // disk.
                fileWrt.Close();
            }
            else
            {
                // Keeps the number, invoice and gateway reply for btnsms_Click, and logs the same
                // text at once.
                strSMSError = "SMS Not Sent to " + Number + " for " + InvNo + " : " + stz;
                Program.oGlobal.objLog.WriteLog(strSMSError);
            }
        }
    }


}
