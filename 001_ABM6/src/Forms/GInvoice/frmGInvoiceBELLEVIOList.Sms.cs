/*
 * Sends invoice details from the rows checked in dataGridView1's first column, and also exports
 * and updates those invoices. SMS goes through a gateway, WhatsApp goes through browser chat
 * links, a CSV export can be emailed, and there are bulk "registered" and LR number updates. Most
 * actions gather checked rows through the IM_Id or IM_CustId columns and then call
 * Program.ObjInvoiceDL. btnSMSSeviceNew_Click opens an SMS dialog, stores its account in objAcc
 * and then calls sendSMS or sendSMS_WhatsApp, which reads objAcc. Both send methods return true to
 * mean "stop", which their caller uses to end a run early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Net.Mail;
using System.Net;
using ABM6_Invoice.Defination;
using ABM6_Account;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOList : Form
    {
        #region >> SEND SMS METHOD <<

        /// <summary>
        /// Collects the IM_Id of every checked row into a comma list (checked ids 12 and 40 give
        /// "12,40"), loads the matching invoices and accounts, and sends the template SMSDesc to
        /// each non-empty mobile number of each account. Flag "C" loads by customer; any other
        /// flag, including "A" and "S", loads by agent name. Returns true when nothing is checked,
        /// when an account has no number, or on an exception, and false once every invoice has been
        /// processed.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool retVal = false;
                // Every row is scanned, including the last one; Convert.ToBoolean turns a null
                // check cell into false, so unchecked or empty rows are skipped.
                int gridCount = dataGridView1.Rows.Count;
                string selectedUsers = "";
                int checkCnt = 0;
                long updateItemId;
                for (int j = 0; j < gridCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        updateItemId = 0;

                        // A checked row must hold an IM_Id that parses as Int64, otherwise the
                        // parse throws and the catch block reports the error and returns true.
                        updateItemId = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        selectedUsers = selectedUsers + updateItemId.ToString() + ",";
                        checkCnt++;

                    }
                }

                if (checkCnt > 0)
                {
                    // Drops the trailing comma left by the loop; checkCnt above zero guarantees
                    // the string is not empty here.
                    selectedUsers = selectedUsers.Substring(0, selectedUsers.Length - 1);
                }
                else
                {
                    selectedUsers = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (selectedUsers != "")
                {
                    if (strFlag == "C")
                    {
                        // lstAcc is filled through ref alongside the invoices, and the loop below
                        // reads both lists at the same index, so lstAcc must have at least one
                        // entry per invoice, in the same order.
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, selectedUsers);
                    }
                    else
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, selectedUsers);
                    }

                    for (int cnt = 0; cnt < lstInvoice.Count; cnt++)
                    {
                        // The five numbers are joined here only to test whether any of them is
                        // present; sNumber is overwritten with a single number before each send
                        // below.
                        string sNumber = "";
                        if (lstAcc[cnt].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[cnt].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            sNumber = lstAcc[cnt].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (lstAcc[cnt].AccDetails.CtMob2__AD_CtMob2 != null && lstAcc[cnt].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            sNumber += lstAcc[cnt].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }

                        if (lstAcc[cnt].AccDetails.CtMob3__AD_CtMob3 != null && lstAcc[cnt].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            sNumber += lstAcc[cnt].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }

                        if (lstAcc[cnt].AccDetails.CtMob4__AD_CtMob4 != null && lstAcc[cnt].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            sNumber += lstAcc[cnt].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }

                        if (lstAcc[cnt].AccDetails.CtMob5__AD_CtMob5 != null && lstAcc[cnt].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            sNumber += lstAcc[cnt].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }

                        // One account without numbers ends the whole run: invoices earlier in the
                        // list have already been sent, and later ones are not sent.
                        if (sNumber == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            retVal = true;
                            return true;
                        }

                        // The same SmsVariable is shared by every number of this account, so each
                        // of that account's recipients gets the same filled-in values.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = lstInvoice[cnt].Prefix__IM_Prefix;
                        clsVariable.InvNo = lstInvoice[cnt].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = lstInvoice[cnt].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = lstInvoice[cnt].Date__IM_Date;
                        clsVariable.LrNo = lstInvoice[cnt].LRNo__IM_LRNo;
                        clsVariable.LrDate = lstInvoice[cnt].LRDate__IM_LRDate;
                        clsVariable.Amount = lstInvoice[cnt].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = lstInvoice[cnt].TransportName__IM_Transport;
                        clsVariable.CustName = lstInvoice[cnt].CustName;
                        clsVariable.AgentName = lstInvoice[cnt].AgentName;

                        // Each non-empty number gets its own Send_Message call, so an account with
                        // three numbers receives three messages and, when each send succeeds,
                        // three outbox files.
                        if (lstAcc[cnt].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[cnt].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            sNumber = lstAcc[cnt].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, sNumber, lstInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (lstAcc[cnt].AccDetails.CtMob2__AD_CtMob2 != null && lstAcc[cnt].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            sNumber = lstAcc[cnt].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, sNumber, lstInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (lstAcc[cnt].AccDetails.CtMob3__AD_CtMob3 != null && lstAcc[cnt].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            sNumber = lstAcc[cnt].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, sNumber, lstInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (lstAcc[cnt].AccDetails.CtMob4__AD_CtMob4 != null && lstAcc[cnt].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            sNumber = lstAcc[cnt].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, sNumber, lstInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (lstAcc[cnt].AccDetails.CtMob5__AD_CtMob5 != null && lstAcc[cnt].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            sNumber = lstAcc[cnt].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, sNumber, lstInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }

                return retVal;
            }
            catch (Exception exc)
            {
                // The error text combines the form name, the current method name, the exception
                // message and its source; it is shown, written to the exception log, and true is
                // returned so the caller stops.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        #endregion


        #region >> MESSAGE SEND <<
        /// <summary>
        /// Builds the message text from the template Desc, the company name and the invoice values,
        /// then sends it through the gateway with the stored SMS user id and password. Only the
        /// exact status "OK" leads to an outbox file, and any other status is passed over without
        /// notice. The outbox line holds the number and the template Desc, not the built Message.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string Message = ""; string sRetStatus = "";
            Message = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            sRetStatus = "";
            sRetStatus = sms.SendSMS_GateWay_New(Number, Message, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (sRetStatus == "OK")
            {
                string sTempFolder = AppDomain.CurrentDomain.BaseDirectory;
                // Both folder levels are made before the FileStream opens, because opening a file
                // in a folder that does not exist throws.
                if (!Directory.Exists(sTempFolder + @"\SMS"))
                {
                    Directory.CreateDirectory(sTempFolder + @"\SMS");
                }
                if (!Directory.Exists(sTempFolder + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(sTempFolder + @"\SMS\Outbox");
                }

                string sFileName; string sFullFileName;
                FileStream fs; StreamWriter sw;
                // Timestamp in the form yyyyMMdd_HHmmssfff, to the millisecond, so sends for the
                // same invoice within one second map to separate file names.
                sFileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00") + DateTime.Now.Millisecond.ToString("000");
                // The file name joins the company code, the timestamp and the invoice number with
                // underscores and ends in .csv, inside SMS\Outbox under the application's base
                // directory.
                sFullFileName = sTempFolder + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + sFileName + "_" + InvNo + ".csv";
                fs = new FileStream(@sFullFileName, FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(fs);
                // Reassigning Desc only changes this method's copy; the caller's string is
                // untouched.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                sw.Close();
            }
        }
        #endregion

        /// <summary>
        /// Takes the customer of the first checked row, lets the SMS dialog pick templates and
        /// contacts, and then either sends SMS for customer, agent and self templates, or builds a
        /// WhatsApp message when the dialog's ReturnSMSType is not 1.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;
                // A grid with no current row makes r null, and reading Index then throws into the
                // catch block.
                this.intRow = r.Index;

                // An empty IM_Id in the current row, as in the blank new-record row, ends the
                // handler before any dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null) { return; };

                ABM_6.Forms.Invoice.frmsmsNew objfrmSmsNew = new Invoice.frmsmsNew();
                bool retVal = false; long lngselctid = 0;
                // Only the first checked row's IM_CustId is passed to the dialog; the last grid
                // row is not scanned, and lngselctid stays 0 when nothing is checked.
                for (int j = 0; j < dataGridView1.Rows.Count - 1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (lngselctid == 0)
                        {
                            lngselctid = Int64.Parse(dataGridView1["IM_CustId", j].Value.ToString());
                            break;
                        }
                    }
                }

                objfrmSmsNew.CustId = lngselctid;
                objfrmSmsNew.ShowDialog();
                // objAcc keeps the account chosen in the dialog; sendSMS_WhatsApp later reads its
                // contact numbers and check flags from this field.
                objAcc = objfrmSmsNew.ObjAcc;

                if (objfrmSmsNew.ReturnSMSType == 1)
                {
                    string[] strCust, strSelf, strAgent;
                    string[] SMSDescription;
                    string[] SMSDescriptionSelf;
                    string[] SMSAgentDescriptionAgent;

                    strCust = objfrmSmsNew.Item;
                    strSelf = objfrmSmsNew.ItemS;
                    strAgent = objfrmSmsNew.ItemA;
                    SMSDescription = objfrmSmsNew.SMSDescription;
                    SMSDescriptionSelf = objfrmSmsNew.SMSDescriptionSelf;
                    SMSAgentDescriptionAgent = objfrmSmsNew.SMSAgentDescriptionAgent;

                    if (strCust != null && strCust.Length > 0)
                    {
                        // Each entry of Item causes a full sendSMS pass over all checked rows with
                        // the template at the same index, so SMSDescription must be at least as
                        // long as Item; two entries send two messages to every number.
                        for (int j = 0; j < strCust.Length; j++)
                        {
                            retVal = sendSMS(SMSDescription[j], "C");
                            if (retVal)
                            {
                                return;
                            }
                        }
                    }

                    // Groups run in the order customer, agent, self; a true result at any pass
                    // returns at once, so the later groups are not sent and "OK" is not shown.
                    if (strAgent != null && strAgent.Length > 0)
                    {
                        for (int j = 0; j < strAgent.Length; j++)
                        {
                            retVal = sendSMS(SMSAgentDescriptionAgent[j], "A");
                            if (retVal)
                            {
                                return;
                            }
                        }
                    }

                    if (strSelf != null && strSelf.Length > 0)
                    {
                        for (int j = 0; j < strSelf.Length; j++)
                        {
                            // Flag "S" takes the agent-name branch inside sendSMS, since only "C"
                            // selects the customer lookup.
                            retVal = sendSMS(SMSDescriptionSelf[j], "S");
                            if (retVal)
                            {
                                return;
                            }
                        }
                    }

                    // Reached only when no pass returned true, including when all three arrays
                    // were null or empty.
                    MessageBox.Show("OK");
                }
                else
                {
                    string[] strCust;
                    string[] SMSDescription;

                    strCust = objfrmSmsNew.Item;
                    SMSDescription = objfrmSmsNew.SMSDescription;

                    // Only the description array is tested here; strCust is passed as given, and
                    // sendSMS_WhatsApp reads its first element for the message header.
                    if (SMSDescription != null && SMSDescription.Length > 0)
                    {
                        retVal = this.sendSMS_WhatsApp(SMSDescription, strCust, "C");
                        if (retVal)
                        {
                            return;
                        }
                    }
                }



            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid reloads only while FilterFlag is "T"; with any other value, changing the
            // combo leaves the grid as it is.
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
        /// Marks every checked invoice with the text of cmbRegisterd1 after a Yes/No confirmation,
        /// using the same comma-separated IM_Id list as the other actions.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                int gridCount, checkCnt;
                // Rows.Count - 1 leaves out the last grid row, so only rows above it are
                // collected.
                gridCount = dataGridView1.Rows.Count - 1;

                checkCnt = 0;
                string selectedUsers = "";
                long updateItemId;
                for (int j = 0; j < gridCount; j++)
                {
                    updateItemId = 0;
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        updateItemId = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        selectedUsers = selectedUsers + updateItemId.ToString() + ",";
                        checkCnt++;
                    }
                }

                if (checkCnt == 0)
                {
                    MessageBox.Show("Select Record To Update", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Nothing is added to lstItem here; the comma list selectedUsers is what the
                // update receives.
                List<long> lstItem = new List<long>();
                selectedUsers = selectedUsers.Substring(0, selectedUsers.Length - 1);



                // Yes sends all checked ids in one update call; No only writes a log line. A YesNo
                // box returns only these two results.
                switch (MessageBox.Show("Are You sure want to Update this Invoice For  " + this.cmbRegisterd1.Text + " ????", "Confirmation???", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        Program.ObjInvoiceDL.Update_Invoice_Registored(selectedUsers,this.cmbRegisterd1.Text.ToString());
                        MessageBox.Show("Done");
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the LR number editor for the invoice in the current row, then refreshes the grid.
        /// </summary>
        private void btnUpdateLRNo_Click_1(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;
                this.intRow = r.Index; 

                // When the current row is the last grid row, GvId is not read from the grid and
                // keeps its earlier value, which is 0 after a previous click because of the reset
                // below.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                ABM_6.Forms.Invoice.frmUpdateLRNo objfrmUpdateLRNo = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                objfrmUpdateLRNo.SaveFlag = "Edit";
                objfrmUpdateLRNo.Flag = "N";
                objfrmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                objfrmUpdateLRNo.ShowDialog();
                // The grid refreshes after the dialog closes, whether or not anything was saved in
                // it.
                Update_FillGV();

                // Resetting GvId stops a later click on the last row from reopening this invoice.
                GvId = 0;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btncsv_Click(object sender, EventArgs e)
        {
            Invioce_CSV();
        }

        /// <summary>
        /// Writes the single checked invoice to a CSV file: one H header row, one T row per
        /// transaction line and one F footer row with totals. The file is emailed to the invoice's
        /// address when chkEmail is ticked. Selecting none or more than one row shows a warning and
        /// writes nothing.
        /// </summary>
        public void Invioce_CSV()
        {
            try
            {
                ABM6_Invoice.Defination.Invoice objBase = new ABM6_Invoice.Defination.Invoice();
                int gridCount = dataGridView1.Rows.Count - 1;
                int checkCnt = 0;
                string selectedUsers = "";
                long updateItemId = 0;
                for (int j = 0; j < gridCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        updateItemId = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        selectedUsers = selectedUsers + updateItemId.ToString() + ",";
                        checkCnt++;
                    }
                }

                if (checkCnt == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Exactly one checked row is allowed, so updateItemId below is the id of that one
                // row.
                if (checkCnt > 1)
                {
                    MessageBox.Show("Please Select only one record for CSV", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                selectedUsers = selectedUsers.Substring(0, selectedUsers.Length - 1);

                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                string dt = dtFrom.ToString("MMMM");
                string year = dtFrom.ToString("yy");

                // The output folder is GST_Reports\<company code>\CSVBill\ under the application's
                // base directory, created on first use.
                string sPath = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\" + Program.oGlobal.CmpCode + @"\" + @"CSVBill\";
                if (!Directory.Exists(sPath))
                {
                    Directory.CreateDirectory(sPath);
                }

                string sFileFromName = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\" + @"00_Template\" + @"InvoiceBill.csv";
                objBase = Program.ObjInvoiceDL.Read_Invoice(updateItemId, "I");
                // The file is named after the invoice number, so exporting the same invoice again
                // replaces the earlier file.
                string sFileName = sPath + objBase.InvoiceNumber__IM_InvoiceNo + ".csv";

                // File.Copy throws when the target already exists, hence the delete first. A
                // missing template also throws, and that ends in the catch block.
                if (System.IO.File.Exists(sFileName))
                {
                    System.IO.File.Delete(sFileName);
                    System.IO.File.Copy(sFileFromName, sFileName);
                }
                else
                {
                    System.IO.File.Copy(sFileFromName, sFileName);
                }

                // Opening a StreamWriter on a path overwrites that file, so the rows written here
                // replace the copied template's contents.
                using (StreamWriter sw = new StreamWriter(sFileName))
                {
                    // The H row holds the invoice sequence number, the invoice number and the
                    // invoice date as ddMMyyyy, each followed by a comma.
                    sw.Write("H,");
                    sw.Write(objBase.InvNo__IM_InvNo.ToString() + ",");
                    sw.Write(objBase.InvoiceNumber__IM_InvoiceNo.ToString() + ",");
                    sw.Write(objBase.Date__IM_Date.ToString("ddMMyyyy") + ",");
                    sw.WriteLine();

                    List<ABM6_Invoice.Defination.InvoiceTransaction> lstAllTransaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                    lstAllTransaction = Program.ObjInvoiceDL.Read_TransactionNew(updateItemId, 0);
                    double dTotTaxable = 0;

                    // The blank fields and fixed "0" fields keep every value in a fixed column.
                    // Only text fields go through CsvField; numbers are written with the current
                    // culture's formatting, and the rate is written twice.
                    for (int j = 0; j < lstAllTransaction.Count; j++)
                    {
                        sw.Write("T,");
                        sw.Write(",");
                        sw.Write(CsvField(Program.oGlobal.CmpName) + ",");
                        sw.Write(lstAllTransaction[j].ItemId__IT_ItemId + ",");
                        sw.Write(",");
                        sw.Write(CsvField(lstAllTransaction[j].ItemName) + ",");
                        sw.Write(CsvField(lstAllTransaction[j].Desc2__IT_Desc2) + ",");
                        sw.Write(CsvField(lstAllTransaction[j].CompanyName) + ",");
                        sw.Write(",");
                        sw.Write(",");
                        sw.Write(lstAllTransaction[j].Rate__IT_Rate + ",");
                        sw.Write(lstAllTransaction[j].Rate__IT_Rate + ",");
                        sw.Write(lstAllTransaction[j].MRP__IT_MRP + ",");
                        sw.Write("0,");
                        sw.Write("0,");
                        sw.Write(lstAllTransaction[j].Pcs__IT_Pcs + ",");
                        sw.Write(lstAllTransaction[j].FreeQty__IT_FreeQty + ",");
                        sw.Write(lstAllTransaction[j].DiscPer__IT_DisPer + ",");
                        sw.Write("0,");
                        sw.Write("0,");
                        sw.Write("0,");
                        sw.Write(lstAllTransaction[j].Total1__IT_Total1 + ",");
                        // Running taxable total for the footer; lines with Total1 of 100 and 250.5
                        // make the F row start "F,350.5,".
                        dTotTaxable = dTotTaxable + lstAllTransaction[j].Total1__IT_Total1;
                        sw.Write(lstAllTransaction[j].SGSTPer__IT_SGSTPer + ",");
                        sw.Write(lstAllTransaction[j].SGSTAmt__IT_SGSTAmt + ",");
                        sw.Write(lstAllTransaction[j].IGSTPer__IT_IGSTPer + ",");
                        sw.Write(lstAllTransaction[j].IGSTAmt__IT_IGSTAmt + ",");
                        sw.Write(lstAllTransaction[j].CGSTPer__IT_CGSTPer + ",");
                        sw.Write(lstAllTransaction[j].CGSTAmt__IT_CGSTAmt + ",");
                        sw.Write("0,");
                        sw.Write("0,");
                        sw.Write(lstAllTransaction[j].HSNCode + ",");
                        sw.WriteLine();

                    }

                    // The F row carries the summed taxable value, GCGST, round-off and bill amount
                    // at fixed places, with zeros and blanks filling the other columns.
                    sw.Write("F,");
                    sw.Write(dTotTaxable.ToString() + ",");
                    sw.Write("0,");
                    sw.Write("0,");
                    sw.Write("0,");
                    sw.Write("0,");
                    sw.Write("0,");
                    sw.Write(objBase.GCGST__IM_GCGST + ",");
                    sw.Write("0,");
                    sw.Write("0,");
                    sw.Write("0,");
                    sw.Write(",");
                    sw.Write("0,");
                    sw.Write(",");
                    sw.Write("0,");
                    sw.Write(",");
                    sw.Write("0,");
                    sw.Write(",");
                    sw.Write("0,");
                    sw.Write("0,");
                    sw.Write("0,");
                    sw.Write("0,");
                    // The round-off and bill amount come from the invoice header rather than from
                    // the transaction lines; like every row, this one ends with a trailing comma.
                    sw.Write(objBase.RoundOff__IM_RndOff + ",");
                    sw.Write(objBase.BillAmt__IM_BillAmt + ",");
                    sw.WriteLine();
                }

                // The subject is "CSV of" followed directly by the invoice number, with no space
                // between them.
                if (chkEmail.Checked)
                {
                    Send_Email(sFileName, objBase.Email, "CSV of" + objBase.InvoiceNumber__IM_InvoiceNo);
                }
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes one CSV field: text holding a comma, quote, CR or LF is wrapped in quotes with
        /// inner quotes doubled, so a,b"c becomes "a,b""c". Other text is returned unchanged, and
        /// null becomes an empty string through Convert.ToString.
        /// </summary>
        private static string CsvField(object value)
        {
            string s = Convert.ToString(value);
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                s = "\"" + s.Replace("\"", "\"\"") + "\"";
            }
            return s;
        }

        /// <summary>
        /// Mails FileName as an attachment to ToEmail from the configured sender account over SMTP.
        /// It returns true once Send completes, or shows the error and returns false on any
        /// exception.
        /// </summary>
        public bool Send_Email(string FileName, string ToEmail, string ReportType)
        {
            try
            {
                // The period text is the full month name of amPeriod.FromDate, a hyphen and its
                // two-digit year, wrapped in parentheses with a space on each side, and is used in
                // both subject and body.
                string EmailMonth = amPeriod.FromDate.ToString("MMMM") + "-" + amPeriod.FromDate.ToString("yy");
                EmailMonth = " (" + EmailMonth + ") ";

                string sMsg = "";
                sMsg = "Dear Sir/Madam," + Environment.NewLine + Environment.NewLine;
                sMsg = sMsg + "Please find the " + ReportType + EmailMonth + " with the attachment. " + Environment.NewLine + Environment.NewLine;
                sMsg = sMsg + "Thanks & regards" + Environment.NewLine + Environment.NewLine;
                sMsg = sMsg + Program.CmpName;

                using (MailMessage mail = new MailMessage())
                using (SmtpClient StmpClient = new SmtpClient("smtp.gmail.com"))
                {

                mail.From = new MailAddress(Program.oGlobal.FromEmailId);
                // An empty or malformed ToEmail makes To.Add throw, which reaches the catch block
                // and returns false before anything is sent.
                mail.To.Add(ToEmail);
                mail.Subject = ReportType + EmailMonth + " ~ " + Program.CmpName;
                mail.Body = sMsg;
                mail.Attachments.Add(new Attachment(FileName));

                // Port 587 with EnableSsl makes the client upgrade the connection to TLS before
                // authenticating with the stored sender address and password.
                StmpClient.Port = 587;
                StmpClient.Credentials = new System.Net.NetworkCredential(Program.oGlobal.FromEmailId, Program.oGlobal.FromEmailPassword);
                StmpClient.EnableSsl = true;

                StmpClient.Send(mail);

                mail.Attachments.Clear();
                mail.Dispose();

                return true;
                }
            }
            catch (Exception exc)
            {
                // Failures are only shown in a message box; nothing is written to the log here.
                MessageBox.Show(exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds one WhatsApp text from all checked rows of a single customer and opens a web chat
        /// link for each enabled contact of objAcc. objAcc must already be set by
        /// btnSMSSeviceNew_Click. Returns true when no row is checked or on an exception, and false
        /// otherwise, including when customers differ.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string SMSInWhatsAppMessage = "";
                string SMSInWhatsAppMessage_New = "";

                bool retVal = false;
                int gridCount = dataGridView1.Rows.Count;
                int checkCnt = 0;
                string CustId = "";
                for (int j = 0; j < gridCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        // The first checked row fixes the expected customer id, and every later
                        // checked row is compared against it.
                        if (CustId == "")
                        {
                            CustId = dataGridView1["IM_CustId", j].Value.ToString();
                        }

                        // A different customer shows a message and returns false, so no link is
                        // opened and the caller has nothing left to run.
                        if (CustId != dataGridView1["IM_CustId", j].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return retVal;
                        }


                        SmsVariable clsVariable = new SmsVariable();
                        // Optional columns are read only when present. IM_Date, IM_LRNo,
                        // IM_LRDate, IM_BillAmt and IM_Transport must exist and hold convertible
                        // values, or the conversion throws into the catch block.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", j].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", j].Value.ToString();
                        }

                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", j].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", j].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", j].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", j].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", j].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            clsVariable.CustName = dataGridView1["CustName", j].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            clsVariable.SuppName = dataGridView1["SuppName", j].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            clsVariable.AgentName = dataGridView1["AgentName", j].Value.ToString();
                        }

                        // Only the first one or two templates are used, and each produces a block
                        // followed by a blank line; three checked rows with two templates give six
                        // blocks.
                        string Desc1 = SMSDescription[0];

                        SMSInWhatsAppMessage_New = Desc1;
                        SMSInWhatsAppMessage_New = Weldano.sms.Create_Message_Invoice_Whatsapp(Desc1, Program.CmpName, clsVariable);
                        SMSInWhatsAppMessage += SMSInWhatsAppMessage_New + Environment.NewLine + Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            string Desc2 = SMSDescription[1];
                            SMSInWhatsAppMessage_New = Desc2;
                            SMSInWhatsAppMessage_New = Weldano.sms.Create_Message_Invoice_Whatsapp(Desc2, Program.CmpName, clsVariable);
                            SMSInWhatsAppMessage += SMSInWhatsAppMessage_New + Environment.NewLine + Environment.NewLine;
                        }

                        checkCnt++;

                    }
                }

                if (checkCnt > 0)
                {
                    string sHeader = "";
                    // The first item type becomes the opening line wrapped in asterisks, which
                    // WhatsApp shows as bold text.
                    string sItemType = "*" + itemType[0] + "*";
                    sHeader = sItemType + Environment.NewLine + Environment.NewLine + SMSInWhatsAppMessage;
                    // The footer setting defaults to "T" when the INI key is missing.
                    string sFooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    sFooter = "*" + sFooter + "*";

                    // A setting of "F" adds no footer, "T" adds the company name in asterisks, and
                    // any other value is added as itself in asterisks, so "Thanks" becomes
                    // "*Thanks*". The footer follows the last block's blank line.
                    if (sFooter != "*F*")
                    {
                        sHeader = sHeader + (sFooter == "*T*" ? "*" + Program.CmpName + "*" : sFooter);
                    }
                    // Line breaks and other reserved characters are percent-encoded so the whole
                    // text stays in the text parameter of the URL.
                    sHeader = Uri.EscapeDataString(sHeader.Replace("\r\n", "\n"));
                    string sURL = "";

                    int smsId = 0;

                    // Only contact slots 1 to 3 are checked. Each slot whose flag is 'T' and whose
                    // mobile is non-empty opens the same text in the default browser, with fixed
                    // digits placed before the number.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        sURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + sHeader;
                        System.Diagnostics.Process.Start(sURL);
                        smsId++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        sURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + sHeader;
                        System.Diagnostics.Process.Start(sURL);
                        smsId++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        sURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + sHeader;
                        System.Diagnostics.Process.Start(sURL);
                        smsId++;
                    }

                    // When no contact qualifies, the link carries only the text, without a phone
                    // number.
                    if (smsId == 0)
                    {
                        sURL = "https://web.whatsapp.com/send/?app_absent=1&text=" + sHeader;
                        System.Diagnostics.Process.Start(sURL);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                return retVal;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// When disposing, releases the designer's components container if one was created, then
        /// lets the base Form release its own resources.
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
