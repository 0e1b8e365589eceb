/*
 * Handles actions on the invoice list grid for the rows the user has ticked in column 0 or the
 * current row: setting or clearing the manual clear flag on a bill or on its agent commission,
 * printing challan, packing slip and transport reports through rptViewer, sending SMS per selected
 * invoice, and recomputing net amounts. Rows are identified by their IM_Id cell; the clear
 * handlers store the current row and id in the form's intRow and GvId fields, act on them, refresh
 * the grid and reset GvId. SMS flow runs btnSMSSeviceNew_Click, then frmsmsNew, then sendSMS per
 * template, then Send_Message per phone number. The email and WhatsApp checkboxes exclude each
 * other and set the print button caption.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Net.Mail;
using ABM6_Invoice.Defination;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscList : Form
    {
        #region Function
        /// <summary>
        /// Sets or removes the manual clear mark on the current bill. The grid's last row is
        /// ignored, rows with a light yellow cell in column 3 are refused, and the IM_RMClear and
        /// Flag cells decide whether the user is asked to clear, asked to unclear, or told the bill
        /// is already clear. After the database call the grid is reloaded through Update_FillGV.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }


                // The last grid row is never acted on; selecting it returns before intRow or GvId
                // are changed.
                if (!((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index))
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    // GvId is a form field, so its value stays set until it is reset to zero at
                    // the end of the handler. If the cell is empty, Int64.Parse throws and the
                    // catch below reports it.
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // The test compares the ToString text of the cell's back color with that of
                // Color.LightYellow.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    System.Windows.Forms.MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // Both flags default to "F" when their cell is null or empty, so a row with no
                // values takes the clear path.
                string strClearFlagRM = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strClearFlagRM = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string strClearFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strClearFlag = dataGridView1["Flag", intRow].Value.ToString();
                }

                // Worked cases: Flag "C" with IM_RMClear "F" stops with "already Clear";
                // IM_RMClear "T" offers to unclear, whatever Flag holds; Flag "F" or any other
                // value with IM_RMClear "F" offers to clear.
                if (strClearFlag == "C" && strClearFlagRM == "F")
                {
                    System.Windows.Forms.MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (strClearFlagRM == "T")
                {
                    DialogResult result1 = System.Windows.Forms.MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    switch (result1)
                    {

                        case System.Windows.Forms.DialogResult.Yes:

                            if (GvId > 0)
                            {
                                // Passing "F" removes the manual clear mark; the call is made only
                                // when GvId is positive.
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");

                                LogMessage = "Bill UnClear Successfully.";
                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }
                }
                else
                {
                    DialogResult result1 = System.Windows.Forms.MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    switch (result1)
                    {

                        case System.Windows.Forms.DialogResult.Yes:

                            if (GvId > 0)
                            {
                                // Passing "T" sets the manual clear mark for the bill in GvId.
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");

                                LogMessage = "Bill  Clear Successfully.";
                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }
                }

                // Reached on both Yes and No answers, so the grid is reloaded even when nothing
                // was changed.
                this.Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error on IM_Id, is shown to the user and written
                // to the exception log instead of being rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Event

        /// <summary>
        /// checkBox1 only toggles the visibility of amisysPeriod1.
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
        /// Reloads the invoice grid when the commission filter changes, but only while FilterFlag
        /// is "T"; with any other value the change is ignored.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recomputes row colors and totals on every header click, for example after the grid has
        /// re-sorted its rows.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        #region Print_DelivaryChallan


        /// <summary>
        /// Prints or sends the report chosen in cmbPrintList for every ticked, visible grid row.
        /// The ids are joined into a comma list and passed with the header text, address option and
        /// company details as report parameters. The output goes to email, a saved PDF sent by
        /// WhatsApp, an exported upload sent through the WhatsApp API, or the viewer window,
        /// checked in that order.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // Count minus one, so the loop below never reads the grid's last row.
            int intRowCount = dataGridView1.Rows.Count - 1;
            int intSelectedRow = 0;
            List<Int64> InvIds = new List<Int64>();
            string strIds = "";
            for (int i = 0; i < intRowCount; i++)
            {
                Int64 gvID = 0;

                // A ticked row counts only while visible; ticked rows hidden by a filter are
                // skipped without a message.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A ticked visible row whose column 5 is null or holds the text
                        // "reference" stops the whole print with a warning; nothing is printed
                        // even if other rows were valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            gvID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // Each id is added with a trailing comma, e.g. rows with ids 12 and 15
                            // give "12,15,".
                            strIds = strIds + gvID.ToString() + ",";
                            intSelectedRow = intSelectedRow + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                }
            }



            // When no row passed the checks, the user is asked to select one and nothing is shown
            // or sent.
            if (intSelectedRow == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Drops the trailing comma, turning "12,15," into "12,15".
                strIds = strIds.Substring(0, strIds.Length - 1);
                string withAddress = "N";

                #region Print Option
                // HeaderVisible is passed to the report as "Y" when ChkWithAddress is ticked and
                // "N" otherwise.
                if (ChkWithAddress.Checked == true)
                {
                    withAddress = "Y";
                }
                else { withAddress = "N"; }
                #endregion

                string strheader = "D E L I V E R Y  C H A L L A N";
                ABM_6.Reports.Master.rptViewer objView = new Reports.Master.rptViewer();

                // This report name stays in force for any cmbPrintList text not matched below;
                // those texts only change the header to the packing slip text.
                objView.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    strheader = "D E L I V E R Y  C H A L L A N";
                    objView.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    objView.ReportName = "DeliveryChallanReport.Rpt";
                    strheader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    objView.ReportName = "rptPackingSlipDouble.Rpt";
                    strheader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    objView.ReportName = "rptPackingSlipTriplicate.Rpt";
                    strheader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    objView.ReportName = "rptInvoiceChallan.Rpt";
                    strheader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    objView.ReportName = "rptHasteChallan.Rpt";
                    strheader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    objView.ReportName = "rptTransportCopy.Rpt";
                    strheader = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "Challan-Image")
                {
                    // For the image challan, the selected ids are passed to the data layer before
                    // the image report is loaded.
                    Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptItemImages(strIds);
                    objView.ReportName = "rptInvoiceChallanReportImages.Rpt";
                    strheader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Transport Sticker")
                {
                    objView.ReportName = "rptTransportSticker.Rpt";
                    strheader = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    objView.ReportName = "rptTransportEwaybill.Rpt";
                    strheader = "T R A N S P O R T  S L I P";
                }
                else
                {
                    strheader = "P A C K I N G   S L I P";
                }

                objView.ReportPath = Program.oGlobal.RptPath;
                // With preview off, DirectPrint is set to "T"; with preview on it is left as the
                // viewer's own default.
                if (chkPrintPreview.Checked == false)
                {
                    objView.DirectPrint = "T";
                }
                // Reads MaxCounter1 from the ChallanList section of the company INI file, using
                // "20" when it is not set, and passes it to the report as DMFactor.
                string SetMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                // The place text is built as city, comma, state, dash, pincode.
                string strPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                // Each parameter is given by name with its value in the third argument; the report
                // reads them by these names, so renaming one here breaks the match.
                List<Weldano.AmisysItem> ls = new List<Weldano.AmisysItem>();
                ls.Add(new Weldano.AmisysItem("HeaderVisible", 0, withAddress, 0));
                ls.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ls.Add(new Weldano.AmisysItem("DMFactor", 0, SetMaxCounter, 0));
                ls.Add(new Weldano.AmisysItem("Header", 0, strheader, 0));
                ls.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                ls.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                ls.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ls.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                ls.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                ls.Add(new Weldano.AmisysItem("Place", 0, strPlace, 0));
                // The state name and state code are fixed values here, not read from the company
                // settings.
                ls.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                ls.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));

                objView.ParameterList = ls;

                // Only one output path runs: email wins over the WhatsApp PDF, which wins over the
                // WhatsApp API upload; with none ticked the viewer is shown.
                if (chkEmail.Checked)
                {
                    objView.blnmail = true;
                    objView.ToEmail = MailId;
                    objView.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string savefile = "";
                    SaveFileDialog theDialog = new SaveFileDialog();
                    theDialog.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is exported or sent.
                    if (theDialog.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended unless the name typed already ends with it.
                        savefile = theDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? theDialog.FileName : theDialog.FileName + ".pdf";

                    }
                    else
                        return;
                    objView.FileName = savefile;

                    objView.blnwhatapp = true;
                    objView.ToNumber = this.WhatsAppNo;
                    objView.Load_Function();
                }
                else if (chkwhatsappnew.Checked)
                {
                    // The report is exported and uploaded by Load_Function; the address and file
                    // name it leaves in strAdress and strfileName are then passed to the WhatsApp
                    // API.
                    objView.ExportFlag = "T";
                    objView.UploadFlag = "T";
                    objView.blnwhatapp = false;
                    objView.Load_Function();
                    // The API call is skipped when WhatsAppNo is null or empty, though the export
                    // and upload have already run.
                    if (!String.IsNullOrEmpty(this.WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(this.WhatsAppNo, "", objView.strAdress, objView.strfileName);
                    }

                }
                else
                {
                    // Preview or direct print, depending on the DirectPrint flag set above.
                    objView.Show();
                }

            }



        }

        #endregion
        #region SMS
        /// <summary>
        /// Sends one SMS template to the contacts of every ticked invoice. Returns true when
        /// sending should stop: nothing selected, a contact without any mobile number, or an
        /// exception. Returns false after all invoices are processed.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool IsError = false;
                int intRowCount = dataGridView1.Rows.Count;
                string strIds = "";
                int intNoRow = 0;
                // Unlike the print loop, this one runs over every grid row, the last row included.
                for (int i = 0; i < intRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 GvId = 0;
                        GvId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + GvId.ToString() + ",";
                        intNoRow++;
                    }
                }
                if (intNoRow > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    System.Windows.Forms.MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true with nothing selected makes the caller stop before trying
                    // further templates.
                    return true;
                }

                List<ABM6_Account.Account> objAC = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoice = new List<ABM6_Invoice.Defination.Invoice>();


                if (strIds != "")
                {
                    // Only "C" reads customer numbers; every other flag, including "A" and "S",
                    // reads agent numbers.
                    if (strFlag == "C")
                    {
                        objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAC, strIds);
                    }
                    else
                    {
                        objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAC, strIds);
                    }

                    intRowCount = 0;
                    // objAC is filled by the same call and is read at the same index as
                    // objInvoice, so both lists must line up entry for entry.
                    for (int i = 0; i < objInvoice.Count; i++)
                    {
                        // The non-empty mobile fields are joined only to test whether the contact
                        // has any number; the joined text itself is not sent.
                        string Num = "";
                        if (objAC[i].AccDetails.CtMob1__AD_CtMob1 != null && objAC[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Num = objAC[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (objAC[i].AccDetails.CtMob2__AD_CtMob2 != null && objAC[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Num = Num + objAC[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (objAC[i].AccDetails.CtMob3__AD_CtMob3 != null && objAC[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Num = Num + objAC[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (objAC[i].AccDetails.CtMob4__AD_CtMob4 != null && objAC[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Num = Num + objAC[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (objAC[i].AccDetails.CtMob5__AD_CtMob5 != null && objAC[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Num = Num + objAC[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // A contact with no number stops the loop at once, so invoices earlier in
                        // the list have already been sent while later ones are not.
                        if (Num == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            IsError = true;
                            return true;
                        }

                        // The same variable set is used for every number of this invoice, so each
                        // recipient gets the same text.
                        Weldano.SmsVariable objVariable = new Weldano.SmsVariable();
                        objVariable.Prefix = objInvoice[i].Prefix__IM_Prefix;
                        objVariable.InvNo = objInvoice[i].InvNo__IM_InvNo;
                        objVariable.InvoiceNo = objInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        objVariable.InvDate = objInvoice[i].Date__IM_Date;
                        objVariable.LrNo = objInvoice[i].LRNo__IM_LRNo;
                        objVariable.LrDate = objInvoice[i].LRDate__IM_LRDate;
                        objVariable.Amount = objInvoice[i].BillAmt__IM_BillAmt;
                        objVariable.TransportName = objInvoice[i].TransportName__IM_Transport;
                        objVariable.CustName = objInvoice[i].CustName;
                        objVariable.AgentName = objInvoice[i].AgentName;

                        // Each non-empty mobile field gets its own Send_Message call, so one
                        // invoice can send up to five messages.
                        if (objAC[i].AccDetails.CtMob1__AD_CtMob1 != null && objAC[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Num = objAC[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Num, objInvoice[i].InvNo__IM_InvNo.ToString(), objVariable);
                        }

                        if (objAC[i].AccDetails.CtMob2__AD_CtMob2 != null && objAC[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Num = objAC[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Num, objInvoice[i].InvNo__IM_InvNo.ToString(), objVariable);
                        }
                        if (objAC[i].AccDetails.CtMob3__AD_CtMob3 != null && objAC[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Num = objAC[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Num, objInvoice[i].InvNo__IM_InvNo.ToString(), objVariable);
                        }
                        if (objAC[i].AccDetails.CtMob4__AD_CtMob4 != null && objAC[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Num = objAC[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Num, objInvoice[i].InvNo__IM_InvNo.ToString(), objVariable);
                        }
                        if (objAC[i].AccDetails.CtMob5__AD_CtMob5 != null && objAC[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Num = objAC[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Num, objInvoice[i].InvNo__IM_InvNo.ToString(), objVariable);
                        }
                    }

                }
                // Reached only after every invoice has been handled, so it returns false here.
                return IsError;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true on an exception stops the caller from sending further templates.
                return true;
            }
        }
        /// <summary>
        /// Builds the message text from the template, company name and invoice variables, sends it
        /// through the SMS gateway with the stored credentials, and records a successful send in a
        /// CSV file under the application's SMS\Outbox folder.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {


            string strNumMsg = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string Msg = "";
            Msg = Weldano.sms.SendSMS_GateWay_New(Number, strNumMsg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            // Only a gateway reply of exactly "OK" is recorded; any other reply leaves no file and
            // no message to the user.
            if (Msg == "OK")
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(strPath + "\\SMS"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }
                // Name stamp is yyyyMMdd_HHmmss, e.g. 20240105_093007; two sends for the same bill
                // in the same second share a file name, and FileMode.Append adds to the earlier
                // one.
                string FileNamex = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name is the company code, the time stamp and the invoice number joined
                // by underscores, with a .csv extension.
                string strPathx = strPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + FileNamex + "_" + InvNo + ".csv";

                FileStream file = new FileStream(strPathx, FileMode.Append, System.IO.FileAccess.Write);
                StreamWriter sw = new StreamWriter(file);
                // The line written is the number, a comma and the Desc template passed in, not the
                // composed strNumMsg.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                // Closing the StreamWriter also closes the FileStream beneath it.
                sw.Close();
            }

        }
        #endregion
        #region Button ADD /Edit/Exit
        /// <summary>
        /// Opens the SMS dialog for the customer of the first ticked row, then sends what the user
        /// picked. When ReturnSMSType is 1, each chosen customer, agent and self template goes
        /// through sendSMS in that order, stopping at the first error; otherwise the chosen
        /// descriptions go to sendSMS_WhatsApp. The dialog is disposed in the finally block.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Invoice.frmsmsNew objFrm = null;
            try
            {
                DataGridViewRow gvRow = new DataGridViewRow();
                gvRow = dataGridView1.CurrentRow;
                intRow = gvRow.Index;
                // An empty IM_Id on the current row, as on a blank grid row, ends the handler
                // before the dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                bool IsError = false;
                Int64 CustId = 0;
                // Takes the customer id of the first ticked row only; with no row ticked CustId
                // stays 0 when passed to the dialog.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (CustId == 0)
                        {
                            CustId = Int64.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }


                objFrm = new Invoice.frmsmsNew();
                objFrm.CustId = CustId;
                // ShowDialog blocks until the dialog closes; its properties are read afterwards,
                // so the dialog must not be disposed before the lines below.
                objFrm.ShowDialog();
                objAcc = objFrm.ObjAcc;
                // A ReturnSMSType of 1 selects the SMS gateway path; any other value uses the
                // WhatsApp path.
                if (1 == objFrm.ReturnSMSType)
                {
                    string[] strItem = objFrm.Item;
                    string[] strItemS = objFrm.ItemS;
                    string[] strItemA = objFrm.ItemA;


                    string[] strSMSDesc = objFrm.SMSDescription;
                    string[] strSMSDescS = objFrm.SMSDescriptionSelf;
                    string[] strSMSDescA = objFrm.SMSAgentDescriptionAgent;

                    if (strItem != null && strItem.Length > 0)
                    {
                        // The Item array sets the count, and the description array is read at the
                        // same index, so it must be at least as long.
                        for (int i = 0; i < strItem.Length; i++)
                        {
                            IsError = sendSMS(strSMSDesc[i], "C");
                            if (IsError)
                            {
                                return;
                            }
                        }
                    }
                    if (strItemA != null && strItemA.Length > 0)
                    {
                        for (int i = 0; i < strItemA.Length; i++)
                        {
                            IsError = sendSMS(strSMSDescA[i], "A");
                            if (IsError)
                            {
                                return;
                            }
                        }
                    }

                    if (strItemS != null && strItemS.Length > 0)
                    {
                        for (int i = 0; i < strItemS.Length; i++)
                        {
                            // Self templates use flag "S", which sendSMS treats like the agent
                            // lookup.
                            IsError = sendSMS(strSMSDescS[i], "S");
                            if (IsError)
                            {
                                return;
                            }
                        }
                    }

                    // Shown only when no template reported an error.
                    MessageBox.Show("OK");
                }
                else
                {
                    string[] strItem = objFrm.Item;
                    string[] strSMSDesc = objFrm.SMSDescription;
                    
                    if (strSMSDesc != null && strSMSDesc.Length > 0)
                    {
                        // The WhatsApp path runs only when the dialog returned at least one
                        // description.
                        IsError = sendSMS_WhatsApp(strSMSDesc, strItem, "C");
                        if (IsError)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Forms shown with ShowDialog are not disposed when they close, so this releases
                // the dialog on every path, including early returns and exceptions.
                if (objFrm != null)
                {
                    objFrm.Dispose();
                }
            }
        }
        /// <summary>
        /// Same FilterFlag gate as the commission filter, but without its try and catch.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Reloads the grid for the registered filter only while FilterFlag is "T".
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Sets or removes the manual clear mark on the agent commission of the current bill, read
        /// from the AgentCommId cell. It uses the same row guards as the bill clear handler and
        /// ends with the same grid reload and GvId reset.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }


                if (!((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index))
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    System.Windows.Forms.MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                int intCommClearFlag = 0;
                // An empty or null cell leaves the flag at 0; text that is not a number makes
                // Convert.ToInt32 throw, which the catch reports.
                if (dataGridView1["AgentCommId", intRow].Value != null && dataGridView1["AgentCommId", intRow].Value.ToString() != "")
                {
                    intCommClearFlag = Convert.ToInt32(dataGridView1["AgentCommId", intRow].Value.ToString());
                }

                // Worked cases: AgentCommId 2 or more stops with "already Clear", 1 offers to
                // unclear, and 0, empty or a negative value offers to clear.
                if (intCommClearFlag > 1)
                {
                    System.Windows.Forms.MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (intCommClearFlag == 1)
                {
                    DialogResult result1 = System.Windows.Forms.MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    switch (result1)
                    {

                        case System.Windows.Forms.DialogResult.Yes:

                            if (GvId > 0)
                            {
                                // Passing 0 removes the commission clear mark for the bill in
                                // GvId.
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 0);
                                LogMessage = "Bill UnClear Successfully.";
                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }
                }
                else
                {
                    DialogResult result1 = System.Windows.Forms.MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    switch (result1)
                    {

                        case System.Windows.Forms.DialogResult.Yes:

                            if (GvId > 0)
                            {
                                // Passing 1 sets the commission clear mark.
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 1);

                                LogMessage = "Bill  Clear Successfully.";
                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }
                }

                // Reloads the grid whether the user answered Yes or No.
                this.Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes the net amount of every ticked invoice through the data layer, then reloads
        /// the grid, or warns when no row was ticked.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int intRowCount = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    Int64 gvID = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                    // Each update runs as soon as its row is found, over every row including the
                    // last, so the count check below only decides which message is shown.
                    Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master(gvID);
                    intRowCount = intRowCount + 1;
                }
            }
            if (!(intRowCount > 0))
            {
                System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Done");
                Fill_InviceGridView();
            }


        }

        /// <summary>
        /// Checks that sender email and password are configured, but only while chkEmail is ticked;
        /// unticked, it returns true at once.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {

                if (chkEmail.Checked == true)
                {
                    string strMsgAlert = "";
                    strMsgAlert = "Please configure email" + System.Environment.NewLine;
                    strMsgAlert = strMsgAlert + " Menu : Setting -> SMS and E-Mail Setting ";
                    // Both settings are compared with the empty string and give the same warning
                    // text, pointing to the settings menu.
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        System.Windows.Forms.MessageBox.Show(strMsgAlert, " Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        System.Windows.Forms.MessageBox.Show(strMsgAlert, " Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception is reported but still returns true, so the caller carries on as if
                // validation had passed.
                return true;
            }
        }
        /// <summary>
        /// Keeps email and WhatsApp output exclusive and sets the print button caption to match.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                // Unticking WhatsApp runs its handler at once, which sets the caption to "&Print";
                // the caption below is set afterwards, so this order must be kept.
                chkWhatsapp.Checked = false;
                // Called for its warning only; the box stays ticked whatever it returns.
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }

        }
        #endregion
        /// <summary>
        /// Mirror of the email handler; the ampersand makes W the button's access key.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked == true)
            {
                // Unticking email runs its handler, which sets "&Print", before the WhatsApp
                // caption below replaces it.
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
