/*
 * Lists the invoices ticked in the grid and acts on them: it prints challans, packing slips or
 * transport slips, sends SMS messages, clears agent commission, recalculates net amounts and
 * exports a JSON upload file. Print_DelivaryChallan_Double and Read_DataforUpload both collect
 * ticked IM_Id values into a comma-separated string and pass it to data-layer calls. sendSMS and
 * Send_Message run once per message template chosen in the SMS dialog. Several filter combo boxes
 * reload the grid only while FilterFlag is "T", and the e-mail and WhatsApp check boxes switch
 * each other off and relabel the print button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net.Cache;
using System.Net.Mail;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Media;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using System.ComponentModel.Design;
using ABM6_Account;
using ABM6_Item.Defination;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressList : Form
    {
        /// <summary>
        /// Collects every ticked, visible row into a comma-separated id list, picks a report file
        /// and heading from cmbPrintList, builds the report parameters, then sends the report by
        /// e-mail or WhatsApp, uploads it, or shows it in the viewer. If any selected row fails the
        /// column 5 check, the whole print is abandoned.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // The loop stops one short of Rows.Count, so the last grid row is never examined.
            int intCnt = dataGridView1.Rows.Count - 1;
            int intInvoiceCounter = 0;
            List<long> InvIds = new List<long>();
            string strIds = "";
            long lngInvoiceNo = 0;
            for (int intRowCnt = 0; intRowCnt < intCnt; intRowCnt++)
            {
                // Reset on each row, so a skipped row never carries over the previous row's id.
                lngInvoiceNo = 0;
                if (Convert.ToBoolean(dataGridView1[0, intRowCnt].Value) == true)
                {
                    if (dataGridView1.Rows[intRowCnt].Visible == true)
                    {
                        // A ticked row whose column 5 is null or holds "reference" stops the whole
                        // print with a warning, even if other valid rows were already collected.
                        if (dataGridView1[5, intRowCnt].Value != null && dataGridView1[5, intRowCnt].Value.ToString() != "reference")
                        {
                            lngInvoiceNo = long.Parse(dataGridView1["IM_Id", intRowCnt].Value.ToString());
                            // Ids are appended with a trailing comma: rows with IM_Id 12 and 15
                            // give "12,15," here.
                            strIds = strIds + lngInvoiceNo.ToString() + ",";
                            intInvoiceCounter = intInvoiceCounter + 1;

                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


                    }
                }
            }


            // Rows that are ticked but hidden do not count, so hiding every ticked row also ends
            // here.
            if (intInvoiceCounter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Drops the final comma, turning "12,15," into "12,15". This is safe because the
                // counter check above guarantees at least one id was appended.
                strIds = strIds.Substring(0, strIds.Length - 1);
                // The Y/N flag is passed to the report as the HeaderVisible parameter.
                string strWithAddress = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                // Default heading and report file. The default report file stays in use when the
                // selected option matches none of the branches below, while the final else changes
                // only the heading.
                string strHead = "D E L I V E R Y  C H A L L A N";
                ABM_6.Reports.Master.rptViewer ObjRptViewer = new ABM_6.Reports.Master.rptViewer();
                ObjRptViewer.ReportName = "DeliveryChallanReport.Rpt";

                if (cmbPrintList.Text == "Challan")
                {
                    strHead = "D E L I V E R Y  C H A L L A N";
                    ObjRptViewer.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Image")
                {
                    // This option first has the data layer fill item image rows for the selected
                    // invoice ids, and only then picks the image report, so that work is done
                    // before the viewer is loaded.
                    Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptItemImages(strIds);
                    strHead = "D E L I V E R Y  C H A L L A N";
                    ObjRptViewer.ReportName = "rptInvoiceChallanReportImages.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    ObjRptViewer.ReportName = "DeliveryChallanReport.Rpt";
                    strHead = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    ObjRptViewer.ReportName = "rptPackingSlipDouble.Rpt";
                    strHead = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    ObjRptViewer.ReportName = "rptPackingSlipTriplicate.Rpt";
                    strHead = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    ObjRptViewer.ReportName = "rptInvoiceChallan.Rpt";
                    strHead = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Haste Challan Trasport")
                {
                    ObjRptViewer.ReportName = "rptHasteChallan.Rpt";
                    strHead = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    ObjRptViewer.ReportName = "rptTransportCopy.Rpt";
                    strHead = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "Transport Sticker")
                {
                    ObjRptViewer.ReportName = "rptTransportSticker.Rpt";
                    strHead = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    ObjRptViewer.ReportName = "rptTransportEwaybill.Rpt";
                    strHead = "T R A N S P O R T  S L I P";
                }
                else
                {
                    // Any unlisted print option keeps DeliveryChallanReport.Rpt but is headed as a
                    // packing slip.
                    strHead = "P A C K I N G   S L I P";
                }
                ObjRptViewer.ReportPath = Program.oGlobal.RptPath;
                // Without print preview the viewer is told to print directly. The value is the
                // text flag "T", not a bool.
                if (chkPrintPreview.Checked == false)
                {
                    ObjRptViewer.DirectPrint = "T";
                }
                // Reads MaxCounter1 from the ChallanList section of the company INI file and falls
                // back to "20" when it is absent. The value is passed to the report as DMFactor.
                string strDMFctor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                // Builds the place line as city, state and pincode, for example
                // "City,State-123456".
                string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                // Each parameter is passed to the report by name. strIds1 carries the same
                // comma-separated id list built above, and GSTNo is sent twice, under "strGSTNo"
                // and "GSTNo". State and StateCode are fixed literals rather than values read from
                // settings.
                List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();
                param.Add(new Weldano.AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                param.Add(new Weldano.AmisysItem("DMFactor", 0, strDMFctor, 0));
                param.Add(new Weldano.AmisysItem("Header", 0, strHead, 0));
                param.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                param.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                param.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                param.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                param.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                param.Add(new Weldano.AmisysItem("Place", 0, Place, 0));
                param.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                param.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                ObjRptViewer.ParameterList = param;
                // The output route is chosen by the first ticked box in this order: e-mail,
                // WhatsApp, the newer WhatsApp upload, and otherwise an on-screen viewer. Only one
                // route runs per call.
                if (chkEmail.Checked == true)
                {
                    ObjRptViewer.blnmail = true;
                    ObjRptViewer.ToEmail = MailId;
                    ObjRptViewer.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string strFileName = "";
                    // The dialog's chosen name gets ".pdf" appended, so a name typed with an
                    // extension ends up with two.
                    SaveFileDialog ObjSaveFileDialog = new SaveFileDialog();
                    ObjSaveFileDialog.Title = "Save PDF Files";
                    if (ObjSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        strFileName = ObjSaveFileDialog.FileName + ".pdf";
                    }
                    ObjRptViewer.FileName = strFileName;
                    ObjRptViewer.blnwhatapp = true;
                    ObjRptViewer.ToNumber = WhatsAppNo;
                    ObjRptViewer.Load_Function();
                }
                else if (chkwhatsappnew.Checked == true)
                {
                    // The export and upload flags make Load_Function produce and upload the file.
                    // It must run before the API call below, because that call reads strAdress and
                    // strfileName from the viewer after loading.
                    ObjRptViewer.ExportFlag = "T";
                    ObjRptViewer.UploadFlag = "T";
                    ObjRptViewer.blnwhatapp = false;
                    ObjRptViewer.Load_Function();
                    // The upload still happens when no WhatsApp number is set; only the API
                    // message is skipped.
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", ObjRptViewer.strAdress, ObjRptViewer.strfileName);
                    }
                }
                else
                {
                    ObjRptViewer.Show();
                }
                return;
            }
        }
        /// <summary>
        /// Sends one SMS template to the customers (flag "C") or the agents (any other flag) of
        /// every ticked invoice, once per stored mobile number. It returns true when the caller
        /// should stop: nothing is selected, an account has no number, or an exception occurred.
        /// Otherwise it returns false.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool blnstate = false;
                // Unlike the print loop, this one scans every row including the last.
                int intCnt = dataGridView1.Rows.Count;
                string strids = "";
                int intCnter = 0;
                for (int intRow = 0; intRow < intCnt; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        long lGvId = 0;
                        lGvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        strids = strids + lGvId.ToString() + ",";
                        intCnter = intCnter + 1;
                    }
                }
                if (intCnter > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    strids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns true so that the caller's template loop stops instead of showing the
                    // same warning once per template.
                    return true;
                }
                List<ABM6_Account.Account> Lst = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> clsinv = new List<ABM6_Invoice.Defination.Invoice>();
                if (strids != "")
                {
                    // Only "C" reads customer accounts. Both "A" and "S" from the SMS dialog fall
                    // through to the agent read.
                    if (strFlag == "C")
                    {
                        // The data layer fills Lst through ref alongside the returned invoices.
                        // The loop below indexes both lists by the same position, so Lst must hold
                        // at least as many entries as clsinv.
                        clsinv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Lst, strids);
                    }
                    else
                    {
                        clsinv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Lst, strids);
                    }
                    for (int index = 0; index < clsinv.Count; index++)
                    {
                        // The joined list of up to five numbers is used only to detect an account
                        // with no number at all. Each number is then sent on its own in the second
                        // group of checks below.
                        string CtMob = "";
                        if (Lst[index].AccDetails.CtMob1__AD_CtMob1 != null && Lst[index].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            CtMob = Lst[index].AccDetails.CtMob1__AD_CtMob1.ToString() + ",";
                        }
                        if (Lst[index].AccDetails.CtMob2__AD_CtMob2 != null && Lst[index].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            CtMob = CtMob + Lst[index].AccDetails.CtMob2__AD_CtMob2.ToString() + ",";
                        }
                        if (Lst[index].AccDetails.CtMob3__AD_CtMob3 != null && Lst[index].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            CtMob = CtMob + Lst[index].AccDetails.CtMob3__AD_CtMob3.ToString() + ",";
                        }
                        if (Lst[index].AccDetails.CtMob4__AD_CtMob4 != null && Lst[index].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            CtMob = CtMob + Lst[index].AccDetails.CtMob4__AD_CtMob4.ToString() + ",";
                        }
                        if (Lst[index].AccDetails.CtMob5__AD_CtMob5 != null && Lst[index].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            CtMob = CtMob + Lst[index].AccDetails.CtMob5__AD_CtMob5.ToString() + ",";
                        }
                        // One account without any number aborts the remaining invoices too.
                        // Invoices earlier in the list have already had their messages sent.
                        if (CtMob == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnstate = true;
                            return true;
                        }
                        CtMob = CtMob.Substring(0, CtMob.Length - 1);
                        // The same variable set fills the template for every number on this
                        // invoice, so all contacts of one account receive identical text.
                        Weldano.SmsVariable objVariable = new Weldano.SmsVariable();
                        objVariable.Prefix = clsinv[index].Prefix__IM_Prefix;
                        objVariable.InvNo = clsinv[index].InvNo__IM_InvNo;
                        objVariable.InvoiceNo = clsinv[index].InvoiceNumber__IM_InvoiceNo;
                        objVariable.InvDate = clsinv[index].Date__IM_Date;
                        objVariable.LrNo = clsinv[index].LRNo__IM_LRNo;
                        objVariable.LrDate = clsinv[index].LRDate__IM_LRDate;
                        objVariable.Amount = clsinv[index].BillAmt__IM_BillAmt;
                        objVariable.TransportName = clsinv[index].TransportName__IM_Transport;
                        objVariable.CustName = clsinv[index].CustName;
                        objVariable.AgentName = clsinv[index].AgentName;

                        // Each non-empty mobile field triggers a separate send. An account with
                        // CtMob1 and CtMob3 filled gets two messages, and each successful send
                        // writes its own log file.
                        if (Lst[index].AccDetails.CtMob1__AD_CtMob1 != null && Lst[index].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            CtMob = Lst[index].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, CtMob, clsinv[index].InvNo__IM_InvNo.ToString(), objVariable);
                        }
                        if (Lst[index].AccDetails.CtMob2__AD_CtMob2 != null && Lst[index].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            CtMob = Lst[index].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, CtMob, clsinv[index].InvNo__IM_InvNo.ToString(), objVariable);
                        }
                        if (Lst[index].AccDetails.CtMob3__AD_CtMob3 != null && Lst[index].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            CtMob = Lst[index].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, CtMob, clsinv[index].InvNo__IM_InvNo.ToString(), objVariable);
                        }
                        if (Lst[index].AccDetails.CtMob4__AD_CtMob4 != null && Lst[index].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            CtMob = Lst[index].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, CtMob, clsinv[index].InvNo__IM_InvNo.ToString(), objVariable);
                        }
                        if (Lst[index].AccDetails.CtMob5__AD_CtMob5 != null && Lst[index].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            CtMob = Lst[index].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, CtMob, clsinv[index].InvNo__IM_InvNo.ToString(), objVariable);
                        }
                    }
                }
                return blnstate;
            }
            catch (Exception exc)
            {
                // Errors are reported to the user and to the exception log, and true is returned
                // so the caller stops sending further templates.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Builds the message text from the template, the company name and the invoice variables,
        /// then sends it through the SMS gateway with the configured user id and password. Only
        /// when the gateway replies exactly "OK" does it write a one-line CSV record into
        /// SMS\Outbox under the application base directory.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string strSend = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string Response = "";
            Response = Weldano.sms.SendSMS_GateWay_New(Number, strSend, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (Response == "OK")
            {
                string strFilePath = System.AppDomain.CurrentDomain.BaseDirectory;

                // The two folders are created in order, parent first, so the Outbox check below
                // always has its parent in place.
                if (!System.IO.Directory.Exists(strFilePath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(strFilePath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(strFilePath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(strFilePath + "\\SMS\\Outbox");
                }
                // Builds a timestamp of year, two-digit month and day, an underscore, then
                // two-digit hour, minute and second.
                string strFileName = System.DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "_"
                                 + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // For company code 3 and invoice 101, the name becomes "3_" plus the timestamp
                // plus "_101.csv". FileMode.Create replaces a file of the same name, so two sends
                // for one invoice within the same second keep only the last record.
                string strPath = strFilePath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strFileName + "_" + InvNo + ".csv";
                FileStream objfs = new System.IO.FileStream(strPath, FileMode.Create, FileAccess.Write);
                StreamWriter strw = new System.IO.StreamWriter(objfs);
                // The record is the number, a comma, then the Desc argument.
                Desc = Number + "," + Desc;
                strw.WriteLine(Desc);
                strw.Close();
            }
        }



        /// <summary>
        /// Opens the SMS dialog for the customer of the first ticked row, then sends the templates
        /// the user chose. With SMS type 1 it sends the customer templates, then the agent
        /// templates, then the self templates, and any true result from sendSMS ends the whole
        /// sequence. Any other type goes to the WhatsApp sender with the customer flag.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow ObjDataGridViewRow = new DataGridViewRow();
                ObjDataGridViewRow = dataGridView1.CurrentRow;
                intRow = ObjDataGridViewRow.Index;
                // Nothing happens when the current row has no IM_Id, even if other rows are
                // ticked.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                string[] str, stra, strs, strMSMDescription, strMSMDescriptionSelf, strMSMDescriptionAgent;
                ABM_6.Forms.Invoice.frmsmsNew ObjFrmSMS = new ABM_6.Forms.Invoice.frmsmsNew();
                bool state = false;
                long CustId = 0;
                // Only the first ticked row supplies CustId. If no row is ticked, the dialog opens
                // with CustId 0.
                for (int intCnt = 0; intCnt < dataGridView1.Rows.Count - 1; intCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intCnt].Value) == true)
                    {
                        if (CustId == 0)
                        {
                            CustId = long.Parse(dataGridView1["IM_CustId", intCnt].Value.ToString());
                            break;
                        }
                    }
                }
                ObjFrmSMS.CustId = CustId;
                ObjFrmSMS.ShowDialog();
                // The account chosen in the dialog is kept in the form's objAcc field whether or
                // not anything is sent.
                objAcc = ObjFrmSMS.ObjAcc;
                if (ObjFrmSMS.ReturnSMSType == 1)
                {
                    str = ObjFrmSMS.Item;
                    strs = ObjFrmSMS.ItemS;
                    stra = ObjFrmSMS.ItemA;
                    strMSMDescription = ObjFrmSMS.SMSDescription;
                    strMSMDescriptionSelf = ObjFrmSMS.SMSDescriptionSelf;
                    strMSMDescriptionAgent = ObjFrmSMS.SMSAgentDescriptionAgent;
                    if (str != null && str.Length > 0)
                    {
                        // Each template index is used to read the matching description, so every
                        // description array must be at least as long as its item array.
                        for (int inti = 0; inti < str.Length; inti++)
                        {
                            state = sendSMS(strMSMDescription[inti], "C");
                            if (state == true)
                            {
                                return;
                            }
                        }
                    }
                    if (stra != null && stra.Length > 0)
                    {
                        for (int inti = 0; inti < stra.Length; inti++)
                        {
                            state = sendSMS(strMSMDescriptionAgent[inti], "A");
                            if (state == true)
                            {
                                return;
                            }
                        }
                    }
                    if (strs != null && strs.Length > 0)
                    {
                        for (int inti = 0; inti < strs.Length; inti++)
                        {
                            state = sendSMS(strMSMDescriptionSelf[inti], "S");
                            if (state == true)
                            {
                                return;
                            }
                        }
                    }
                    // Shown only when all three groups have finished without any stop result from
                    // sendSMS.
                    MessageBox.Show("OK");
                }
                else
                {
                    str = ObjFrmSMS.Item;
                    strMSMDescription = ObjFrmSMS.SMSDescription;
                    if (strMSMDescription != null && strMSMDescription.Length > 0)
                    {
                        state = sendSMS_WhatsApp(strMSMDescription, str, "C");
                        if (state == true)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid only while FilterFlag is "T", so changes made while FilterFlag holds
        /// any other value do not trigger a reload.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Same reload rule as the local/outstation filter.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Toggles the manual commission-clear state of the current invoice. AgentCommId 0 or empty
        /// offers to clear it (writes 1), 1 offers to unclear it (writes 0), and any value above 1
        /// is refused as already cleared. The grid is refreshed afterwards.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The last grid row is treated as having no invoice and is ignored.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // A light yellow background in column 3 marks a row that may not be cleared. The
                // check compares the colours' string forms, so only the named LightYellow colour
                // matches.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                int intAgentCommId = 0;
                if (dataGridView1["AgentCommId", intRow].Value != null && dataGridView1["AgentCommId", intRow].Value.ToString() != "")
                {
                    intAgentCommId = Convert.ToInt32(dataGridView1["AgentCommId", intRow].Value.ToString());
                }
                if (intAgentCommId > 1)
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (intAgentCommId == 1)
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            // GvId must be positive; a zero or negative id skips the database call
                            // and the success message.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 0);
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            // Choosing No only writes a log entry; nothing in the database
                            // changes.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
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
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 1);
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }

                // Runs after either dialog answer, so the grid is refreshed even when the user
                // chose No. GvId is then reset so later handlers do not reuse this invoice.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the stored net amount for each ticked invoice, one data-layer call per row,
        /// then reloads the grid once at the end. Every row is scanned, including the last.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int intCount = 0;
            for (int inti = 0; inti < dataGridView1.Rows.Count; inti++)
            {
                if (Convert.ToBoolean(dataGridView1[0, inti].Value) == true)
                {
                    Int64 IntId = Convert.ToInt64(dataGridView1["IM_Id", inti].Value.ToString());
                    Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master(IntId);
                    intCount++;
                }
            }
            // The grid is not reloaded when nothing was ticked.
            if (intCount <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Done");
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Same FilterFlag reload rule as the other filter combo boxes.
        /// </summary>
        private void cmbDiscount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Requires a selected agent and at least one ticked row. It reads GST invoice data for the
        /// ticked ids, turns the table into JSON and writes it under Bills\&lt;company
        /// code&gt;\Json in the application base directory. If e-mail is ticked, it also mails the
        /// file to the agent.
        /// </summary>
        public void Read_DataforUpload()
        {
            try
            {
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                ABM6_Invoice.Defination.Invoice oneInvoiceBill = new ABM6_Invoice.Defination.Invoice();

                // Like the print loop, this skips the last grid row, but it does not check
                // visibility or column 5.
                int intCnt = dataGridView1.Rows.Count - 1;
                int intInvoiceCounter = 0;
                string strIds = "";
                long IntInvoiceNo = 0;
                for (int intRowCnt = 0; intRowCnt < intCnt; intRowCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowCnt].Value) == true)
                    {
                        IntInvoiceNo = long.Parse(dataGridView1["IM_Id", intRowCnt].Value.ToString());
                        strIds = strIds + IntInvoiceNo.ToString() + ",";
                        intInvoiceCounter = intInvoiceCounter + 1;
                    }
                }
                if (intInvoiceCounter == 0)
                {
                    MessageBox.Show("Select Record To Upload", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Trims the trailing comma; at least one id is guaranteed by the check above.
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "Bills\\" + Program.oGlobal.CmpCode + "\\Json\\";
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }

                DataTable dtbInvoice = new DataTable("dtbInvoice");
                dtbInvoice = Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_CSV(strIds);
                string PRD = Program.ObjInvoiceDL.DataTableToJSONWithStringBuilder(dtbInvoice);

                string strDate = "";
                // The timestamp format ends with an AM/PM designator, and the agent's display text
                // goes in front of it with no separator.
                strDate = DateTime.Now.ToString("yyyyMMddHHmmsstt");
                string strFilepath = strPath + alstagent.SelText + strDate + ".json";
                // The JSON file is written before the e-mail checks, so it stays on disk even when
                // sending is abandoned.
                File.WriteAllText(strFilepath, PRD);
                string Action = "Dear Sir/Madam," + Environment.NewLine + Environment.NewLine;
                Action = Action + "Please find the attachment. " + Environment.NewLine + Environment.NewLine;
                if (chkEmail.Checked == true)
                {
                    // A missing agent e-mail stops the method before the success message, although
                    // the file was already written.
                    if (AgentEmail == "")
                    {
                        MessageBox.Show("Add Agent Email ");
                        return;
                    }
                    Program.ObjInvoiceDL.Send_Email(strFilepath, AgentEmail, "Invoice Bill", Action);
                }
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTCS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Ticking e-mail unticks WhatsApp first. If WhatsApp was ticked, that fires its handler,
        /// which sets the button to "&amp;Print", and the text is then set to "E-Mail" afterwards.
        /// Keeping this order keeps the right label.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                chkWhatsapp.Checked = false;
                // Validate_Mail runs each time e-mail is ticked, before the label changes.
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }

        /// <summary>
        /// Mirrors the e-mail handler: ticking WhatsApp unticks e-mail before the label is set. The
        /// newer WhatsApp upload box is not touched by either handler.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked == true)
            {
                chkEmail.Checked = false;
                btnPrintNew.Text = "&Whatsapp";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }
    }
}
