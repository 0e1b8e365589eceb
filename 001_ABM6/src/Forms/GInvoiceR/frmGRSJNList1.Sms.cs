/*
 * Reads the invoice rows ticked in the grid's first column and acts on them: it prints reports,
 * sends SMS messages, and marks or unmarks one bill as manually cleared. Each action collects the
 * ticked rows' "IM_Id" values into a comma-separated string such as "12,15". The print methods
 * pass that string to the report viewer, and the SMS path passes it to the invoice data layer. For
 * SMS, btnSMSSeviceNew_Click shows the frmsms dialog and calls sendSMS once per chosen template.
 * sendSMS then calls Send_Message once for each mobile number of each invoice's account. The
 * handlers share the form fields intRow, GvId and LogMessage, and the filter handlers reload the
 * grid only while FilterFlag is "T".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Reflection;
using System.IO;
using System.IO.Ports;
using System.Text.RegularExpressions;    // Used for Regular Expression


using Weldano;
using ABM6_Invoice.Defination;
using ClassLibrary1;

using System.Drawing;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList1 : Form
    {
        /// <summary>
        /// Counts the ticked rows, but stops as soon as a second one is found, so intSelRecs comes
        /// back as 0, 1 or 2, and a caller can test for exactly one. intID and the intRow field
        /// take the id and index of the last ticked row reached. For example, with rows 1, 4 and 6
        /// ticked, the loop stops at row 4 and returns 2 with row 4's id. The last grid row is
        /// never examined.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs,ref Int64 intID)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                intSelRecs = 0;

                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Leaving early keeps intID on the second match instead of the last one in
                        // the grid; callers only need to know whether more than one is ticked.
                        if (intSelRecs > 1) { break; }
                    }
                }

            }

            catch (Exception ex)
            {
                // The error text has the form "Err ~ form ~ method() : message Source : source".
                // It is shown to the user and written to the exception log, and the ref outputs
                // keep whatever values they had reached before the failure.
                LogMessage = "Err ~ "+ this.Name +" ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints the invoice report for every ticked row in one run, passing all their ids as a
        /// single comma-separated report parameter. If nothing is ticked, it warns and returns
        /// without opening a viewer.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intRows = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;

            // The array has room for every row except the last, which the loop below also skips,
            // so a ticked row always fits.
            Int64[] intIDs = new Int64[intRows];
            List<Int64> alIds = new List<Int64>();

            string strIds = "";
            string strIdVisible = "";

            for (int i = 0; i < intRows; i++)
            {

                Int64 intID = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intIDs[intSelRecs] = intID;
                    strIds = strIds + intID.ToString() + ",";
                    intSelRecs = intSelRecs + 1;
                }
            }

            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Drops the trailing comma left by the loop, for example "12,15," becomes "12,15".
                // This runs only when at least one id was added, so the string is never empty
                // here.
                strIds = strIds.Substring(0, strIds.Length - 1);

                int P = 1;
                Int64[] intSingleVisibles = new Int64[P];
                intSingleVisibles[0] = 1;
                // strIds2 is always sent as "1" for this report, regardless of the selection.
                strIdVisible = "1";
                string headVisibility = "N";
                if (ChkWithAddress.Checked == true)
                {
                    headVisibility = "Y";
                }
                else
                {
                    headVisibility = "N";
                }
                Reports.Master.rptViewer oRptViewer = new Reports.Master.rptViewer();
                oRptViewer.ReportName = "rptGInvoiceHDReport.rpt";
                oRptViewer.ReportPath = Program.oGlobal.RptPath;

                // With preview unticked, the viewer is told to print directly ("T"). Otherwise
                // DirectPrint keeps whatever the viewer class defaults to.
                if (chkPrintPreview.Checked == false) { oRptViewer.DirectPrint = "T"; }

                // Reads MaxCounter1 from the DBSalesRGInvoiceList section of the company INI file,
                // with "20" passed as the default. The value is forwarded unchanged as the
                // DMFactor report parameter.
                string strMaxDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> opereterman = new List<AmisysItem>();
              
                opereterman.Add(new AmisysItem("HeaderVisible", 0, headVisibility, 0));
                opereterman.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                opereterman.Add(new AmisysItem("DMFactor", 0, strMaxDM, 0));
                opereterman.Add(new AmisysItem("strIds1", 0, strIds, 0));
                opereterman.Add(new AmisysItem("strIds2", 0, strIdVisible, 0));
                // These six named parameters are what the report receives; the viewer gets them
                // only through ParameterList before Show is called.
                opereterman.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                oRptViewer.ParameterList = opereterman;

                oRptViewer.Show();
               
            }
        }

        /// <summary>
        /// Any click on the payment-days check box reloads the grid at once, without the FilterFlag
        /// check the combo box handlers use.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual-clear mark of the bill in the current row, after a Yes/No
        /// confirmation. The outcome depends on the row's Flag and IM_RMClear values and on the
        /// colour of its fourth cell.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }
                // The grid's last row is not an invoice here, so selecting it does nothing.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }


                intRow = dataGridView1.CurrentRow.Index;
                GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                // Rows whose fourth cell is painted light yellow are refused. The colours are
                // compared through their string forms.
                if ((dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()))
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }


                // An empty or missing IM_RMClear or Flag cell counts as "F", so a fresh row goes
                // to the "clear" branch.
                string strIMRMCLear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strIMRMCLear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                string flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    flag = dataGridView1["Flag", intRow].Value.ToString();
                }
                

                // A bill with Flag "T" that was not cleared by hand is treated as already settled
                // and cannot be cleared or uncleared here.
                if ((flag == "T" && strIMRMCLear == "F"))
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                
                // IM_RMClear "T" means the bill was cleared manually, so the only choice offered
                // is to undo it by writing "F". Otherwise the else branch offers to clear it by
                // writing "T".
                if (strIMRMCLear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            // The id must be positive before the data layer is called; a zero or
                            // negative id silently skips the update.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId,  "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }

                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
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
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId,"T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }

                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The grid is refreshed and GvId reset after either answer, so the displayed state
                // always follows the last action.
                Update_FillGV();
                GvId = 0;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ "+ this.Name +" ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // FilterFlag gates the reload, so changing the combo while it is not "T" updates
                // only the selection, not the grid.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ "+ this.Name +" ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Clicking any column header recomputes the row colours and totals.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints a delivery challan or packing slip for the ticked rows that are visible. The
        /// report file and the printed heading both come from the cmbPrintList text.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {

            int intRows = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;            
            List<Int64> alIds = new List<Int64>();

            string strIds = "";

            for (int i = 0; i < intRows; i++)
            {

                Int64 intID = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A null value or the text "reference" in the sixth column aborts the
                        // whole print, even if other ticked rows were valid and already collected.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                        else 
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            // This check runs only after the whole loop, so hidden ticked rows alone lead to this
            // warning.
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            strIds = strIds.Substring(0, strIds.Length - 1);

            string headVisibility = "N";
            if (ChkWithAddress.Checked == true)
            {
                headVisibility = "Y";
            }
            else
            {
                headVisibility = "N";
            }
            // HeaderFlag is the spaced-out title passed to the report as its "Header" parameter.
            // Each list choice below sets the report file and the title together.
            string HeaderFlag = "D E L I V E R Y  C H A L L A N";

            Reports.Master.rptViewer oRptViewer = new Reports.Master.rptViewer();

            oRptViewer.ReportName = "DeliveryChallanReport.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                HeaderFlag = "D E L I V E R Y  C H A L L A N";
                oRptViewer.ReportName = "rptInvoiceChallan.Rpt";

            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                oRptViewer.ReportName = "DeliveryChallanReport.Rpt";
                HeaderFlag = "D E L I V E R Y  C H A L L A N";
            }

            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                oRptViewer.ReportName = "rptPackingSlipDouble.Rpt";
                HeaderFlag = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                oRptViewer.ReportName = "rptPackingSlipTriplicate.Rpt";
                HeaderFlag = "P A C K I N G   S L I P";
            }

            else if (cmbPrintList.Text == "Packing Slip")
            {
                oRptViewer.ReportName = "rptInvoiceChallan.Rpt";
                HeaderFlag = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                oRptViewer.ReportName = "rptHasteChallan.Rpt";
                HeaderFlag = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                // Any text not matched above keeps DeliveryChallanReport.Rpt as the report but
                // switches the title to packing slip.
                HeaderFlag = "P A C K I N G   S L I P";
            }



            oRptViewer.ReportPath = Program.oGlobal.RptPath;


            // "Transport" is not in the chain above, so it reaches the final else first: the title
            // becomes packing slip, and then this line swaps the report to rptTransportCopy.Rpt.
            if (cmbPrintList.Text == "Transport")
            {
                oRptViewer.ReportName = "rptTransportCopy.Rpt";
            }

            if (chkPrintPreview.Checked == false) { oRptViewer.DirectPrint = "T"; }

           
            // Same INI lookup as the invoice print but under the ChallanList section, still with
            // "20" as the default.
            string strMaxDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> opereterman = new List<AmisysItem>();

            opereterman.Add(new AmisysItem("HeaderVisible", 0, headVisibility, 0));
            opereterman.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            opereterman.Add(new AmisysItem("DMFactor", 0, strMaxDM, 0));
            opereterman.Add(new AmisysItem("Header", 0, HeaderFlag, 0));
            opereterman.Add(new AmisysItem("strIds1", 0, strIds, 0));

            oRptViewer.ParameterList = opereterman;
            oRptViewer.Show();
            
        }
        /// <summary>
        /// Sends SMS text SMSDesc for every ticked invoice to the mobile numbers of the customer
        /// (strFlag "C") or of the agent (any other value). A true result means the caller must
        /// stop, because nothing was ticked, an account had no number, or an exception occurred.
        /// False means every invoice was processed.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool flag = false;
                int intRows = dataGridView1.Rows.Count;
                string strIds = "";
                int intSelRecs = 0;


                // Unlike the print methods, this loop also checks the grid's last row.
                for (int i = 0; i < intRows; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        Int64 intID = 0;
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + intID.ToString() + ",";
                        intSelRecs = intSelRecs + 1;

                    }
                }

                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true here makes btnSMSSeviceNew_Click return at once, so the final
                    // "OK" box is not shown.
                    return true;
                }

                List<ABM6_Account.Account> alc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> alInvoice = new List<ABM6_Invoice.Defination.Invoice>();



                if (strIds != "")
                {
                    if (strFlag == "C")
                    {
                        // Both read calls fill alc with accounts and return the invoices. The loop
                        // below pairs alInvoice[v] with alc[v], so the two lists must line up
                        // index by index.
                        alInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref alc, strIds);
                    }
                    else
                    {
                        alInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref alc, strIds);
                    }



                    for (int v = 0; v < alInvoice.Count; v++)
                    {
                        // The first five checks only join every non-empty mobile number, to find
                        // out whether the account has any number at all. The string is overwritten
                        // before sending.
                        string strphoneNo = "";

                        if (alc[v].AccDetails.CtMob1__AD_CtMob1 != null && alc[v].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strphoneNo = alc[v].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (alc[v].AccDetails.CtMob2__AD_CtMob2 != null && alc[v].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strphoneNo = strphoneNo + alc[v].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (alc[v].AccDetails.CtMob3__AD_CtMob3 != null && alc[v].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strphoneNo = strphoneNo + alc[v].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (alc[v].AccDetails.CtMob4__AD_CtMob4 != null && alc[v].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strphoneNo = strphoneNo + alc[v].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (alc[v].AccDetails.CtMob5__AD_CtMob5 != null && alc[v].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strphoneNo = strphoneNo + alc[v].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }


                        // One account without any mobile number stops the whole run and returns
                        // true. Messages already sent for earlier invoices in the list stay sent.
                        if (strphoneNo == "")
                        {
                            MessageBox.Show("Enter  Number First");

                            flag = true;
                            return true;
                        }

                        // The same SmsVariable is reused for every number of this invoice, so each
                        // recipient gets the same invoice fields.
                        SmsVariable objsms = new SmsVariable();
                        objsms.Prefix = alInvoice[v].Prefix__IM_Prefix;
                        objsms.InvNo = alInvoice[v].InvNo__IM_InvNo;
                        objsms.InvoiceNo = alInvoice[v].InvoiceNumber__IM_InvoiceNo;
                        objsms.InvDate = alInvoice[v].Date__IM_Date;
                        objsms.LrNo = alInvoice[v].LRNo__IM_LRNo;
                        objsms.LrDate = alInvoice[v].LRDate__IM_LRDate;
                        objsms.Amount = alInvoice[v].BillAmt__IM_BillAmt;
                        objsms.TransportName = alInvoice[v].TransportName__IM_Transport;
                        objsms.CustName = alInvoice[v].CustName;
                        objsms.AgentName = alInvoice[v].AgentName;


                        // Each non-empty mobile field gets its own Send_Message call, so an
                        // account with three numbers produces three sends and up to three outbox
                        // files.
                        if (alc[v].AccDetails.CtMob1__AD_CtMob1 != null && alc[v].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strphoneNo = alc[v].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strphoneNo, alInvoice[v].InvNo__IM_InvNo.ToString(), objsms);
                        }
                        if (alc[v].AccDetails.CtMob2__AD_CtMob2 != null && alc[v].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strphoneNo = alc[v].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strphoneNo, alInvoice[v].InvNo__IM_InvNo.ToString(), objsms);
                        }
                        if (alc[v].AccDetails.CtMob3__AD_CtMob3 != null && alc[v].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strphoneNo = alc[v].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strphoneNo, alInvoice[v].InvNo__IM_InvNo.ToString(), objsms);
                        }
                        if (alc[v].AccDetails.CtMob4__AD_CtMob4 != null && alc[v].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strphoneNo = alc[v].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strphoneNo, alInvoice[v].InvNo__IM_InvNo.ToString(), objsms);
                        }
                        if (alc[v].AccDetails.CtMob5__AD_CtMob5 != null && alc[v].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strphoneNo = alc[v].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strphoneNo, alInvoice[v].InvNo__IM_InvNo.ToString(), objsms);
                        }
                    }
                }

                return flag;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ "+ this.Name +" ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;

            }

        }


        /// <summary>
        /// Builds the final text from the template Desc, the company name and the invoice fields,
        /// then sends it through the gateway with the stored SMS user id and password. Only when
        /// the gateway returns exactly "OK" is a CSV record written under SMS\Outbox in the
        /// application folder. Other results are ignored without a message.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string transform = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string s;
            s = sms.SendSMS_GateWay_New(Number, transform, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (s == "OK")
            {
                string a = AppDomain.CurrentDomain.BaseDirectory;

                // Creates the SMS folder and its Outbox subfolder when Outbox is missing, so the
                // FileStream below has a directory to write into.
                if (!Directory.Exists(a + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(a + @"\SMS");

                    if (!Directory.Exists(a + @"\SMS\Outbox"))
                    {
                        Directory.CreateDirectory(a + @"\SMS\Outbox");
                    }
                }
                string DateFile;
                // The timestamp is year, two-digit month and day, an underscore, then two-digit
                // hour, minute and second, all digits with no separators.
                DateFile = DateTime.Now.Date.Year + "" + DateTime.Now.Date.Month.ToString("00") + "" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "" + DateTime.Now.Minute.ToString("00") + "" + DateTime.Now.Second.ToString("00");

                // The file name joins company code, timestamp and invoice number. Two sends for
                // the same invoice in the same second therefore go to one file.
                string path = a + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + DateFile + "_" + InvNo.ToString() + ".csv";

                // FileMode.Append adds to an existing file of the same name, so a later send in
                // the same second keeps the earlier record.
                FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                // The record is the phone number, a comma, and the Desc argument received by this
                // method; the built message text is not written.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                sw.Close();
            }

        }
        /// <summary>
        /// Opens the frmsms dialog, then sends each chosen customer template and each chosen agent
        /// template to all ticked invoices. A current row with an IM_Id is required to start, but
        /// the invoices used come from the ticked boxes, not from the current row.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow selectedRow = new DataGridViewRow();
                selectedRow = dataGridView1.CurrentRow;
                intRow = selectedRow.Index;

                if (dataGridView1["IM_Id", intRow].Value == null) { return; }

                string[] strItem, strItemA;
                string[] strSMSItemDescription;
                string[] strSMSItemDescriptionAgent;
                // The dialog returns parallel arrays: Item with SMSDescription for customers, and
                // ItemA with SMSAgentDescriptionAgent for agents. Description i is sent for item
                // i, so each description array must be at least as long as its item array.
                ABM_6.Forms.Invoice.frmsms fMessage = new ABM_6.Forms.Invoice.frmsms();

                bool flag = false;



                fMessage.ShowDialog();
                strItem = fMessage.Item;

             

                strSMSItemDescription = fMessage.SMSDescription;
              


                strItemA = fMessage.ItemA;

                strSMSItemDescriptionAgent = fMessage.SMSAgentDescriptionAgent;


                // A null or empty array, for example when the dialog is closed without a choice,
                // skips that group.
                if (strItem != null && strItem.Length > 0)
                {
                    for (int i = 0; i < strItem.Length; i++)
                    {


                        flag = sendSMS(strSMSItemDescription[i],  "C");

                        // Any true result from sendSMS ends the whole handler, so later templates,
                        // including every agent template, are not sent.
                        if (flag) { return; }

                    }

                }


                if (strItemA != null && strItemA.Length > 0)
                {
                    for (int i = 0; i < strItemA.Length; i++)
                    {


                        flag = sendSMS(strSMSItemDescriptionAgent[i], "A");
                        if (flag) { return; }


                    }

                }
                // Reached only when every template call returned false.
                MessageBox.Show("OK");

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ "+ this.Name +" ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
               
        }

        /// <summary>
        /// Like the commission combo, this reloads the grid only while FilterFlag is "T".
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

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
