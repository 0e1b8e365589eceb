/*
 * Prints, clears and sends SMS messages for the invoices listed in this form's grid. The print
 * methods walk the grid rows and collect the IM_Id of each checked row into a comma-separated
 * string. They hand that string, with header, footer and INI-read counter values, to a rptViewer
 * as its parameter list. The clear handler works on the current row instead of the checkboxes: it
 * flips the bill's clear state through Program.ObjInvoiceDL and then refreshes the grid. The SMS
 * button opens frmsms and calls sendSMS once for each chosen message; sendSMS loads invoices and
 * accounts for the checked IDs and calls Send_Message for each non-empty mobile number, which
 * records gateway sends that return "OK" in a CSV file under SMS\Outbox. The form fields intRow,
 * GvId and LogMessage are shared across these handlers, and the filter handlers reload the grid
 * only while FilterFlag is "T".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using Weldano;
using ABM_6.Reports;
using MySql.Data;
using MySql.Data.MySqlClient;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList : Form
    {
        #region " CHALLAN PRINT "

        /// <summary>
        /// Prints the challan report for the checked rows that are also visible. The loop stops
        /// before the last grid row, and the clear handler below also treats that last row as
        /// having no record.
        /// </summary>
        public void Print_Challan()
        {
            Int32 intRows;
            intRows = dataGridView1.Rows.Count - 1;
            Int32 intSelRecs = 0;
            List<Int64> lngIDs = new List<Int64>();
            string selInvoices = "";
            for (Int32 intCnt = 0; intCnt < intRows; intCnt++)
            {
                Int64 lngInvoiceID = 0;
                // Column 0 holds the row checkbox, and Convert.ToBoolean turns a null cell value
                // into false, so rows whose box was never touched are skipped.
                if (Convert.ToBoolean(this.dataGridView1[0, intCnt].Value))
                {
                    if (dataGridView1.Rows[intCnt].Visible)
                    {
                        // A checked, visible row whose column 5 is null or "reference" ends the
                        // whole print with a message, even if other rows were already collected,
                        // so nothing is printed. Checked rows that are hidden are ignored without
                        // any message.
                        if(dataGridView1[5, intCnt].Value != null && dataGridView1[5, intCnt].Value.ToString() != "reference")
                        {
                            // Int64.Parse throws if IM_Id is null or not numeric, and this method
                            // has no try/catch, so the exception goes to the caller.
                            lngInvoiceID = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                            // Each ID is followed by a comma; for example, IDs 12 and 57 build
                            // "12,57,", and the Substring below trims that to "12,57".
                            selInvoices = selInvoices + lngInvoiceID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // At least one "id," was appended when intSelRecs is above zero, so the string is
                // never empty here and removing its last character removes only the trailing
                // comma.
                selInvoices = selInvoices.Substring(0, selInvoices.Length - 1);
                
                string strcopy = "N";
                // The With Address checkbox decides the HeaderVisible value: "Y" when checked and
                // "N" otherwise.
                if (ChkWithAddress.Checked == true)
                {
                    strcopy = "Y";
                }
                else
                {
                    strcopy = "N";
                }


                ABM_6.Reports.Master.rptViewer oporeport = new Reports.Master.rptViewer();
                oporeport.ReportName = "rptInvoiceChallan.Rpt";
                oporeport.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is off; with preview on, the viewer
                // keeps whatever DirectPrint value it starts with.
                if (chkPrintPreview.Checked == false)
                {
                    oporeport.DirectPrint = "T";
                }
                // MaxCounter comes from the [ChallanList] section of the company INI file, and
                // "20" is used when it is absent; the string goes to the report as DMFactor
                // without being parsed.
                String Max = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<AmisysItem> oInvoiceList = new List<AmisysItem>();
                oInvoiceList.Add(new AmisysItem("HeaderVisible", 0, strcopy));
                oInvoiceList.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                oInvoiceList.Add(new AmisysItem("DMFactor", 0, Max));
                // The report header is the print-list combo text exactly as it is shown.
                oInvoiceList.Add(new AmisysItem("Header", 0, cmbPrintList.Text));
                oInvoiceList.Add(new AmisysItem("strIds1", 0, selInvoices));
                oporeport.ParameterList = oInvoiceList;
                oporeport.Show();
            }
        }

        



        #endregion

        /// <summary>
        /// Clears the selected customer, item, supplier and agent IDs held in Program.oGlobal, and
        /// puts a new, unshown instance into Program.frmZGSalesReturnList so the next open uses a
        /// fresh form.
        /// </summary>
        private void frmGRSJNList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnList = new frmGRSJNList();
        }

        /// <summary>
        /// Counts checked rows, skipping the last grid row. For each checked row it stores that
        /// row's IM_Id in intID and its index in the intRow field. It stops at the second checked
        /// row, so intSelRecs ends as 0, 1 or 2, and with 2 both intID and intRow refer to that
        /// second row. With no checked row, intID keeps the value it came in with. An exception is
        /// shown and logged, and the ref values keep whatever was set before it.
        /// </summary>
        public void Get_Selected_Invoices(ref Int32 intSelRecs, ref Int64 intID)
        {
            try
            {
                Int32 intRows;
                intRows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (Int32 intCnt = 0; intCnt < intRows - 1; intCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intCnt].Value))
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = intCnt;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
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


         #region " Haste Print "

        /// <summary>
        /// Prints the haste invoice report. Unlike the challan prints, it does not test row
        /// visibility or column 5, so every checked row except the last grid row is included.
        /// </summary>
        public void Print_HasteInvoice()
        {
            Int32 intRows;
            intRows = dataGridView1.Rows.Count - 1;
            Int32 intSelRecs = 0;
            Int64[] intArrSelectedInvoices = new Int64[intRows];
            List<Int64> lngIDs = new List<Int64>();
            String gcnt = "";
            string selInvoices = "";

            for (Int32 intCnt = 0; intCnt < intRows; intCnt++)
            {
                Int64 lngInvoiceID = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, intCnt].Value))
                {
                    lngInvoiceID = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                    // intSelRecs grows by at most one per pass of a loop that runs intRows times,
                    // so the index stays inside the intRows-sized array.
                    intArrSelectedInvoices[intSelRecs] = lngInvoiceID;
                    selInvoices = selInvoices + lngInvoiceID.ToString() + ",";
                    intSelRecs = intSelRecs + 1;
                }
            }


            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                selInvoices = selInvoices.Substring(0, selInvoices.Length - 1);

                int intarrLen = 1;
                Int64[] arrPrnt = new Int64[intarrLen];
                arrPrnt[0] = 1;
                // The copy count sent to the report as strIds2 is fixed at "1".
                string companyCopy = "1";
                gcnt = companyCopy;

                string strcopy = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strcopy = "Y";
                }
                else
                {
                    strcopy = "N";
                }

                ABM_6.Reports.Master.rptViewer oporeport = new Reports.Master.rptViewer();
                oporeport.ReportName = "rptGInvoiceHDReport.rpt";
                oporeport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    oporeport.DirectPrint = "T";
                }
                // This report reads its counter from the DBSalesRGInvoiceList section, key
                // MaxCounter1, with "20" as the default.
                String Max = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> oInvoiceList = new List<AmisysItem>();
                oInvoiceList.Add(new AmisysItem("HeaderVisible", 0, strcopy));
                oInvoiceList.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                oInvoiceList.Add(new AmisysItem("DMFactor", 0, Max));
                oInvoiceList.Add(new AmisysItem("strIds1", 0, selInvoices));
                oInvoiceList.Add(new AmisysItem("strIds2", 0, gcnt));
                // ChargesGroup is passed as the string form of Program.oGlobal.GSTChargesGroup.
                oInvoiceList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                oporeport.ParameterList = oInvoiceList;
                oporeport.Show();
            }
        }

        #endregion


        /// <summary>
        /// Reloads the grid on every click, with no FilterFlag check, unlike the combo handlers.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        #region "CLEAR BILL"

        /// <summary>
        /// Clears or unclears the bill on the current row. It returns without a message when there
        /// is no current row or when the current row is the last grid row, and otherwise stores the
        /// row index in intRow and its IM_Id in GvId.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if (this.dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                // The test compares the names of the colors, so only a cell set to the named
                // LightYellow matches. A color built from the same ARGB values gives a different
                // ToString text and would not block the row.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                string RMCLEAR = "F";
                // A null or empty IM_RMClear or Flag cell counts as "F".
                if (dataGridView1["IM_RMClear", intRow].Value != null)
                    if (dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                        RMCLEAR = dataGridView1["IM_RMClear", intRow].Value.ToString();

                string StrFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null)
                    if (dataGridView1["Flag", intRow].Value.ToString() != "")
                        StrFlag = dataGridView1["Flag", intRow].Value.ToString();

                // Flag "T" with IM_RMClear "F" is refused as already clear. IM_RMClear "T" asks to
                // unclear and sends "F", whatever Flag holds. Any other pair asks to clear and
                // sends "T". For example, Flag "T" with IM_RMClear "T" goes to the unclear
                // question.
                if (StrFlag == "T" && RMCLEAR == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (RMCLEAR == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            // With a GvId of zero or less, no data call is made and no success
                            // message appears, but the grid is still refreshed below.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            // Answering No only writes a log line; the bill's state is left as it
                            // was.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }


                // Runs after either answer: it refreshes the grid and resets GvId to 0.
                Update_FillGV();
                GvId = 0;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // While FilterFlag holds anything other than "T", changing the commission
                // selection does not reload the grid.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Runs Set_Color_CalculateTotal after every column header click, including clicks that
            // sort the grid.
            Set_Color_CalculateTotal();
        }

       
        /// <summary>
        /// Uses the same row selection rules as Print_Challan, but picks the report file and title
        /// from the print-list text. For example, "Packing Slip-Triplicate" gives
        /// rptPackingSlipTriplicate.Rpt with the packing slip title. Text that matches no branch
        /// keeps DeliveryChallanReport.Rpt with the packing slip title.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
           
            Int32 intRows;
            intRows = dataGridView1.Rows.Count - 1;
            Int32 intSelRecs = 0;
            List<Int64> lngIDs = new List<Int64>();
            string selInvoices = "";
            for (Int32 intCnt = 0; intCnt < intRows; intCnt++)
            {
                Int64 lngInvoiceID = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, intCnt].Value))
                {
                    if (dataGridView1.Rows[intCnt].Visible)
                    {
                        if(dataGridView1[5, intCnt].Value != null && dataGridView1[5, intCnt].Value.ToString() != "reference")
                        {
                        lngInvoiceID = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());

                        selInvoices = selInvoices + lngInvoiceID.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                selInvoices = selInvoices.Substring(0, selInvoices.Length - 1);
                
                string strcopy = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strcopy = "Y";
                }
                else
                {
                    strcopy = "N";
                }
                string optName = "D E L I V E R Y  C H A L L A N";
                ABM_6.Reports.Master.rptViewer oporeport = new Reports.Master.rptViewer();
                oporeport.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    optName = "D E L I V E R Y  C H A L L A N";
                    oporeport.ReportName = "rptInvoiceChallan.Rpt";                   
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    oporeport.ReportName = "DeliveryChallanReport.Rpt";
                    optName = "D E L I V E R Y  C H A L L A N";
                }
               
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    oporeport.ReportName = "rptPackingSlipDouble.Rpt";
                    optName = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    oporeport.ReportName = "rptPackingSlipTriplicate.Rpt";
                    optName = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    oporeport.ReportName = "rptInvoiceChallan.Rpt";
                    optName = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    oporeport.ReportName = "rptHasteChallan.Rpt";
                    optName = "D E L I V E R Y  C H A L L A N";
                }
                else
                {
                    optName = "P A C K I N G   S L I P";
                }
                oporeport.ReportPath = Program.oGlobal.RptPath;
                // This check runs after the chain above. "Transport" matches no branch there, so
                // it gets rptTransportCopy.Rpt with the packing slip title.
                if (cmbPrintList.Text == "Transport")
                {
                    oporeport.ReportName = "rptTransportCopy.Rpt";
                }
                if (chkPrintPreview.Checked == false)
                {
                    oporeport.DirectPrint = "T";
                }
                // This uses the same ChallanList section as Print_Challan but the MaxCounter1 key,
                // so the two prints can use different counters.
                String Max = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> oInvoiceList = new List<AmisysItem>();
                oInvoiceList.Add(new AmisysItem("HeaderVisible", 0, strcopy));
                oInvoiceList.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                oInvoiceList.Add(new AmisysItem("DMFactor", 0, Max));
                // Here the header is the chosen title, not the combo text used by Print_Challan.
                oInvoiceList.Add(new AmisysItem("Header", 0, optName));
                oInvoiceList.Add(new AmisysItem("strIds1", 0, selInvoices));
                oporeport.ParameterList = oInvoiceList;
                oporeport.Show();
            }
        }
        #region " SMS "

        /// <summary>
        /// Returns true to tell the caller to stop: when nothing is selected, when an invoice has
        /// no mobile number, or on an exception. It returns false once every invoice's numbers have
        /// been tried. Its row loop runs up to Rows.Count, so the last grid row is included if it
        /// is checked.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool YesNo = false;
                Int32 intRows;
                intRows = dataGridView1.Rows.Count;
                string selInvoices = "";
                Int32 intSelRecs = 0;
                Int32 intCnt;
                for (intCnt = 0; intCnt < intRows; intCnt++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, intCnt].Value))
                    {
                        Int64 lngInvoiceID = 0;
                        lngInvoiceID = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                        selInvoices = selInvoices + lngInvoiceID.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    selInvoices = selInvoices.Substring(0, selInvoices.Length - 1);
                }
                else
                {
                    selInvoices = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true here makes btnSMSSeviceNew_Click stop its loops and skip its
                    // final "OK" message.
                    return true;
                }

                List<ABM6_Account.Account> oLisAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oLisInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (selInvoices != "")
                {
                    // "C" loads customer accounts, and any other flag loads agent accounts.
                    // oLisAccount is filled through ref and read by the same index as oLisInvoice,
                    // so the two lists must line up one to one and oLisAccount must be at least as
                    // long.
                    if (strFlag == "C")
                    {
                        oLisInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oLisAccount, selInvoices);
                    }
                    else
                    {
                        oLisInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oLisAccount, selInvoices);
                    }

                  
                    for (intCnt = 0; intCnt < oLisInvoice.Count; intCnt++)
                    {
                        // number1 first only tests whether any of the five mobiles is set. For
                        // example, mobile 1 "111" and mobile 3 "333" join to "111333", which is
                        // not empty. The joined value is never sent; the blocks below then send to
                        // "111" and "333" one at a time.
                        string number1 = "";
                        if (oLisAccount[intCnt].AccDetails.CtMob1__AD_CtMob1 != null && oLisAccount[intCnt].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            number1 = oLisAccount[intCnt].AccDetails.CtMob1__AD_CtMob1.ToString();
                        if (oLisAccount[intCnt].AccDetails.CtMob2__AD_CtMob2 != null && oLisAccount[intCnt].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            number1 = number1 + oLisAccount[intCnt].AccDetails.CtMob2__AD_CtMob2.ToString();
                        if (oLisAccount[intCnt].AccDetails.CtMob3__AD_CtMob3 != null && oLisAccount[intCnt].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            number1 = number1 + oLisAccount[intCnt].AccDetails.CtMob3__AD_CtMob3.ToString();
                        if (oLisAccount[intCnt].AccDetails.CtMob4__AD_CtMob4 != null && oLisAccount[intCnt].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            number1 = number1 + oLisAccount[intCnt].AccDetails.CtMob4__AD_CtMob4.ToString();
                        if (oLisAccount[intCnt].AccDetails.CtMob5__AD_CtMob5 != null && oLisAccount[intCnt].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            number1 = number1 + oLisAccount[intCnt].AccDetails.CtMob5__AD_CtMob5.ToString();
                        // The first invoice with no number stops the whole run. Invoices before it
                        // have already been sent, and the rest are skipped.
                        if (number1 == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            YesNo = true;
                            return true;
                        }
                        // One SmsVariable is filled from this invoice and passed unchanged to each
                        // of its numbers.
                        SmsVariable sm = new SmsVariable();
                        sm.Prefix = oLisInvoice[intCnt].Prefix__IM_Prefix;
                        sm.InvNo = oLisInvoice[intCnt].InvNo__IM_InvNo;
                        sm.InvoiceNo = oLisInvoice[intCnt].InvoiceNumber__IM_InvoiceNo;
                        sm.InvDate = oLisInvoice[intCnt].Date__IM_Date;
                        sm.LrNo = oLisInvoice[intCnt].LRNo__IM_LRNo;
                        sm.LrDate = oLisInvoice[intCnt].LRDate__IM_LRDate;
                        sm.Amount = oLisInvoice[intCnt].BillAmt__IM_BillAmt;
                        sm.TransportName = oLisInvoice[intCnt].TransportName__IM_Transport;
                        sm.CustName = oLisInvoice[intCnt].CustName;
                        sm.AgentName = oLisInvoice[intCnt].AgentName;
                      
                        // Each non-empty mobile field gets its own Send_Message call, so one
                        // invoice can send up to five messages.
                        if (oLisAccount[intCnt].AccDetails.CtMob1__AD_CtMob1 != null &&  oLisAccount[intCnt].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            number1 = oLisAccount[intCnt].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, number1,oLisInvoice[intCnt].InvNo__IM_InvNo.ToString(),sm);
                        }
                        if (oLisAccount[intCnt].AccDetails.CtMob2__AD_CtMob2 != null && oLisAccount[intCnt].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            number1 = oLisAccount[intCnt].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, number1,oLisInvoice[intCnt].InvNo__IM_InvNo.ToString(),sm);
                        }
                        if (oLisAccount[intCnt].AccDetails.CtMob3__AD_CtMob3 != null && oLisAccount[intCnt].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            number1 = oLisAccount[intCnt].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, number1,oLisInvoice[intCnt].InvNo__IM_InvNo.ToString(), sm);
                        }

                        if (oLisAccount[intCnt].AccDetails.CtMob4__AD_CtMob4 != null && oLisAccount[intCnt].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            number1 = oLisAccount[intCnt].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, number1,oLisInvoice[intCnt].InvNo__IM_InvNo.ToString(),sm);
                        }

                        if (oLisAccount[intCnt].AccDetails.CtMob5__AD_CtMob5 != null && oLisAccount[intCnt].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            number1 = oLisAccount[intCnt].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, number1,oLisInvoice[intCnt].InvNo__IM_InvNo.ToString(), sm);
                        }
                    }
                }

                return YesNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Builds the text with sms.Create_Message_Invoice from Desc, the company name and the
        /// invoice variables. It sends that text through the gateway with the stored SMS user ID
        /// and password. Only a reply of exactly "OK" leads to a line in the outbox file, and that
        /// line holds the Desc passed in, not the built text in ret.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string ret = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string S = "";
            S = sms.SendSMS_GateWay_New(Number, ret, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (S == "OK")
            {
                // The folder checks add "\\SMS" to BaseDirectory, while the file name below adds
                // "SMS\\" with no leading separator. That file path relies on BaseDirectory ending
                // with a separator.
                string strFilepath = System.AppDomain.CurrentDomain.BaseDirectory;
                if (Directory.Exists(strFilepath + "\\SMS") == false)
                {
                    Directory.CreateDirectory(strFilepath + "\\SMS");
                }
                if (Directory.Exists(strFilepath + "\\SMS\\Outbox") == false)
                {
                    Directory.CreateDirectory(strFilepath + "\\SMS\\Outbox");
                }
                string strData;
                // The stamp has one-second resolution, for example 20240105_093007. Two sends for
                // the same invoice within one second, such as two mobile numbers, produce the same
                // file name, and FileMode.Append adds each send's line to that file.
                strData = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name joins the company code, the time stamp and InvNo with underscores
                // and ends in .csv.
                string strFilename = strFilepath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strData + "_" + InvNo + ".csv";
                FileStream obj = new FileStream(strFilename, FileMode.Append, FileAccess.Write);
                StreamWriter ostram = new StreamWriter(obj);
                // Each send adds one line, "number,message". A comma inside the message text
                // becomes an extra CSV field.
                Desc = Number + "," + Desc;
                ostram.WriteLine(Desc);
                // Closing the StreamWriter also closes the FileStream under it.
                ostram.Close();
            }
        }
        #endregion

        #region "SMS PRINT HEAVY"

        /// <summary>
        /// Opens the SMS dialog and sends each chosen message to the checked rows. A current row
        /// with a non-null IM_Id is only checked as a precondition; it does not limit which
        /// invoices are sent. With no current row, dr.Index throws, and the catch below shows and
        /// logs the error.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                ABM_6.Forms.Invoice.frmsms frm = new ABM_6.Forms.Invoice.frmsms();
                string[] item;
                string[] itemA;
                string[] smsDesc;
                string[] smsDescAgent;
                bool YesNo = false;
                // The dialog is modal, so Item, SMSDescription, ItemA and SMSAgentDescriptionAgent
                // are read only after it closes.
                frm.ShowDialog();
                item = frm.Item;
                smsDesc = frm.SMSDescription;
                itemA = frm.ItemA;
                smsDescAgent = frm.SMSAgentDescriptionAgent;
                if (item != null && item.Length > 0)
                {
                    // Each entry in item runs a full sendSMS pass over all checked rows, using
                    // smsDesc at the same index, so smsDesc must be at least as long as item.
                    // Customer messages all go before agent messages.
                    for (int Cnt = 0; Cnt < item.Length; Cnt++)
                    {
                        YesNo = sendSMS(smsDesc[Cnt], "C");
                        if (YesNo)
                        {
                            return;
                        }
                    }
                }
                if (itemA != null && itemA.Length > 0)
                {
                    for (int Cnt = 0; Cnt < itemA.Length; Cnt++)
                    {
                        YesNo = sendSMS(smsDescAgent[Cnt], "A");
                        if (YesNo)
                        {
                            return;
                        }
                    }
                }
                // "OK" appears only when every pass returned false, and also when both lists are
                // null or empty and nothing was sent.
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

      
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the grid only while FilterFlag is "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Follows the same FilterFlag rule as the other filter combos.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            // Only changes the button label; the ampersand makes W or P its Alt-key mnemonic.
            if (chkWhatsapp.Checked == true)
            {
                btnPrintNew.Text = "&Whatsapp";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }
    }
}
