/*
 * Works on the invoice rows ticked in dataGridView1, where column 0 holds the tick and the "IM_Id"
 * column holds each invoice's numeric ID. The print methods turn the ticked IDs into a
 * comma-separated list and pass it, with INI and company values, as named parameters to an
 * rptViewer. Manual clear toggles the clear state of the current row's bill and then reloads the
 * grid. The SMS path opens a template picker, looks up customer or agent accounts for the ticked
 * invoices, and sends one message per stored mobile number. Several handlers share the form fields
 * intRow, GvId and LogMessage, and the filter combo handlers reload the grid only while FilterFlag
 * is "T".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using System.Web;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using ABM6_Account;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMList : Form
    {
        /// <summary>
        /// Counts ticked rows and reports the last counted ID through the ref parameters. It stops
        /// as soon as a second ticked row is found, so intSelRecs ends as 0, 1 or 2, which is
        /// enough for a caller to tell "none", "exactly one" or "more than one". For example, with
        /// rows 2 and 5 ticked, the loop returns at row 5 with intSelRecs 2 and intID holding row
        /// 5's ID. When nothing is ticked, intID keeps whatever value the caller passed in. The
        /// form field intRow is also left pointing at the last ticked row seen.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intNoOfRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The loop stops one short of Rows.Count, so the final grid row is never read.
                for (int intI = 0; intI < (intNoOfRecs - 1); intI++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intI].Value) == true)
                    {
                        // The ID is parsed from the cell's text, so an empty or non-numeric IM_Id
                        // cell throws and lands in the catch below.
                        intID = long.Parse(dataGridView1["IM_Id", intI].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = intI;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends up here. It is shown to the user and written to the exception
                // log, and the ref values stay as far as the loop got.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked invoices through rptGInvoiceHDReport.rpt by passing their IDs as one
        /// comma-separated string parameter.
        /// </summary>
        public void Print_HasteInvoice()
        {
            // As in the other loops over the grid, the last grid row is left out of the scan.
            int NoRecords = dataGridView1.Rows.Count - 1;
            int intRecs = 0;
            long[] lngIds = new long[NoRecords];
            List<long> lngIdsa = new List<long>();
            string strIds1 = "";
            string strIds2 = "";
            for (int i = 0; i < NoRecords; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    lngIds[intRecs] = lngId;
                    // Every ticked ID gets a trailing comma, so ticking IDs 12 and 15 builds
                    // "12,15,". The Substring below trims it to "12,15".
                    strIds1 += lngId.ToString() + ",";
                    intRecs += 1;
                }
            }
            // With nothing ticked, the user is warned and no viewer is opened.
            if (intRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);
                return;

            }
            else
            {
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                int ab = 1;
                long[] ac = new long[ab];
                ac[0] = 1;
                // strIds2 is always sent as the fixed value "1".
                strIds2 = "1";
                string strwithCrAmt = "N";
                // The "with address" box drives the HeaderVisible parameter as "Y" or "N".
                if (ChkWithAddress.Checked == true)
                {
                    strwithCrAmt = "Y";
                }
                else
                {
                    strwithCrAmt = "N";
                }
                ABM_6.Reports.Master.rptViewer trv = new Reports.Master.rptViewer();

                trv.ReportName = "rptGInvoiceHDReport.rpt";
                trv.ReportPath = Program.oGlobal.RptPath;
                // With preview unticked, the viewer is told to print directly by setting
                // DirectPrint to "T".
                if (chkPrintPreview.Checked == false)
                {
                    trv.DirectPrint = "T";
                }
                // DMFactor comes from the company INI, section DBSalesRGInvoiceList, key
                // MaxCounter1, and falls back to "20" when the key is missing.
                string SelRecslimit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> plist = new List<AmisysItem>();
                plist.Add(new AmisysItem("HeaderVisible", 0, strwithCrAmt, 0));
                plist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                plist.Add(new AmisysItem("DMFactor", 0, SelRecslimit, 0));
                plist.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                plist.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                // The GST charges group is passed as text alongside the ID lists.
                plist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                trv.ParameterList = plist;
                trv.Show();
            }

        }
        /// <summary>
        /// Ticking or unticking the payment-days option reloads the grid at once, with no
        /// FilterFlag check.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        /// <summary>
        /// Toggles the manual clear state of the bill in the current row. A bill already cleared
        /// manually can be uncleared, an uncleared one can be cleared, and a bill cleared by other
        /// means, or one shown on a light-yellow row, is refused.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The last grid row is treated as having no bill, so the handler stops there.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    // GvId is stored on the form so the Yes branches below can use it. It is reset
                    // to 0 at the end of the handler.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // Both colors are compared by their ToString text. A light-yellow background in
                // column 3 marks a row that must not be cleared.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                string IsRec = "F";
                // An empty or missing IM_RMClear value counts as "F", meaning not manually
                // cleared.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    IsRec = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string IsRec1 ="F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    IsRec1 = dataGridView1["Flag", intRow].Value.ToString();
                }
                // Flag "T" with IM_RMClear "F" means the bill is already clear without a manual
                // clear, so there is nothing to toggle. For example, Flag "T" with IM_RMClear "T"
                // skips this check and goes to the unclear prompt.
                if (IsRec1 == "T" && IsRec == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if(IsRec == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The GvId > 0 check means a row whose ID parses to 0 or less is never
                            // sent to ManualClear_Bill.
                            if (GvId > 0)
                            {
                                // Passing "F" undoes the manual clear, and the Yes branch further
                                // down passes "T" to set it.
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
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The grid is reloaded whether the user chose Yes or No, so the row colors and
                // flags match the stored state.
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
        /// <summary>
        /// Reloads the grid for the new commission filter only while FilterFlag is "T". With any
        /// other value the selection change does nothing.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Re-applies row colors and totals after a header click, because the rows may have been
        /// reordered.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Prints the ticked, visible rows as a challan or packing slip. The report file and its
        /// heading come from the text of cmbPrintList.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int NoRecords = dataGridView1.Rows.Count - 1;
            int intRecs = 0;
            List<long> lngIdsa = new List<long>();
            string strIds1 = "";
            for (int i = 0; i < NoRecords; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // Ticked rows that are hidden, for example by filtering, are not printed.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A ticked visible row whose column 5 is null or "reference" cancels the
                        // whole print with a warning, even if other rows were already collected.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds1 += lngId.ToString() + ",";
                            intRecs += 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            }
            else
            {
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                string strwithCrAmt = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strwithCrAmt = "Y";
                }
                else
                {
                    strwithCrAmt = "N";
                }
                string strLable = "D E L I V E R Y  C H A L L A N";
                ABM_6.Reports.Master.rptViewer trv = new Reports.Master.rptViewer();
                trv.ReportName = "DeliveryChallanReport.Rpt";
                // Choices map to reports as follows. "Challan" and "Packing Slip" share
                // rptInvoiceChallan.Rpt but get different headings. Any unlisted text keeps
                // DeliveryChallanReport.Rpt with the packing-slip heading.
                if (cmbPrintList.Text == "Challan")
                {
                    strLable = "D E L I V E R Y  C H A L L A N";
                    trv.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    trv.ReportName = "DeliveryChallanReport.Rpt";
                    strLable = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    trv.ReportName = "rptPackingSlipDouble.Rpt";
                    strLable = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    trv.ReportName = "rptPackingSlipTriplicate.Rpt";
                    strLable = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")// for Packing slip  
                {
                    trv.ReportName = "rptInvoiceChallan.Rpt";
                    strLable = "P A C K I N G   S L I P"; 
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    trv.ReportName = "rptHasteChallan.Rpt";
                    strLable = "D E L I V E R Y  C H A L L A N";
                }
                else 
                {
                    strLable = "P A C K I N G   S L I P"; 
                }
                trv.ReportPath = Program.oGlobal.RptPath;
                // This check runs after the chain above. "Transport" first falls to the else
                // branch, which sets the packing-slip heading, and here its report becomes
                // rptTransportCopy.Rpt.
                if (cmbPrintList.Text == "Transport")
                {
                    trv.ReportName = "rptTransportCopy.Rpt";
                }
                if (chkPrintPreview.Checked == false)
                {
                    trv.DirectPrint = "T";
                }
                // This limit is read from the ChallanList section, unlike the invoice print, but
                // uses the same key and default of "20".
                string SelRecslimit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> plist = new List<AmisysItem>();
                plist.Add(new AmisysItem("HeaderVisible", 0, strwithCrAmt, 0));
                plist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                plist.Add(new AmisysItem("DMFactor", 0, SelRecslimit, 0));
                plist.Add(new AmisysItem("Header", 0, strLable, 0));
                plist.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                trv.ParameterList = plist;
                trv.Show();
            }
        }
        /// <summary>
        /// Sends the SMS template SMSDesc for every ticked invoice, to the customer's numbers when
        /// strFlag is "C" and to the agent's numbers for any other value. The return value tells
        /// the caller whether to stop. It is true when nothing is ticked, when a looked-up account
        /// has no mobile number, or when an exception occurs, and false after a full run.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool IsContinue = false;
                // Unlike the print loops, this scan includes the final grid row.
                int NoRecords = dataGridView1.Rows.Count;
                string strIds1 = "";
                int intRecs = 0;
                for (int i = 0; i < NoRecords; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        lngId = 0;
                        lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds1 += lngId.ToString() + ",";
                        intRecs += 1;
                    }
                }
                if (intRecs > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> LstA = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Lst = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds1 != "")
                {
                    if (strFlag == "C")
                    {
                        // The account list LstA is filled through the ref parameter, and is read
                        // below by the same index as the invoice list Lst. Both lists must line up
                        // one to one and have at least Lst.Count entries.
                        Lst = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref LstA, strIds1);
                    }
                    else
                    {
                        Lst = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref LstA, strIds1);
                    }
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        // The five numbers are joined here only to test whether any exists. The
                        // joined string is not used for sending.
                        string Mobile = "";
                        if (LstA[i].AccDetails.CtMob1__AD_CtMob1 != null && LstA[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Mobile = LstA[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (LstA[i].AccDetails.CtMob2__AD_CtMob2 != null && LstA[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Mobile += LstA[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (LstA[i].AccDetails.CtMob3__AD_CtMob3 != null && LstA[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Mobile += LstA[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (LstA[i].AccDetails.CtMob4__AD_CtMob4 != null && LstA[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Mobile += LstA[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (LstA[i].AccDetails.CtMob5__AD_CtMob5 != null && LstA[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Mobile += LstA[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // A record with no number stops the whole run. Messages for earlier
                        // records in Lst have already been sent by then.
                        if (Mobile == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            IsContinue = true;
                            return true;
                        }
                        // These invoice and party fields are handed to the template builder in
                        // Send_Message for every number of this record.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = Lst[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = Lst[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = Lst[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = Lst[i].Date__IM_Date;
                        clsVariable.LrNo = Lst[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = Lst[i].LRDate__IM_LRDate;
                        clsVariable.Amount = Lst[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = Lst[i].TransportName__IM_Transport;
                        clsVariable.CustName = Lst[i].CustName;
                        clsVariable.AgentName = Lst[i].AgentName;
                        // Each non-empty number gets its own send, so an account with three stored
                        // numbers receives three messages for the same invoice.
                        if (LstA[i].AccDetails.CtMob1__AD_CtMob1 != null && LstA[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Mobile = LstA[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Mobile, Lst[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (LstA[i].AccDetails.CtMob2__AD_CtMob2 != null && LstA[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Mobile = LstA[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Mobile, Lst[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (LstA[i].AccDetails.CtMob3__AD_CtMob3 != null && LstA[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Mobile = LstA[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Mobile, Lst[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (LstA[i].AccDetails.CtMob4__AD_CtMob4 != null && LstA[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Mobile = LstA[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Mobile, Lst[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (LstA[i].AccDetails.CtMob5__AD_CtMob5 != null && LstA[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Mobile = LstA[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Mobile, Lst[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                return IsContinue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the message from template Desc, the company name and the invoice values, then
        /// sends it through the SMS gateway with the stored user ID and password. Only a gateway
        /// result of exactly "OK" is recorded, in a CSV file under SMS\Outbox beside the
        /// application. Any other result is dropped without a message or log entry.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string strMessageFormat = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string Result = "";
            Result = sms.SendSMS_GateWay_New(Number, strMessageFormat, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (Result == "OK")
            {
                string AppPath = AppDomain.CurrentDomain.BaseDirectory;
                // Creating SMS and then SMS\Outbox ensures the folder exists before the file is
                // opened.
                if (!Directory.Exists(AppPath + "\\" + @"SMS"))
                {
                    Directory.CreateDirectory(AppPath + "\\" + @"SMS");
                }
                if (!Directory.Exists(AppPath + "\\" + @"SMS\Outbox"))
                {
                    Directory.CreateDirectory(AppPath + "\\" + @"SMS\Outbox");
                }
                // Builds the stamp from the year, a two-digit month and day, an underscore, and a
                // two-digit hour, minute and second.
                string Datestr = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file is named CompanyCode_stamp_InvNo.csv. Two sends for the same invoice
                // within the same second share a name, and FileMode.Append adds each send's line
                // to that file.
                string filePath = AppPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + Datestr + "_" + InvNo + ".csv";
                FileStream fs = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                // The logged line is the number and the template text Desc, not the formatted
                // message sent to the gateway.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                sw.Close();
            }
        }
        /// <summary>
        /// Asks the user for customer and agent SMS templates, then runs sendSMS once per chosen
        /// template. The current row only has to hold an ID, because the invoices messaged are the
        /// ticked rows.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow gridViewRow = new DataGridViewRow();
                gridViewRow = dataGridView1.CurrentRow;
                intRow = gridViewRow.Index;
                // A current row with an empty IM_Id cell, such as the final grid row, ends the
                // handler before any dialog is shown.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                string[] strCustoemrs;
                string[] strSMSDescription;
                string[] strAgents;
                string[] strSMSAgentDescription;
                Forms.Invoice.frmsms objFrmsms = new Forms.Invoice.frmsms();
                bool IsContinue = false;
                // The dialog is modal, so its arrays are read only after it closes. An arrangement
                // left empty or null skips that group of sends.
                objFrmsms.ShowDialog();
                strCustoemrs = objFrmsms.Item;
                strSMSDescription = objFrmsms.SMSDescription;

                strAgents = objFrmsms.ItemA;
                strSMSAgentDescription = objFrmsms.SMSAgentDescriptionAgent;
                if (strCustoemrs != null && strCustoemrs.Length > 0)
                {
                    for (int i = 0; i < strCustoemrs.Length; i++)
                    {
                        // SMSDescription is read by the same index as Item, so it must have at
                        // least as many entries. Each template is sent again to every ticked
                        // invoice.
                        IsContinue = sendSMS(strSMSDescription[i], "C");
                        // A true result stops all remaining customer and agent templates, and the
                        // closing "OK" is not shown.
                        if (IsContinue == true)
                        {
                            return;
                        }
                    }
                }
                if (strAgents != null && strAgents.Length > 0)
                {
                    for (int i = 0; i < strAgents.Length; i++)
                    {
                        IsContinue = sendSMS(strSMSAgentDescription[i], "A");
                        if (IsContinue == true)
                        {
                            return;
                        }
                    }
                }
                // "OK" appears only after every chosen template ran without asking to stop.
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Like the commission filter, this reloads the grid only while FilterFlag is "T".
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// The registered filter follows the same FilterFlag rule before reloading the grid.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
    }
}
