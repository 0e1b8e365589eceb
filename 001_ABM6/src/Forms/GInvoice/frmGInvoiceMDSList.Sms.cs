/*
 * This form code works on a grid of invoice rows (dataGridView1, with a tick box in column 0) in
 * four ways. It clears or unclears one bill and then refreshes only that row. It prints the ticked
 * rows as a delivery challan report, which can be previewed, printed directly, emailed or saved as
 * a PDF for WhatsApp. It texts the ticked invoices to their customers' or agents' mobile numbers
 * and logs each accepted message to a CSV file. It also builds one combined WhatsApp Web message
 * for ticked bills that share a customer. The methods share several form fields: intRow and GvId
 * (the row and invoice id being worked on), dt (the table bound to the grid), objAcc (the account
 * chosen in the SMS dialog) and FilterFlag, which gates grid refills. btnSMSSeviceNew_Click must
 * set objAcc from its dialog before sendSMS_WhatsApp reads the contact flags and numbers from it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Weldano;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;
using ABM_6.Forms.Invoice;
using ABM6_Reports;
using ABM6_Account;
using ABM6_Invoice;
using System.Reflection;
using System.IO;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceMDSList : Form
    {

        /// <summary>
        /// Toggles the manual-clear state of the current grid row's bill. A bill whose IM_RMClear
        /// is "T" is offered an unclear, which writes "F". Any other bill is offered a clear, which
        /// writes "T", unless it is painted LightYellow or already carries Flag "C". After either
        /// answer the row is reloaded through Update_FillGV and GvId is reset to 0.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The last grid row is not treated as a record, so selecting it does nothing; for
                // any other row, intRow and GvId are taken from it here.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                    return;
                string strClearFlag = "F";
                // A row whose fourth cell has a LightYellow back colour is refused. The test
                // compares the Color.ToString texts, so the cell colour must render the same text
                // as the named colour.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                strClearFlag = "F";
                // A null or empty IM_RMClear counts as "F" (not manually cleared).
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strClearFlag = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string strFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strFlag = dataGridView1["Flag", intRow].Value.ToString();
                }
                
                // Flag "C" with no manual clear means the bill is already cleared some other way,
                // so neither action is offered.
                if (strFlag == "C" && strClearFlag == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (strClearFlag == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The GvId > 0 guard keeps ManualClear_Bill from being called without
                            // a parsed invoice id.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            // Choosing No only writes a log line; the grid is still refreshed
                            // below.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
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
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // Runs whether the user answered Yes or No, so the row is re-read in both cases.
                // GvId is zeroed only after the refresh, because Update_FillGV uses it to find the
                // row.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown inside Update_FillGV, ends up here and is both
                // shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the period selector only while checkBox1 is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                this.weldanoPeriod1.Visible = true;
            }
            else
            {
                this.weldanoPeriod1.Visible = false;
            }
        }

        /// <summary>
        /// Refreshes one invoice in the grid without reloading the full list.
        /// ReadAll_InvoiceList_GST fills dt1 for GvId under the current ObjInvoiceFilter. If it
        /// returns a row, the old copy is removed from dt and the fresh one is appended. dt is then
        /// re-sorted by IM_date and then IM_InvoiceNo, so the appended row moves back into date
        /// order before the grid is rebound. This method has no exception handling of its own, so
        /// errors pass to the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1 = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt1, ObjInvoiceFilter, GvId);

            if (dt1.Rows.Count > 0)
            {
                // Precondition: dt must already hold a row with this IM_Id, since drr[0] is read
                // unconditionally. For example, GvId 42 builds the filter IM_Id='42'.
                DataRow[] drr = dt.Select("IM_Id='" + GvId + "'");
                int Rid = dt.Rows.IndexOf(drr[0]);
                dt.Rows.RemoveAt(Rid);
                dt.ImportRow(dt1.Rows[0]);
            }

            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable gives a new table in sorted order, and dt is replaced by it so its row order
            // matches the grid that is bound to it next.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            // Colours and totals are re-applied after every rebind, because the new data source
            // replaces the grid rows.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Refills the invoice list on a commission change only while FilterFlag is "T"; exceptions
        /// are logged and shown.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Colours and totals are re-applied each time a column header is clicked.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        #region Printing

        /// <summary>
        /// Prints the ticked, visible rows (the last grid row is excluded) as
        /// DeliveryChallanReport.Rpt through rptViewer. Each chosen row's id comes from column 2.
        /// If any ticked, visible row has a null or "reference" value in column 5, the whole print
        /// is abandoned with a message. The ids are passed to the report as one comma-separated
        /// string, together with a header switch, a per-challan record count, the list title and
        /// the company name.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int TotalNoOfRecords = dataGridView1.Rows.Count - 1;
            int NoOfSelectedRows = 0;
            long[] LIds = null;
            LIds = new long[TotalNoOfRecords];
            List<long> lstIds = new List<long>();
            string strIds = "";
            for (int i = 0; i < TotalNoOfRecords; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            // Ids are joined with a trailing comma, which is trimmed later; for
                            // example, ids 10 and 12 give "10,12," and then "10,12".
                            Id = long.Parse(dataGridView1[2, i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";

                            LIds[NoOfSelectedRows] = Id;
                            NoOfSelectedRows = NoOfSelectedRows + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            // With no usable row ticked, only a prompt is shown and no viewer is created.
            if (NoOfSelectedRows == 0)
            {
                MessageBox.Show("Select Record To Print", "",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
                // ChkWithAddress chooses "Y" or "N" for the report's HeaderVisible parameter.
                string WithHeader = "N";
                if (ChkWithAddress.Checked)
                {
                    WithHeader = "Y";
                }
                else
                    WithHeader = "N";// Wihoute Header

                long[] Val = new long[TotalNoOfRecords];

                Val[0] = 1;



                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                frm.ReportName = "DeliveryChallanReport.Rpt";
                frm.ReportPath = Program.oGlobal.RptPath;

                // An unticked preview box sets DirectPrint to "T"; otherwise the viewer previews
                // the report.
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }

                // The ChallanList/MaxCounter1 value in the company INI file is passed as DMFactor;
                // "20" is used when the key is absent.
                String NoOfRecordInDelivaryChallan = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");


                List<AmisysItem> weldano_item = new List<AmisysItem>();
                weldano_item.Add(new AmisysItem("HeaderVisible", 0, WithHeader, 0));
                weldano_item.Add(new AmisysItem("strIds1", 0, strIds, 0));
                weldano_item.Add(new AmisysItem("DMFactor", 0, NoOfRecordInDelivaryChallan, 0));
                weldano_item.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                weldano_item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                frm.ParameterList = weldano_item;
                // The output route is picked in order: email first, then WhatsApp, then an
                // on-screen viewer. If both boxes are ticked, only email is used.
                if (chkEmail.Checked)
                {
                    frm.blnmail = true;

                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string fileName = "";
                    var saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen name gets ".pdf" appended, and the viewer's WhatsApp path
                        // receives it as FileName along with WhatsAppNo.
                        fileName = saveFileDialog1.FileName + ".pdf";//Get the path of specified file
                    }

                    frm.FileName = fileName;

                    frm.blnwhatapp = true;

                    frm.ToNumber = WhatsAppNo;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }
            }
        }

        #endregion Printing

        #region sendSMS

        /// <summary>
        /// Texts every ticked grid row's invoice, using template SMSDesc. Flag "C" looks numbers up
        /// through ReadAll_SelectedCustomerNum; any other flag ("A" or "S") uses
        /// ReadAll_SelectedAgentName. It returns true when the caller should stop: nothing is
        /// ticked, an account has no mobile number, or an exception occurred. It returns false
        /// after a normal run.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool blnSMS = false;
                // Unlike the print and WhatsApp-button loops, this loop includes the last grid
                // row, so a tick there also counts.
                int TotalNoOfRecords = dataGridView1.Rows.Count;
                string strkKeyIDs = "";
                int NoOfSelectedRows = 0;
                for (int i = 0; i < TotalNoOfRecords; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strkKeyIDs = strkKeyIDs + Id.ToString() + ",";
                        NoOfSelectedRows = NoOfSelectedRows + 1;
                    }
                }
                if (NoOfSelectedRows > 0)
                {
                    strkKeyIDs = strkKeyIDs.Substring(0, strkKeyIDs.Length - 1);
                }
                else
                {
                    strkKeyIDs = "";
                    MessageBox.Show("Select any Record.... ", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    blnSMS = true;
                    return blnSMS;
                }

                // lstAcc is filled by reference next to lstInvoice, and entry j of one belongs to
                // entry j of the other; the loop below relies on that pairing.
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();


                if (strkKeyIDs != "")
                {
                    if (strFlag == "C")
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, strkKeyIDs);
                    }
                    else
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, strkKeyIDs);
                    }
                    for (int j = 0; j < lstInvoice.Count; j++)
                    {
                        string stCTMOB1__AD_CtMob1 = "";
                        // The five mobile fields are joined here only to test whether any number
                        // exists; the joined text is not sent anywhere.
                        if (lstAcc[j].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = lstAcc[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (lstAcc[j].AccDetails.CtMob2__AD_CtMob2 != null && lstAcc[j].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = stCTMOB1__AD_CtMob1 + lstAcc[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (lstAcc[j].AccDetails.CtMob3__AD_CtMob3 != null && lstAcc[j].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = stCTMOB1__AD_CtMob1 + lstAcc[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (lstAcc[j].AccDetails.CtMob4__AD_CtMob4 != null && lstAcc[j].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = stCTMOB1__AD_CtMob1 + lstAcc[j].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (lstAcc[j].AccDetails.CtMob5__AD_CtMob5 != null && lstAcc[j].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = stCTMOB1__AD_CtMob1 + lstAcc[j].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // An account with no numbers ends the whole run. Invoices earlier in the
                        // list have already been sent and are not undone.
                        if (stCTMOB1__AD_CtMob1 == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnSMS = true;
                            return blnSMS;
                        }

                        // One SmsVariable carries the invoice's fields into the message template,
                        // and the same object is reused for every number of that account.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = lstInvoice[j].Prefix__IM_Prefix;
                        clsVariable.InvNo = lstInvoice[j].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = lstInvoice[j].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = lstInvoice[j].Date__IM_Date;
                        clsVariable.LrNo = lstInvoice[j].LRNo__IM_LRNo;
                        clsVariable.LrDate = lstInvoice[j].LRDate__IM_LRDate;
                        clsVariable.Amount = lstInvoice[j].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = lstInvoice[j].TransportName__IM_Transport;
                        clsVariable.CustName = lstInvoice[j].CustName;
                        clsVariable.AgentName = lstInvoice[j].AgentName;


                        // Each non-empty mobile field gets its own Send_Message call, so an
                        // account with three numbers receives three messages and three log files.
                        if (lstAcc[j].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = lstAcc[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, stCTMOB1__AD_CtMob1, lstInvoice[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAcc[j].AccDetails.CtMob2__AD_CtMob2 != null && lstAcc[j].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = lstAcc[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, stCTMOB1__AD_CtMob1, lstInvoice[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAcc[j].AccDetails.CtMob3__AD_CtMob3 != null && lstAcc[j].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = lstAcc[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, stCTMOB1__AD_CtMob1, lstInvoice[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAcc[j].AccDetails.CtMob4__AD_CtMob4 != null && lstAcc[j].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = lstAcc[j].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, stCTMOB1__AD_CtMob1, lstInvoice[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAcc[j].AccDetails.CtMob5__AD_CtMob5 != null && lstAcc[j].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            stCTMOB1__AD_CtMob1 = lstAcc[j].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, stCTMOB1__AD_CtMob1, lstInvoice[j].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                // Reaching here means every listed invoice was processed, so false tells the
                // caller to go on with its next template.
                return blnSMS;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true on failure makes callers stop sending further templates.
                return true;
            }
        }

        /// <summary>
        /// Builds the text from template Desc and the invoice fields, then submits it to the SMS
        /// gateway with the configured user id and password. Only a reply of exactly "OK" causes a
        /// log file to be written; any other reply is ignored without notice.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string strMessage = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string RT = "";
            RT = sms.SendSMS_GateWay_New(Number, strMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (RT == "OK")
            {
                string strPath = System.AppDomain.CurrentDomain.BaseDirectory;

                // The SMS folder and then its Outbox subfolder are created under the application
                // folder if they are missing, so the FileStream below can open its path.
                if (!System.IO.Directory.Exists(strPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }
                string strFileName = "";
                // The timestamp is a four-digit year, two-digit month and day, an underscore, then
                // a two-digit 24-hour hour, minute and second; month 3 becomes "03", for example.
                strFileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // The file is named company code, timestamp and invoice number. Because
                // FileMode.Append is used, sends for the same invoice within one second add lines
                // to the same file.
                string strFilePathStr = strPath + "SMS" + "\\Outbox\\" + Program.CmpCode.ToString() + "_" + strFileName + "_" + InvNo + ".csv";
                FileStream objFilestream = new FileStream(strFilePathStr, FileMode.Append, FileAccess.Write);
                StreamWriter objStreanWriter = new StreamWriter((Stream)objFilestream);
                // The logged line is the number, a comma and the template passed in as Desc, not
                // the expanded strMessage.
                Desc = Number + "," + Desc;
                objStreanWriter.WriteLine(Desc);
                objStreanWriter.Close();
            }
        }

        /// <summary>
        /// Opens frmsmsNew for the customer of the first ticked row (the last grid row is excluded)
        /// and then stores the dialog's account in objAcc. When ReturnSMSType is 1, it sends SMS
        /// templates in this order: customer ones for Item, agent ones for ItemA and self ones for
        /// ItemS. It stops as soon as any sendSMS call returns true, and shows "OK" only when every
        /// template has run. Any other return type sends the dialog's descriptions as a single
        /// WhatsApp message.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // Nothing happens when the current row has no IM_Id value.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                frmsmsNew frmNEW = new frmsmsNew();

                bool blnSMS = false;
                // CustID stays 0 when no row is ticked, and the dialog receives that 0.
                long CustID = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (CustID == 0)
                        {
                            CustID = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                frmNEW.CustId = CustID;
                frmNEW.ShowDialog();
                objAcc = frmNEW.ObjAcc;
                if (1 == frmNEW.ReturnSMSType)
                {
                    string[] Item = frmNEW.Item;
                    string[] ItemS = frmNEW.ItemS;
                    string[] ItemA = frmNEW.ItemA;
                    string[] SMSDescription;
                    SMSDescription = frmNEW.SMSDescription;
                    string[] SMSDescriptionSelf;
                    SMSDescriptionSelf = frmNEW.SMSDescriptionSelf;
                    string[] SMSAgentDescriptionAgent;
                    SMSAgentDescriptionAgent = frmNEW.SMSAgentDescriptionAgent;

                    if (Item != null && Item.Length > 0)
                    {
                        // Index i of Item selects the template at the same index in
                        // SMSDescription, so each description array must be at least as long as
                        // its item array.
                        for (int i = 0; i < Item.Length; i++)
                        {
                            blnSMS = sendSMS(SMSDescription[i], "C");
                            if (blnSMS)
                                return;
                        }
                    }
                    if (ItemA != null && ItemA.Length > 0)
                    {
                        for (int i = 0; i < ItemA.Length; i++)
                        {
                            blnSMS = sendSMS(SMSAgentDescriptionAgent[i], "A");
                            if (blnSMS)
                                return;
                        }
                    }
                    if (ItemS != null && ItemS.Length > 0)
                    {
                        for (int i = 0; i < ItemS.Length; i++)
                        {
                            blnSMS = sendSMS(SMSDescriptionSelf[i], "S");
                            if (blnSMS)
                                return;
                        }
                    }
                    MessageBox.Show("OK");
                }
                else
                {
                    string[] Item = frmNEW.Item;
                    string[] SMSDescription;
                    SMSDescription = frmNEW.SMSDescription;
                    if (SMSDescription != null && SMSDescription.Length > 0)
                    {
                        // The whole description array and item list are passed; sendSMS_WhatsApp
                        // uses at most the first two descriptions and only the first item as the
                        // title.
                        blnSMS = sendSMS_WhatsApp(SMSDescription, Item, "C");
                        if (blnSMS)
                            return;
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
        /// Refills the invoice list on a local/outstation change only while FilterFlag is "T".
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
        /// When email output is ticked, requires both a sender address and a password to be set and
        /// warns with the same settings hint if either is empty. Without email it always passes. An
        /// exception also returns true, so the caller carries on.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    string Msg = "";
                    Msg = "Please configure email" + System.Environment.NewLine;
                    Msg = Msg + " Menu : Setting -> SMS and E-Mail Setting "; 

                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(Msg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
 

                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(Msg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        #endregion
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// WhatsApp and email are kept exclusive from this side, and the print button's caption
        /// follows the choice; the ampersand sets the Alt access key.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if(chkWhatsapp.Checked)
            {
                chkEmail.Checked = false;
                btnPrintNew.Text = "&Whatsapp";
            }
            else
                btnPrintNew.Text = "&Print";
        }
        #region sendSMS_WhatsApp

        /// <summary>
        /// Combines all ticked rows into one WhatsApp text and opens a WhatsApp Web send link in
        /// the default browser for each enabled contact on objAcc. All ticked rows must have the
        /// same IM_CustId; otherwise a message is shown and false is returned. It returns true only
        /// when nothing is ticked or an exception occurs.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string temp = "";
                bool blnSMS = false;
                int TotalNoOfRecords = dataGridView1.Rows.Count;
                int NoOfSelectedRows = 0;



                string custid = "";


                for (int i = 0; i < TotalNoOfRecords; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (custid == "")
                        {
                            // The first ticked row fixes the customer id that every later ticked
                            // row is compared against.
                            custid = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (custid != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return blnSMS;
                        }

                        SmsVariable clsVariable = new SmsVariable();
                        // Invoice number, customer reference and the three name columns are read
                        // only if the grid has them. IM_Date, IM_LRNo, IM_LRDate, IM_BillAmt and
                        // IM_Transport are read unconditionally, so each must exist and parse.
                        if(dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                            clsVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("SuppName"))
                            clsVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("AgentName"))
                            clsVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();


                        string temp1 = "";

                        // The first template is always applied, a second one is added when
                        // present, and any further templates are ignored. Each block is followed
                        // by two line breaks, which leave a blank line between invoices.
                        temp1 = SMSDescription[0];

                            temp += sms.Create_Message_Invoice_Whatsapp(temp1, Program.CmpName, clsVariable);
                            temp = temp + System.Environment.NewLine + System.Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            temp1 = SMSDescription[1];
                            temp += sms.Create_Message_Invoice_Whatsapp(temp1, Program.CmpName, clsVariable);
                            temp = temp + System.Environment.NewLine + System.Environment.NewLine;
                        }

                        NoOfSelectedRows = NoOfSelectedRows + 1;
                    }
                }

                if (NoOfSelectedRows > 0)
                {
                    string url = "";
                    // The first item text becomes a title wrapped in asterisks, which WhatsApp
                    // shows as bold.
                    string tempTitle = "*" + itemType[0] + "*" ;
                    tempTitle = tempTitle + System.Environment.NewLine + System.Environment.NewLine;
                    string Messages = tempTitle + temp; 
                    // The footer setting is read from the SMS section of the company INI file and
                    // wrapped in asterisks before testing. "F" adds no footer, "T" (the default)
                    // adds the bold company name, and any other value is added as bold text; for
                    // example, "Thanks" gives "*Thanks*".
                    string WeldanoCompanyFooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    WeldanoCompanyFooter = "*" + WeldanoCompanyFooter + "*";
                    if (WeldanoCompanyFooter != "*F*")
                        Messages += (WeldanoCompanyFooter == "*T*" ? "*" + Program.CmpName + "*" : WeldanoCompanyFooter);

                    // Line breaks are turned into newlines and the whole text is URL-encoded so it
                    // survives in the query string.
                    Messages = Uri.EscapeDataString(Messages.Replace("\r\n", "\n"));

                    int strRow = 0;



                    // Contacts 1 to 3 are used only when their CtChk flag is 'T' and the number is
                    // non-empty. Each opens its own link, with 91 placed before the stored number.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                         url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + Messages;
                        
                        System.Diagnostics.Process.Start(url);
                        strRow = strRow + 1;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + Messages;
                        System.Diagnostics.Process.Start(url);
                        strRow = strRow + 1;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + Messages;
                        System.Diagnostics.Process.Start(url);
                        strRow = strRow + 1;
                    }
                    // When no contact qualified, the link is opened without a phone number, so the
                    // chat is picked in WhatsApp Web.
                    if(strRow == 0)
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&text=" + Messages;
                        System.Diagnostics.Process.Start(url);
                    }
                     
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    blnSMS = true;
                    return blnSMS;
                }
                // Reaching here with a valid selection returns false, so the caller does not treat
                // the send as stopped.
                return blnSMS;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        #endregion sendSMS_WhatsApp
    }

}
