/*
 * Runs the actions of a pharma bill list grid: manually clearing or unclearing a bill, printing
 * challans or packing slips, emailing one bill, and sending SMS or WhatsApp messages about checked
 * bills. Most actions read the check box in column 0 together with the IM_Id or IM_CustId cells,
 * then pass the bill ids to Program.ObjInvoiceDL or Program.ObjAccountDL. btnSMSSeviceNew_Click
 * opens a dialog that supplies the message templates and the account stored in objAcc. It then
 * calls sendSMS, which calls Send_Message once per mobile number, or sendSMS_WhatsApp, which opens
 * browser chat links. The fields intRow, GvId, blnMailFlag, MailId and strSMSError carry state
 * between these methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Account;
using ABM6_Reference;
using Weldano;
using ExpandableGridView;
using ABM6_Invoice.Defination;
using System.Diagnostics;
using System.IO;
using System.Data;
using ABM_6.Forms;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList : Form
    {

        /// <summary>
        /// Toggles the manual clear mark of the current row's bill. It stores the row in intRow and
        /// the bill id in GvId, writes "T" or "F" through ManualClear_Bill, then reloads the grid.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {

                // The last grid row is never taken as a bill, so choosing it returns at once
                // without a message.
                if (dataGridView1.CurrentRow == null) { return; }
                if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                else { return; }

                // A row whose fourth cell has a light yellow background is refused. The check
                // compares the colour names as strings.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");  return;
                }
                #region "old"
                // An empty or null IM_RMClear or Flag cell is read as "F".
                string IM_RMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    IM_RMClear = (dataGridView1["IM_RMClear", intRow].Value.ToString());
                }
                string Flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    Flag = (dataGridView1["Flag", intRow].Value.ToString());
                }
                // Flag "C" with IM_RMClear "F" means the bill is clear but not by the manual mark,
                // so it cannot be toggled here.
                if (Flag == "C" && IM_RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
               
              #region "Old"
                // IM_RMClear "T" means the bill was cleared by hand, so the only offer is to
                // unclear it, which writes "F". In every other case the offer is to clear it,
                // which writes "T".
                if (IM_RMClear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "User selected No to delete the record.");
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
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "User selected No to delete the record.");
                            break;
                    }
                }
               #endregion
                // The grid is reloaded and GvId is reset whether the user answered Yes or No.
                Update_FillGV();
                GvId = 0;

                #endregion
            }
          #region catch & finaly
            catch (Exception Ex)
            {
                // Every exception in the handler is shown and written to the exception log, so the
                // click never fails out of the form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// The period picker is shown only while the check box is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                amisysPeriod1.Visible = true;
            }
            else
            {
                amisysPeriod1.Visible = false;
            }
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
           #region "try and catch"
            try
            {
                // The grid is refilled only while FilterFlag is "T". Any other value leaves it as
                // it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

       

        /// <summary>
        /// Colours and totals are worked out again each time a column header is clicked.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints the checked bills with the report chosen in cmbPrintList. In mail mode it instead
        /// loads the report for emailing to MailId.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int Cnt = dataGridView1.Rows.Count - 1;
            int x = 0;
            List<long> IDS = new List<long>();
            string strIds = "";
            // The loop stops one row short of Rows.Count, so the last grid row is never printed.
            for (int i = 0; i < Cnt; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A checked, visible row with no value in column 5, or with "reference"
                        // there, stops the whole print before anything is sent.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            x++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }

                }
            }

            if (x == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return;
            }
            // Drops the trailing comma, so ids 12, 15 and 20 give "12,15,20".
            strIds = strIds.Substring(0, strIds.Length - 1);

            string chkadd = "N";
            if (ChkWithAddress.Checked) { chkadd = "Y"; } else { chkadd = "N"; }


            string str_Header = "D E L I V E R Y  C H A L L A N";
            Reports.Master.rptViewer f = new Reports.Master.rptViewer();
            f.ReportName = "DeliveryChallanReport.Rpt";
            // Text that matches no entry keeps DeliveryChallanReport.Rpt as the report but takes
            // the packing slip header.
            if (cmbPrintList.Text == "Challan")
            {
                str_Header = "D E L I V E R Y  C H A L L A N";
                f.ReportName = "rptInvoiceChallan.Rpt";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                f.ReportName = "DeliveryChallanReport.Rpt";
                str_Header = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                f.ReportName = "rptPackingSlipDouble.Rpt";
                str_Header = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                f.ReportName = "rptPackingSlipTriplicate.Rpt";
                str_Header = "P A C K I N G   S L I P"; 
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                f.ReportName = "rptInvoiceChallan.Rpt";
                str_Header = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                f.ReportName = "rptHasteChallan.Rpt";
                str_Header = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                str_Header = "P A C K I N G   S L I P";
            }
            f.ReportPath = Program.oGlobal.RptPath;
            // "Transport" matches none of the branches above, so it gets the packing slip header
            // and then has its report replaced by rptTransportCopy.Rpt.
            if (cmbPrintList.Text == "Transport")
            {
                f.ReportName = "rptTransportCopy.Rpt";
            }
            // With print preview unticked, the report goes straight to the printer.
            if (!chkPrintPreview.Checked)
            {
                f.DirectPrint = "T";
            }
            // MaxCounter1 under ChallanList in the company INI is passed to the report as
            // DMFactor. It falls back to "20" when the key is absent.
            string strCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> list = new List<AmisysItem>();
            list.Add(new AmisysItem("HeaderVisible", 0, chkadd, 0));
            list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            list.Add(new AmisysItem("DMFactor", 0, strCounter1, 0));

            list.Add(new AmisysItem("Header", 0, str_Header, 0));
            list.Add(new AmisysItem("strIds1", 0, strIds, 0));
            f.ParameterList = list;
            // blnMailFlag is set by btnEmail_Click. While it is true, the report is loaded for
            // mailing to MailId instead of being shown.
            if (blnMailFlag)
            {
                f.blnmail = true; f.ToEmail = MailId;
                f.Load_Function();
            }
            else
            {
                f.Show();
            }
        }


        /// <summary>
        /// Sends one SMS per filled mobile number for each checked bill. strFlag "C" reads customer
        /// numbers; any other value reads agent numbers. Returns true when the caller should stop
        /// sending, after an error, an empty selection, an account with no number or a message
        /// the gateway refused.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
          #region "try and catch"

            try
            {
                bool ret_Flag=false;
                strSMSError = "";
                int Count = dataGridView1.Rows.Count;

                string str_Ids = "";
                int y = 0;
                // This loop runs over every grid row, including the last, and gathers the IM_Id of
                // each checked row into a comma list.
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        str_Ids = str_Ids + Id.ToString() + ",";
                        y++;
                    }                   
                }
                if (y > 0)
                {
                    str_Ids = str_Ids.Substring(0, str_Ids.Length - 1);
                }
                else
                {
                    str_Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return true;
                }



                List<ABM6_Account.Account> clsAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> clsInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (str_Ids != "")
                {
                    // The data layer returns the invoices and fills clsAcc through ref. Entry i of
                    // clsAcc is taken as the account for invoice i, so clsAcc must hold at least
                    // as many entries as clsInv.
                    if (strFlag == "C") { clsInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref clsAcc, str_Ids); } else { clsInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref clsAcc, str_Ids); }
                    for (int i = 0; i < clsInv.Count; i++)
                    {
                        string strNumbers = "";
                        // This first pass over the five mobile slots only tests whether any number
                        // exists. The joined text is not used for sending.
                        if (clsAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && clsAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNumbers = clsAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (clsAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && clsAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strNumbers = strNumbers + clsAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (clsAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && clsAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strNumbers = strNumbers + clsAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (clsAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && clsAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strNumbers = strNumbers + clsAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (clsAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && clsAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strNumbers = strNumbers + clsAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // The first account with no number ends the whole send, including bills
                        // later in the list.
                        if (strNumbers == "")
                        {
                            MessageBox.Show("Enter  Number First"); ret_Flag = true;
                            return true;
                        }

                        // The same bill fields are copied for every number of the account, so each
                        // number gets the same text.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = clsInv[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = clsInv[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = clsInv[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = clsInv[i].Date__IM_Date;
                        clsVariable.LrNo = clsInv[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = clsInv[i].LRDate__IM_LRDate;
                        clsVariable.Amount = clsInv[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = clsInv[i].TransportName__IM_Transport;
                        clsVariable.CustName = clsInv[i].CustName;
                        clsVariable.AgentName = clsInv[i].AgentName;
                        // Each filled slot is sent separately, so an account with three numbers
                        // gets three messages for one bill.
                        if (clsAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && clsAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNumbers = clsAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strNumbers, clsInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (clsAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && clsAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strNumbers = clsAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strNumbers, clsInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (clsAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && clsAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strNumbers = clsAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strNumbers, clsInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (clsAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && clsAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strNumbers = clsAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strNumbers, clsInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (clsAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && clsAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strNumbers = clsAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strNumbers, clsInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }

                // Only the last gateway refusal survives, because each Send_Message failure
                // overwrites strSMSError. It is shown once, after all bills have been tried.
                if (strSMSError != "")
                {
                    MessageBox.Show(strSMSError);
                    return true;
                }
                return ret_Flag;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
            #endregion
        }
        /// <summary>
        /// Cleared at the start of each sendSMS call and set by Send_Message when the gateway reply
        /// is not "OK".
        /// </summary>
        private string strSMSError = "";

        /// <summary>
        /// Builds the message text for the company and the bill, sends it through the gateway, and
        /// on an "OK" reply writes the number and template to a csv file in SMS\Outbox under the
        /// application folder; any other reply is kept for sendSMS, which shows it once.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            // The template is filled with the company name and the bill fields before sending. The
            // csv file below records the raw template, not this filled text.
            string strDesc = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string strReturn = "";
            strReturn = sms.SendSMS_GateWay_New(Number, strDesc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // The reply is compared exactly with "OK". Any other text, including an empty reply,
            // counts as a failure.
            if (strReturn == "OK")
            {
                // The SMS and Outbox folders are created on demand under the application base
                // directory.
                string strPath = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(strPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }

                // Time stamp as yyyyMMdd_HHmmss, for example 20240305_091502; two sends for the
                // same company and bill in the same second write the same file name, and
                // FileMode.Append adds to the first.
                string strTime = "" + DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00") + "";
                // For company code 3 and bill 145, the file name is 3_<stamp>_145.csv.
                string file = strPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strTime + "_" + InvNo + ".csv";
                FileStream file1 = new FileStream(file, FileMode.Append, FileAccess.Write);
                StreamWriter strmwrt = new StreamWriter(file1);
                // Each line is the number, a comma, then the template. A comma inside the template
                // is written as it stands.
                Desc = Number + "," + Desc;
                strmwrt.WriteLine(Desc);
                strmwrt.Close();
            }
            else
            {
                // A failed send writes nothing to disk and leaves the reply for sendSMS to show.
                strSMSError = strReturn;
            }
        }
        /// <summary>
        /// Opens the SMS dialog for the first checked bill's customer, then sends SMS or WhatsApp
        /// messages according to the dialog's choice.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            #region "Try catch"

            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                string[] Item;
                string[] Items;
                string[] ItemA;
                string[] SMS_Desc;
                string[] SMS_Desc_Self;
                string[] SMS_Agent_Desc_Agent;
                Forms.Invoice.frmsmsNew f = new Forms.Invoice.frmsmsNew();
                bool retFlag = false;
                long CustId = 0;
                // Only the first checked row sets CustId, and the last grid row is skipped. With
                // no checked row, CustId stays 0 when the dialog opens.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (CustId == 0)
                        {
                            CustId = Int64.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }

                }
                f.CustId = CustId;
                f.ShowDialog();

                // The account chosen in the dialog is kept in objAcc, because sendSMS_WhatsApp
                // reads its mobile slots and check flags.
                objAcc = f.ObjAcc;

                // ReturnSMSType 1 selects SMS. Any other value selects WhatsApp.
                if (1 == f.ReturnSMSType)
                {

                    Item = f.Item;
                    Items = f.ItemS;
                    ItemA = f.ItemA;
                    SMS_Desc = f.SMSDescription;
                    SMS_Desc_Self = f.SMSDescriptionSelf;
                    SMS_Agent_Desc_Agent = f.SMSAgentDescriptionAgent;
                    if (Item != null && Item.Length > 0)
                    {
                        // Item and SMS_Desc are paired by index, so SMS_Desc needs at least as
                        // many entries as Item. Each template is sent again to every checked bill,
                        // so two templates give each number two messages per bill.
                        for (int i = 0; i < Item.Length; i++)
                        {
                            retFlag = sendSMS(SMS_Desc[i], "C");
                            if (retFlag)
                            {
                                return;
                            }
                        }
                    }

                    if (ItemA != null && ItemA.Length > 0)
                    {
                        for (int i = 0; i < ItemA.Length; i++)
                        {
                            // Agent templates go out after the customer templates and stop at the
                            // first call that returns true.
                            retFlag = sendSMS(SMS_Agent_Desc_Agent[i], "A");
                            if (retFlag)
                            {
                                return;
                            }
                        }
                    }
                    if (Items != null && Items.Length > 0)
                    {
                        for (int i = 0; i < Items.Length; i++)
                        {
                            // "S" is not "C", so sendSMS reads agent numbers for these templates
                            // too.
                            retFlag = sendSMS(SMS_Desc_Self[i], "S");
                            if (retFlag)
                            {
                                return;
                            }
                        }
                    }
                    // "OK" appears only when no sendSMS call returned true.
                    MessageBox.Show("OK");
                }
                else
                {
                    // For WhatsApp, the whole description array goes in one call. The item array
                    // supplies the header.
                    Item = f.Item;

                    SMS_Desc = f.SMSDescription;
                        if (SMS_Desc != null && SMS_Desc.Length > 0)
                        {
                            retFlag = sendSMS_WhatsApp(SMS_Desc, Item, "C");
                            if (retFlag)
                            {
                                return;
                            }
                        }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// The grid is refilled only while FilterFlag is "T".
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// The grid is refilled only while FilterFlag is "T".
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Emails the one checked bill by looking up its customer's email and calling Print in mail
        /// mode.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            int Cnt = 0;
            int row = -1;
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    row = i;
                    Cnt++;
                    // Counting stops at three checks, which is enough to tell none, one and more
                    // than one apart.
                    if (Cnt > 2)
                    {
                        break;
                    }
                }

            }
            if (Cnt == 0)
            {
                MessageBox.Show("Select Any Record"); return;
            }
            else if (Cnt > 1)
            {
                MessageBox.Show("Select any One Record "); return;
            }

            long CustId = Convert.ToInt64(dataGridView1["IM_CustId", row].Value.ToString());
            DataTable dtAccountMst = new DataTable();
            // The account table must hold at least one row, because Rows[0] is read directly.
            Program.ObjAccountDL.ReadAccountNew_DataTable(CustId, ref dtAccountMst);

            // MailId is cleared first, so an account with no email leaves it empty.
            MailId = "";
            if (dtAccountMst.Rows[0]["AD_Email"] != null && dtAccountMst.Rows[0]["AD_Email"].ToString() != "")
            {
                MailId = dtAccountMst.Rows[0]["AD_Email"].ToString();
            }

            // blnMailFlag is set to true here and again before Print. When the user agrees to go
            // on without an address, Print runs with mail mode on and MailId empty.
            blnMailFlag = true;
            if (MailId.ToString().Trim().Length == 0)
            {
                if (MessageBox.Show(" Mail Id is not available for this computer " + Environment.NewLine + "Are you want to print in PDF ?", "Message", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            blnMailFlag = true;
            Print();
        }



        #region "Send Whats App"


        /// <summary>
        /// Builds one WhatsApp text from all checked bills of a single customer and opens web chat
        /// links for objAcc's selected numbers. It returns true on an exception or an empty
        /// selection, and false otherwise.
        /// </summary>
        public bool sendSMS_WhatsApp( string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string str_Desc = "";
                string strPrePare = "";
                bool ret_Flag = false;
                int Count = dataGridView1.Rows.Count;
                int y = 0;
                string CustId ="";
                // Every grid row is scanned, including the last.
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // The first checked row fixes the customer. A checked bill of any other
                        // customer stops the method and returns false, so the caller goes on
                        // without a send.
                        if(CustId == "")
                        {
                            CustId=dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (CustId != dataGridView1["IM_CustId", i].Value.ToString() )
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error); return ret_Flag;
               
                        }

                        SmsVariable clsVariable = new SmsVariable();
                        // Invoice, reference, customer, supplier and agent names are read only
                        // when their columns exist. Date, LR number, LR date, amount and transport
                        // must be present and parse, or the exception handler returns true.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();                                              
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            clsVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                       
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            clsVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            clsVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }
                        {
                            // Each bill adds its text from the first template, then from the
                            // second if there is one, and each block ends with a blank line. Two
                            // bills and two templates give four blocks: bill 1 template 1, bill 1
                            // template 2, bill 2 template 1, bill 2 template 2.
                            str_Desc = SMSDescription[0];
                            strPrePare += sms.Create_Message_Invoice_Whatsapp(str_Desc, Program.CmpName, clsVariable);
                            strPrePare = strPrePare + Environment.NewLine + Environment.NewLine;
                            if (SMSDescription.Length > 1)
                            {
                                str_Desc = SMSDescription[1];
                                strPrePare += sms.Create_Message_Invoice_Whatsapp(str_Desc, Program.CmpName, clsVariable);
                                strPrePare = strPrePare + Environment.NewLine + Environment.NewLine;
                            }
                          
                            y++;
                        }
                    }
                }
                if (y > 0)
                {
                    string Itemt = "";
                    // The first item type is wrapped in asterisks, which WhatsApp shows as bold,
                    // and goes above the bill blocks.
                    string strHeader = "*" + itemType[0] + "*";
                    Itemt = strHeader + Environment.NewLine + Environment.NewLine + strPrePare;
                   
                    // The INI value defaults to "T". "T" appends the company name in bold, "F"
                    // appends nothing, and any other value appends itself in asterisks, so
                    // "Thanks" becomes "*Thanks*".
                    string CompanyFooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    CompanyFooter = "*" + CompanyFooter + "*";
                    if (CompanyFooter != "*F*")
                    {
                        // The text already ends with a blank line from the last bill block, so the
                        // footer sits on its own line.
                        Itemt = Itemt + (CompanyFooter == "*T*" ? "*" + Program.CmpName + "*" : CompanyFooter);
                    }

                    // CRLF is turned into LF before escaping, so each line break is encoded as a
                    // single newline in the link text.
                    Itemt = Uri.EscapeDataString(Itemt.Replace("\r\n", "\n"));

                    string url = "";
                    int i = 0;
                    // Only the first three mobile slots are considered. A slot is used when its
                    // check flag is 'T' and its number is not empty, and "91" is put in front of
                    // the number.
                    if (((objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T') && (objAcc.AccDetails.CtMob1__AD_CtMob1 != "")))
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + Itemt;
                        System.Diagnostics.Process.Start(url);
                        i++;
                    }
                    if (((objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T') && (objAcc.AccDetails.CtMob2__AD_CtMob2 != "")))
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + Itemt;
                        System.Diagnostics.Process.Start(url);
                        i++;
                    }
                    if (((objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T') && (objAcc.AccDetails.CtMob3__AD_CtMob3 != "")))
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + Itemt;
                        System.Diagnostics.Process.Start(url);
                        i++;
                    }
                    // When no slot qualifies, the link carries only the text, with no phone
                    // number.
                    if (i == 0)
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&text=" + Itemt;
                        System.Diagnostics.Process.Start(url);
                    }

                }
                else
                {
                    // No checked row returns true, which stops the caller.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return true;
                }

                return ret_Flag;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container when called from Dispose, then lets the base
        /// form release the rest.
        /// </summary>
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
