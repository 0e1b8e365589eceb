/*
 * Drives the checkbox actions of the invoice list grid: it sends invoice SMS messages to customer
 * or agent mobile numbers, marks a row's received flag, bulk-updates agent commission, opens
 * commission generation and prints invoice detail reports. It also holds key filters and handlers
 * that refresh the grid's filter. Most actions read the tick in column 0 and the bill id in column
 * 2 of dataGridView1, and pass a comma-separated id list to Program.ObjInvoiceDL.
 * btnSMSSeviceNew_Click calls sendSMS once per template picked in frmsms, and sendSMS calls
 * Send_Message once for each filled mobile field; when the gateway replies "OK", a line is
 * appended to a CSV file under SMS\Outbox. Each handler catches its exceptions, shows the
 * formatted LogMessage and writes it through Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Office.Interop.Excel;
using Weldano;
using ABM_6.Reports.Master;
using System.Reflection;
using Newtonsoft.Json;
using ObbeNix;
using System.Web;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice : Form
    {
        /// <summary>
        /// Collects the ticked rows' bill ids and loads the matching invoices and their accounts.
        /// Flag "C" uses the customer read and any other flag uses the agent read. It then sends
        /// SMSDesc to every filled mobile field of each account. The return value tells the caller
        /// whether to stop: true when nothing is ticked, when an account has no number, or when an
        /// exception is caught; false once all sends are issued.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool ErrFlag = false;
                int iTotRow = this.dataGridView1.Rows.Count;
                string strBillIds = "";
                int selCount = 0;
                long gvBillId = 0;
                // Scans every row, the last one included. A ticked row whose column 2 is null or
                // not a whole number throws in long.Parse, and the catch returns true.
                for (int iCnt = 0; iCnt < iTotRow; iCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iCnt].Value))
                    {
                            gvBillId = 0;
                            gvBillId = long.Parse(dataGridView1[2, iCnt].Value.ToString());
                            strBillIds = strBillIds + gvBillId.ToString() + ",";
                            selCount = selCount + 1;
                    }
                }

                if (selCount > 0)
                {
                    strBillIds = strBillIds.Substring(0, strBillIds.Length - 1);
                }
                else
                {
                    strBillIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true here makes btnSMSSeviceNew_Click stop at once, so no later
                    // template is tried and "OK" is not shown.
                    return true;
                }

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoices = new List<ABM6_Invoice.Defination.Invoice>();
                // Reaching this point means selCount is above zero, so the id string is never
                // empty here.
                if (strBillIds != "")
                {
                    if (strFlag == "C")
                    {
                        // lstAccount is filled by ref alongside the invoices. The loop below reads
                        // lstAccount[i] with the same i as lstInvoices, so both lists must come
                        // back in matching order, with at least as many accounts as invoices.
                        lstInvoices = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strBillIds);
                    }

                    else
                    {
                        lstInvoices = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, strBillIds);
                    }
                    

                    for (int i = 0; i < lstInvoices.Count; i++)
                    {
                        // The joined string only tests whether any of the five mobile fields has
                        // text. It is never sent, because strNumber is reassigned to a single
                        // field before each send.
                        string strNumber = "";
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNumber = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strNumber = strNumber + lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strNumber = strNumber + lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strNumber = strNumber + lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strNumber = strNumber + lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // One invoice without any number ends the whole run. Invoices earlier in
                        // the list have already been messaged, and later ones are not reached.
                        if (strNumber == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            ErrFlag = true;
                            return ErrFlag;
                        }

                        // The invoice values are copied into one SmsVariable, which is reused for
                        // every number of this invoice and passed to Send_Message to build the
                        // text.
                        SmsVariable clsVariable= new SmsVariable();
                        clsVariable.Prefix = lstInvoices[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = lstInvoices[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = lstInvoices[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = lstInvoices[i].Date__IM_Date;
                        clsVariable.LrNo = lstInvoices[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = lstInvoices[i].LRDate__IM_LRDate;
                        clsVariable.Amount = lstInvoices[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = lstInvoices[i].TransportName__IM_Transport;
                        clsVariable.CustName = lstInvoices[i].CustName;
                        clsVariable.AgentName = lstInvoices[i].AgentName;

                        // Each filled mobile field gets its own Send_Message call. An account with
                        // three numbers therefore receives three messages and can add up to three
                        // outbox lines.
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNumber = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strNumber, lstInvoices[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strNumber = lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strNumber, lstInvoices[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strNumber = lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strNumber, lstInvoices[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strNumber = lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strNumber, lstInvoices[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strNumber = lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strNumber, lstInvoices[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        
                    }
                }
                
                return ErrFlag;
            }

            catch (Exception ex)
            {
                // The message takes the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>". The same layout is repeated in every handler below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Builds the text with sms.Create_Message_Invoice from the template Desc, the company name
        /// and the invoice values. It sends the text through sms.SendSMS_GateWay_New with the user
        /// id and password held in Program.oGlobal. Only a reply equal to "OK" is recorded; any
        /// other reply is dropped without a message or a log entry.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable )
        {
            string SMSText = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string MyResponse = "";
            MyResponse = sms.SendSMS_GateWay_New(Number, SMSText, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (MyResponse == "OK")
            {
                // The SMS and SMS\Outbox folders are created the first time a send succeeds and
                // are reused after that.
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(strPath + "\\SMS"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }
                string strDateTimeFileName;
                // The name pattern is yyyyMMdd_HHmmss, for example company 3 and invoice 45 give
                // "3_<yyyyMMdd>_<HHmmss>_45.csv". Two numbers for one invoice sent within the same
                // second get the same name, and FileMode.Append adds the later line to that file.
                strDateTimeFileName = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00")
                    + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                // The file name joins the application folder, SMS\Outbox\, the company code, the
                // timestamp and the invoice number, so each invoice's sends go to their own files.
                string strFileName = strPath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + strDateTimeFileName + "_" + InvNo + ".csv";

                // FileMode.Append creates the file when it is missing and otherwise adds to its
                // end.
                FileStream fs = new FileStream(strFileName, FileMode.Append, FileAccess.Write);
                StreamWriter w = new StreamWriter(fs);
                // The line written is "<number>,<template>". It holds the Desc template passed in,
                // not the SMSText built from it. The reassignment changes only this method's copy
                // of Desc.
                Desc = Number + "," + Desc;
                w.WriteLine(Desc);
                w.Close();
            }
        }
        
        /// <summary>
        /// Needs a current row with a bill id in column 2, then shows frmsms modally. After the
        /// dialog closes, it sends each chosen customer template with flag "C" and each chosen
        /// agent template with flag "A". Item and ItemA give the counts, and SMSDescription and
        /// SMSAgentDescriptionAgent give the text at the same index, so each text array must be at
        /// least as long as its item array.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // If there is no current row, Drow is null, reading Index throws and the catch
                // shows the error.
                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                // intRow is a form field shared with other handlers. btnRCVD_Click reads it later
                // to pick the row for column 35.
                intRow = Drow.Index;
                if (dataGridView1[2, intRow].Value == null)
                    return;

                string[] ArrayString;
                string[] ArrayString1;
                frmsms objForm = new frmsms();
                bool ErrFlag = false;
                // ShowDialog blocks until the form closes, so the arrays read next hold the user's
                // final choices. A null array means nothing was chosen in that group.
                objForm.ShowDialog();
                ArrayString = objForm.Item;
                string[] ArrayMsgString = objForm.SMSDescription;

                ArrayString1 = objForm.ItemA;
                string[] ArrayAMsgString = objForm.SMSAgentDescriptionAgent;
                if (ArrayString != null)
                {
                    if (ArrayString.Length > 0)
                    {
                        for (int i = 0; i < ArrayString.Length; i++)
                        {
                            // The SMS send is driven by the ticked rows, not by the current row
                            // checked above. The current row only gates whether the dialog opens.
                            ErrFlag = sendSMS(ArrayMsgString[i], "C");
                            if (ErrFlag == true)
                            {
                                return;
                            }
                        
                        }
                    }
                }
                // Agent templates run only after all customer templates return false. A stop in
                // the customer loop skips the agent loop entirely.
                if (ArrayString1 != null)
                {
                    if (ArrayString1.Length > 0)
                    {
                        for (int i = 0; i < ArrayString1.Length; i++)
                        {
                            ErrFlag = sendSMS(ArrayAMsgString[i], "A");
                            if (ErrFlag == true)
                            {
                                return;
                            }
                            
                        }
                    }
                }

                // "OK" appears only when every template in both groups returned false.
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid only while FilterFlag is "T". With any other value, a change in the
        /// combo box has no effect on the grid.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {

                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the record one of two ways, depending on Program.oGlobal.CurrentRowFlag. With "T"
        /// it uses the ticked rows and requires exactly one; otherwise it uses the current row,
        /// which must not be the last grid row. It then writes the value of column 35 as the
        /// received flag for GvId and refreshes that row through Update_Fill_GridView.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int selCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {

                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong count every tick is cleared and the focus moves back to the
                        // tick column, so the user picks again from a clean grid.
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // Selecting the last grid row returns silently, matching the other handlers
                    // here that leave the last row out.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The cell value is passed as it stands. A null cell throws on ToString, and the
                // catch reports it before any update happens.
                string ReceivedFlag = dataGridView1[35, intRow].Value.ToString();
                int iResult = 0;
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, ReceivedFlag);
                MessageBox.Show("Record Update Successfully");
                Update_Fill_GridView(GvId, intRow);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lets through digits, backspace (char 8) and a single hyphen. For example, typing "-"
        /// after "12" gives "12-", but once the text holds a hyphen any further "-" is rejected.
        /// The test looks only at the current text, not at the caret position.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        /// The tooltip text is set again on every hover. Setting the same text repeatedly leaves a
        /// single tooltip on the button.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Needs a non-empty percentage and at least one ticked invoice, then asks for
        /// confirmation. It writes the percentage for the id list through Update_AgentComm. It then
        /// copies the text into column 12 of the ticked, visible rows so the grid matches the
        /// update without a reload, and finally resets the box to "0".
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // A null CurrentRow throws here and goes to the catch. Because of this, the button
                // needs a current row even though the update uses ticked rows.
                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                intRow = Drow.Index;

                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strChallanId = "";
                int selCount = 0;
                // This overload returns the ticked ids as one string and their count by ref. The
                // same string is passed unchanged to the data layer.
                strChallanId = Get_Selected_Invoices(ref selCount);
                if (selCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        int iResult = 0;
                        double AgentComm = 0;
                        AgentComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(strChallanId, AgentComm);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The loop stops before the last row and skips hidden rows, so only
                        // visible ticked rows above the last one show the new value.
                        for (int iCnt = 0; iCnt < this.dataGridView1.Rows.Count - 1; iCnt++)
                        {
                            if (Convert.ToBoolean(this.dataGridView1[0, iCnt].Value))
                            {
                                if (this.dataGridView1.Rows[iCnt].Visible == true)
                                {
                                    dataGridView1[12, iCnt].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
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
        /// Lets through digits, backspace (char 8) and '.', with no limit on how many dots are
        /// typed.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Needs an agent chosen in the alstagent filter (SelId not zero), at least one selected
        /// invoice, no non-paid invoice in the selection, and a confirmation. It then opens
        /// frmAgentcommNew as an MDI child with the id list and agent id, and sets UpdateAFlag to
        /// "F". Nothing is written to the data layer in this handler.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                intRow = Drow.Index;

                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strChallanId = "";
                int selCount = 0;
                bool LessFlag = false;
                // Get_Selected_PaidInvoices returns the id list and sets selCount and LessFlag by
                // ref. When LessFlag comes back true, generation is refused with the "only Paid
                // records" message.
                strChallanId = Get_Selected_PaidInvoices(ref selCount, ref LessFlag);

                int l = strChallanId.Length;
                if (selCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (LessFlag == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        UpdateAFlag = "F";
                        // Show is used rather than ShowDialog, so this handler returns at once
                        // while the new form stays open beside the list.
                        new frmAgentcommNew() { DirectFlag = "T", strChallanId = strChallanId, AgentId= alstagent.SelId, MdiParent = MdiParent }.Show();
                        break;
                    case DialogResult.No:
                        break;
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
        /// The three radio button handlers refill the grid through the same FillGV_ByRadioButton
        /// call.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refuses the print if any ticked, visible row has "reference" in column 5. It then clears
        /// the report data with Delete_rpt_invoice(0), inserts the selected ids with
        /// Insert_Data_In_RptInvoice_Details, and either prints InvoiceListDetail.rpt directly or
        /// opens a preview. In both cases the machine id is passed as the first report value, and
        /// all ticks are cleared at the end.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int iTotRow = this.dataGridView1.Rows.Count;
                string rptFileName = "";

                List<System.Int64> objChallanIdList = new List<System.Int64>();

                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                intRow = Drow.Index;

                string strChallanId = "";
                int selCount = 0;
                for (int iCnt = 0; iCnt < iTotRow; iCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iCnt].Value))
                    {
                        if (this.dataGridView1.Rows[iCnt].Visible == true)
                        {

                            // The "reference" check runs before the selection count. One such row
                            // blocks the whole print, even when other rows could be printed.
                            if (dataGridView1[5, iCnt].Value != null && dataGridView1[5, iCnt].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                        }
                    }
                }

                strChallanId = Get_Selected_Invoices(ref selCount);
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int iRslt;
                // Delete runs before insert, so the data cleared by Delete_rpt_invoice(0) is gone
                // before this selection is added. The returned counts in iRslt are not checked.
                iRslt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                iRslt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strChallanId);

                ABM_6.Reports.Master.rptViewerCustomer objF1 = new ABM_6.Reports.Master.rptViewerCustomer();

                objF1.ReportName = "InvoiceListDetail.rpt";

                rptFileName = "InvoiceListDetail.rpt";
                objF1.ReportPath = Program.oGlobal.RptPath;

                objF1.ParameterFieldCount = 3;

                // Only item[0] is filled, with Program.oGlobal.MacId. The direct print is told
                // that three parameter fields exist.
                string[] item = new string[10];

                item[0] = Program.oGlobal.MacId.ToString();
                
                // When the preview box is unchecked, the report goes straight to the printer and
                // objF1 is never shown. When it is checked, the viewer opens with the same machine
                // id in its own item array.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(rptFileName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objF1.item[0] = Program.oGlobal.MacId.ToString();

                    objF1.Show();
                }
                int iTotRow1 = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < iTotRow1; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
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
        /// Applies the same "reference" check, then joins the ids of the ticked, visible rows. It
        /// builds the parameter list for rptInvoiceDetailsList.rpt: address header flag, id list,
        /// payment-days flag, order "D", current year and a period header. The viewer is shown for
        /// preview only and all ticks are cleared.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strBillIds = "";
                int iTotRow = this.dataGridView1.Rows.Count - 1;
                for (int iCnt = 0; iCnt < iTotRow; iCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iCnt].Value))
                    {
                        if (this.dataGridView1.Rows[iCnt].Visible == true)
                        {
                            if (dataGridView1[5, iCnt].Value != null && dataGridView1[5, iCnt].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                DateTime strFromDate = amPeriod.FromDate;
                DateTime strToDate = amPeriod.ToDate;

                int selCount = 0;
                long[] arrBillIds = new long[iTotRow];
                for (int iCnt = 0; iCnt < this.dataGridView1.Rows.Count; iCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iCnt].Value))
                    {
                        long gvBillId = 0;
                        if (this.dataGridView1.Rows[iCnt].Visible == true)
                        {
                            gvBillId = long.Parse(dataGridView1[2, iCnt].Value.ToString());
                            strBillIds = strBillIds + gvBillId.ToString() + ",";
                            arrBillIds[selCount] = gvBillId;
                            selCount = selCount + 1;
                        }
                    }
                }

                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strBillIds.Length > 0)
                {
                    strBillIds = strBillIds.Substring(0, strBillIds.Length - 1);
                }

                // The address checkbox maps to "Y" when checked and "N" otherwise. The
                // payment-days checkbox below is mapped the same way.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string PYmtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    PYmtDaysFlag = "Y";
                }
                else
                {
                    PYmtDaysFlag = "N";
                }

                ABM_6.Reports.Master.rptViewer objTLRpt = new ABM_6.Reports.Master.rptViewer();

                objTLRpt.ReportName = "rptInvoiceDetailsList.rpt";


                // The dates are formatted with ToShortDateString, so the header text follows the
                // current culture's short date pattern.
                string Parm = "From :  " + strFromDate.ToShortDateString() + "   To :  " + strToDate.ToShortDateString();
                objTLRpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> objMyList = new List<AmisysItem>();

                // Each AmisysItem pairs a report parameter name with its text value. The ids
                // arrive as the same comma-separated string used by the other actions.
                objMyList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                objMyList.Add(new AmisysItem("strIds1", 0, strBillIds, 0));
                objMyList.Add(new AmisysItem("PymtDaysFlag", 0, PYmtDaysFlag, 0));
                objMyList.Add(new AmisysItem("OrderBy", 0, "D",0));
                objMyList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objMyList.Add(new AmisysItem("Header", 0, Parm, 0));
                objTLRpt.ParameterList = objMyList;

                objTLRpt.Show();
       
                // Ticks are cleared right after Show returns. The open viewer already holds the id
                // string in its parameter list.
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < this.dataGridView1.Rows.Count; iCnt++)
                {
                     dataGridView1[0, iCnt].Value = 0;
                }
                
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// "type what you looking" is the box's placeholder text. Any other text, even empty text,
        /// runs AmiGridView.Serch on the grid and then recomputes the bill total. An empty box gets
        /// the placeholder back afterwards, so leaving it empty searches with "" first.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);

                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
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
        /// Makes the grid editable only while the current cell is in column 0 and not in the last
        /// row. Only the tick boxes can be changed, and the last row's tick stays locked, which
        /// fits the last-row exclusion in the handlers above.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgCell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int colIndex = dgCell.ColumnIndex;
                int rowIndex = dgCell.RowIndex;
                if (colIndex == 0 && rowIndex != rowCount - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Does the same as cmbyesno_SelectedIndexChanged: it reloads the grid only while
        /// FilterFlag is "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
 
    }
}
