/*
 * Drives the bill list grid's batch actions: manual clear and unclear of one bill, printing a
 * challan, packing slip or transport report for the ticked bills, and sending SMS or WhatsApp
 * messages for them. Most actions read the tick box in column 0 and the IM_Id cell of each grid
 * row and join the ids into a comma-separated string for Program.ObjInvoiceDL or the report
 * viewer. The fields intRow and GvId carry the current row and bill id from the grid checks into
 * the data call. The grid is refilled after a change, and the filter combo handlers refill it only
 * while FilterFlag is "T". The email and WhatsApp boxes exclude each other and decide where
 * printed output goes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELList : Form
    {
        #region "---Clear Bill"
        /// <summary>
        /// Toggles the manual clear state of the current row's bill. The choice is driven by two
        /// cells: IM_RMClear "T" offers to unclear, and Flag "C" with IM_RMClear "F" is refused as
        /// already clear. Blank or null cells count as "F".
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
                // The grid's final row is never treated as a bill. Choosing it returns before GvId
                // is set. Any other row stores its index in intRow and parses IM_Id into GvId,
                // which throws into the catch below if the cell is empty or not a number.
                if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                {
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                // Rows whose column 3 cell is shaded LightYellow are refused. The check compares
                // the two colours' string forms.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                string StrIM_RMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                { StrIM_RMClear = dataGridView1["IM_RMClear", intRow].Value.ToString(); }

                string Flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                { Flag = dataGridView1["Flag", intRow].Value.ToString(); }

                // For example, Flag "C" with IM_RMClear blank (read as "F") stops here. Flag "C"
                // with IM_RMClear "T" goes on to the unclear prompt.
                if (Flag == "C" && StrIM_RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (StrIM_RMClear == "T")//Unclear
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            // GvId is 0 when no bill id was read, and no data call is made then.
                            if (GvId > 0)
                            {
                                // "F" sets the bill back to uncleared. The clear branch below
                                // passes "T".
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
                // The grid is refilled on every path that reaches this point, including when the
                // user answers No. GvId is then reset so a later call cannot reuse this bill id.
                this.Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        /// <summary>
        /// The period picker is shown only while checkBox1 is ticked.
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
        /// Prints the ticked, visible bill rows with the report that matches cmbPrintList. The
        /// report is emailed, sent to WhatsApp, printed directly or previewed, depending on the
        /// check boxes.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // The final grid row is left out of the scan, the same as in the clear handler.
            int Count = this.dataGridView1.Rows.Count - 1;
            int RowCount = 0;
            List<long> list = new List<long>();
            string strI_Ids = "";

            for (int i = 0; i < Count; i++)
            {
                long I_Id = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A ticked visible row whose column 5 is null or holds "reference" cancels
                        // the whole print at once, even when other rows were already collected.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            I_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // Ids are joined with a trailing comma. For example, ids 12 and 15
                            // build "12,15,", which is trimmed to "12,15" below.
                            strI_Ids = strI_Ids + I_Id.ToString() + ",";
                            RowCount = RowCount + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }
                }

            }
            // RowCount is 0 when nothing is ticked, or when every ticked row is hidden. Hidden
            // rows are skipped without a message.
            if (RowCount == 0)
            {

                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                strI_Ids = strI_Ids.Substring(0, strI_Ids.Length - 1);
                string strHeaderVisibleCompanyForm = "N";
                if (ChkWithAddress.Checked == true)
                { strHeaderVisibleCompanyForm = "Y"; }
                else
                { strHeaderVisibleCompanyForm = "N"; }
                string STRHEADER = "D E L I V E R Y  C H A L L A N";

                // The viewer starts with DeliveryChallanReport.Rpt. Any cmbPrintList text not
                // matched below keeps that report but gets the packing slip header.
                ABM_6.Reports.Master.rptViewer objrptviewer = new ABM_6.Reports.Master.rptViewer();
                objrptviewer.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    STRHEADER = "D E L I V E R Y  C H A L L A N";
                    objrptviewer.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    objrptviewer.ReportName = "DeliveryChallanReport.Rpt";
                    STRHEADER = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    objrptviewer.ReportName = "rptPackingSlipDouble.Rpt";
                    STRHEADER = "P A C K I N G   S L I P";
                }

                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    objrptviewer.ReportName = "rptPackingSlipTriplicate.Rpt";
                    STRHEADER = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    // "Packing Slip" uses the same report file as "Challan" and differs only in
                    // the Header parameter.
                    objrptviewer.ReportName = "rptInvoiceChallan.Rpt";
                    STRHEADER = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    objrptviewer.ReportName = "rptHasteChallan.Rpt";
                    STRHEADER = "D E L I V E R Y  C H A L L A N";
                }

                else if (cmbPrintList.Text == "Transport")
                {
                    objrptviewer.ReportName = "rptTransportCopy.Rpt";
                    STRHEADER = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "Transport Sticker")
                {
                    objrptviewer.ReportName = "rptTransportSticker.Rpt";
                    STRHEADER = "T R A N S P O R T  S L I P";
                }

                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    objrptviewer.ReportName = "rptTransportEwaybill.Rpt";
                    STRHEADER = "T R A N S P O R T  S L I P";
                }
                else
                {
                    STRHEADER = "P A C K I N G   S L I P";
                }

                // DirectPrint is set to "T" only when preview is unticked. Otherwise it is left at
                // whatever default the viewer has.
                objrptviewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objrptviewer.DirectPrint = "T";
                }
                // DMFactor comes from the company INI file, section ChallanList, key MaxCounter1.
                // The string "20" is used when the key is absent.
                string DM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                // Place has the form City,State-Pincode, built from the form's global settings.
                string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                // The report parameters are passed by name. GSTNo is supplied under both strGSTNo
                // and GSTNo, and State and StateCode are fixed strings, not read from settings.
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisibleCompanyForm, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, DM, 0));
                ParameterList.Add(new AmisysItem("Header", 0, STRHEADER, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strI_Ids, 0));
                ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ParameterList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                ParameterList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                ParameterList.Add(new AmisysItem("Place", 0, Place, 0));
                ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));

                objrptviewer.ParameterList = ParameterList;

                // Email takes priority over WhatsApp, and only when neither box is ticked is the
                // viewer shown on screen. The two handlers at the end of this file keep both boxes
                // from being ticked at once.
                if (chkEmail.Checked == true)
                {
                    objrptviewer.blnmail = true;
                    // MailId and WhatsAppNo are fields of this form and must hold the recipient
                    // before this method runs.
                    objrptviewer.ToEmail = MailId;
                    objrptviewer.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string strdfilename = "";
                    SaveFileDialog sdialog = new SaveFileDialog();
                    sdialog.Title = "Save PDF Files";
                    // If the save dialog is cancelled, strdfilename stays empty and is still
                    // passed as FileName before Load_Function runs. When OK is chosen, ".pdf" is
                    // appended to the chosen name.
                    if (sdialog.ShowDialog() == DialogResult.OK)
                    {
                        strdfilename = sdialog.FileName + ".pdf";

                    }
                    objrptviewer.FileName = strdfilename;
                    objrptviewer.blnwhatapp = true;
                    objrptviewer.ToNumber = WhatsAppNo;
                    objrptviewer.Load_Function();
                }
                else
                {
                    objrptviewer.Show();
                }
            }

        }


        #region "---send SMS"
        /// <summary>
        /// Sends the SMS template SMSDesc for every ticked bill. It returns true to make the caller
        /// stop: when nothing is ticked, when an account has no mobile number, or after an
        /// exception. It returns false when the pass completes.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool IsExist = false;
                List<ABM6_Account.Account> list_objacc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ListSMS = new List<ABM6_Invoice.Defination.Invoice>();
                // Unlike the print and clear code, this loop includes the grid's final row.
                int intcount = dataGridView1.Rows.Count;
                string strIM_Ids = "";
                int IntCheck = 0;
                for (int i = 0; i < intcount; i++)
                {
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long IM_Id = 0;
                            IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIM_Ids = strIM_Ids + IM_Id.ToString() + ",";
                            IntCheck = IntCheck + 1;
                        }
                    }
                }
                if (IntCheck > 0)
                {
                    strIM_Ids = strIM_Ids.Substring(0, strIM_Ids.Length - 1);
                }
                else
                {
                    // The "nothing selected" case returns true, so btnSMSSeviceNew_Click stops
                    // instead of trying the next template.
                    strIM_Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                if (strIM_Ids != "")
                {
                    // Only "C" reads customer numbers. Any other flag, including "A" and "S" from
                    // the caller, reads through the agent lookup.
                    if (strFlag == "C")
                    {
                        ListSMS = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref list_objacc, strIM_Ids);
                    }
                    else
                    {
                        ListSMS = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref list_objacc, strIM_Ids);
                    }
                    // list_objacc is filled by the same lookup call and is indexed in step with
                    // ListSMS, so it needs an account at every index of the invoice list.
                    for (int i = 0; i < ListSMS.Count; i++)
                    {
                        // The five mobile fields are concatenated here only to test whether any is
                        // filled. The joined string is never sent.
                        String strMobNo = "";

                        if (list_objacc[i].AccDetails.CtMob1__AD_CtMob1 != null && list_objacc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobNo = list_objacc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (list_objacc[i].AccDetails.CtMob2__AD_CtMob2 != null && list_objacc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobNo = strMobNo + list_objacc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (list_objacc[i].AccDetails.CtMob3__AD_CtMob3 != null && list_objacc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMobNo = strMobNo + list_objacc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (list_objacc[i].AccDetails.CtMob4__AD_CtMob4 != null && list_objacc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobNo = strMobNo + list_objacc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (list_objacc[i].AccDetails.CtMob5__AD_CtMob5 != null && list_objacc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobNo = strMobNo + list_objacc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // One account with no number at all stops the whole batch. Messages
                        // already sent for earlier invoices in this pass are not undone.
                        if (strMobNo == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            IsExist = true;
                            return true;
                        }
                        // The same variable set is shared by every number of this invoice, so each
                        // recipient gets identical message text.
                        Weldano.SmsVariable clsVariabale = new Weldano.SmsVariable();
                        clsVariabale.Prefix = ListSMS[i].Prefix__IM_Prefix;
                        clsVariabale.InvNo = ListSMS[i].InvNo__IM_InvNo;
                        clsVariabale.InvoiceNo = ListSMS[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariabale.InvDate = ListSMS[i].Date__IM_Date;
                        clsVariabale.LrNo = ListSMS[i].LRNo__IM_LRNo;
                        clsVariabale.LrDate = ListSMS[i].LRDate__IM_LRDate;
                        clsVariabale.Amount = ListSMS[i].BillAmt__IM_BillAmt;
                        clsVariabale.TransportName = ListSMS[i].TransportName__IM_Transport;
                        clsVariabale.CustName = ListSMS[i].CustName;
                        clsVariabale.AgentName = ListSMS[i].AgentName;

                        // Each filled mobile field gets its own Send_Message call. An account with
                        // three numbers produces three sends and up to three log lines.
                        if (list_objacc[i].AccDetails.CtMob1__AD_CtMob1 != null && list_objacc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobNo = list_objacc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strMobNo, ListSMS[i].InvNo__IM_InvNo.ToString(), clsVariabale);
                        }
                        if (list_objacc[i].AccDetails.CtMob2__AD_CtMob2 != null && list_objacc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobNo = list_objacc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strMobNo, ListSMS[i].InvNo__IM_InvNo.ToString(), clsVariabale);
                        }
                        if (list_objacc[i].AccDetails.CtMob3__AD_CtMob3 != null && list_objacc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMobNo = list_objacc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strMobNo, ListSMS[i].InvNo__IM_InvNo.ToString(), clsVariabale);

                        }
                        if (list_objacc[i].AccDetails.CtMob4__AD_CtMob4 != null && list_objacc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobNo = list_objacc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strMobNo, ListSMS[i].InvNo__IM_InvNo.ToString(), clsVariabale);
                        }
                        if (list_objacc[i].AccDetails.CtMob5__AD_CtMob5 != null && list_objacc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobNo = list_objacc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strMobNo, ListSMS[i].InvNo__IM_InvNo.ToString(), clsVariabale);

                        }
                    }
                }
              
                return IsExist;
                }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the message from the template and the invoice variables, sends it through the
        /// gateway and, when the gateway answers "OK", appends a CSV line under SMS\Outbox. Any
        /// other reply is dropped without a log entry or a message.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string strDescriptionTemp = "";
            strDescriptionTemp = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);


            string str = "";
            str = Weldano.sms.SendSMS_GateWay_New(Number, strDescriptionTemp, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (str == "OK")
            {
                string strFilename = "";
                string strFilePath = AppDomain.CurrentDomain.BaseDirectory;
                // The folders are created with a "\\SMS" suffix, while the file path below appends
                // "SMS\Outbox\" with no leading separator. Both reach the same folder because
                // AppDomain's BaseDirectory normally ends with a backslash.
                if (!System.IO.Directory.Exists(strFilePath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(strFilePath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(strFilePath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(strFilePath + "\\SMS\\Outbox");
                }
                // The timestamp has the form yyyyMMdd_HHmmss, for example 20240105_093007. Two
                // sends for the same invoice within one second share the name, and FileMode.Append
                // adds the second line to the first file.
                strFilename = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // The file name joins the company code, the timestamp and the invoice number, and
                // ends in .csv.
                strFilename = strFilePath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + strFilename + "_" + InvNo + ".csv";
                System.IO.FileStream fs = new System.IO.FileStream(strFilename, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter objSWriter = new System.IO.StreamWriter(fs);
                // The line holds the number and the Desc argument, which is the template as passed
                // in, not the built strDescriptionTemp text.
                Desc = Number + "," + Desc;
                objSWriter.WriteLine(Desc);
                // Closing the writer also closes the underlying FileStream.
                objSWriter.Close();
            }
        }
        #endregion

        #region  ---btnSMSSeviceNew_Click---  
        /// <summary>
        /// Opens the SMS setup dialog for the first ticked bill's customer, then sends the
        /// templates the dialog returns. ReturnSMSType 1 means SMS. Any other value takes the
        /// WhatsApp path.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // A null CurrentRow makes dr.Index throw, and the catch below reports it. An empty
                // IM_Id cell returns quietly.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                this.intRow = dr.Index;
                if (this.dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                ABM_6.Forms.Invoice.frmsmsNew objfrmsmsnew = new Invoice.frmsmsNew();

                bool blnexist = false;
                long CustomerId = 0;
                // Only the first ticked row's customer is used, and the final grid row is skipped.
                // With nothing ticked, CustId stays 0.
                for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        if (CustomerId == 0)
                        {
                            CustomerId = long.Parse(dataGridView1["IM_CustId", k].Value.ToString());
                            break;
                        }
                    }
                }

                objfrmsmsnew.CustId = CustomerId;
                objfrmsmsnew.ShowDialog();
                // objAcc is read from the dialog after it closes, whichever send path follows.
                objAcc = objfrmsmsnew.ObjAcc;
                if (objfrmsmsnew.ReturnSMSType == 1)
                {
                    string[] strITEM = objfrmsmsnew.Item;
                    string[] strITEMS = objfrmsmsnew.ItemS;
                    string[] strITEMA = objfrmsmsnew.ItemA;
                    string[] strSMSDESCRIPTION = objfrmsmsnew.SMSDescription;
                    string[] strSMSDESCRIPTIONSELF = objfrmsmsnew.SMSDescriptionSelf;
                    string[] strSMSAGENTDESCRIPTIONAGENT = objfrmsmsnew.SMSAgentDescriptionAgent;

                    // Customer, agent and self templates are sent in that order. Each item index K
                    // picks the description at the same index, so each description array must be
                    // at least as long as its item array.
                    if (strITEM != null)
                    {
                        if (strITEM.Length > 0)
                        {
                            for (int K = 0; K < strITEM.Length; K++)
                            {
                                // Each sendSMS call scans the grid's ticks again, so every
                                // template goes to the full ticked set of bills. A true result
                                // aborts all remaining templates, and "OK" is not shown.
                                blnexist = sendSMS(strSMSDESCRIPTION[K], "C");
                                if (blnexist == true)
                                {
                                    return;
                                }
                            }
                        }
                    }
                    if (strITEMA != null)
                    {
                        if (strITEMA.Length > 0)
                        {
                            for (int K = 0; K < strITEMA.Length; K++)
                            {
                                blnexist = sendSMS(strSMSAGENTDESCRIPTIONAGENT[K], "A");
                                if (blnexist == true)
                                {
                                    return;
                                }
                            }
                        }
                    }
                    if (strITEMS != null)
                    {
                        if (strITEMS.Length > 0)
                        {
                            for (int K = 0; K < strITEMS.Length; K++)
                            {
                                blnexist = sendSMS(strSMSDESCRIPTIONSELF[K], "S");
                                if (blnexist == true)
                                {
                                    return;
                                }
                            }
                        }
                    }
                    MessageBox.Show("OK");
                }
                else
                {
                    string[] strITEM = objfrmsmsnew.Item;
                    string[] strSMSDESCRIPTION = objfrmsmsnew.SMSDescription;
                    if (strSMSDESCRIPTION != null)
                    {
                        if (strSMSDESCRIPTION.Length > 0)
                        {
                            // The WhatsApp path hands all descriptions and items over in one call,
                            // with the "C" flag.
                            blnexist = sendSMS_WhatsApp(strSMSDESCRIPTION, strITEM, "C");
                            if (blnexist == true)
                            {
                                return;
                            }
                        }
                    }
                }

            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "----state Category----------"
        /// <summary>
        /// Changing the commission filter refills the grid only while FilterFlag is "T". The
        /// exception catch covers errors raised while filling.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A header click lets the grid reorder its rows, and Set_Color_CalculateTotal then runs
        /// again over the new order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Same FilterFlag guard as the other filter combos. No catch here, so a fill error reaches
        /// the caller.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }
        #region "---Set Discount Percentage"
        /// <summary>
        /// For each ticked row, including the grid's final row, Update_NetAmountIn_invoice_master
        /// runs with that bill id at once. Clear_Bill then UnClear_Bill run once over the joined id
        /// list, and the grid is refilled.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int intcount = 0;
            string im_ids = "";
            for (int k = 0; k < dataGridView1.Rows.Count; k++)
            {
                if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                {
                    Int64 Im_ids = Convert.ToInt64(dataGridView1["IM_Id", k].Value.ToString());
                    im_ids = im_ids + Im_ids.ToString() + ",";
                    Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master(Im_ids);
                    intcount = intcount + 1;
                }
            }
            if (intcount > 0)
            {
                // For example, ticked ids 7 and 9 give "7,9" for both bill calls, each with type
                // "I".
                im_ids = im_ids.Substring(0, im_ids.Length - 1);
                Program.ObjInvoiceDL.Clear_Bill("I", im_ids);
                Program.ObjInvoiceDL.UnClear_Bill("I", im_ids);
                MessageBox.Show("Done");
                Fill_InviceGridView();
            }
            else {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
           
        }
        #endregion

        /// <summary>
        /// Only the digits 0 to 9 and backspace (char 8) reach the discount box. Every other key is
        /// swallowed.
        /// </summary>
        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        #region "--- category name key down----"
        /// <summary>
        /// Any key pressed in the sub type box opens a pick list filled from keyword group 666. The
        /// chosen text is written into the box, and focus moves on with TAB.
        /// </summary>
        private void txtAccSubType_KeyDown(object sender, KeyEventArgs e)
        {
            ABM_6.MDI.frmList objfrmlist = new MDI.frmList();
            objfrmlist.strKeyCode = "SubType";
            objfrmlist.intKeyNo = 666;

            // Key values 65 to 90 are the A to Z keys. Pressing S, for example, passes "S" as the
            // list's starting text, while other keys open the list with no text.
            if ((int)e.KeyValue >= 65 && (int)e.KeyValue <= 90)
            {
                objfrmlist.InputText = e.KeyCode.ToString();

            }

            List<ABM6_Item.Keyword> lstKeyWord = new List<ABM6_Item.Keyword>();
            lstKeyWord = Program.ObjKeywordDL.FillList(objfrmlist.intKeyNo);

            List<AmisysItem> objList = new List<AmisysItem>();
            for (int i = 0; i < lstKeyWord.Count; i++)
            {
                objList.Add(new AmisysItem(lstKeyWord[i].KeyValue__Z_KeyValue, lstKeyWord[i].GrpNo__Z_GrpNo));
            }
            objfrmlist.Myitems = objList;
            // The list opens 10 pixels up and left of the box's position inside groupBox1, at a
            // fixed 300 by 350 size.
            objfrmlist.X_Axis = this.groupBox1.Location.X + txtAccSubType.Location.X - 10;
            objfrmlist.Y_Axis = this.groupBox1.Location.Y + txtAccSubType.Location.Y - 10;
            objfrmlist.W_Width = 300;
            objfrmlist.H_Height = 350;

            objfrmlist.ShowDialog();

            Weldano.AmisysItem objDiscType = objfrmlist.SelItem;

            // Setting the text raises txtAccSubType_TextChanged, which refills the grid while
            // FilterFlag is "T".
            txtAccSubType.Text = objDiscType.Text;
            SendKeys.Send("{TAB}");
        }
        #endregion

        private void txtAccSubType_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Returns false when email is ticked and either the sender id or its password is empty,
        /// and shows the same setup hint for both cases. It returns true when email is unticked,
        /// and also after an exception.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    string Msg = "";
                    Msg = "Please configure email" + Environment.NewLine;
                    Msg += " Menu : Setting -> SMS and E-Mail Setting ";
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking WhatsApp first runs its handler, which sets the button to "&Print". The
            // "E-Mail" text below then replaces it. Validate_Mail here only shows the warning, and
            // the box stays ticked whatever it returns.
            if (chkEmail.Checked == true)
            {
                chkWhatsapp.Checked = false;
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            } else{ btnPrintNew.Text = "&Print"; }
            
        }

        /// <summary>
        /// Mirrors the email handler, so at most one delivery mode is ticked. The &amp; in the
        /// button texts marks the access key letter.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked == true)
            {
                chkEmail.Checked = false;
                btnPrintNew.Text = "&Whatsapp";
            }
            else { btnPrintNew.Text = "&Print"; }
        }
    }
}
