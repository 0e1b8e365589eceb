/*
 * Lets the user work on invoices ticked in the grid: manually clear or unclear a bill, print
 * delivery challans or packing slips, and send invoice details by SMS gateway or by opening
 * WhatsApp Web. The selection comes from the checkbox in column 0 and the IM_Id and IM_CustId
 * cells. The SMS button opens the frmsmsNew dialog and keeps its account in objAcc, which the
 * WhatsApp path reads later. sendSMS and sendSMS_WhatsApp return true to mean "stop", and
 * btnSMSSeviceNew_Click aborts its remaining sends when it gets true. After a clear or unclear,
 * Update_FillGV swaps the changed invoice's row in the cached table dt, re-sorts it and rebinds
 * the grid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;

using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;
using ObbeNix;
using ExpandableGridView;
using Weldano;
using IxveRix;
using ABM6_Item;
using ABM6_Account;
using ABM6_Reports;
using ABM6_Invoice;
using ABM6_Reference;
using LorraTor;
using ABM6_Quote;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList : Form
    {
        #region "Events"
        /// <summary>
        /// Toggles the manual-clear state of the current row's invoice. It keeps the current index
        /// in intRow and the id in GvId, and GvId must still hold that id when Update_FillGV runs.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                // The current row is read before any check, so a grid with no current row does
                // nothing.
                if (dataGridView1.CurrentRow == null) return;
                // The last grid row is skipped, so clicking it does nothing.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                    // Rows whose fourth cell has a light yellow back colour cannot be cleared
                    // either way. The colours are compared by their string forms.
                    if ((dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()))
                    {
                        MessageBox.Show("You can not Clear this Record.");
                        return;
                    }

                    // A missing or empty IM_RMClear cell counts as "F" (not manually cleared), and
                    // Flag is read the same way.
                    string RClear = "F";
                    if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "") RClear = dataGridView1["IM_RMClear", intRow].Value.ToString();

                    string Flag = "F";
                    if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "") Flag = dataGridView1["Flag", intRow].Value.ToString();
                    // Flag "C" with RClear "F" means the bill is already clear without a manual
                    // clear, so it cannot be toggled here. With RClear "T" the user is offered an
                    // unclear, and in every other case a clear.
                    if (Flag == "C" && RClear == "F") { MessageBox.Show("This bill is already Clear"); return; }
                    if (RClear == "T")
                    {
                        switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                if (GvId > 0)
                                {
                                    // "F" is written to undo the manual clear. The clear branch
                                    // below writes "T".
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                    LogMessage = "Bill UnClear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                }
                                break;
                            case DialogResult.No:
                                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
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
                                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                break;
                        }

                    }
                    // Runs after either answer, so the row is refreshed from the database even
                    // when the user picked No. GvId is then reset to 0 so later refreshes do not
                    // target this invoice.
                    Update_FillGV();
                    GvId = 0;
                }
            }
            catch (Exception Ex)
            {
                // The whole handler shares one catch that shows and logs the exception message and
                // source. A bad IM_Id value from long.Parse also ends up here.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the period selector only while the checkbox is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }
        #endregion
        #region "Functions & Procedures"
        /// <summary>
        /// Reloads the invoice identified by GvId into a new table. If the database returns a row,
        /// the old row with that IM_Id is removed from dt and the first returned row is imported in
        /// its place. dt is then rebuilt sorted by IM_date and IM_InvoiceNo, rebound to the grid,
        /// and the colours and totals are recalculated.
        /// </summary>
        public void Update_FillGV()
        {

            DataTable dtNew = new DataTable();

            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtNew, ObjInvoiceFilter, GvId);
            if (dtNew.Rows.Count > 0)
            {
                // The filter matches IM_Id against GvId as quoted text, and the code takes the
                // first match as the row to replace.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int IndexOf = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(IndexOf);
                // ImportRow appends at the end, and the sort below puts the refreshed row back in
                // date and invoice order.
                dt.ImportRow(dtNew.Rows[0]);


            }
            DataView dataView = new DataView(dt);
            dataView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable makes a new sorted table and replaces dt, so the cache and the grid stay in
            // the same order.
            dt = dataView.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            this.dataGridView1.DataSource = dt;


            Set_Color_CalculateTotal();
        }
        #endregion

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T". Otherwise changing the
                // selection has no effect.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }        

        /// <summary>
        /// Clicking a column header can reorder the rows, so the row colours and totals are
        /// recalculated.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
       
        /// <summary>
        /// Collects the IM_Id of every ticked, visible row into a comma-separated list and opens
        /// the report viewer with it. The report and header text depend on cmbPrintList.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // The last grid row is left out of the scan, as in the clear handler.
            int rc2 = this.dataGridView1.Rows.Count - 1;
            int intSelected2 = 0;
            List<Int64> lstMultiple2 = new List<Int64>();
            string strIds12 = "";
            for (int i2 = 0; i2 < rc2; i2++)
            {
                Int64 id2 = 0;

                if (Convert.ToBoolean(dataGridView1[0, i2].Value) == true)
                {
                    if (dataGridView1.Rows[i2].Visible == true)
                    {
                        // A ticked visible row whose sixth cell is null or "reference" cancels the
                        // whole print with a warning, even if other rows were valid.
                        if (dataGridView1[5, i2].Value != null && dataGridView1[5, i2].Value.ToString() != "reference")
                        {
                            id2 = Int64.Parse(this.dataGridView1["IM_Id", i2].Value.ToString());
                            strIds12 = strIds12 + id2.ToString() + ",";
                            intSelected2++;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            // Hidden rows that are ticked are not counted, so ticking only filtered-out rows gives
            // the "Select Record" warning.
            if (intSelected2 == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }


            // Removes the trailing comma. For example, ids 12 and 15 give "12,15," and then
            // "12,15". This is safe here because at least one id was added.
            strIds12 = strIds12.Substring(0, strIds12.Length - 1);
            string strAddress = "N";
            if (ChkWithAddress.Checked)
                strAddress = "Y";
            else
                strAddress = "N";

            // Default header and report. "Challan" keeps both, "Challan-Double" and "Challan
            // Trasport" change only the report file, and any other text switches the header to
            // packing slip.
            string strMsg = "D E L I V E R Y  C H A L L A N";
            rptViewer ObjFrmViewer = new rptViewer();
            ObjFrmViewer.ReportName = "DeliveryChallanReport.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                strMsg = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                ObjFrmViewer.ReportName = "DeliveryChallanReportDouble.Rpt";
                strMsg = "D E L I V E R Y  C H A L L A N";
            }

            else if (cmbPrintList.Text == "Challan Trasport")
            {
                ObjFrmViewer.ReportName = "rptHasteChallan.Rpt";
                strMsg = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                strMsg = "P A C K I N G   S L I P";
            }
            ObjFrmViewer.ReportPath = Program.oGlobal.RptPath;
            // This check comes after the chain above. For "Transport", the else branch has already
            // set the packing slip header, and here only the report file changes to
            // rptTransportCopy.
            if (cmbPrintList.Text == "Transport")
                ObjFrmViewer.ReportName = "rptTransportCopy.Rpt";
            // With print preview unticked, DirectPrint is set to "T" and the viewer gets no
            // preview flag otherwise.
            if (!this.chkPrintPreview.Checked)
                ObjFrmViewer.DirectPrint = "T";

            #region Section 11 _ Assiging ParameterList  and Passing Parameters to Crystal Report Viewer 

            // MaxCounter1 from the ChallanList section of the company INI, "20" if absent, is
            // passed to the report as DMFactor.
            string strRowCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> ParameterList = new List<AmisysItem>();

            ParameterList.Add(new AmisysItem("HeaderVisible", 0, strAddress, 0));
            ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            ParameterList.Add(new AmisysItem("DMFactor", 0, strRowCounter1, 0));
            ParameterList.Add(new AmisysItem("Header", 0, strMsg, 0));
            // The report receives the selected ids as one comma-separated string in strIds1.
            ParameterList.Add(new AmisysItem("strIds1", 0, strIds12, 0));

            ObjFrmViewer.ParameterList = ParameterList;
            ObjFrmViewer.Show();

            #endregion
        }
        /// <summary>
        /// Sends SMSDesc as an SMS for every ticked row's invoice, to each non-empty mobile (1 to
        /// 5) of the related account. strFlag "C" looks up the customer accounts, and any other
        /// value looks up the agent accounts. It returns true when the caller should stop: no row
        /// ticked, an account with no mobile at all, or an exception. Otherwise it returns false.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool retVal = false;


                int rows = this.dataGridView1.Rows.Count;
                string strIds1 = "";
                int intSelectedCount = 0;
                #region SectionA Editting for check box
                // Unlike the print and clear code, this loop also includes the last grid row.
                for (int row = 0; row < rows; row++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, row].Value) == true)
                    {

                        long IMid = 0;
                        IMid = long.Parse(this.dataGridView1["IM_Id", row].Value.ToString());
                        strIds1 = strIds1 + IMid.ToString() + ",";
                        intSelectedCount++;
                    }
                }

                if (intSelectedCount > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                #endregion
                #region SectonB Editting for check box

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds1 != "")
                {
                    if (strFlag == "C")
                    {
                        // The two lookups fill lstAccount alongside the returned invoices. The
                        // loop below reads both lists by the same index, so the account at i must
                        // belong to the invoice at i.
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strIds1);
                    }
                    else
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, strIds1);
                    }

                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        // The five mobiles are joined only to test whether any is present. The
                        // joined value is never sent.
                        string sMobile = "";
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            sMobile = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();

                        }
                        if (lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            sMobile = sMobile + lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();

                        }
                        if (lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            sMobile = sMobile + lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();

                        }
                        if (lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            sMobile = sMobile + lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();

                        }
                        if (lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            sMobile = sMobile + lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();

                        }

                        // Invoices earlier in the list have already been sent when this stops the
                        // run, and later ones are not sent.
                        if (sMobile == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter  Number First");
                            retVal = true;
                            return true;
                        }

                        // The invoice fields filled in here are passed to Send_Message for
                        // building the message from the template.
                        SmsVariable SmsVarible = new SmsVariable();
                        SmsVarible.Prefix = lstInvoice[i].Prefix__IM_Prefix;
                        SmsVarible.InvNo = lstInvoice[i].InvNo__IM_InvNo;
                        SmsVarible.InvoiceNo = lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        SmsVarible.InvDate = lstInvoice[i].Date__IM_Date;
                        SmsVarible.LrNo = lstInvoice[i].LRNo__IM_LRNo;
                        SmsVarible.LrDate = lstInvoice[i].LRDate__IM_LRDate;
                        SmsVarible.Amount = lstInvoice[i].BillAmt__IM_BillAmt;
                        SmsVarible.TransportName = lstInvoice[i].TransportName;
                        SmsVarible.CustName = lstInvoice[i].CustName;
                        SmsVarible.AgentName = lstInvoice[i].AgentName;
                        // Each filled mobile slot gets its own send, so an account with three
                        // numbers receives the same message three times.
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            sMobile = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, sMobile, lstInvoice[i].InvNo__IM_InvNo.ToString(), SmsVarible);
                        }
                        if (lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            sMobile = lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, sMobile, lstInvoice[i].InvNo__IM_InvNo.ToString(), SmsVarible);
                        }
                        if (lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            sMobile = lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, sMobile, lstInvoice[i].InvNo__IM_InvNo.ToString(), SmsVarible);
                        }
                        if (lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            sMobile = lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, sMobile, lstInvoice[i].InvNo__IM_InvNo.ToString(), SmsVarible);
                        }
                        if (lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            sMobile = lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, sMobile, lstInvoice[i].InvNo__IM_InvNo.ToString(), SmsVarible);
                        }
                    }
                }
                #endregion
                return retVal;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the message text from the Desc template, the company name and the invoice values,
        /// then sends it through the SMS gateway with the configured user id and password. Only a
        /// gateway reply of exactly "OK" writes a record to the SMS Outbox folder under the
        /// application directory. Any other reply is dropped without a message.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string sMsg = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string SMSReturn = "";
            SMSReturn = sms.SendSMS_GateWay_New(Number, sMsg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (SMSReturn == "OK")
            {
                #region Fix To Write File
                // The SMS and Outbox folders are created here if needed, so the file open below
                // can find its folder.
                String strPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(strPath + "\\SMS"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!Directory.Exists(strPath + "\\SMS" + "\\Outbox"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS" + "\\Outbox");
                }
                else if (!Directory.Exists(strPath + "\\SMS" + "\\Outbox"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS" + "\\Outbox");
                }
                string strfileName = "" + DateTime.Now.Date.Year
                                   + "" + DateTime.Now.Date.Month.ToString("00")
                                   + "" + DateTime.Now.Date.Day.ToString("00")
                                   + "_" + DateTime.Now.Hour.ToString("00")
                                   + "" + DateTime.Now.Minute.ToString("00")
                                   + "" + DateTime.Now.Second.ToString("00");

                // The name is made from the company code, a timestamp to the second and the
                // invoice number, e.g. "1_20240105_093012_55.csv". Two sends for the same invoice
                // within one second, for instance to two mobiles, produce the same name and
                // FileMode.Append adds the second line to that file.
                string file = strPath + "SMS" + "\\Outbox" + "\\" + Program.CmpCode.ToString() + "_" + strfileName + "_" + InvNo+".csv";
                // Append mode creates the file if it does not exist and otherwise adds to it.
                FileStream fs = new FileStream(file, FileMode.Append, FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                #endregion
                // The line written is the number followed by the Desc argument, not the built
                // message sMsg.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);
                // Closing the writer also closes the underlying FileStream.
                m_streamWriter.Close();
            }

        }
        /// <summary>
        /// Opens the SMS dialog for the first ticked row's customer, then sends through the gateway
        /// or WhatsApp depending on the type the dialog returns. The dialog's account is stored in
        /// objAcc before any sending, and sendSMS_WhatsApp depends on that.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgrv = new DataGridViewRow();
                dgrv = dataGridView1.CurrentRow;
                intRow = dgrv.Index;
                // Nothing happens if the current row has no IM_Id.
                if (dataGridView1["IM_Id", intRow].Value == null) return; ;
                #region "Send SMS"
                frmsmsNew SMS = new frmsmsNew();
                bool returnFlag = false;

                long CustId = 0;
                // Only the first ticked row sets CustId, and the loop then breaks. If nothing is
                // ticked, CustId stays 0 when it is passed to the dialog.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (CustId == 0)
                        {
                            CustId = long.Parse(this.dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                SMS.CustId = CustId;

                SMS.ShowDialog();
                objAcc = SMS.ObjAcc;
                // Type 1 sends SMS in three groups: customer ("C"), agent ("A") and self ("S").
                // Each group's Item array gives the count, and each entry has a matching
                // description array read by the same index.
                if (SMS.ReturnSMSType == 1)
                {
                    string[] item = SMS.Item;
                    string[] itemS = SMS.ItemS;
                    string[] itemA = SMS.ItemA;

                    string[] SMSDescription = SMS.SMSDescription;
                    string[] SMSDescriptionSelf = SMS.SMSDescriptionSelf;
                    string[] SMSAgentDescriptionAgent = SMS.SMSAgentDescriptionAgent;

                    if (item != null && item.Length > 0)
                    {
                        for (int i = 0; i < item.Length; i++)
                        {
                            // sendSMS returning true ends the handler at once, so later templates
                            // and groups are skipped and "OK" is not shown.
                            returnFlag = sendSMS(SMSDescription[i], "C");
                            if (returnFlag == true)
                            {
                                return;
                            }
                        }
                    }
                    if (itemA != null && itemA.Length > 0)
                    {
                        for (int i = 0; i < itemA.Length; i++)
                        {
                            returnFlag = sendSMS(SMSAgentDescriptionAgent[i], "A");
                            if (returnFlag == true)
                            {
                                return;
                            }
                        }
                    }
                    if (itemS != null && itemS.Length > 0)
                    {
                        for (int i = 0; i < itemS.Length; i++)
                        {
                            returnFlag = sendSMS(SMSDescriptionSelf[i], "S");
                            if (returnFlag == true)
                            {
                                return;
                            }
                        }
                    }
                    // "OK" is shown only when all three groups finish without any stop.
                    MessageBox.Show("OK");
                }
                else
                {
                    // Any other return type goes to WhatsApp, which needs at least one
                    // description. Item supplies the header text.
                    string[] item = SMS.Item;
                    string[] SMSDescription = SMS.SMSDescription;
                    if (SMSDescription != null && SMSDescription.Length > 0)
                    {
                        returnFlag = sendSMS_WhatsApp(SMSDescription, item, "C");
                        if (returnFlag == true)
                        {
                            return;
                        }

                    }
                }


                #endregion
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
        /// Builds one WhatsApp text from every ticked row, and every ticked row must have the same
        /// IM_CustId. It then opens a browser link for each enabled mobile of objAcc. It returns
        /// true when no row is ticked or on an exception. It returns false after a customer
        /// mismatch and after a normal run.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string SMSDesc = "";
                string strMsgAll = "";
                bool retVal = false;


                int rows = this.dataGridView1.Rows.Count;
                int intSelectedCount = 0;

                string CustID = "";
                for (int row = 0; row < rows; row++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, row].Value) == true)
                    {
                        if (CustID == "")
                        {
                            CustID = dataGridView1["IM_CustId", row].Value.ToString();
                        }
                        // The first ticked row sets CustID, and any later ticked row with a
                        // different customer stops the run before anything is opened.
                        if (CustID != dataGridView1["IM_CustId", row].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return retVal;
                        }

                        SmsVariable SmsVarible = new SmsVariable();
                        // Invoice number, customer reference, customer, supplier and agent are
                        // read only if those columns exist in the grid. The date, LR, amount and
                        // transport columns are read directly and must be present.
                        if (this.dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            SmsVarible.InvoiceNo = dataGridView1["IM_InvoiceNo", row].Value.ToString();
                        }
                        if (this.dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            SmsVarible.CustRefNo = dataGridView1["IM_CustRefNo", row].Value.ToString();
                        }
                        SmsVarible.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", row].Value.ToString());
                        SmsVarible.LrNo = dataGridView1["IM_LRNo", row].Value.ToString();
                        SmsVarible.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", row].Value.ToString());
                        SmsVarible.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", row].Value.ToString());
                        SmsVarible.TransportName = dataGridView1["IM_Transport", row].Value.ToString();
                        if (this.dataGridView1.Columns.Contains("CustName"))
                        {
                            SmsVarible.CustName = dataGridView1["CustName", row].Value.ToString();
                        }
                        if (this.dataGridView1.Columns.Contains("SuppName"))
                        {
                            SmsVarible.SuppName = dataGridView1["SuppName", row].Value.ToString();
                        }
                        if (this.dataGridView1.Columns.Contains("AgentName"))
                        {
                            SmsVarible.AgentName = dataGridView1["AgentName", row].Value.ToString();
                        }


                        // For each row, the first template is always used and the second is added
                        // when given, so two templates and three rows give six message blocks,
                        // each followed by a blank line.
                        SMSDesc = SMSDescription[0];
                        strMsgAll += sms.Create_Message_Invoice_Whatsapp(SMSDesc, Program.CmpName, SmsVarible);
                        strMsgAll += System.Environment.NewLine + System.Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            SMSDesc = SMSDescription[1];
                            strMsgAll += sms.Create_Message_Invoice_Whatsapp(SMSDesc, Program.CmpName, SmsVarible);
                            strMsgAll += System.Environment.NewLine + System.Environment.NewLine;

                        }

                        intSelectedCount++;
                    }
                }



                #region "Send On Whatsup"
                if (intSelectedCount > 0)
                {
                    string HeaderText = "";
                    // The first entry of itemType becomes the header, wrapped in asterisks,
                    // followed by a blank line and the messages.
                    HeaderText = "*" + itemType[0] + "*";

                    string sAllData = HeaderText + System.Environment.NewLine + System.Environment.NewLine + strMsgAll;

                    // The amicompanyfooter INI value sets the footer, with "T" as the default. "F"
                    // adds no footer, "T" adds the company name in asterisks, and any other text,
                    // for example "Thanks", is added as "*Thanks*".
                    string strTxtFooter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    strTxtFooter = "*" + strTxtFooter + "*";
                    if (strTxtFooter != "*F*")
                    {
                        sAllData += (strTxtFooter == "*T*" ? "*" + Program.CmpName + "*" : strTxtFooter);

                    }

                    // Line breaks are turned into newlines and the whole text is URL-encoded, so
                    // it survives in the text query parameter.
                    sAllData = Uri.EscapeDataString(sAllData.Replace("\r\n", "\n"));

                    string Url = "";
                    int intSendWatsupCount = 0;
                    // Only mobiles 1 to 3 are used. Each is used only when its check flag is 'T'
                    // and the number is not empty, and gets its own browser link with 91 put
                    // before the number.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T')
                    {
                        if (objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                        {
                            Url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + sAllData ;
                            System.Diagnostics.Process.Start(Url);
                            intSendWatsupCount++;
                        }
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T')
                    {
                        if (objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                        {
                            Url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + sAllData ;
                            System.Diagnostics.Process.Start(Url);
                            intSendWatsupCount++;
                        }
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T')
                    {
                        if (objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                        {
                            Url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + sAllData ;
                            System.Diagnostics.Process.Start(Url);
                            intSendWatsupCount++;
                        }
                    }

                    // When no mobile qualified, the link is opened without a phone number.
                    if (intSendWatsupCount == 0)
                    {
                        Url = "https://web.whatsapp.com/send/?app_absent=1&text=" + sAllData ;
                        System.Diagnostics.Process.Start(Url);
                    }

                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                #endregion
                return retVal;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Disposes the designer components container when called from Dispose, then lets the
            // base form release its own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
