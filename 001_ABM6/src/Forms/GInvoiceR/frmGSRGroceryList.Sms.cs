/*
 * Lets the user act on the invoice rows checked in column 0 of dataGridView1: print an invoice
 * report, print a challan or packing slip, text each customer, and toggle a bill's manual clear
 * flag. Each action walks the grid rows, reads cell values by column name, and passes the selected
 * IM_Id values as a comma-separated string to a report viewer or uses them to build messages. The
 * filter handlers reload the grid only when FilterFlag is "T". The form's shared fields intRow,
 * GvId and LogMessage are set inside these handlers, and errors are shown to the user and written
 * to the exception log.
 */
#region Using

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using ExpandableGridView;

using Weldano;
using ClassLibrary1;

using ABM6_Account;
using ABM6_Item;
using IxveRix;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Utilites;

#endregion

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRGroceryList : System.Windows.Forms.Form
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing; the base call always runs so
            // the form's own handles are freed too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ##### User Defined Functions #####

        /// <summary>
        /// Counts checked rows and returns the last counted IM_Id through the ref arguments; it
        /// stops at the second checked row, so intSelRecs ends as 0, 1 or 2 and callers can test
        /// "exactly one".
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                // The loop stops one short of Rows.Count, skipping the grid's last row, which this
                // form treats as the new-record row.
                int intRowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;

                // intRow is also left pointing at the last counted row, so a caller that gets
                // intSelRecs == 1 can use intRow and intID together.
                for (int i = 0; i < intRowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Returning early on the second match means intID and intRow then describe
                        // the second checked row, not the first.
                        if (intSelRecs > 1)
                        {                            
                            return;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any failure, such as a null IM_Id cell or a non-numeric id, is shown to the user
                // and logged; the ref values keep whatever they held when the error happened.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        /// Builds the list of checked invoice ids and opens the rptGInvoiceHDReport report for
        /// them, printing one copy and either previewing or sending straight to the printer.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intRowCount = dataGridView1.Rows.Count - 1;
            int intTotalSelRecs = 0;
            long[] intSelIDs = new long[intRowCount];
            List<long> Selitem = new List<long>();
            string strId = "";

            string strIds2 = "";

            // Each checked row adds its IM_Id plus a comma; for checked ids 12 and 15 strId
            // becomes "12,15," and is trimmed below.
            for (int i = 0; i < intRowCount; i++)
            {
                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intSelIDs[intTotalSelRecs] = intId;
                    strId = strId + intId.ToString() + ",";
                    intTotalSelRecs = intTotalSelRecs + 1;
                }
            }

            // Without this check the Substring call below would get a length of -1 on an empty
            // strId and throw.
            if (intTotalSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Drops the trailing comma, turning "12,15," into "12,15" for the report's strIds1
            // parameter.
            strId = strId.Substring(0, strId.Length - 1);

            int intNoCopies = 1;
            long[] intCopies = new long[intNoCopies];
            intCopies[0] = 1;
            // A single copy is requested: intCopies holds one entry of 1 and strIds2 passes "1" to
            // the report.
            strIds2 = "1";

            string strWithAddress = "N";

            // HeaderVisible is sent as "Y" or "N" so the report can show or hide the address
            // header.
            if (ChkWithAddress.Checked)
            {
                strWithAddress = "Y";
            }
            else
            {
                strWithAddress = "N";
            }

            Reports.Master.rptViewer SaleVoucher = new Reports.Master.rptViewer();
            SaleVoucher.ReportName = "rptGInvoiceHDReport.rpt";
            SaleVoucher.ReportPath = Program.oGlobal.RptPath;
            // DirectPrint is set only when preview is off; otherwise the viewer keeps its default
            // and shows the report on screen.
            if (chkPrintPreview.Checked == false) SaleVoucher.DirectPrint = "T";

            // DMFactor comes from the company INI section DBSalesRGInvoiceList, key MaxCounter1,
            // falling back to "20" when the key is absent.
            string sDocCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> myList = new List<Weldano.AmisysItem>();
            myList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithAddress, 0));
            myList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            myList.Add(new Weldano.AmisysItem("DMFactor", 0, sDocCopy, 0));
            myList.Add(new Weldano.AmisysItem("strIds1", 0, strId, 0));
            myList.Add(new Weldano.AmisysItem("strIds2", 0, strIds2, 0));
            myList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            
            // The parameter list must be assigned before Show so the viewer has the ids and flags
            // when it loads the report.
            SaleVoucher.ParameterList = myList;
            SaleVoucher.Show();
        }

        #endregion

        #region Events

        #region ***** Filter Events *****

        /// <summary>
        /// Refreshes on every click, with no FilterFlag check, unlike the combo box handlers.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // FilterFlag gates the reload so changes made while the form sets up its filters
                // do not refill the grid each time.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recolours rows and recomputes totals after a header click, since sorting reorders the
        /// rows those settings depend on.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        #endregion

        #region ***** Report Events *****
        /// <summary>
        /// Prints the layout chosen in cmbPrintList for every checked, visible row; one checked row
        /// that fails the column 5 test stops the whole print.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int intRowCount = dataGridView1.Rows.Count - 1;
            int intTotalSelRecs = 0;
            List<long> Selitem = new List<long>();
            string strId = "";

            for (int i = 0; i < intRowCount; i++)
            {
                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Hidden rows are skipped even if checked, so rows filtered out of view are
                    // never printed.
                    if (dataGridView1.Rows[i].Visible == true)
                    {

                        // Column 5 must hold a value other than "reference"; otherwise the user is
                        // warned and the method returns before any report is opened.
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference"))
                        {
                            intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strId = strId + intId.ToString() + ",";
                            intTotalSelRecs = intTotalSelRecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            // Here zero means no checked row was visible, or none was checked at all.
            if (intTotalSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Removes the trailing comma, so ids 7 and 9 become "7,9".
            strId = strId.Substring(0, strId.Length - 1);

            string strWithAddress = "N";

            if (ChkWithAddress.Checked)
            {
                strWithAddress = "Y";
            }
            else
            {
                strWithAddress = "N";
            }

            string SearchText = "D E L I V E R Y  C H A L L A N";
            Reports.Master.rptViewer SaleVoucher = new Reports.Master.rptViewer();
            SaleVoucher.ReportName = "DeliveryChallanReport.Rpt";
            // The combo text picks both the report file and the Header caption passed to it; for
            // example "Packing Slip" uses rptInvoiceChallan.Rpt with the packing slip caption, the
            // same file "Challan" uses with the challan caption.
            if (cmbPrintList.Text == "Challan")
            {
                SearchText = "D E L I V E R Y  C H A L L A N";
                SaleVoucher.ReportName = "rptInvoiceChallan.Rpt";
            } 
            else if (cmbPrintList.Text == "Challan-Double")
            {
                SaleVoucher.ReportName = "DeliveryChallanReport.Rpt";
                SearchText = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                SaleVoucher.ReportName = "rptPackingSlipDouble.Rpt";
                SearchText = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                SaleVoucher.ReportName = "rptPackingSlipTriplicate.Rpt";
                SearchText = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                SaleVoucher.ReportName = "rptInvoiceChallan.Rpt";
                SearchText = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                SaleVoucher.ReportName = "rptHasteChallan.Rpt";
                SearchText = "D E L I V E R Y  C H A L L A N";
            }
            else 
            {
                // Any other text keeps DeliveryChallanReport.Rpt but changes the caption to the
                // packing slip heading.
                SearchText = "P A C K I N G   S L I P";
            }

                        
            SaleVoucher.ReportPath = Program.oGlobal.RptPath;
            // This check runs after the chain above, so "Transport", which falls to the else
            // branch, ends up with rptTransportCopy.Rpt and the packing slip caption.
            if (cmbPrintList.Text == "Transport") SaleVoucher.ReportName = "rptTransportCopy.Rpt";
            if (chkPrintPreview.Checked == false) SaleVoucher.DirectPrint = "T";

            // DMFactor for challans is read from the ChallanList section instead of the invoice
            // section, again defaulting to "20".
            string sDocCopy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> myList = new List<Weldano.AmisysItem>();
            myList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithAddress, 0));
            myList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            myList.Add(new Weldano.AmisysItem("DMFactor", 0, sDocCopy, 0));
            myList.Add(new Weldano.AmisysItem("Header", 0, SearchText, 0));
            myList.Add(new Weldano.AmisysItem("strIds1", 0, strId, 0));            
            SaleVoucher.ParameterList = myList;
            SaleVoucher.Show();
        }

        /// <summary>
        /// Same FilterFlag gate as the other filter combos.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion

        #region Sms Events

        /// <summary>
        /// For each checked row, loads the customer account, fills an SmsVariable from the row's
        /// cells and sends the INI message template to every flagged contact mobile.
        /// </summary>
        private void btnsms_Click(object sender, EventArgs e)
        {
            try
            {
        
                ABM6_Account.Account clsAccCustomer = new ABM6_Account.Account();


                // The loop bound again leaves out the last grid row.
                for (int i = 0; i < dataGridView1.Rows.Count -1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string messageBody = "";

                        // The customer record is read once per checked row; five checked invoices
                        // for one customer mean five reads and five rounds of messages.
                        long custid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        clsAccCustomer = Program.ObjAccountDL.ReadAccountNew(custid);

                        // The template comes from the SMS section, key SRSMS1, with a built-in
                        // credit note text as the fallback; its @ placeholders are filled from
                        // clsVariable when the message is built.
                        messageBody = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SRSMS1", "Your Credit note of bill no: @AgainBillNo amount @amt is acccepted and your credit note no is @invno. Thank You  ~ @Company Name");
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());

                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        clsVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        clsVariable.AgainNo = dataGridView1["InvNo", i].Value.ToString();
                        // When ShowRefNo is "T", the bill number quoted in the message comes from
                        // IM_OtherRef instead of InvNo.
                        if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                        {
                            clsVariable.AgainNo = dataGridView1["IM_OtherRef", i].Value.ToString();

                        }
                        // A null IM_Note3 becomes an empty DocNo so the message builder gets a
                        // string.
                        if (dataGridView1["IM_Note3", i].Value != null)
                        {
                            clsVariable.DocNo = dataGridView1["IM_Note3", i].Value.ToString();
                        }
                        else
                        {
                            clsVariable.DocNo = "";
                        }

                        String Number = "";
                        // Contacts 1 to 5 are checked one by one; each with its flag set to 'T'
                        // and a non-empty mobile gets its own send, so one invoice can go to up to
                        // five numbers.
                        if (clsAccCustomer.AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            Number = clsAccCustomer.AccDetails.CtMob1__AD_CtMob1;
                            if (Number != "")
                            {
                                Send_Message(messageBody, Number, clsVariable.InvoiceNo, clsVariable);
                            }
                        }
                        if (clsAccCustomer.AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            Number = clsAccCustomer.AccDetails.CtMob2__AD_CtMob2;
                            if (Number != "")
                            {
                                Send_Message(messageBody, Number, clsVariable.InvoiceNo, clsVariable);

                            }
                        }
                        if (clsAccCustomer.AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            Number = clsAccCustomer.AccDetails.CtMob3__AD_CtMob3;
                            if (Number != "")
                            {
                                Send_Message(messageBody, Number, clsVariable.InvoiceNo, clsVariable);

                            }
                        }
                        if (clsAccCustomer.AccDetails.CtChk4__AD_CtChk4 == 'T')
                        {
                            Number = clsAccCustomer.AccDetails.CtMob4__AD_CtMob4;
                            if (Number != "")
                            {
                                Send_Message(messageBody, Number, clsVariable.InvoiceNo, clsVariable);

                            }
                        }
                        if (clsAccCustomer.AccDetails.CtChk5__AD_CtChk5 == 'T')
                        {
                            Number = clsAccCustomer.AccDetails.CtMob5__AD_CtMob5;
                            if (Number != "")
                            {
                                Send_Message(messageBody, Number, clsVariable.InvoiceNo, clsVariable);

                            }
                        }
                        // Number keeps the mobile of the last flagged contact. The warning shows
                        // only when no flagged contact has a mobile, so nothing was texted.
                        if (!((clsAccCustomer.AccDetails.CtChk1__AD_CtChk1 == 'T' && clsAccCustomer.AccDetails.CtMob1__AD_CtMob1 != "")
                            || (clsAccCustomer.AccDetails.CtChk2__AD_CtChk2 == 'T' && clsAccCustomer.AccDetails.CtMob2__AD_CtMob2 != "")
                            || (clsAccCustomer.AccDetails.CtChk3__AD_CtChk3 == 'T' && clsAccCustomer.AccDetails.CtMob3__AD_CtMob3 != "")
                            || (clsAccCustomer.AccDetails.CtChk4__AD_CtChk4 == 'T' && clsAccCustomer.AccDetails.CtMob4__AD_CtMob4 != "")
                            || (clsAccCustomer.AccDetails.CtChk5__AD_CtChk5 == 'T' && clsAccCustomer.AccDetails.CtMob5__AD_CtMob5 != "")))
                        {
                            MessageBox.Show("Mobile No Not Found in " + clsVariable.InvoiceNo);
                        }
                        
                    }
                    
                }
                // "Done" appears after the loop whether or not any message went out; an exception
                // on one row skips the rows after it and this message.
                MessageBox.Show("Done");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Builds the final text from the template and sends it; only a gateway result of exactly
        /// "OK" leads to a copy being written under the application's SMS\Outbox folder.
        /// </summary>
        public void Send_Message(String Desc, String Number, String InvNo, SmsVariable clsVariable)
        {
            // Program.CmpName is passed in along with clsVariable so the builder can fill in the
            // company name as well as the invoice fields.
            string sMessageBody = sms.Create_Message_Receipt(Desc, Program.CmpName, clsVariable);

            string result = "";
            result = sms.SendSMS_GateWay_New(Number, sMessageBody, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            
            // Any other result, such as an error string from the gateway, is dropped silently and
            // nothing is written or shown.
            if (result == "OK")
            {
                // Storing in SMS Directory
                String AppDir = AppDomain.CurrentDomain.BaseDirectory;

                // SMS is created before SMS\Outbox; the parent has to exist first.
                if (!System.IO.Directory.Exists(AppDir + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(AppDir + "\\SMS");
                }

                if (!System.IO.Directory.Exists(AppDir + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(AppDir + "\\SMS\\Outbox");
                }

                // The stamp uses the pattern yyyyMMdd_HHmmss, each part padded to two digits where
                // needed, built from separate DateTime.Now reads.
                String sIndex = DateTime.Now.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // The name carries company code, stamp and invoice number. Sends for the same
                // invoice within one second get the same name, and FileMode.Append adds each
                // send's line to that file.
                String Filename = AppDir + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + sIndex + "_" + InvNo + ".csv";

                // Append mode creates the file when it does not exist and otherwise adds to its
                // end.
                System.IO.FileStream Outbox = new System.IO.FileStream(Filename, System.IO.FileMode.Append, System.IO.FileAccess.Write);

                System.IO.StreamWriter OutboxWriter = new System.IO.StreamWriter(Outbox);
                // Each stored line is "number,message", one per send.
                sMessageBody = Number + "," + sMessageBody;
                OutboxWriter.WriteLine(sMessageBody);

                // Closing the writer flushes the line and also closes the underlying FileStream.
                OutboxWriter.Close();
            }
        }
        #endregion

        #region GridView Events
        /// <summary>
        /// Toggles the current row's manual clear state after a Yes/No prompt, then reloads the
        /// grid.
        /// </summary>
        private void btnOnAccountClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                else
                {
                    // The current row is ignored when it is the grid's last row, the new-record
                    // row.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)//this is new
                    {
                        return;
                    }
                }
                
                intRow = dataGridView1.CurrentRow.Index;
                GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                // A LightYellow background on column 3 marks rows that may not be cleared; the
                // test compares colour names, so only that exact named colour matches.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                string sClearFlag = "F";
                // A missing or empty IM_RMClear is read as "F", not cleared.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    sClearFlag = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                // "T" means already cleared, so the prompt offers to unclear and passes "F"; any
                // other value offers to clear and passes "T".
                if (sClearFlag == "T")
                {
                    DialogResult result;
                    result = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (result)
                    {
                        case DialogResult.Yes:
                            // GvId must be positive for the database call to run; a zero or
                            // negative id skips it with no message.
                            if (GvId > 0)
                            {
        
                                // Unclear Bill
                                Program.ObjInvoiceDL.ManualClear_From_OnAccAmt(GvId, "F");

                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {

                    DialogResult result;
                    result = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (result)
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                // The flag "T" marks the bill as manually cleared against the
                                // on-account amount.
                                Program.ObjInvoiceDL.ManualClear_From_OnAccAmt(GvId, "T");

                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                
                }
                // The grid is reloaded after either answer, so it shows the stored state, and GvId
                // is reset so it does not carry over to later handlers.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        
        #endregion

        #endregion

    }
}
