/*
 * Acts on the invoices ticked in the first column of dataGridView1. It collects their IM_Id values
 * and joins them into comma-separated ID lists. Those lists go to rptViewer for printing, preview,
 * email or WhatsApp output, and to the invoice data layer for manual clearing, SMS lookups and
 * delivery-name updates. The filter combo handlers reload the grid through Fill_InviceGridView,
 * but only once FilterFlag is "T". SMS sending starts in btnSMSSeviceNew_Click, runs through
 * sendSMS (which resolves invoice and account data for the ticked IDs) and ends in Send_Message
 * (which sends each text and records accepted ones as CSV files). The form fields intRow, GvId and
 * LogMessage are written here, while WhatsAppNo and MailId are only read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Account;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;
using ABM_6.MDI;
using ABM_6.Forms.Invoice;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderReverseList : Form
    {

        #region Event Procedures

        /// <summary>
        /// GetCheckedInvoices
        /// </summary>
        /// <param name="intSelRecs"></param>
        /// <param name="intID"></param>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                // The count matters only up to two. The loop stops as soon as a second ticked row
                // is found, so intSelRecs ends as 0, 1 or 2, and intID and intRow point at that
                // second row. E.g. ticks on rows 1, 4 and 6 give intSelRecs 2 and the ID of row 4.
                int rc = dataGridView1.Rows.Count;
                // Only the count is reset. When no row is ticked, intID keeps whatever value the
                // caller passed in, and intRow is left unchanged.
                intSelRecs = 0; //reset the variables
                // The bound is rc - 1, so the grid's last row is never examined.
                for (int outer = 0; outer < rc - 1; outer++)
                {
                    // Column 0 is the tick box. Convert.ToBoolean returns false for a null cell
                    // value, so untouched cells count as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, outer].Value))
                    {
                        // A null or non-numeric IM_Id throws here and lands in the catch, which
                        // shows and logs the message instead of rethrowing.
                        intID = Int64.Parse(dataGridView1["IM_Id", outer].Value.ToString());
                        intSelRecs += 1;
                        intRow = outer;
                        if (intSelRecs > 1)
                            break;
                    }
                }

            }
            catch (Exception ErrorObj)
            {
                // The error text is form name, method name, exception message and source, in the
                // same layout the other handlers in this form use.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObj.Message + " Source : " + ErrorObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }       //end of fun Get_Selected_Invoices

        /// <summary>
        /// Prints rptGInvoiceHDReport.rpt for every ticked row, sending the joined ID list as
        /// strIds1. Output goes to email, WhatsApp, direct print or preview, depending on the check
        /// boxes.
        /// </summary>
        public void Print_HasteInvoice()
        {
            // rc excludes the last grid row, and _ids is sized to rc so it can hold one entry per
            // examined row.
            int rc = dataGridView1.Rows.Count - 1;
            int c = 0;
            long[] _ids = new long[rc];
            System.Collections.Generic.List<long> strIds1 = new System.Collections.Generic.List<long>();

            string strIds = "";
            string strIds2 = ""; string WhatsAppNumber = ""; string CustId = "";
            //Read checked selected Ids
            for (int i = 0; i < rc; i++)
            {
                Int64 _id = 0L;

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    _id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    _ids[c] = _id;
                    // Each ID is followed by a comma. E.g. ticked IDs 12 and 15 give "12,15,"
                    // before the trailing comma is cut below.
                    strIds = strIds + _id.ToString() + ",";
                    c += 1;
                }
            }

            // With nothing ticked, the method warns and stops before any report object is created.
            if (c <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // This runs only when c > 0, so strIds holds at least one ID plus the comma being
            // removed.
            strIds = strIds.Substring(0, strIds.Length - 1);
            // The WhatsApp number is the one btnPrintNew_Click found for the ticked customer. It
            // is used only on the WhatsApp branch.
            WhatsAppNumber = WhatsAppNo;

            int c1 = 1;
            long[] RptIds = new long[c1];
            RptIds[0] = 1;
            // strIds2 goes to the report as the fixed text "1", whatever the selection.
            strIds2 = "1";
            string HeaderVisible = "N";
            // ChkWithAddress maps to the HeaderVisible report parameter as "Y" or "N".
            if (ChkWithAddress.Checked)
                HeaderVisible = "Y";
            else
                HeaderVisible = "N";

            rptViewer objRptViewer = new rptViewer();

            objRptViewer.ReportName = "rptGInvoiceHDReport.rpt";         //Set Reportname in Invoice Print Master 

            objRptViewer.ReportPath = Program.oGlobal.RptPath;

            // With preview unticked, DirectPrint is set to "T"; otherwise it is left at the
            // viewer's own value.
            if (!chkPrintPreview.Checked)
                objRptViewer.DirectPrint = "T";

            // DMFactor is read from the company INI file, section DBSalesGInvoiceList, key
            // MaxCounter1, with "20" passed as the fourth argument.
            string DM_Factor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


            // Each AmisysItem carries a parameter name first and its text value third. All values
            // here are strings, including the GST charges group, which is converted with ToString.
            List<AmisysItem> MyItems = new List<AmisysItem>();
            MyItems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            MyItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            MyItems.Add(new AmisysItem("DMFactor", 0, DM_Factor, 0));
            MyItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
            MyItems.Add(new AmisysItem("strIds2", 0, strIds2, 0));
            MyItems.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

            objRptViewer.ParameterList = MyItems;

            // Email is tested first, so when both Email and WhatsApp are ticked, only the email
            // path runs. With neither ticked, the report opens in the viewer window through Show.
            if (chkEmail.Checked)
            {
                // The email and WhatsApp paths call Load_Function instead of Show. Here MailId is
                // the recipient.
                objRptViewer.blnmail = true;
                objRptViewer.ToEmail = MailId;
                objRptViewer.Load_Function();
            }
            else if (chkWhatsapp.Checked)
            {
                string datafileStorage = "";
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Save PDF Files";

                // If the save dialog is cancelled, nothing is sent.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // ".pdf" is appended only when the chosen name does not already end in it.
                    datafileStorage = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                }
                else
                {
                    return;
                }
                // The chosen PDF path, the WhatsApp flag and the number are all set before
                // Load_Function is called.
                objRptViewer.FileName = datafileStorage;
                objRptViewer.blnwhatapp = true;
                objRptViewer.ToNumber = WhatsAppNumber;
                objRptViewer.Load_Function();
            }
            else
                objRptViewer.Show();
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Each click reloads the grid through Fill_InviceGridView. Unlike the combo handlers,
            // this one is not gated by FilterFlag.
            Fill_InviceGridView();
        }

        /// <summary>
        /// Flips the manual-clear mark of the current row's invoice through ManualClear_Bill after
        /// a Yes/No confirmation, then refreshes the grid.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                // With no current row there is nothing to act on.
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // If the current row is the grid's last row, the handler returns. Any other
                // current row sets intRow, and GvId is parsed from that row's IM_Id.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // Rows whose column 3 background is LightYellow are refused. The check compares
                // the colours' text forms, so it matches only a back colour set as that named
                // colour.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                // IM_RMClear and Flag default to "F" when the cell is null or empty, so a blank
                // cell counts as not cleared.
                string CB_Name = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    CB_Name = dataGridView1["IM_RMClear", intRow].Value.ToString();

                string IM_Flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                    IM_Flag = dataGridView1["Flag", intRow].Value.ToString();

                // Worked cases: Flag "C" with IM_RMClear "F" or blank stops here as already clear.
                // Flag "C" with IM_RMClear "T" falls through to the unclear prompt. Any other Flag
                // is decided by IM_RMClear alone.
                if (IM_Flag == "C")
                {
                    if (CB_Name == "F")
                    {
                        MessageBox.Show("This bill is already Clear");
                        return;
                    }
                }
                // IM_RMClear "T" leads to the unclear prompt, which writes "F". Any other value
                // leads to the clear prompt, which writes "T".
                if (CB_Name == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // If GvId parsed to zero or less, nothing is written, yet the grid is
                            // still refreshed below.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");

                                LogMessage = "Bill UnClear Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        // A No answer is only logged; the grid is still refreshed and GvId reset
                        // afterwards.
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }   //end of case
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");

                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }

                // This runs after either answer, reloading the grid so the new clear state shows.
                // GvId is then zeroed.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ErrorObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObj.Message + " Source : " + ErrorObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // weldanoPeriod1 is shown only while checkBox1 is ticked; no reload happens here.
            if (checkBox1.Checked == true)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }

        /// <summary>
        /// Errors thrown by the reload are shown and logged here rather than passed on to WinForms.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")          //for not execute at form load 
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ErrorObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObj.Message + " Source : " + ErrorObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every column header click reruns Set_Color_CalculateTotal.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints one of several challan, packing slip or transport reports for the visible ticked
        /// rows. The .rpt file and header text are picked from cmbPrintList.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int rc = dataGridView1.Rows.Count - 1;
            int c = 0;
            List<long> strIds1 = new List<long>();
            string strIds = ""; string CustId = ""; string WhatsAppNumber = "";

            //Read checked selected Ids
            for (int i = 0; i < rc; i++)
            {
                long _id = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Ticks on hidden rows are ignored.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A ticked visible row whose column 5 is null or holds "reference" aborts
                        // the whole print, even if other rows were already collected.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            _id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + _id.ToString() + ",";
                            c += 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (c == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            // The WhatsApp number is read from the form's WhatsAppNo at print time.
            WhatsAppNumber = WhatsAppNo;

            rptViewer objRptViewer = new rptViewer();
            // DeliveryChallanReport.Rpt with the delivery challan header is the starting point.
            // The cmbPrintList branches below replace the report name, the header, or both.
            objRptViewer.ReportName = "DeliveryChallanReport.Rpt";         //Set Reportname in Invoice Print Master 
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
                HeaderVisible = "Y";
            else
                HeaderVisible = "N";
            string strHeader = "D E L I V E R Y  C H A L L A N";
            // The match is on the exact combo text. Text matching no entry keeps
            // DeliveryChallanReport.Rpt but gets the packing slip header. "Transport" changes only
            // the report and keeps the challan header.
            if (cmbPrintList.Text == "Challan")
            {
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                objRptViewer.ReportName = "DeliveryChallanReportDouble.Rpt";         //Set Reportname in Invoice Print Master 
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan-Double_Order")
            {
                objRptViewer.ReportName = "DeliveryChallanReportDouble_Order.Rpt";         //Set Reportname in Invoice Print Master 
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                objRptViewer.ReportName = "rptHasteChallan.Rpt";         //Set Reportname in Invoice Print Master 
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                objRptViewer.ReportName = "rptPackingSlipDouble.Rpt";
                strHeader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                objRptViewer.ReportName = "rptPackingSlipTriplicate.Rpt";
                strHeader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                objRptViewer.ReportName = "rptInvoiceChallan.Rpt";
                strHeader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "E-WayBill-Transport")
            {
                objRptViewer.ReportName = "rptTransportEwaybill.Rpt";
                strHeader = "T R A N S P O R T  S L I P";
            }
            else if (cmbPrintList.Text == "Challan-Image")
            {
                // Challan-Image first calls InsertData_FromInvoice_ToRptItemImages with the ID
                // list. That write happens before the output choice, so it still takes place if
                // the WhatsApp save dialog is later cancelled.
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptItemImages(strIds);
                objRptViewer.ReportName = "rptInvoiceChallanReportImages.Rpt";
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Transport Sticker")
            {
                objRptViewer.ReportName = "rptTransportSticker.Rpt";
                strHeader = "T R A N S P O R T  S L I P";
            }
            else if (cmbPrintList.Text == "Transport")
            {
                objRptViewer.ReportName = "rptTransportCopy.Rpt";
            }
            else
            {
                strHeader = "P A C K I N G   S L I P";
            }

            objRptViewer.ReportPath = Program.oGlobal.RptPath;

            if (!chkPrintPreview.Checked)
                objRptViewer.DirectPrint = "T";

            // DMFactor here comes from the ChallanList section, not the DBSalesGInvoiceList
            // section used by Print_HasteInvoice.
            string DM_Factor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            // Place joins city, state and pincode as "city,state-pincode". E.g. city X, state Y
            // and pincode 100 give "X,Y-100".
            string strPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
            List<AmisysItem> MyItems = new List<AmisysItem>();
            MyItems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            MyItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            MyItems.Add(new AmisysItem("DMFactor", 0, DM_Factor, 0));
            MyItems.Add(new AmisysItem("Header", 0, strHeader, 0));
            MyItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
            MyItems.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            // The same GST number goes out under two names, strGSTNo and GSTNo. State and
            // StateCode are fixed literals, not values taken from oGlobal.
            MyItems.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            MyItems.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
            MyItems.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
            MyItems.Add(new AmisysItem("Place", 0, strPlace, 0));
            MyItems.Add(new AmisysItem("State", 0, "Gujarat", 0));
            MyItems.Add(new AmisysItem("StateCode", 0, "24", 0));

            objRptViewer.ParameterList = MyItems;
            // Output routing matches Print_HasteInvoice: email wins over WhatsApp, and with
            // neither ticked the report is direct-printed or previewed.
            if (chkEmail.Checked)
            {
                objRptViewer.blnmail = true;
                objRptViewer.ToEmail = MailId;
                objRptViewer.Load_Function();
            }
            else if (chkWhatsapp.Checked)
            {
                string datafileStorage = "";
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Save PDF Files";

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Cancelling the save dialog returns without sending. ".pdf" is appended only
                    // when the chosen name lacks it, compared case-insensitively.
                    datafileStorage = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                }
                else
                {
                    return;
                }
                objRptViewer.FileName = datafileStorage;
                objRptViewer.blnwhatapp = true;
                objRptViewer.ToNumber = WhatsAppNumber;
                objRptViewer.Load_Function();
            }
            else
                objRptViewer.Show();
        }

        /// <summary>
        /// Sends the template SMSDesc for every ticked invoice. It uses the customer lookup when
        /// strFlag is "C" and the agent lookup otherwise. It returns true when the caller should
        /// stop (nothing ticked, an account with no number, or an exception) and false after a full
        /// run.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                //to send sms(s)
                bool blnExit = false;

                int rc = dataGridView1.Rows.Count;
                string strIds = "";
                int sc = 0;
                // Unlike the print methods, this loop covers every grid row, the last one
                // included, and does not check Visible.
                for (int outer = 0; outer < rc; outer++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, outer].Value))
                    {
                        Int64 _id = 0;
                        _id = Int64.Parse(dataGridView1["IM_Id", outer].Value.ToString());
                        strIds = strIds + _id.ToString() + ",";
                        sc += 1;
                    }
                }
                // With no tick, the method asks for a selection and returns true, which makes
                // btnSMSSeviceNew_Click stop sending the remaining templates.
                if (sc > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";

                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // Any flag other than "C", including the "A" and "S" passed by
                    // btnSMSSeviceNew_Click, goes through ReadAll_SelectedAgentName.
                    if (strFlag == "C")
                    {
                        // The data layer fills lst by ref alongside the returned invoices. The
                        // loop below reads lst[i] for oInvoice[i], so lst must hold at least as
                        // many entries as oInvoice.
                        oInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lst, strIds);
                    }
                    else
                    {
                        oInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lst, strIds);
                    }

                    for (int i = 0; i < oInvoice.Count; i++)
                    {
                        // The five mobile fields are concatenated only to test whether any is
                        // filled. E.g. a blank Mob1 and a filled Mob2 give a non-empty string, so
                        // sending goes ahead.
                        string SMSnumber = "";
                        if (lst[i].AccDetails.CtMob1__AD_CtMob1 != null && lst[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            SMSnumber = lst[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        if (lst[i].AccDetails.CtMob2__AD_CtMob2 != null && lst[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            SMSnumber += lst[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        if (lst[i].AccDetails.CtMob3__AD_CtMob3 != null && lst[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            SMSnumber += lst[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        if (lst[i].AccDetails.CtMob4__AD_CtMob4 != null && lst[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            SMSnumber += lst[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        if (lst[i].AccDetails.CtMob5__AD_CtMob5 != null && lst[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            SMSnumber += lst[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        // An account with no number ends the whole run here. Messages already sent
                        // for earlier invoices stay sent.
                        if (SMSnumber == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnExit = true;
                            return true;
                        }
                        // One SmsVariable per invoice carries the invoice, LR, amount, transport
                        // and name fields that Send_Message hands to the message builder.
                        SmsVariable SMSVar = new SmsVariable();

                        SMSVar.Prefix = oInvoice[i].Prefix__IM_Prefix;
                        SMSVar.InvNo = oInvoice[i].InvNo__IM_InvNo;
                        SMSVar.InvoiceNo = oInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        SMSVar.InvDate = oInvoice[i].Date__IM_Date;
                        SMSVar.LrNo = oInvoice[i].LRNo__IM_LRNo;
                        SMSVar.LrDate = oInvoice[i].LRDate__IM_LRDate;
                        SMSVar.Amount = oInvoice[i].BillAmt__IM_BillAmt;
                        SMSVar.TransportName = oInvoice[i].TransportName__IM_Transport;
                        SMSVar.CustName = oInvoice[i].CustName;
                        SMSVar.AgentName = oInvoice[i].AgentName;

                        // Each filled mobile field gets its own Send_Message call with the same
                        // data. An account with three numbers therefore receives three messages
                        // per template.
                        if (lst[i].AccDetails.CtMob1__AD_CtMob1 != null && lst[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            SMSnumber = lst[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, SMSnumber, oInvoice[i].InvNo__IM_InvNo.ToString(), SMSVar);
                        }
                        if (lst[i].AccDetails.CtMob2__AD_CtMob2 != null && lst[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            SMSnumber = lst[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, SMSnumber, oInvoice[i].InvNo__IM_InvNo.ToString(), SMSVar);
                        }
                        if (lst[i].AccDetails.CtMob3__AD_CtMob3 != null && lst[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            SMSnumber = lst[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, SMSnumber, oInvoice[i].InvNo__IM_InvNo.ToString(), SMSVar);
                        }
                        if (lst[i].AccDetails.CtMob4__AD_CtMob4 != null && lst[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            SMSnumber = lst[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, SMSnumber, oInvoice[i].InvNo__IM_InvNo.ToString(), SMSVar);
                        }
                        if (lst[i].AccDetails.CtMob5__AD_CtMob5 != null && lst[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            SMSnumber = lst[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, SMSnumber, oInvoice[i].InvNo__IM_InvNo.ToString(), SMSVar);
                        }
                    }
                }
                return blnExit;
            }
            catch (Exception ErrorObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObj.Message + " Source : " + ErrorObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Builds the text with sms.Create_Message_Invoice and sends it through SendSMS_GateWay_New
        /// with the stored SMS user id and password. Only an exact "OK" reply leads to an outbox
        /// record; other replies write nothing.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string Message = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string API_Msg = "";

            API_Msg = sms.SendSMS_GateWay_New(Number, Message, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (API_Msg == "OK")
            {
                string CurrentDir = System.AppDomain.CurrentDomain.BaseDirectory;
                // The SMS folder and then SMS\Outbox are created under the application base folder
                // when missing.
                if (!System.IO.Directory.Exists(CurrentDir + @"\SMS"))
                {
                    System.IO.Directory.CreateDirectory(CurrentDir + @"\SMS");
                }
                if (!System.IO.Directory.Exists(CurrentDir + @"\SMS\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(CurrentDir + @"\SMS\Outbox");
                }
                // The stamp is year, zero-padded month and day, an underscore, then zero-padded
                // hour, minute and second, giving the pattern yyyyMMdd_HHmmss. Month 3 becomes
                // "03".
                string _fN = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                // The file name is CmpCode_stamp_InvNo.csv. Two numbers for the same invoice sent
                // within one second give the same name, and FileMode.Create below replaces the
                // earlier file.
                string _fNPath = CurrentDir + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + _fN + "_" + InvNo + ".csv";

                System.IO.FileStream _f = new System.IO.FileStream(_fNPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter _fWr = new System.IO.StreamWriter(_f);
                // Writes one CSV line of number,message, with the built message text that was
                // sent.
                Desc = Number + "," + Message;
                _fWr.WriteLine(Desc);
                // Closing the StreamWriter also closes the FileStream _f beneath it.
                _fWr.Close();
            }
        }

        /// <summary>
        /// Opens frmsmsNew for the first ticked customer. Depending on ReturnSMSType, it then sends
        /// the chosen templates by SMS or passes them to sendSMS_WhatsApp.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // A current row without an IM_Id value ends the handler before the dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                frmsmsNew objfrmSMSNew = new frmsmsNew();
                Boolean blnExit = false;
                Int64 CustId = 0;
                // CustId comes from the first ticked row only, because the loop breaks there;
                // ticked rows for other customers do not change it. With no tick, CustId stays 0.
                for (int rowNo = 0; rowNo < dataGridView1.Rows.Count - 1; rowNo++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rowNo].Value))
                    {
                        if (CustId == 0)
                        {
                            CustId = Int64.Parse(dataGridView1["IM_CustId", rowNo].Value.ToString());
                            break;
                        }
                    }
                }

                objfrmSMSNew.CustId = CustId;
                objfrmSMSNew.ShowDialog();

                // objAcc is taken from the dialog once it closes, however it was closed.
                objAcc = objfrmSMSNew.ObjAcc;
                // ReturnSMSType 1 takes the SMS branch; every other value goes to
                // sendSMS_WhatsApp.
                if (objfrmSMSNew.ReturnSMSType == 1)
                {
                    string[] strItem, strAgent, strself, SMSDescCustomer, SMSDescSelf, SMSAgentDescriptionAgent;
                    strItem = objfrmSMSNew.Item;
                    strself = objfrmSMSNew.ItemS;
                    strAgent = objfrmSMSNew.ItemA;
                    SMSDescCustomer = objfrmSMSNew.SMSDescription;
                    SMSDescSelf = objfrmSMSNew.SMSDescriptionSelf;
                    SMSAgentDescriptionAgent = objfrmSMSNew.SMSAgentDescriptionAgent;
                    if (strItem != null && strItem.Length > 0)
                    {
                        // Item and description arrays are read at the same index, so each
                        // description array must be at least as long as its item array. Each
                        // sendSMS call rescans all ticked rows, so every template goes to every
                        // ticked invoice.
                        for (int i = 0; i < strItem.Length; i++)
                        {
                            // The order is customer, then agent, then self. The first true return
                            // stops everything after it and skips the closing "OK" message.
                            blnExit = sendSMS(SMSDescCustomer[i], "C");
                            if (blnExit)
                            {
                                return;
                            }
                        }
                    }

                    if (strAgent != null && strAgent.Length > 0)
                    {
                        for (int i = 0; i < strAgent.Length; i++)
                        {
                            blnExit = sendSMS(SMSAgentDescriptionAgent[i], "A");
                            if (blnExit)
                            {
                                return;
                            }
                        }
                    }
                    if (strself != null && strself.Length > 0)
                    {
                        for (int i = 0; i < strself.Length; i++)
                        {
                            blnExit = sendSMS(SMSDescSelf[i], "S");
                            if (blnExit)
                            {
                                return;
                            }
                        }
                    }
                    MessageBox.Show("OK");
                }
                else
                {
                    string[] strItem, SMSDescCustomer;

                    strItem = objfrmSMSNew.Item;
                    SMSDescCustomer = objfrmSMSNew.SMSDescription;
                    // This path hands the whole description and item arrays to sendSMS_WhatsApp in
                    // one call, with flag "C".
                    if (SMSDescCustomer != null && SMSDescCustomer.Length > 0)
                    {
                        blnExit = sendSMS_WhatsApp(SMSDescCustomer, strItem, "C");
                        if (blnExit)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ErrorObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObj.Message + " Source : " + ErrorObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// This handler, cmbRegisterd and cmbtcs share the FilterFlag gate, and each change
        /// rebuilds the grid in full through Fill_InviceGridView.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")          //for not execute at form load 
            {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")          //for not execute at form load 
            {
                Fill_InviceGridView();
            }
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")          //for not execute at form load 
            {
                Fill_InviceGridView();
            }
        }
       
        /// <summary>
        /// Any key in txtDeliveryBy opens the frmList picker, filled from keyword group 101, and
        /// writes the picked text back into the box.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem pSelItem;
                frmList objList = new frmList();
                objList.strKeyCode = "DeliveryBy";
                objList.Text = "DeliveryBy";
                objList.intKeyNo = 101;
                // Keys A to Z (codes 65 to 90) seed the picker's search text with that letter. The
                // second test below sets the final value and clears it for any other key.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                if (System.Convert.ToInt32(e.KeyCode) >= 65 && System.Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objList.InputText = System.Convert.ToString(e.KeyCode);
                }
                else
                    objList.InputText = "";

                // Each keyword becomes a list item holding its value and group number.
                List<ABM6_Item.Keyword> _Keywords = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                _Keywords = Program.ObjKeywordDL.FillList(objList.intKeyNo);

                List<Weldano.AmisysItem> _items = new System.Collections.Generic.List<Weldano.AmisysItem>();
                for (int i = 0; i < _Keywords.Count; i++)
                {
                    _items.Add(new Weldano.AmisysItem(_Keywords[i].KeyValue__Z_KeyValue, _Keywords[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = _items;

                // The picker is placed at gbWork's X plus 115 and txtTransport's Y minus 5, with a
                // fixed size of 320 by 350.
                objList.X_Axis = this.gbWork.Location.X + 115;
                objList.Y_Axis = this.txtTransport.Location.Y - 5;

                objList.W_Width = 320;
                objList.H_Height = 350;

                // Only the Return key sets EnterKeyPressed to true.
                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;

                objList.ShowDialog();
                pSelItem = objList.SelItem;
                // The selected item's text replaces the box content, then a TAB is sent so focus
                // moves to the next control.
                txtDeliveryBy.Text = pSelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ErrorObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ErrorObj.Message + " Source : " + ErrorObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmUpdateDeliveryName for the visible ticked rows, passing their IDs as one
        /// comma-separated string, then reloads the grid.
        /// </summary>
        private void btndelivery_Click(object sender, EventArgs e)
        {
            string strIds = "";
            int c = 0;

            //Read checked selected CHallanIds
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // This scan covers every row, the last one included, and ignores ticks on hidden
                // rows.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    Int64 _id = 0;

                    if (dataGridView1.Rows[i].Visible)
                    {
                        _id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + _id.ToString() + ",";
                        c += 1;
                    }
                }
            }

            if (c > 0)
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmUpdateDeliveryName x = new frmUpdateDeliveryName();
            x.ItemId = strIds.ToString();
            x.ShowDialog();
            // The grid reloads after the dialog closes, however it was closed, and GvId is zeroed.
            Fill_InviceGridView();
            GvId = 0;
        }
     


        #endregion
    }
}
