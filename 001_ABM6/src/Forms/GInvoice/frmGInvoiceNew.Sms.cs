/*
 * Sends invoice SMS messages, handles grid data errors, recomputes GST on item rows and builds the
 * display invoice number for the invoice form. sendSMS loads invoices with their accounts and
 * passes one message per filled mobile number to Send_Message. Send_Message sends through the
 * gateway and, on an "OK" reply, appends a record under the application's SMS\Outbox folder.
 * GST_Fuction_Grid reads each item row's amount and rates and writes the tax amounts and totals
 * back into fixed grid columns, driven by the Registered/UnRegistered choice. Set_strInvoiceNo
 * fills a template from the company INI file with the prefix, number and suffix text boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using ABM_6.Forms.Account;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceNew : Form
    {
        #region "Methods"


        #region "Other Methods"

        /// <summary>
        /// Returns false when the run finishes normally, including when strInvoicesList is empty
        /// and nothing is read or sent. Returns true when an account has no mobile number or when
        /// any exception is caught. strFlag "C" reads invoices by customer number, and any other
        /// value reads them by agent name. The reader fills objAccountList through ref, and the
        /// loop indexes both lists with the same i, so account i must belong to invoice i.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag, string strInvoicesList)
        {
            try
            {
                bool blnSendSMSError = false;
                List<ABM6_Account.Account> objAccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();

                if (strInvoicesList != "")
                {
                    if (strFlag == "C")
                    {
                        objInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccountList, strInvoicesList);
                    }
                    else
                    {
                        objInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAccountList, strInvoicesList);
                    }

                    // Each invoice is sent to every one of its account's five mobile fields that
                    // is non-null and non-empty, so an account with two numbers gets two separate
                    // sends of the same message.
                    for (int i = 0; i < objInvoiceList.Count; i++)
                    {
                        string strMobile = "";
                        // The five numbers are joined here only to test whether any of them is
                        // filled; the joined string is overwritten before any send.
                        if (objAccountList[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobile = objAccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (objAccountList[i].AccDetails.CtMob2__AD_CtMob2 != null && objAccountList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobile = strMobile + objAccountList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (objAccountList[i].AccDetails.CtMob3__AD_CtMob3 != null && objAccountList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMobile = strMobile + objAccountList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (objAccountList[i].AccDetails.CtMob4__AD_CtMob4 != null && objAccountList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobile = strMobile + objAccountList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (objAccountList[i].AccDetails.CtMob5__AD_CtMob5 != null && objAccountList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobile = strMobile + objAccountList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // Returning at once means invoices later in the list are skipped, while
                        // messages for earlier invoices have already been sent.
                        if (strMobile == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnSendSMSError = true;
                            return true;
                        }

                        // One variable set is filled per invoice from its header fields and reused
                        // unchanged for every number of that account.
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        clsVariable.Prefix = objInvoiceList[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = objInvoiceList[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = objInvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = objInvoiceList[i].Date__IM_Date;
                        clsVariable.LrNo = objInvoiceList[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = objInvoiceList[i].LRDate__IM_LRDate;
                        clsVariable.Amount = objInvoiceList[i].BillAmt__IM_BillAmt;

                        clsVariable.TransportName = objInvoiceList[i].TransportName__IM_Transport;
                        clsVariable.CustName = objInvoiceList[i].CustName;
                        clsVariable.AgentName = objInvoiceList[i].AgentName;

                        // strMobile now holds a single number per send, unlike the joined value
                        // tested above.
                        if (objAccountList[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobile = objAccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strMobile, objInvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAccountList[i].AccDetails.CtMob2__AD_CtMob2 != null && objAccountList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobile = objAccountList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strMobile, objInvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAccountList[i].AccDetails.CtMob3__AD_CtMob3 != null && objAccountList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMobile = objAccountList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strMobile, objInvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAccountList[i].AccDetails.CtMob4__AD_CtMob4 != null && objAccountList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobile = objAccountList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strMobile, objInvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAccountList[i].AccDetails.CtMob5__AD_CtMob5 != null && objAccountList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobile = objAccountList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strMobile, objInvoiceList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                return blnSendSMSError;
            }
            catch (Exception ex)
            {
                // The log text records the form name, the method name, the exception message and
                // its source, and is both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// The message text comes from sms.Create_Message_Invoice with the description, the company
        /// name and the invoice variables, and is sent with the global SMS user id and password.
        /// Only an exact "OK" reply leads to an outbox record. Any other reply leaves no trace and
        /// nothing is reported to the caller, because the method returns void.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string strMessage = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string returnValue = "";


            returnValue = sms.SendSMS_GateWay_New(Number, strMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (returnValue == "OK")
            {
                string fname = AppDomain.CurrentDomain.BaseDirectory;
                // Each folder level is checked and created in turn, so the first successful send
                // on a new install builds SMS and then SMS\Outbox.
                if (!Directory.Exists(fname + "\\SMS"))
                {
                    Directory.CreateDirectory(fname + "\\SMS");
                }
                if (!Directory.Exists(fname + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(fname + "\\SMS\\Outbox");
                }

                // Produces eight digits of year, month and day, an underscore, then six digits of
                // hour, minute and second, each part zero-padded with "00".
                string strDate = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name is built from the company code, the timestamp and the invoice
                // number only. Two numbers on the same invoice sent within the same second share
                // the name, and FileMode.Append adds each send's line to that file.
                string file_Name = fname + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strDate + "_" + InvNo.ToString() + ".csv";
                // FileMode.Append creates the file when it is missing and otherwise adds to its
                // end.
                FileStream filestream = new FileStream(file_Name, FileMode.Append, FileAccess.Write);
                StreamWriter streamwriter = new StreamWriter(filestream);
                // The record is the number followed by a comma and the description passed in, not
                // the built message text.
                Desc = Number + "," + Desc;
                streamwriter.WriteLine(Desc);

                // Closing the writer also flushes it and closes the underlying FileStream.
                streamwriter.Close();

            }

        }



        #endregion

        #region Dataset Events

        /// <summary>
        /// Suppresses a grid data error only when its message matches one of three known texts and
        /// the offending cell's value is null. Any other error, or a match on a non-null cell,
        /// keeps the grid's default exception behaviour.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                var Datagridview = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (Datagridview == null)
                    e.ThrowException = false;

            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                // This branch returns early, and the first branch needs no return because its
                // message cannot also equal the checkbox text tested below.
                var Datagridview = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (Datagridview == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                var Datagridview = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (Datagridview == null)
                    e.ThrowException = false;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// GST_Fuction runs before the grid recompute, so any form-level GST update happens first
        /// and the item rows are redone second.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Only rows whose column 10 is "I" are recomputed, with column 45 as the amount, columns
        /// 46, 48 and 50 as the CGST, SGST and IGST rates, and columns 47, 49 and 51 as their
        /// amounts. Column 52 gets the GST total and column 55 gets amount plus GST. An exception
        /// from a null cell in column 10 or 45, or from unparsable text, is caught, and rows after
        /// the failing one are left unchanged.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        double dblAmt = 0;
                        double dblCGSTRate = 0;
                        double dblCGSTAmt = 0;
                        double dblSGSTRate = 0;
                        double dblSGSTAmt = 0;
                        double dblIGSTRate = 0;
                        double dblIGSTAmt = 0;
                        double dblGSTTot = 0;

                        dblAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());

                        // For UnRegistered the three tax amounts and the GST total are written as
                        // 0, and column 55 equals the plain amount.
                        if (cmbRegisterd.Text == "UnRegistered")
                        {
                            dataGridView1[47, i].Value = dblCGSTAmt.ToString();
                            dataGridView1[49, i].Value = dblSGSTAmt.ToString();
                            dataGridView1[51, i].Value = dblIGSTAmt.ToString();
                            dblGSTTot = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt;
                            dataGridView1[52, i].Value = dblGSTTot.ToString();
                            dblGSTTot = dblAmt + dblGSTTot;
                            dataGridView1[55, i].Value = dblGSTTot.ToString();
                        }
                        else
                        {
                            // A blank or null rate leaves the rate at 0, so that tax amount is 0
                            // rather than an error.
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                dblCGSTRate = double.Parse(dataGridView1[46, i].Value.ToString());
                            }
                            // Each tax is rounded separately to two places with halves going away
                            // from zero. For example, amount 123.45 at 9 percent gives 11.1105,
                            // which becomes 11.11.
                            dblCGSTAmt = dblAmt * dblCGSTRate / 100;
                            dblCGSTAmt = System.Math.Round(dblCGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = dblCGSTAmt.ToString();

                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                dblSGSTRate = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                            dblSGSTAmt = dblAmt * dblSGSTRate / 100;
                            dblSGSTAmt = System.Math.Round(dblSGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = dblSGSTAmt.ToString();

                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                dblIGSTRate = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                            dblIGSTAmt = dblAmt * dblIGSTRate / 100;
                            dblIGSTAmt = System.Math.Round(dblIGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = dblIGSTAmt.ToString();

                            // For example, amount 1000 with CGST 9, SGST 9 and IGST 0 gives 90 +
                            // 90 + 0 = 180 in column 52 and 1180 in column 55.
                            dblGSTTot = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt;
                            dataGridView1[52, i].Value = dblGSTTot.ToString();
                            dblGSTTot = dblAmt + dblGSTTot;
                            dataGridView1[55, i].Value = dblGSTTot.ToString();
                        }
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
        /// Opens the customer form modally, and this handler does nothing with the form once it
        /// closes.
        /// </summary>
        private void btnCustomer_Click(object sender, EventArgs e)
        {
            frmCustomerNew frmCustomerMiniNew = new frmCustomerNew();
            frmCustomerMiniNew.ShowDialog();
        }

        private void chkGSTApply_CheckedChanged(object sender, EventArgs e)
        {
            // The check box only sets the combo text, and that text is what GST_Fuction_Grid
            // compares against "UnRegistered".
            if(chkGSTApply.Checked)
            {
                cmbRegisterd.Text = "Registered";
            }
            else
            {
                cmbRegisterd.Text = "UnRegistered";
            }
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }

        /// <summary>
        /// The template is read from the "SalesGInvoiceNew" section of the company INI file and
        /// defaults to "PFX-INVOICENO-SFX". Each token is replaced with the matching text box
        /// value. For example, prefix "A" and invoice number "12" give "A-12" with no suffix and
        /// "A-12-X" with suffix "X".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strInvoiceFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                
                //PFX-INVOICENO-SFX
                strInvoiceFormat = strInvoiceFormat.Replace("PFX", txtPrefix.Text.ToString());
                // INVOICENO and INVNO are separate tokens, so a template may show either number or
                // both.
                strInvoiceFormat = strInvoiceFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strInvoiceFormat = strInvoiceFormat.Replace("INVNO", txtInvNo.Text.ToString());
                
                if (txtSuffix.Text.Length > 0)
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // With an empty suffix only the text "-SFX" is removed, so a template that has
                    // SFX without a leading dash keeps the literal SFX.
                    strInvoiceFormat = strInvoiceFormat.Replace("-SFX", "");
                }
                
                this.txtStrInvNo.Text = strInvoiceFormat;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and base.Dispose
            // is always called afterwards so the form's own resources are released.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
