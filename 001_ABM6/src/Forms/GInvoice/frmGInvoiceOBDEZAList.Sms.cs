/*
 * Handles the bill list's row actions: manual clearing of a bill, printing challans and packing
 * slips for ticked bills, and sending bill details by SMS or WhatsApp. Most actions read the
 * ticked rows of dataGridView1, where column 0 holds the tick box and named columns such as IM_Id
 * and IM_CustId carry the keys. btnSMSSeviceNew_Click opens a template dialog and keeps its
 * account in the objAcc field. For SMS it then calls sendSMS, which calls Send_Message once per
 * stored mobile number; for WhatsApp it calls sendSMS_WhatsApp, which uses objAcc to open one
 * WhatsApp Web link per flagged contact. The filter combo handlers reload the grid only while
 * FilterFlag is "T", and the clear handler stores its row and bill id in the form's intRow and
 * GvId fields.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using ABM_6.Reports.Master;
using Weldano;
using System.Net.Mail;
using System.Collections.Generic;
using System.Reflection;
using ClassLibrary1;
#endregion //Using Directives

namespace ABM_6.Forms.GInvoice
{
    #region Class frmInvoiceList

    public partial class frmGInvoiceOBDEZAList : Form
    {
        #region Methodss

        /// <summary>
        /// Toggles the manual-clear mark of the current bill. If the mark is set, the bill is
        /// uncleared; otherwise it is cleared. Two grid values decide the branch: IM_RMClear is the
        /// manual mark and Flag is the normal clear state, and each is read as "F" when it is null
        /// or empty.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            #region try
            try
            {
                #region Validation Codes


                // Returns without a message when no row is current, and also when the current row
                // is the grid's last row, so neither case prompts or reloads.
                if (dataGridView1.CurrentRow == null)
                    return;

                if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                // Colours are compared by their ToString text, so only a cell whose back colour
                // gives the same text as LightYellow blocks the action.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                string strManual = "F";
                if ((dataGridView1["IM_RMClear", intRow].Value != null) && (dataGridView1["IM_RMClear", intRow].Value.ToString() != ""))
                {
                    strManual = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                string strClear = "F";
                if ((dataGridView1["Flag", intRow].Value != null) && (dataGridView1["Flag", intRow].Value.ToString() != ""))
                {
                    strClear = dataGridView1["Flag", intRow].Value.ToString();
                }


                // A bill with Flag "C" that has no manual mark counts as cleared already, so it
                // cannot be manually cleared again. A bill with Flag "C" and manual mark "T" still
                // reaches the unclear prompt below.
                if (strClear == "C" && strManual == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                // Any manual mark other than "T" takes the clear branch. For example, IM_RMClear
                // "F" with Flag "O" asks to clear and then writes "T".
                if (strManual == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                
                                if (GvId > 0)
                                {
                                  
                                    // The data layer is only called when GvId is positive, so a
                                    // row whose IM_Id parses to 0 shows the prompt but changes
                                    // nothing.
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                    LogMessage = "Bill UnClear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                }
                            }
                            break;
                        case DialogResult.No:
                            {
                                Program.oGlobal.objLog.WriteLog( this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            }
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                if (GvId > 0)
                                {
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                    LogMessage = "Bill  Clear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                }
                            }
                            break;
                        case DialogResult.No:
                            {
                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            }
                            break;
                    }
                }
                // The grid is reloaded after every answer, Yes or No, and GvId is reset so the
                // next click starts fresh. An exception skips both steps and leaves GvId holding
                // the last id.
                Update_FillGV();
                GvId = 0;

                #endregion
            }
            #region Catch
            catch (Exception err)
            {
                // Every handler in this form uses the same error text: form name, method name,
                // exception message and source. It is shown to the user and written to the
                // exception log.
                LogMessage =  "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage);
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// The period picker is shown only while the box is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                amisysPeriod1.Visible = true;

            }
            else
            {
                amisysPeriod1.Visible = false;

            }
        }

        /// <summary>
        /// FilterFlag gates the reload, so changing this combo while FilterFlag is not "T" leaves
        /// the grid as it is.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            Set_Color_CalculateTotal();
        }
       
         
         

        /// <summary>
        /// Prints one report for every ticked, visible row. cmbPrintList selects the report file
        /// and the header text, and the selected ids go to the report as one comma-separated
        /// parameter.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            #region Validation Codes
            // The loop stops before the grid's last row, so that row is never read.
            int totalrows = dataGridView1.Rows.Count - 1;
            int CountSlected = 0;
            List<long> iid = new List<long>();
            string SelectedIds = "";
            for (int iCnt = 0; iCnt < totalrows; iCnt++)
            {
                long ID = 0;
                if (Convert.ToBoolean(dataGridView1[0, iCnt].Value))
                {
                    if (dataGridView1.Rows[iCnt].Visible == true)
                    {
                        // A ticked row whose column 5 is null or "reference" stops the whole print
                        // with a message, even if other ticked rows are valid.
                        if ((dataGridView1[5, iCnt].Value != null) && (dataGridView1[5, iCnt].Value.ToString() != "reference"))
                        {
                            ID = long.Parse(dataGridView1["IM_Id", iCnt].Value.ToString());
                            SelectedIds += ID.ToString() + ",";
                            CountSlected++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }
                }
            }

            // No report opens when no visible ticked row qualifies.
            if (CountSlected == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            #endregion


            // Removes the trailing comma. For example, ids 12 and 15 build "12,15," and become
            // "12,15".
            SelectedIds = SelectedIds.Substring(0, SelectedIds.Length - 1);


            // HeaderVisible goes to the report as "Y" or "N", following the with-address box.
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            String str = "D E L I V E R Y  C H A L L A N";

            rptViewer objRptViewer = new rptViewer();
            objRptViewer.ReportName = "DeliveryChallanReport.Rpt";

             // The chain is matched on the exact combo text. Any unmatched text keeps
             // DeliveryChallanReport.Rpt but uses the packing slip header.
             if (cmbPrintList.Text == "Challan")
            {
                str = "D E L I V E R Y  C H A L L A N";
                objRptViewer.ReportName = "rptInvoiceChallan.Rpt";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                objRptViewer.ReportName = "DeliveryChallanReport.Rpt";
                str = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                objRptViewer.ReportName = "rptPackingSlipDouble.Rpt";
                str = "P A C K I N G   S L I P";

            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                objRptViewer.ReportName = "rptPackingSlipTriplicate.Rpt";
                str = "P A C K I N G   S L I P";

            }

            else if (cmbPrintList.Text == "Packing Slip")
            {
                objRptViewer.ReportName = "rptInvoiceChallan.Rpt";
                str = "P A C K I N G   S L I P";

            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                objRptViewer.ReportName = "rptHasteChallan.Rpt";
                str = "D E L I V E R Y  C H A L L A N";

            }
            else
            {
                str = "P A C K I N G   S L I P";
            }



            objRptViewer.ReportPath = Program.oGlobal.RptPath; 



            // This check runs after the chain above, so "Transport" replaces the report file but
            // keeps the packing slip header from the else branch.
            if (cmbPrintList.Text == "Transport")
            {
                objRptViewer.ReportName = "rptTransportCopy.Rpt";

            }


            // When preview is off, DirectPrint is set to "T"; otherwise the viewer keeps its own
            // default.
            if (chkPrintPreview.Checked == false)
            {
                objRptViewer.DirectPrint = "T";
            }

            // Reads MaxCounter1 from the ChallanList section of the company INI file, falling back
            // to "20". The value is passed on as text.
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                       // The report receives these five named values as text parameters: header
                       // switch, company name as footer, the INI counter, the title and the id
                       // list.
                       List<AmisysItem> lstparams = new List<AmisysItem>();
            lstparams.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            lstparams.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstparams.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            lstparams.Add(new AmisysItem("Header", 0, str, 0));
            lstparams.Add(new AmisysItem("strIds1", 0, SelectedIds, 0));


            objRptViewer.ParameterList = lstparams;
            objRptViewer.Show();
        }

        /// <summary>
        /// Sends one SMS template to the contacts of the ticked bills. strFlag "C" reads customer
        /// accounts, and any other value, including "A" and "S", reads agent accounts. A return of
        /// true tells the caller to stop. That happens when nothing is ticked, when an account has
        /// no mobile number, or when an exception occurs. After all sends it returns false.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool flagCancel = false;
                #region Check For SMS Code
                // Unlike the print and dialog loops, this loop checks every grid row, including
                // the last one.
                int totalRecords = dataGridView1.Rows.Count;

                string strIds = "";
                int CountChecked = 0;
                for (int i = 0; (i < totalRecords); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long Id1 = 0;
                        Id1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds += Id1.ToString() + ",";
                        CountChecked++;
                    }
                }

                // Returns true with a message when no row is ticked, so the caller skips its
                // remaining templates.
                if (CountChecked > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                #endregion



                // The read fills lstAccount by reference alongside the returned invoices, and the
                // loop below pairs lstAccount[i] with lstInvoice[i] by position. Both lists must
                // therefore come back in the same order and with at least as many accounts as
                // invoices.
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();


                if (strIds != "")
                {
                    if (strFlag == "C")
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strIds);

                    }
                    else
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, strIds);
                    }


                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        // The five mobile fields are joined here only to test whether the account
                        // has any number at all.
                        string strCtnnumber = "";
                        if ((lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null) && (lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != ""))
                        {
                            strCtnnumber = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if ((lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null) && (lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != ""))
                        {
                            strCtnnumber += lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if ((lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null) && (lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != ""))
                        {
                            strCtnnumber += lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if ((lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null) && (lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != ""))
                        {
                            strCtnnumber += lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if ((lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null) && (lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != ""))
                        {
                            strCtnnumber += lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }


                        // The first account with no number ends the whole run. Bills earlier in
                        // the list have already been sent, and later ones are not.
                        if (strCtnnumber == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            flagCancel = true;
                            return true;
                        }

                        // One set of bill values is built per invoice and reused for every number
                        // of that account.
                        SmsVariable c_sms = new SmsVariable();
                        c_sms.Prefix = lstInvoice[i].Prefix__IM_Prefix;
                        c_sms.InvNo = lstInvoice[i].InvNo__IM_InvNo;
                        c_sms.InvoiceNo = lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        c_sms.InvDate = lstInvoice[i].Date__IM_Date;
                        c_sms.LrNo = lstInvoice[i].LRNo__IM_LRNo;
                        c_sms.LrDate = lstInvoice[i].LRDate__IM_LRDate;
                        c_sms.Amount = lstInvoice[i].BillAmt__IM_BillAmt;
                        c_sms.TransportName = lstInvoice[i].TransportName__IM_Transport;
                        c_sms.CustName = lstInvoice[i].CustName;
                        c_sms.AgentName = lstInvoice[i].AgentName;
                        // Each non-empty mobile field gets its own send. For example, an account
                        // with Mob1 and Mob3 filled sends twice, and both sends use the same bill
                        // number.
                        if ((lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null) && (lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != ""))
                        {
                            strCtnnumber = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strCtnnumber, lstInvoice[i].InvNo__IM_InvNo.ToString(), c_sms);
                        }
                        if ((lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null) && (lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != ""))
                        {
                            strCtnnumber = lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strCtnnumber, lstInvoice[i].InvNo__IM_InvNo.ToString(), c_sms);
                        }
                        if ((lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null) && (lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != ""))
                        {
                            strCtnnumber = lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strCtnnumber, lstInvoice[i].InvNo__IM_InvNo.ToString(), c_sms);
                        }
                        if ((lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null) && (lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != ""))
                        {
                            strCtnnumber = lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strCtnnumber, lstInvoice[i].InvNo__IM_InvNo.ToString(), c_sms);
                        }
                        if ((lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null) && (lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != ""))
                        {
                            strCtnnumber = lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strCtnnumber, lstInvoice[i].InvNo__IM_InvNo.ToString(), c_sms);
                        }
                    }
                }

                // flagCancel is only set just before an early return, so this line always returns
                // false.
                return flagCancel;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception also returns true, so the caller stops sending the remaining
                // templates.
                return true;
            }
        }

        /// <summary>
        /// Fills the template with the company name and bill values and sends it through the
        /// gateway, using the SMS user id and password held in Program.oGlobal. Only an "OK" status
        /// writes a record to the SMS outbox folder; any other status is dropped without a message.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {

            string MSG = "";
            // Desc is the raw template, and MSG is the filled text that is actually sent.
            MSG = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string status = "";

            status = Weldano.sms.SendSMS_GateWay_New(Number, MSG, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            // The outbox folders are created on demand under the application's base directory.
            if (status == "OK")
            {
                string path1 = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(path1 + @"\SMS"))
                {
                    Directory.CreateDirectory(path1 + @"\SMS");
                }
                if (!Directory.Exists(path1 + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(path1 + @"\SMS\Outbox");
                }
                string filename3 = null;
                // The file name stamp has one-second resolution, for example 20240105_093007.
                // FileMode.Append adds to an earlier file with the same company, stamp and
                // invoice number, such as two numbers of one bill sent within the same second.
                string filename2 = global::System.DateTime.Now.Date.Year + "" + global::System.DateTime.Now.Date.Month.ToString("00") + "" + global::System.DateTime.Now.Date.Day.ToString("00") + '_' + global::System.DateTime.Now.Hour.ToString("00") + "" + global::System.DateTime.Now.Minute.ToString("00") + "" + global::System.DateTime.Now.Second.ToString("00");
                // The file name combines the company code, the time stamp and the bill number. For
                // example, company 3 and bill 45 give 3_20240105_093007_45.csv.
                filename3 = path1 + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + filename2 + "_" + InvNo + ".csv";
                FileStream fs2 = new FileStream(filename3, FileMode.Append, FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fs2);
                // Each send adds one line: the number, then the template.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);
                // Closing the writer also closes fs2, so the file is released after each send.
                m_streamWriter.Close();
            }
        }

        /// <summary>
        /// Opens the SMS dialog for the current bill's customer, then sends the templates chosen in
        /// the dialog. Return type 1 sends SMS to customer, agent and self in that order; any other
        /// type sends one WhatsApp message. If any send returns true, the rest are skipped.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                #region Validate code

                DataGridViewRow row = new DataGridViewRow();

                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // The current row must have an IM_Id before the dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                    return;

                #endregion

                #region New Code

                string[] item, itemA, itemS, SMSDescription, SMSDescriptionSelf, SMSAgentDescriptionAgent;

                ABM_6.Forms.Invoice.frmsmsNew objNew = new ABM_6.Forms.Invoice.frmsmsNew();
                bool flagCancel = false;


                // Takes IM_CustId from the first ticked row, excluding the last grid row. If no
                // row is ticked, the dialog receives 0.
                long CustId = 0;
                for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (CustId == 0)
                        {
                            CustId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }

                }
                objNew.CustId = CustId;


                objNew.ShowDialog();

                // objAcc is kept on the form, and sendSMS_WhatsApp reads its contact numbers
                // later.
                objAcc = objNew.ObjAcc;


                if (1 == objNew.ReturnSMSType)//SMS
                {
                    item = objNew.Item;

                    itemS = objNew.ItemS;
                    itemA = objNew.ItemA;
                    
                    SMSDescription = objNew.SMSDescription;
                    SMSDescriptionSelf = objNew.SMSDescriptionSelf;
                    SMSAgentDescriptionAgent = objNew.SMSAgentDescriptionAgent;
                    // Each entry in item is paired by index with the description array of the same
                    // group. The description array must therefore be at least as long as its item
                    // array.
                    if ((item != null) && (item.Length > 0))
                    {
                        for (int i = 0; i < item.Length; i++)
                        {
                            // The "C", "A" and "S" flags pick which accounts sendSMS reads; "A"
                            // and "S" are handled the same way there.
                            flagCancel = sendSMS(SMSDescription[i], "C");
                            if (flagCancel == true)
                            {
                                return;
                            }

                        }
                    }

                    if ((itemA != null) && (itemA.Length > 0))
                    {
                        for (int i = 0; i < itemA.Length; i++)
                        {
                            flagCancel = sendSMS(SMSAgentDescriptionAgent[i], "A");
                            if (flagCancel == true)
                            {
                                return;
                            }

                        }
                    }

                    if ((itemS != null) && (itemS.Length > 0))
                    {
                        for (int i = 0; i < itemS.Length; i++)
                        {
                            flagCancel = sendSMS(SMSDescriptionSelf[i], "S");
                            if (flagCancel == true)
                            {
                                return;
                            }

                        }
                    }
                    // Shown only when no send was cancelled, because every cancel returns before
                    // this line.
                    MessageBox.Show("OK");
                }
                else//WhatsApp
                {
                    // The WhatsApp path passes the whole description and item arrays in one call,
                    // rather than one call per entry.
                    item = objNew.Item;
                    SMSDescription = objNew.SMSDescription;

                    if ((SMSDescription != null) && (SMSDescription.Length > 0))
                    {
                        flagCancel = sendSMS_WhatsApp(SMSDescription, item, "C");
                        if (flagCancel == true)
                        {
                            return;
                        }

                    }
                }

                #endregion
            }
            #region Catch
            catch (Exception err)
            {
                LogMessage =  "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Same FilterFlag gate as the other filter combos.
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
        /// Builds one WhatsApp message covering every ticked bill and opens it for the contacts of
        /// objAcc. All ticked bills must belong to one customer. Returns true when nothing is
        /// ticked or an exception occurs, and false otherwise, including when mixed customers stop
        /// the call.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {

                #region Check For SMS Code


                string MSG = "";
                string Message = "";
                bool flagCancel = false;
                int totalRecords = dataGridView1.Rows.Count;
                int CountChecked = 0;
                string firstCust = "";
                for (int i = 0; (i < totalRecords); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                       
                        // The first ticked row fixes the customer id, and any later ticked row
                        // with a different IM_CustId stops the call.
                        if (firstCust == "")
                            firstCust = dataGridView1["IM_CustId", i].Value.ToString();

                        if(firstCust != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "",MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return flagCancel;
                        }


                        Weldano.SmsVariable c_sms = new Weldano.SmsVariable();
                        // Invoice number, customer reference and the three name columns are read
                        // only when their column exists. Date, LR number, LR date, amount and
                        // transport are read without a check, so a missing or null value there
                        // throws and the call returns true.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            c_sms.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            c_sms.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }
                        c_sms.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        c_sms.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        c_sms.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        c_sms.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        c_sms.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            c_sms.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            c_sms.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            c_sms.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }


                            // Every bill gets the first template and, if a second template is
                            // given, also the second. Each filled block ends with a blank line.
                            MSG = SMSDescription[0];
                        Message += Weldano.sms.Create_Message_Invoice_Whatsapp(MSG, Program.CmpName, c_sms);
                        Message = Message + "\r\n" + "\r\n";
                        if (SMSDescription.Length > 1)
                        {
                            MSG = SMSDescription[1];
                            Message += Weldano.sms.Create_Message_Invoice_Whatsapp(MSG, Program.CmpName, c_sms);
                            Message = Message + "\r\n" + "\r\n";
                        }
                        CountChecked++;
                    }
                }

                if (CountChecked > 0)
                {
                    string dispMessage = "";
                    // The message starts with the first item name in asterisks, then a blank line.
                    string wDispStr = "*" + itemType[0] + "*";
                    dispMessage = wDispStr + System.Environment.NewLine + System.Environment.NewLine + Message;
                    // The company footer comes from the amicompanyfooter key in the SMS section of
                    // the INI file, default "T". With "F" there is no footer, with "T" the footer
                    // is the company name, and any other text is used as given. Each footer is
                    // wrapped in asterisks, so for example "Thanks" becomes "*Thanks*".
                    string CmpFooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    CmpFooter = "*" + CmpFooter + "*";
                    if (CmpFooter != "*F*")
                    {

                        dispMessage += (CmpFooter == "*T*" ? "*" + Program.CmpName + "*" : CmpFooter);
                    }

                    // Every CRLF, including those from Environment.NewLine, becomes the
                    // URL-encoded line feed "%0a", so line breaks survive in the link's text
                    // parameter.
                    dispMessage = dispMessage.Replace("\r\n", "%0a");

                    string urlStr = "";
                    int cnt = 0;
                    // The numbers come from objAcc, the account chosen in the dialog, not from the
                    // grid rows. Only contacts whose check field is 'T' and whose mobile is
                    // non-empty get a link, and the code puts "91" in front of each number.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        urlStr = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" +
                              dispMessage;
                        System.Diagnostics.Process.Start(urlStr);
                        cnt++;
                    }

                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        urlStr = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" +
                               dispMessage;
                        System.Diagnostics.Process.Start(urlStr);
                        cnt++;
                    }

                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {


                        urlStr = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" +
                               dispMessage;
                        System.Diagnostics.Process.Start(urlStr);
                        cnt++;

                    }
                    // If no contact qualifies, the link is opened without a phone number, so the
                    // message text still opens and a chat can be picked there.
                    if (cnt == 0)
                    {


                        urlStr = "https://web.whatsapp.com/send/?app_absent=1&text=" +
                       dispMessage;
                        System.Diagnostics.Process.Start(urlStr);



                    }

                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns true when nothing is ticked, so the caller stops.
                    return true;
                }





                #endregion

                // Returns false when links were opened and also when mixed customers stopped the
                // call.
                return flagCancel;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
     
        #endregion //Methods

    }
    #endregion //Class frmInvoiceList
}
