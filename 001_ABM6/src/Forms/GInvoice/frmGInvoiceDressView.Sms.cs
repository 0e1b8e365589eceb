/*
 * Handles two actions on an invoice grid. The cancel button checks that exactly one invoice is
 * selected and passes a series of checks before cancelling it, or restoring it if it is already
 * cancelled. The send method gathers the ticked rows of one customer into a single WhatsApp text
 * and opens the WhatsApp Web send page for each enabled contact mobile. Both read grid cells by
 * column name and share the form fields GvId, intRow and LogMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressView : Form
    {
        #region Events

        private void btncancelbill_Click(object sender, EventArgs e)
        {
            try
            {
                // Get_Selected_Invoices fills intIndex and GvId. The check below allows only the
                // case where intIndex is exactly 1.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intIndex = 0;
                Get_Selected_Invoices(ref intIndex, ref GvId);
                // On zero or several selections, all check boxes in column 0 are cleared, so the
                // user starts the selection again from nothing.
                if (intIndex >= 2 || intIndex == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                    dataGridView1.Focus();
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                    return;
                }

                // The checks below read row intRow, not GvId. This comparison uses the colour's
                // string form, so a row whose cell background is the named LightYellow is blocked.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not cancel this Record.");
                    return;
                }
                // Credit bills with a positive amount and a Flag of C or P are blocked. Cash bills
                // and zero-amount bills skip this check, as do grids without a Flag column.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if (dataGridView1.Columns.Contains("Flag"))
                    {
                        if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                        {
                            LogMessage = "you can not cancel this bill";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                    }

                }
                // A positive AgentCommId means a commission is recorded against the bill, so
                // cancelling is refused.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "you can not cancel this bill ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // A true result from these validators means the action is refused; the GST check
                // sends the user to the invoice list screen instead.
                bool blnResult = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (blnResult)
                {
                    LogMessage = "Sorry... This Record Can Not Be cancelled.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                blnResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blnResult)
                {
                    LogMessage = "Sorry you can not edit or cancel this  Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or cancel this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;

                }
                string strBillNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // The flag defaults to Y, which cancels. If the invoice is already cancelled it
                // switches to N, so the same button restores the invoice instead.
                string strFlag = "Y";
                LogMessage = "Are You sure want to cancel This Invoice No : " + strBillNo + " Record";

                blnResult = Program.ObjInvoiceDL.Validate_InvoiceCancelled(GvId.ToString());
                if (blnResult)
                {
                    LogMessage = "This Record already cancelled. Do you want to retrive this record ???";
                    strFlag = "N";
                }
                switch (MessageBox.Show(LogMessage, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Only a result of 1 counts as success and refreshes the grid; any other
                        // value closes the prompt with no message.
                        int iResult = Program.ObjInvoiceDL.CancelInvoice(GvId, strFlag, false);
                        if (iResult == 1)
                        {
                            if (strFlag == "Y")
                            {
                                MessageBox.Show("Invoice cancelled successfully.");
                            }
                            else
                            {
                                MessageBox.Show("Record Retrive successfully.. edit once and saved Record. ");
                            }
                            Fill_InviceGridView();
                        }
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                    default:
                        break;
                }
                // GvId is reset only on paths that reach this point; the early returns above leave
                // it holding the selected invoice id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Methods
       
        /// <summary>
        /// Returns false after the pages open, and true when nothing is selected or an exception is
        /// caught. The strFlag argument is not read.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            // false -> successful return
            try
            {
                string SMSmsg = "";
                string WhatsAppMsg = "";
                bool blnResult = false;
                int grdDisplayCount = dataGridView1.Rows.Count;
                int TotalSelected = 0;
                string strPCustomerId = "";
                // Each ticked row adds one block per template: one when SMSDescription has a
                // single entry, two when it has more. For example, two ticked rows with two
                // templates give four blocks, each followed by a blank line.
                for (int i = 0; i < grdDisplayCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))// selecting only selected row;
                    {
                        // The first ticked row fixes the customer. Any later ticked row with a
                        // different IM_CustId stops the whole send before any page opens.
                        if (strPCustomerId == "")
                        {
                            strPCustomerId = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (strPCustomerId != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return blnResult;
                        }
                        Weldano.SmsVariable oSms = new Weldano.SmsVariable();
                       
                        // Optional columns are copied only when the grid has them, so their
                        // SmsVariable properties stay unset on grids without those columns.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            oSms.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            oSms.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }
                        oSms.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        oSms.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        oSms.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        oSms.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        oSms.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            oSms.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            oSms.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            oSms.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }
                        SMSmsg = SMSDescription[0];
                        WhatsAppMsg += Weldano.sms.Create_Message_Invoice_Whatsapp(SMSmsg, Program.CmpName, oSms);
                        WhatsAppMsg += Environment.NewLine + Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            SMSmsg = SMSDescription[1];
                            WhatsAppMsg += Weldano.sms.Create_Message_Invoice_Whatsapp(SMSmsg, Program.CmpName, oSms);
                            WhatsAppMsg += Environment.NewLine + Environment.NewLine;
                        }
                        TotalSelected++;
                    }
                }
                if (TotalSelected > 0)
                {
                    String MsgBegin = "";
                    // WhatsApp renders text between asterisks as bold. The first itemType entry
                    // becomes a bold heading, separated from the row blocks by a blank line.
                    string us = "*" + itemType[0] + "*";
                    MsgBegin = us + System.Environment.NewLine + Environment.NewLine + WhatsAppMsg;
                    // The footer INI key defaults to T. F omits the footer, T adds the bold
                    // company name, and any other value is added literally in bold.
                    string str = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if (str != "F")
                    {
                        str = "*" + (str == "T" ? Program.CmpName : str) + "*";
                        MsgBegin += str;
                    }

                    // CRLF pairs become single LF characters before percent-encoding, so each line
                    // break travels as one encoded newline in the text parameter.
                    MsgBegin = Uri.EscapeDataString(MsgBegin.Replace("\r\n", "\n"));

                    string webURI = null;
                    Int32 MobileCount = 0;
                    // Each of the three contact slots is used only when its check flag is T and
                    // its mobile is non-empty. Every qualifying slot opens its own browser page
                    // with the same text.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        webURI = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + MsgBegin;
                        System.Diagnostics.Process.Start(webURI);

                        MobileCount++;
                    }

                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        webURI = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + MsgBegin;
                        System.Diagnostics.Process.Start(webURI);
                        MobileCount++;
                    }

                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        webURI = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + MsgBegin;
                        System.Diagnostics.Process.Start(webURI);
                        MobileCount++;
                    }

                    // With no usable mobile, the page opens without a phone parameter, leaving the
                    // recipient to be chosen in WhatsApp.
                    if (MobileCount == 0)
                    {
                        webURI = "https://web.whatsapp.com/send/?app_absent=1&text=" + MsgBegin;
                        System.Diagnostics.Process.Start(webURI);
                    }
                }
                else
                {
                    // Returning true here puts an empty selection in the same class as a failure
                    // for the caller.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return blnResult;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        private void cmbFilterByInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid reloads only while FilterFlag is T, so changes made while it holds any
            // other value do not trigger a reload.
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
