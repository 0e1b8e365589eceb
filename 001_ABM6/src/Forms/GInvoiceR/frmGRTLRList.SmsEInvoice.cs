/*
 * Adds row-based actions to a grid of credit-note bills: selection counting, report printing,
 * manual bill clearing, SMS notices, e-invoice generation, cancellation and printing, and an Excel
 * export. Every action reads the tick box in column 0 of dataGridView1 and the IM_Id column of
 * each row. Several actions join the ticked ids into a comma-separated string such as "12,15,40"
 * and pass it either to an rptViewer report as the strIds1 parameter or to Program.ObjInvoiceDL.
 * The text of cmbPrintList picks the report or e-invoice operation, while ChkWithAddress and
 * chkPrintPreview set the header and direct-print flags. The form-level fields intRow, GvId,
 * LogMessage and strSMSError carry state between these methods, and the filter combos reload the
 * grid only while FilterFlag is "T".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ABM6_Invoice;
using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
using SyncModels;
using excel = Microsoft.Office.Interop.Excel;
using ABM6_Account;


namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRList : Form
    {
        #region " Functions "

        /// <summary>
        /// Counts ticked rows and reports, through ref, the IM_Id of the last ticked row it saw,
        /// with that row's index stored in intRow. The scan stops as soon as a second ticked row is
        /// found, so intSelRecs comes back as 0, 1 or 2, which lets callers tell none, exactly one
        /// and more than one apart. Example: with rows 1 and 4 ticked out of six, intSelRecs is 2,
        /// intID and intRow come from row 4, and row 5 is never read. When nothing is ticked, intID
        /// keeps whatever value the caller passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int Rccont = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The loop bound is Rows.Count - 1, so the final grid row is never examined.
                for (int M_1 = 0; M_1 < Rccont - 1; M_1++)
                {
                    // Convert.ToBoolean returns false for a null cell value, so a check cell that
                    // was never touched counts as not ticked.
                    if (Convert.ToBoolean(dataGridView1[0, M_1].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", M_1].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = M_1;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The form name and the method name, taken through reflection, go into one string
                // that is both shown and written to the exception log. The ref outputs keep
                // whatever values were set before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the IM_Id of every ticked row and opens rptGInvoiceHDReport.rpt with that list
        /// as strIds1 and a fixed "1" as strIds2. Unlike the challan, e-invoice and export paths,
        /// this loop does not check row visibility, so ticked rows hidden by a filter are printed
        /// too.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int RCnt = dataGridView1.Rows.Count - 1;
            int i = 0;
            long[] InvIds = new long[RCnt];
            List<long> ImIds = new List<long>();
            string strIds = "";
            string StrRefIds;

            for (int M_1 = 0; M_1 < RCnt; M_1++)
            {
                long lngId = 0;

                if (Convert.ToBoolean(dataGridView1[0, M_1].Value))
                {
                    lngId = long.Parse(dataGridView1["IM_Id", M_1].Value.ToString());
                    InvIds[i] = lngId;
                    // Each id is followed by a comma, and the trailing comma is cut after the
                    // loop: ids 7 and 9 build "7,9," and then "7,9".
                    strIds = strIds + lngId.ToString() + ",";
                    i++;

                }
            }

            // i counts the ticked rows; with zero ticked rows the report viewer is never created.
            if (i <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
                int M_2 = 1;
                Int64[] Bill_Type = new Int64[M_2];
                Bill_Type[0] = 1;
                StrRefIds = "1";

                string WtihAdd = "N";

                // "Y" or "N" is passed to the report as HeaderVisible, depending on the With
                // Address box.
                if (ChkWithAddress.Checked == true)
                    WtihAdd = "Y";
                else
                    WtihAdd = "N";

                    rptViewer frminv2 = new rptViewer();
                    frminv2.ReportName = "rptGInvoiceHDReport.rpt";
                    frminv2.ReportPath = Program.oGlobal.RptPath;

                    // DirectPrint is set to "T" only when preview is unticked; otherwise the
                    // property is left as rptViewer sets it.
                    if (chkPrintPreview.Checked == false)
                    {
                        frminv2.DirectPrint = "T";
                    }

                    // DMFactor comes from the company INI file, section DBSalesRGInvoiceList, key
                    // MaxCounter1, with "20" when the key is missing, and it is passed on as a
                    // string.
                    string MaxInvoiceRec = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> parameters = new List<AmisysItem>();

                    parameters.Add(new AmisysItem("HeaderVisible", 0, WtihAdd, 0));
                    parameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    parameters.Add(new AmisysItem("DMFactor", 0, MaxInvoiceRec, 0));
                    parameters.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    parameters.Add(new AmisysItem("strIds2", 0, StrRefIds, 0));
                    parameters.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frminv2.ParameterList = parameters;
                    frminv2.Show();
            }
        }

        #endregion

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual-clear state of the bill on the current row. Both flags default to "F"
        /// when blank: Flag "T" with IM_RMClear "F" is refused as already clear, IM_RMClear "T"
        /// offers to unclear and writes "F", and every other combination offers to clear and writes
        /// "T".
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid or a grid with no current cell has no current row, and nothing
                // happens.
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                // The last grid row is refused, the same row the selection loops skip, and intRow
                // and GvId are set only for the other rows.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // Rows whose column 3 cell is painted LightYellow cannot be cleared. The colours
                // are compared by their string form, so only a colour that prints the same as
                // Color.LightYellow matches.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // A null or empty IM_RMClear cell is read as "F", meaning the bill was not
                // manually cleared.
                string Rmcl = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    Rmcl = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string FlClr = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    FlClr = dataGridView1["Flag", intRow].Value.ToString();
                }
                // Trace: Flag "T" with IM_RMClear "F" stops here; Flag "T" with IM_RMClear "T"
                // goes on to the unclear prompt; Flag "F" with IM_RMClear "F" goes on to the clear
                // prompt. The early returns above and here leave GvId holding this row's id.
                if (FlClr == "T" && Rmcl == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (Rmcl == "T")
                {
                    DialogResult dr1 = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dr1)
                    {
                        case DialogResult.Yes:
                            // The data call runs only for a positive id, so a row whose IM_Id
                            // parsed as 0 or less is not updated.
                            if (GvId > 0)
                            {
                                // "F" passed to ManualClear_Bill reverses a manual clear.
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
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
                    DialogResult dr1 = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dr1)
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                // "T" passed to ManualClear_Bill marks the bill as manually
                                // cleared.
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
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
                // The grid is reloaded after either answer, including No. GvId is then set back to
                // 0.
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
                // The grid is refilled only while FilterFlag is "T"; a change made while it holds
                // any other value does not reload the grid.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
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

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Set_Color_CalculateTotal runs again on every column header click.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints challans or packing slips for the ticked, visible rows through rptViewer, with
        /// the report file and header text chosen from cmbPrintList. The ids travel as strIds1, and
        /// DMFactor is read from the ChallanList section of the INI file.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int RCnt = dataGridView1.Rows.Count - 1;
            int i = 0;
            List<long> ImIds = new List<long>();
            string strIds = "";
            for (int M_1 = 0; M_1 < RCnt; M_1++)
            {
                long lngId = 0;

                if (Convert.ToBoolean(dataGridView1[0, M_1].Value))
                {
                    // Hidden rows are skipped even when they are ticked.
                    if (dataGridView1.Rows[M_1].Visible == true)
                    {
                        // A ticked, visible row whose column 5 is null or holds "reference" stops
                        // the whole print with a warning, and the ids gathered so far are dropped.
                        if (dataGridView1[5, M_1].Value != null && dataGridView1[5, M_1].Value.ToString() != "reference")
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", M_1].Value.ToString());
                            strIds = strIds + lngId.ToString() + ",";
                            i++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            // With no usable ticked row, only a warning is shown and no report opens.
            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
                string WtihAdd = "N";
                if (ChkWithAddress.Checked == true)
                    WtihAdd = "Y";
                else
                    WtihAdd = "N";
                string HeaderAdd = "D E L I V E R Y  C H A L L A N";
                rptViewer frmInvoice1 = new rptViewer();
                frmInvoice1.ReportName = "DeliveryChallanReport.Rpt";
                // "Challan" and "Packing Slip" share rptInvoiceChallan.Rpt and differ only in the
                // header text, while the "-Double", "-Triplicate" and "Challan Trasport" texts
                // each select their own report file.
                if (cmbPrintList.Text == "Challan")
                {
                    HeaderAdd = "D E L I V E R Y  C H A L L A N";
                    frmInvoice1.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    frmInvoice1.ReportName = "DeliveryChallanReport.Rpt";
                    HeaderAdd = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    frmInvoice1.ReportName = "rptPackingSlipDouble.Rpt";
                    HeaderAdd = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    frmInvoice1.ReportName = "rptPackingSlipTriplicate.Rpt";
                    HeaderAdd = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    frmInvoice1.ReportName = "rptInvoiceChallan.Rpt";
                    HeaderAdd = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    frmInvoice1.ReportName = "rptHasteChallan.Rpt";
                    HeaderAdd = "D E L I V E R Y  C H A L L A N";
                }
                else
                {
                    // Any text not listed above keeps DeliveryChallanReport.Rpt but switches the
                    // header to the packing-slip text.
                    HeaderAdd = "P A C K I N G   S L I P";
                }
                frmInvoice1.ReportPath = Program.oGlobal.RptPath;
                // This check runs after the chain above. Trace for "Transport": the else branch
                // sets the packing-slip header and keeps DeliveryChallanReport.Rpt, and then the
                // report name is replaced with rptTransportCopy.Rpt.
                if (cmbPrintList.Text == "Transport")
                {
                    frmInvoice1.ReportName = "rptTransportCopy.Rpt";
                }
                if (chkPrintPreview.Checked == false)
                {
                    frmInvoice1.DirectPrint = "T";
                }
                // DMFactor comes from the ChallanList section of the INI file, key MaxCounter1,
                // with "20" as the fallback.
                string MaxInvoiceRec = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> parameters = new List<AmisysItem>();
                parameters.Add(new AmisysItem("HeaderVisible", 0, WtihAdd, 0));
                parameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                parameters.Add(new AmisysItem("DMFactor", 0, MaxInvoiceRec, 0));
                // The spaced header text chosen above reaches the report as the Header parameter.
                parameters.Add(new AmisysItem("Header", 0, HeaderAdd, 0));
                parameters.Add(new AmisysItem("strIds1", 0, strIds, 0));
                frmInvoice1.ParameterList = parameters;
                frmInvoice1.Show();
            }
        }

        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same FilterFlag gate as the commission combo, so this combo changes nothing
            // unless the flag is "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same FilterFlag gate applies to the registered combo.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        
        /// <summary>
        /// For every ticked row, looks up the customer account and sends one SMS to each of the
        /// five contact slots whose check flag is 'T' and whose mobile number is not empty. A
        /// message the gateway refused is shown once at the end instead of "Done".
        /// </summary>
        private void btnsms_Click(object sender, EventArgs e)
        {
            try
            {
                // The field is cleared on every click, so an error from an earlier click is not
                // shown again.
                strSMSError = "";
                ABM6_Account.Account objAcc = new ABM6_Account.Account();
                // The bound Rows.Count - 1 leaves the last grid row out, the same as the other
                // selection loops.
                for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0,i].Value))
                    {
                        string SmsText = "";
                        // objAcc is replaced by the account read for this row's IM_CustId, so the
                        // instance created before the loop is only a placeholder.
                        long CustRfId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        objAcc = Program.ObjAccountDL.ReadAccountNew(CustRfId); 
                        // The template comes from the SMS section of the company INI file, key
                        // SRSMS1, with the @-marked default text when the key is missing.
                        // Weldano.sms.Create_Message_Receipt turns this template, the company name
                        // and sm into the final text.
                        SmsText = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SRSMS1", "Your Credit note of bill no: @AgainBillNo amount @amt is acccepted and your credit note no is @invno. Thank You  ~ @Company Name");

                        SmsVariable sm=new SmsVariable();
                        sm.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        sm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        sm.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        sm.CustName = dataGridView1["CustName", i].Value.ToString();
                        sm.AgainNo = dataGridView1["InvNo", i].Value.ToString();
                        // IM_Note3 is the only column checked for null here. A null in any of the
                        // other columns throws, and the catch below then ends the whole loop, so
                        // later rows get no SMS and neither "Done" nor the gateway error is shown.
                        if (dataGridView1["IM_Note3", i].Value != null)
                        {
                            sm.DocNo = dataGridView1["IM_Note3", i].Value.ToString();
                        }
                        else
                        {
                            sm.DocNo = "";
                        }
                        // The warning below shows only when no checked slot has a number, so
                        // nothing was sent.
                        string Number="";
                        // Each of the five slots is checked on its own, so a number stored in two
                        // ticked slots is sent twice. Example: slots 1 and 3 are 'T' with numbers
                        // and slot 2 is 'T' but empty, which gives two sends.
                        if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob1__AD_CtMob1;
                            if (Number != "")
                            {
                                Send_Message(SmsText, Number,sm.InvoiceNo,sm);
                            }
                        }
                        if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob2__AD_CtMob2;
                            if (Number != "")
                            {
                                Send_Message(SmsText, Number, sm.InvoiceNo,sm);
                            }
                        }
                        if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob3__AD_CtMob3;
                            if (Number != "")
                            {
                                Send_Message(SmsText, Number, sm.InvoiceNo,sm);
                            }
                        }
                        if (objAcc.AccDetails.CtChk4__AD_CtChk4 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob4__AD_CtMob4;
                            if (Number != "")
                            {
                                Send_Message(SmsText, Number, sm.InvoiceNo,sm);
                            }
                        }
                        if (objAcc.AccDetails.CtChk5__AD_CtChk5 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob5__AD_CtMob5;
                            if (Number != "")
                            {
                                Send_Message(SmsText, Number, sm.InvoiceNo,sm);
                            }
                        }
                        if (!((objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                            || (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                            || (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                            || (objAcc.AccDetails.CtChk4__AD_CtChk4 == 'T' && objAcc.AccDetails.CtMob4__AD_CtMob4 != "")
                            || (objAcc.AccDetails.CtChk5__AD_CtChk5 == 'T' && objAcc.AccDetails.CtMob5__AD_CtMob5 != "")))
                        {
                            MessageBox.Show("Mobile No Not Found in " + sm.InvoiceNo);
                        }
                    }
                }
                // strSMSError holds only the latest failure, because Send_Message assigns it
                // rather than appending to it: with two failed numbers, only the second one is
                // reported.
                if (strSMSError != "")
                {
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
        /// Written by Send_Message on a gateway failure, and cleared and read by btnsms_Click.
        /// </summary>
        private string strSMSError = "";
        /// <summary>
        /// Sends one SMS through the gateway. Only when the gateway returns exactly "OK" is a
        /// CSV line of "number,message" written to SMS\Outbox under the application folder; any
        /// other reply is logged and kept for btnsms_Click, which shows it once.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo,SmsVariable clsVariable)
        {
            // The final text comes from the template, Program.CmpName and the variables object
            // together.
            string message = Weldano.sms.Create_Message_Receipt(Desc, Program.CmpName, clsVariable);

             
            string strError="";
            // The gateway's reply is treated as the outcome: exactly "OK" means the message was
            // sent, and any other string is kept as the error text.
            strError = Weldano.sms.SendSMS_GateWay_New(Number, message, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (strError =="OK")
            {
              string AppPath= AppDomain.CurrentDomain.BaseDirectory;
              // The SMS and Outbox folders are created on first use, so the append below always
              // has a folder to write into.
              if (!(System.IO.Directory.Exists(AppPath + "\\SMS")))
                {
                    System.IO.Directory.CreateDirectory(AppPath + "\\SMS");
                }
                if (!(System.IO.Directory.Exists(AppPath + "\\SMS\\Outbox")))
                {
                    System.IO.Directory.CreateDirectory(AppPath + "\\SMS\\Outbox");                       
                }
                string Filedatetime;
                string filename;
                // Month, day, hour, minute and second are each padded to two digits and the year
                // is appended as is, so the time 9:05:07 gives "090507" after the underscore.
                Filedatetime = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // File name is company code_timestamp_invoice number.csv. Several numbers for the
                // same invoice within one second share a name, and FileMode.Append adds each
                // send's line to it.
                filename = AppPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + Filedatetime + "_" + InvNo + ".csv" ;

                // FileMode.Append creates the file when it is missing and otherwise adds to its
                // end.
                System.IO.FileStream file = new System.IO.FileStream(filename, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter w = new System.IO.StreamWriter(file);
                // Each line is the number, a comma, and the sent text.
                message=Number + "," + message;
                w.WriteLine(message);
                // Closing the StreamWriter also closes the FileStream beneath it.
                w.Close();
            }
            else
            {
                // Failures are only logged and stored, and are not retried.
                strSMSError = "SMS Not Sent to " + Number + " for " + InvNo + " : " + strError;
                Program.oGlobal.objLog.WriteLog(strSMSError);
            }
            
            
        }
        /// <summary>
        /// Runs one of three e-invoice operations on the ticked, visible rows, chosen by
        /// cmbPrintList: "E-Invoice-Gen", "E-Invoice-Cancel" or "E-Invoice-Print". For any other
        /// text, the loop gathers nothing and no branch after it runs. An empty IM_EInvoiceIRN cell
        /// marks a bill that has no e-invoice yet.
        /// </summary>
        public void Generate_EInvoice()
        {
            int retValue = 0;
            // Nothing runs until a GST id is configured in Program.oGlobal.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string spath = Program.oGlobal.EwayPath;

            int i = 0;
            string StrIds = "";
            string eirn_no = "";

            // This loop covers every row up to Rows.Count, unlike the SMS and printing loops,
            // which stop one short.
            for (int M_1 = 0; M_1 < dataGridView1.Rows.Count; M_1++)
            {
                spath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, M_1].Value))
                {
                    long lngId = 0;
                    // Hidden rows are ignored even when they are ticked.
                    if (dataGridView1.Rows[M_1].Visible == true)

                    {
                        string RefNo = dataGridView1["IM_InvoiceNo", M_1].Value.ToString();
                        eirn_no = dataGridView1["IM_EInvoiceIRN", M_1].Value.ToString();
                        string fileneme = RefNo + "_" + eirn_no;
                        spath = spath + fileneme + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // Generation skips bills that already have an IRN: the bill is
                            // unticked with a warning and the loop carries on. Example: ticked A
                            // has no IRN and ticked B has one, so B gets the warning and only A's
                            // id is sent.
                            if (eirn_no != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + RefNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, M_1].Value = false;
                            }
                            else
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", M_1].Value.ToString());
                                StrIds = StrIds + lngId.ToString() + ",";
                                i++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // During a cancel, the first ticked row without an IRN ends the whole
                            // call, and any ids gathered before it are dropped.
                            if (eirn_no == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + RefNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, M_1].Value = false;
                                return;
                            }
                            else
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", M_1].Value.ToString());
                                StrIds = StrIds + lngId.ToString() + ",";
                                i++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // During a print, rows without an IRN are unticked without any
                            // message.
                            if (eirn_no == "")
                            {
                                dataGridView1[0, M_1].Value = false;
                            }
                            else
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", M_1].Value.ToString());
                                StrIds = StrIds + lngId.ToString() + ",";
                                i++;
                            }

                        }
                    }
                }
            }

            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (StrIds.Length > 0)
                {
                    StrIds = StrIds.Substring(0, StrIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The id list goes to Generate_EInvoiceR_Http. The grid is then refilled with
                // ObjInvoiceFilter whatever the result, so new IRNs show up, and the completion
                // message appears only when the return value is above 0.
                retValue = Program.ObjInvoiceDL.Generate_EInvoiceR_Http(StrIds);
                FillGV(ObjInvoiceFilter);
                if (retValue > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
                else
                {
                    return;
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only one bill can be cancelled at a time: i counts the accepted rows, and
                    // more than one is rejected after the user has confirmed.
                    if (i > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        if (StrIds.Length > 0)
                        {
                            StrIds = StrIds.Substring(0, StrIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The single id is sent with "SR" as the second argument, and the grid is
                        // reloaded afterwards whatever the result.
                        retValue = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(StrIds, "SR");
                        FillGV(ObjInvoiceFilter);
                        if (retValue > 0)
                        {
                            MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                        else
                        {
                            return;
                        }


                    }
                }
                else
                {
                    return;
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // If no ticked row had an IRN, the print ends without a message.
                if (StrIds.Length > 0)
                {
                    StrIds = StrIds.Substring(0, StrIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The joined ids and "0" are handed to Print_EwayBill_Einvoice, which picks
                // rptEInvoiceRbill.rpt while the combo reads "E-Invoice-Print".
                Print_EwayBill_Einvoice(StrIds, "0");
            }
        }

        /// <summary>
        /// Opens an e-way bill or e-invoice report for the given id list. The report file comes
        /// from cmbPrintList: rptEwaybill.rpt by default, the ship-to variant for
        /// "E-WayBill(ShipTo)-Print", and rptEInvoiceRbill.rpt for "E-Invoice-Print". The company's
        /// GST number, name and place are added as report parameters.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string rptname="rptEwaybill.rpt"; 
                if(cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                     rptname = "rptEwaybill_shipto.rpt";    
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    rptname = "rptEInvoiceRbill.rpt";    
                }

                rptViewer frmPreviousStock = new rptViewer();
                List<AmisysItem> parameters = new List<AmisysItem>();
                frmPreviousStock.ReportName = rptname;
                frmPreviousStock.ReportPath = Program.oGlobal.RptPath;
                // Place is built as city, comma, state, dash, pincode: "CityA", "StateB" and
                // "123456" give "CityA,StateB-123456".
                string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode; 
                // StrRefIds is passed through unchanged as strIds1, as a comma-separated id list
                // with no trailing comma.
                parameters.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                parameters.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                parameters.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                parameters.Add(new AmisysItem("Place", 0, Place, 0));
                frmPreviousStock.ParameterList = parameters;
                frmPreviousStock.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 

        /// <summary>
        /// Exports the ticked, visible bills into a copy of the SalesReturnWithInventorySheet.xlsx
        /// template. The ids are joined and passed to Read_SR_BELLEVIO_ForExcel, the template is
        /// copied to a path chosen by the user, and one sheet row is filled for each returned data
        /// row through Excel interop.
        /// </summary>
        private void ExportInToExcel()
        {
            try
            {
                int RCnt = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;


                int i = 0;
                long[] InvIds = new long[RCnt];
                string strIds = "";

                for (int M_1 = 0; M_1 < dataGridView1.Rows.Count; M_1++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, M_1].Value))
                    {
                        long lngId = 0;
                        // Only visible rows are exported; ticked rows hidden by a filter are left
                        // out.
                        if (dataGridView1.Rows[M_1].Visible == true)
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", M_1].Value.ToString());
                            InvIds[i] = lngId;
                            strIds = strIds + lngId.ToString() + ",";
                            i++;
                        }
                    }
                }
                // With nothing ticked, the method stops before any database or file work.
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                DataTable dtbl = new DataTable();
                // dtbl is filled through ref for the joined id list, and an empty result stops the
                // export before the save dialog opens.
                Program.ObjInvoiceDL.Read_SR_BELLEVIO_ForExcel(ref dtbl, strIds);
        
           
                if (dtbl.Rows.Count == 0)
                {
                    MessageBox.Show("No Records Found");
                    return;
                }

                // The template is read from the report folder configured in
                // Program.oGlobal.RptPath.
                string sourcepath = Program.oGlobal.RptPath + "SalesReturnWithInventorySheet.xlsx";
                string targetpath = "";
                SaveFileDialog sdlg = new SaveFileDialog();

                if (sdlg.ShowDialog() == DialogResult.OK)
                {
                    // ".xlsx" is added to whatever name the dialog returns, so entering "CN"
                    // writes "CN.xlsx".
                    targetpath = sdlg.FileName + ".xlsx";
                }
                else
                {
                    return;
                }

                // An existing target is deleted first, once the user agrees, because File.Copy
                // without overwrite throws when the target exists.
                if (System.IO.File.Exists(targetpath))
                {
                    if (MessageBox.Show(targetpath + " already exists. Do you want to replace it?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                    System.IO.File.Delete(targetpath);
                    System.IO.File.Copy(sourcepath, targetpath);
                }
                else
                {
                    System.IO.File.Copy(sourcepath, targetpath);
                }
                // The workbook is opened through COM interop, so Microsoft Excel must be installed
                // where this runs.
                excel.Application excelapp = new excel.ApplicationClass();
                excel.Workbooks books = excelapp.Workbooks;
                excel.Workbook ExcelWorkBook = books.Open(targetpath, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value); ;
            


                // The template must contain a sheet named CNwithInv; if it does not, the lookup
                // throws and the catch below reports the error.
                excel.Worksheet excelsheet = (excel.Worksheet)ExcelWorkBook.Worksheets["CNwithInv"];
                excel.Range excelrange = excelsheet.UsedRange;
                // Writing starts at row 3, leaving the rows above as the template has them. Cell
                // indices are relative to the top-left cell of the sheet's used range.
                int currentrow = 3;
                for (int M_1 = 0; M_1 < dtbl.Rows.Count; M_1++)
                {
                    // Columns 1 and 6 get fixed text on every line, and column 10 is never
                    // written.
                    excelrange.Cells[currentrow, 1 ] = "Credit Note";
                    // Both dates are parsed from their string form and written as dd-MMM-yy.
                    excelrange.Cells[currentrow, 2] =Convert.ToDateTime(dtbl.Rows[M_1]["IM_Date"].ToString()).ToString("dd-MMM-yy");
                    excelrange.Cells[currentrow, 3] = dtbl.Rows[M_1]["IM_InvoiceNo"].ToString();
                    excelrange.Cells[currentrow, 4] = Convert.ToDateTime(dtbl.Rows[M_1]["InvoiceDate"].ToString()).ToString("dd-MMM-yy");
                    excelrange.Cells[currentrow, 5] = dtbl.Rows[M_1]["InvoiceNo"].ToString();
                    excelrange.Cells[currentrow, 6] = "01-Sales Return";
                    excelrange.Cells[currentrow, 7] = dtbl.Rows[M_1]["CustName"].ToString();
                    excelrange.Cells[currentrow, 8] = dtbl.Rows[M_1]["GSTNo"].ToString();
                    excelrange.Cells[currentrow, 9] = dtbl.Rows[M_1]["AD_City"].ToString();
                    excelrange.Cells[currentrow, 11] = dtbl.Rows[M_1]["AD_Address1"].ToString();
                    excelrange.Cells[currentrow, 12] = dtbl.Rows[M_1]["AD_Address2"].ToString();


                    currentrow = currentrow + 1;
                }                 
                // The copy is saved in place and the workbooks collection is closed before the
                // success message.
                ExcelWorkBook.Save();
                books.Close();
                MessageBox.Show("Exported successfully");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
