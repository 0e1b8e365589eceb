/*
 * Sends invoice notices for the rows ticked in dataGridView1, and exports or updates those
 * invoices. The SMS path collects the ticked IM_Id values, loads the invoices with their accounts,
 * and calls Send_Message once for each non-empty mobile number. Send_Message logs each send the
 * gateway accepts to a CSV file under SMS\Outbox. The WhatsApp path builds one text from the cells
 * of the ticked rows and opens a link for each checked mobile of the account that
 * btnSMSSeviceNew_Click stores in objAcc, so that handler must run before sendSMS_WhatsApp.
 * Invioce_CSV writes header, item and footer lines for a single ticked invoice and can mail the
 * file through Send_Email, while the other handlers update registration or LR number and refresh
 * the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports;
using Weldano;
using System.Diagnostics;
using ABM_6.Forms.Invoice;
using System.Windows.Forms.DataVisualization.Charting;
using ABM_6.Forms.GInvoice;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineList : Form
    {
        /// <summary>
        /// Returns true to tell the caller to stop, which happens when no row is ticked, when an
        /// invoice's account has no mobile number, or when an exception is caught. It returns false
        /// once every loaded invoice has been handled. A strFlag of "C" loads invoices by customer,
        /// and any other value loads them by agent. Column 0 of the grid is the tick box.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool functionReturnValue = false;
                // totRecord counts every grid row including the last one, unlike the loops in
                // button1_Click and Invioce_CSV, which stop one row earlier.
                int totRecord = dataGridView1.Rows.Count;
                string strIds = "";
                int intItemSel = 0;
                int i = 0;
                long Id;
                int selCount = 0;
                // Joins the IM_Id of every ticked row with commas. With ticked ids 5 and 9, strIds
                // becomes "5,9," and the cut below trims it to "5,9".
                for (i = 0; i <= totRecord - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        Id = 0;
                        Id = (long.Parse(this.dataGridView1["IM_Id", i].Value.ToString()));
                        strIds = strIds + Id.ToString() + ",";
                        intItemSel = intItemSel + 1;
                    }
                }
                if (intItemSel > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Returning true here makes btnSMSSeviceNew_Click leave before its remaining
                    // message groups and its "OK" box.
                    return true;
                }
                List<ABM6_Account.Account> List_Acc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> LINV = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    if (strFlag == "C")
                    {
                        // ReadAll_SelectedCustomerNum fills List_Acc through ref. The loop below
                        // pairs LINV[i] with List_Acc[i] by position, so List_Acc must come back
                        // in the same order and be at least as long as LINV.
                        LINV = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref List_Acc, strIds);
                    }
                    else
                    {
                        LINV = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref List_Acc, strIds);
                    }
                    for (i = 0; i <= LINV.Count - 1; i++)
                    {
                        // custmob only tests here whether any of the five mobile fields is
                        // non-empty. The joined text is never sent, because each number is sent on
                        // its own further down.
                        string custmob = "";
                        if (List_Acc[i].AccDetails.CtMob1__AD_CtMob1 != null && List_Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            custmob = List_Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (List_Acc[i].AccDetails.CtMob2__AD_CtMob2 != null && List_Acc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            custmob += List_Acc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (List_Acc[i].AccDetails.CtMob3__AD_CtMob3 != null && List_Acc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            custmob += List_Acc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (List_Acc[i].AccDetails.CtMob4__AD_CtMob4 != null && List_Acc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            custmob += List_Acc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (List_Acc[i].AccDetails.CtMob5__AD_CtMob5 != null && List_Acc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            custmob += List_Acc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // The check runs per invoice, so invoices earlier in LINV have already
                        // been sent when a later one without any number stops the loop.
                        if (custmob == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            functionReturnValue = true;
                            return true;
                        }
                        // One SmsVariable per invoice carries the values that
                        // Create_Message_Invoice fills into the template. The same object is
                        // reused for every number of that invoice.
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        clsVariable.Prefix = LINV[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = LINV[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = LINV[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = LINV[i].Date__IM_Date;
                        clsVariable.LrNo = LINV[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = LINV[i].LRDate__IM_LRDate;
                        clsVariable.Amount = LINV[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = LINV[i].TransportName__IM_Transport;
                        clsVariable.CustName = LINV[i].CustName;
                        clsVariable.AgentName = LINV[i].AgentName;
                        // Each non-empty mobile field gets its own Send_Message call. An account
                        // with three numbers therefore receives the message three times, and each
                        // send is logged under the same invoice number.
                        if (List_Acc[i].AccDetails.CtMob1__AD_CtMob1 != null && List_Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            custmob = List_Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, custmob, LINV[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (List_Acc[i].AccDetails.CtMob2__AD_CtMob2 != null && List_Acc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            custmob = List_Acc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, custmob, LINV[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (List_Acc[i].AccDetails.CtMob3__AD_CtMob3 != null && List_Acc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            custmob = List_Acc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, custmob, LINV[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (List_Acc[i].AccDetails.CtMob4__AD_CtMob4 != null && List_Acc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            custmob = List_Acc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, custmob, LINV[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (List_Acc[i].AccDetails.CtMob5__AD_CtMob5 != null && List_Acc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            custmob = List_Acc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, custmob, LINV[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }

                return functionReturnValue;
            }
            catch (System.Exception ex)
            {
                // Joins form name, method name, exception message and source into one line, shows
                // it and writes it to the exception log. Returning true stops the caller's loops.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the text from the template Desc and clsVariable, then passes it to the gateway
        /// with the stored user id and password. The send is recorded only when the gateway answers
        /// exactly "OK". Any other answer leaves no log file and raises nothing.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string SMS = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string SMSRead = "";
            SMSRead = Weldano.sms.SendSMS_GateWay_New(Number, SMS, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (SMSRead == "OK")
            {
                // The SMS and Outbox folders under the program's base directory are created on
                // first use, and CreateDirectory runs only when a folder is missing.
                string strPath = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(strPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(strPath + "\\SMS" + "\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(strPath + "\\SMS" + "\\Outbox");
                }
                string strFile;
                string strOutputFileWithPath;
                System.IO.FileStream FileStreamC;
                System.IO.StreamWriter sw;

                // The timestamp uses the pattern yyyyMMdd_HHmmss, so it has a resolution of one
                // second. DateTime.Now is read once, so all parts come from the same instant.
                DateTime dtNow = DateTime.Now;
                strFile = (dtNow.Year).ToString() + (dtNow.Date.Month).ToString("00") + (dtNow.Date.Day).ToString("00") + "_" + dtNow.Hour.ToString("00") + dtNow.Minute.ToString("00") + dtNow.Second.ToString("00");
                // The file name is company code, timestamp and invoice number. Two sends for the
                // same invoice in the same second reuse the name, and FileMode.Append adds to
                // the earlier file.
                strOutputFileWithPath = strPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strFile + "_" + InvNo + ".csv";
                FileStreamC = new System.IO.FileStream(strOutputFileWithPath, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                sw = new System.IO.StreamWriter(FileStreamC);
                // The logged line is the number, a comma and the template text passed in as Desc.
                // It is not the filled message held in SMS.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                // Closing the writer also closes FileStreamC and flushes the line to the file.
                sw.Close();
            }

        }
        /// <summary>
        /// Asks frmsmsNew which messages to send and to whom, then sends them. A ReturnSMSType of 1
        /// sends SMS through sendSMS, and any other value sends through sendSMS_WhatsApp.
        /// </summary>
        void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
           
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // If the current row has no IM_Id, such as the empty row at the grid's end, the
                // handler ends without opening the dialog.
                if (dataGridView1["IM_Id", intRow].Value == null) return;
                string[] Item;
                string[] ItemA;
                string[] ItemS;
                string[] msg;
                string[] msgS;
                string[] msgSA;
                Forms.Invoice.frmsmsNew f = new Forms.Invoice.frmsmsNew();
                bool f1;
                long CustId = 0;
                int i = 0;
                // Only the first ticked row's IM_CustId is taken, because the break ends the scan.
                // CustId stays 0 when no row in the scanned range is ticked.
                for (i = 0; i <= dataGridView1.Rows.Count - 1 - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        if (CustId == 0)
                        {
                            CustId = (long.Parse(this.dataGridView1["IM_CustId", i].Value.ToString()));
                            break;
                        }
                    }
                }
                f.CustId = CustId;
                f.ShowDialog();
                // objAcc is kept on the form because sendSMS_WhatsApp later reads its mobile
                // numbers and check flags.
                this.objAcc = f.ObjAcc;
                if (1 == f.ReturnSMSType)
                {
                    // Item, ItemA and ItemS only set how many messages go to customers, agents and
                    // self. The texts come from msg, msgSA and msgS at the same index, so each
                    // text array must be at least as long as its count array.
                    Item = f.Item;
                    ItemS = f.ItemS;
                    ItemA = f.ItemA;
                    msg = f.SMSDescription;
                    msgS = f.SMSDescriptionSelf;
                    msgSA = f.SMSAgentDescriptionAgent;
                    if (Item != null)
                    {
                        if (Item.Length > 0)
                        {
                            for (i = 0; i <= Item.Length - 1; i++)
                            {
                                // Each call sends one template to every ticked invoice. A true
                                // result ends the handler, which skips the later groups and the
                                // "OK" box.
                                f1 = sendSMS(msg[i], "C");
                                if (f1) return;
                            }
                        }
                    }
                    if (ItemA != null)
                    {
                        if (ItemA.Length > 0)
                        {
                            for (i = 0; i <= ItemA.Length - 1; i++)
                            {
                                f1 = sendSMS(msgSA[i], "A");
                                if (f1) return;
                            }
                        }
                    }
                    if (ItemS != null)
                    {
                        if (ItemS.Length > 0)
                        {
                            for (i = 0; i <= ItemS.Length - 1; i++)
                            {
                                // The "S" flag falls into the non-"C" branch of sendSMS, so self
                                // messages use the agent lookup.
                                f1 = sendSMS(msgS[i], "S");
                                if (f1) return;
                            }
                        }
                    }
                    MessageBox.Show("OK");
                }
                else
                {
                    // In WhatsApp mode the whole msg array goes into one call. sendSMS_WhatsApp
                    // uses at most its first two entries and takes Item[0] as the heading.
                    Item = f.Item;
                    msg = f.SMSDescription;
                    if (msg != null)
                    {
                        if (msg.Length > 0)
                        {
                            f1 = sendSMS_WhatsApp(msg, Item, "C");
                            if (f1) return;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid reloads only while FilterFlag is "T". With any other value, a new selection
            // shows no change until a later refill.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// After a Yes/No confirmation, writes the text of cmbRegisterd1 to every ticked invoice
        /// through Update_Invoice_Registored.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            try
            {
                int totRecord;
                totRecord = dataGridView1.Rows.Count - 1;
                int selectRecord = 0;
                string strItemIds = "";
                List<long> lDelete = new List<long>();
                // The loop stops before the grid's last row, so that row is never part of the
                // update.
                for (int i = 0; i < totRecord; i++)
                {
                    long row_id = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        row_id = (long.Parse(this.dataGridView1["IM_Id", i].Value.ToString()));
                        strItemIds = strItemIds + row_id.ToString() + ",";
                        selectRecord = selectRecord + 1;
                    }
                }
                if (selectRecord == 0)
                {
                    MessageBox.Show("Select Record To Update", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Cutting the last character is safe here because selectRecord is at least 1, so
                // the string ends in a comma.
                strItemIds = strItemIds.Substring(0, strItemIds.Length - 1);

                DialogResult ans = MessageBox.Show("Are You sure want to Update this Invoice For  " + cmbRegisterd1.Text + " ????", "Confirmation???", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (ans)
                {
                    case DialogResult.Yes:
                        // The ids go as one comma-separated string, for example "12,15" for two
                        // ticked rows.
                        Program.ObjInvoiceDL.Update_Invoice_Registored(strItemIds, cmbRegisterd1.Text.ToString());
                        MessageBox.Show("Done");
                        break;
                    // Answering No only writes a log line and updates nothing.
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens frmUpdateLRNo for the current row's invoice, then reloads the grid and sets GvId
        /// back to 0.
        /// </summary>
        void btnUpdateLRNo_Click_1(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // When the current row is the grid's last row, GvId is not read from it. It keeps
                // its current value, which is 0 after any earlier run of this handler because of
                // the reset below.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = (long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString()));
                }
                Invoice.frmUpdateLRNo frmInv = new Invoice.frmUpdateLRNo() { SaveFlag = "Edit", Flag = "N", ItemId = Convert.ToInt64(GvId.ToString())};
                frmInv.ShowDialog();
                // Update_FillGV runs only after the modal dialog closes, so the grid shows
                // whatever frmUpdateLRNo saved.
                this.Update_FillGV();
                GvId = 0;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        void btncsv_Click(object sender, EventArgs e)
        {
            Invioce_CSV();
        }
        /// <summary>
        /// Exports exactly one ticked invoice as a comma-separated file: one H line, one T line per
        /// transaction, and one F line. The file is saved under GST_Reports\&lt;company
        /// code&gt;\CSVBill\ and named by invoice number. It is then mailed when chkEmail is
        /// ticked.
        /// </summary>
        public void Invioce_CSV()
        {
            try
            {
                ABM6_Invoice.Defination.Invoice dbClass = new ABM6_Invoice.Defination.Invoice();
                int totRecord;
                totRecord = dataGridView1.Rows.Count - 1;

                int selectRecord = 0;
                string strItemIds = "";
                long item_id = 0;
                // As in button1_Click, the last grid row is skipped. Once the checks below pass,
                // item_id holds the id of the one ticked row.
                for (int i = 0; i < totRecord; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        item_id = (long.Parse(this.dataGridView1["IM_Id", i].Value.ToString()));
                        strItemIds = strItemIds + item_id.ToString() + ",";
                        selectRecord = selectRecord + 1;
                    }
                }												
                if (selectRecord == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // More than one tick is refused because the file, its name and the mail each
                // describe a single invoice.
                if (selectRecord > 1)
                {
                    MessageBox.Show("Please Select only one record for CSV", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strItemIds = strItemIds.Substring(0, strItemIds.Length - 1);

                DateTime period_FD = amPeriod.FromDate;
                DateTime period_TD = amPeriod.ToDate;
                string BillMonth = period_FD.ToString("MMMM");
                string BillYear = period_FD.ToString("yy");
                string path = System.AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\" + Program.oGlobal.CmpCode + "\\CSVBill\\";
                if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);

                // When an earlier file of the same name exists, it is deleted and the template is
                // copied in its place. The StreamWriter below is opened with only a path, so it
                // overwrites that file and the output holds just the lines written here.
                string pathTemp = System.AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\InvoiceBill.csv";
                dbClass = Program.ObjInvoiceDL.Read_Invoice(item_id, "I");
                // The file is named by printed invoice number, so exporting the same invoice again
                // replaces the earlier file.
                string csvFileName = path + dbClass.InvoiceNumber__IM_InvoiceNo + ".csv";
                if (System.IO.File.Exists(csvFileName))
                {
                    System.IO.File.Delete(csvFileName);
                    System.IO.File.Copy(pathTemp, csvFileName);
                }
                else
                {
                    System.IO.File.Copy(pathTemp, csvFileName);
                }

                // Values are written with their default ToString, so decimal numbers follow the
                // current culture's formatting.
                using (var w = new System.IO.StreamWriter(csvFileName))
                {
                    // The header line holds H, the internal invoice number, the printed invoice
                    // number and the date as ddMMyyyy, each followed by a comma.
                    w.Write("H,");									  
                    w.Write(dbClass.InvNo__IM_InvNo.ToString() + ",");
                    w.Write(dbClass.InvoiceNumber__IM_InvoiceNo.ToString() + ",");
                    w.Write(dbClass.Date__IM_Date.ToString("ddMMyyyy") + ",");
                    w.WriteLine();

                    List<ABM6_Invoice.Defination.InvoiceTransaction> lTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                    // lTran holds the transaction lines read for item_id. An empty list yields
                    // only a header and a footer with a subtotal of 0.
                    lTran = Program.ObjInvoiceDL.Read_TransactionNew(item_id,0);
                    double sumTotal=0;
                    for (int i = 0; i < lTran.Count; i++)
                    {
                        // Each T line keeps a fixed column order. Empty fields and literal zeros
                        // hold columns this code does not fill, and Rate is written twice, as
                        // taxable amount and as rate per quantity, following the inline notes.
                        w.Write("T,");									 	 
                        w.Write(",");
                        w.Write(Program.oGlobal.CmpName + ",");
                        w.Write(lTran[i].ItemId__IT_ItemId+",");
                        w.Write(",");
                        w.Write(lTran[i].ItemName + ",");
                        w.Write(lTran[i].Desc2__IT_Desc2 + ",");
                        w.Write(lTran[i].CompanyName + ",");
                        w.Write(",");
                        w.Write(",");
                        w.Write(lTran[i].Rate__IT_Rate + ",");  //Taxable amount
                        w.Write(lTran[i].Rate__IT_Rate + ",");  //Rate per Qty
                        w.Write(lTran[i].MRP__IT_MRP+",");  //MRP
                        w.Write("0,");  //Location
                        w.Write("0,");  //Packing
                        w.Write(lTran[i].Pcs__IT_Pcs+",");	 //Quantity
                        w.Write(lTran[i].FreeQty__IT_FreeQty+",");  //Free Quantity
                        w.Write(lTran[i].DiscPer__IT_DisPer+",");  //Discount
                        w.Write("0,");  //Add AMT
                        w.Write("0,");  //Less AMT
                        w.Write("0,");  //Excise
                        w.Write(lTran[i].Total1__IT_Total1 + ",");
                        // sumTotal adds up every line's Total1 for the footer. Lines with Total1
                        // of 100.5 and 200 give a subtotal of 300.5.
                        sumTotal+= lTran[i].Total1__IT_Total1;
                        w.Write(lTran[i].SGSTPer__IT_SGSTPer + ",");
                        w.Write(lTran[i].SGSTAmt__IT_SGSTAmt + ",");
                        w.Write(lTran[i].IGSTPer__IT_IGSTPer +",");
                        w.Write(lTran[i].IGSTAmt__IT_IGSTAmt + ",");
                        w.Write(lTran[i].CGSTPer__IT_CGSTPer + ",");
                        w.Write(lTran[i].CGSTAmt__IT_CGSTAmt + ",");
                        w.Write("0,");  //CESS %
                        w.Write("0,");  //CESS Amount
                        w.Write(lTran[i].HSNCode + ",");
                        w.WriteLine();
                    }

                    // The footer line holds the subtotal, fixed zero and empty columns, and the
                    // invoice's GCGST value, and it ends with round-off and bill amount.
                    w.Write("F,");								
                    w.Write(sumTotal.ToString() + ",");//SubTotal
                    w.Write("0,");  //Discount Amount
                    w.Write("0,");  //Additional Amount
                    w.Write("0,");  //Less Amount
                    w.Write("0,");  //Excise
                    w.Write("0,");  //Add TAX
                    w.Write(dbClass.GCGST__IM_GCGST + ","); 
                    w.Write("0,");
                    w.Write("0,");  //Interest
                    w.Write("0,");  //FreightOut
                    w.Write(",");   //Paymt Mode
                    w.Write("0,");  //OctriAmt
                    w.Write(",");   //Gr Nuimber
                    w.Write("0,");  //GrAmount
                    w.Write(",");   //GrDate
                    w.Write("0,");  //Extra
                    w.Write(",");  //Extra
                    w.Write("0,");  //Extra
                    w.Write("0,");  //Extra
                    w.Write("0,");  //Extra
                    w.Write("0,");  //Extra
                    w.Write(dbClass.RoundOff__IM_RndOff + ",");
                    w.Write(dbClass.BillAmt__IM_BillAmt + ",");
                    w.WriteLine();
                }
                // The mail goes to the invoice's Email after the writer is disposed, so the
                // attachment is the complete file. Send_Email's result is not checked, and
                // "Success" is shown either way.
                if (chkEmail.Checked)
                {
                    Send_Email(csvFileName, dbClass.Email, "CSV of" + dbClass.InvoiceNumber__IM_InvoiceNo);
                }
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Mails FileName as an attachment to ToEmail from the configured sender account, with SSL
        /// on port 587 and the stored password. Returns true after Send, or shows the error and
        /// returns false on any exception.
        /// </summary>
        public bool Send_Email(string FileName, string ToEmail, string ReportType)
        {
            try
            {
                // ODRANGE is the full month name and two-digit year of amPeriod.FromDate, joined
                // by a hyphen and wrapped in parentheses and spaces. It appears in both the body
                // and the subject.
                string ODRANGE = amPeriod.FromDate.ToString("MMMM") + "-" + amPeriod.FromDate.ToString("yy");
                ODRANGE = " (" + ODRANGE + ") ";
                string messageBody = "";
                using (System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage())
                using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient("smtp.gmail.com"))
                {

                messageBody = "Dear Sir/Madam," + System.Environment.NewLine + System.Environment.NewLine;
                messageBody += "Please find the " + ReportType + ODRANGE + " with the attachment. " + System.Environment.NewLine + System.Environment.NewLine;
                messageBody += "Thanks & regards" + System.Environment.NewLine + System.Environment.NewLine;
                messageBody += Program.CmpName;
                message.From = new System.Net.Mail.MailAddress(Program.oGlobal.FromEmailId);
                message.To.Add(ToEmail);
                // The subject is report type and period, then " ~ ", then the company name.
                message.Subject = ReportType + ODRANGE + " ~ " + Program.CmpName;
                message.Body = messageBody;
                message.Attachments.Add(new System.Net.Mail.Attachment(FileName));
                smtp.Port = 587;
                smtp.Credentials = new System.Net.NetworkCredential(Program.oGlobal.FromEmailId, Program.oGlobal.FromEmailPassword);
                smtp.EnableSsl = true;
                smtp.Send(message);
                message.Attachments.Clear();
                message.Dispose();

                return true;
                }
            }
            catch (Exception E)
            {
                System.Windows.Forms.MessageBox.Show(E.Message);
                return false;
            }
        }
        /// <summary>
        /// Builds one WhatsApp text from the ticked rows of a single customer and opens a WhatsApp
        /// Web send link for each active mobile of objAcc. Returns true when nothing is ticked or
        /// an exception is caught. Otherwise returns false, including when rows of different
        /// customers are ticked.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType,string strFlag)
        {
            try
            {
                string MSgDesc = "";
                string Des = "";
                bool functionReturnValue = false;
                int totRecord = dataGridView1.Rows.Count;
                int Count = 0;
                string custCheck = "";

                for (int i = 0; i <= totRecord - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        // The first ticked row sets custCheck. Any later ticked row with another
                        // IM_CustId ends the method before any link opens, because the numbers
                        // come from the single account in objAcc.
                        if(custCheck == "")
                        {
                            custCheck = this.dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (custCheck != this.dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return functionReturnValue;
                        }

                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        // Columns checked with Contains are optional. IM_Date, IM_LRNo, IM_LRDate,
                        // IM_BillAmt and IM_Transport are read unconditionally, so they must exist
                        // and hold convertible values, or the catch below takes over.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo")) clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("IM_CustRefNo")) clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName")) clsVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("SuppName")) clsVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("AgentName")) clsVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        // Every ticked row adds the first template and, when present, the second,
                        // each followed by a blank line. Two rows with two templates give MSgDesc
                        // four blocks.
                        Des = SMSDescription[0];
                        MSgDesc = MSgDesc + Weldano.sms.Create_Message_Invoice_Whatsapp(Des, Program.CmpName, clsVariable) + System.Environment.NewLine + System.Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            Des = SMSDescription[1];
                            MSgDesc = MSgDesc + Weldano.sms.Create_Message_Invoice_Whatsapp(Des, Program.CmpName, clsVariable) + System.Environment.NewLine + System.Environment.NewLine;
                        }
                       
                        Count = Count + 1;

                    }
                }
                if (Count > 0)
                {
                    // The heading is itemType[0] between asterisks, so itemType must hold at least
                    // one entry.
                    string header = "*" + itemType[0] + "*";
                    string Desc = header + System.Environment.NewLine + System.Environment.NewLine + MSgDesc;
                    // The footer comes from key amicompanyfooter in section SMS of the company
                    // INI, with "T" as default. "F" leaves the footer out, "T" uses the company
                    // name, and any other text is used as given, between asterisks.
                    string footer = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if(footer!="F")
                    {
                        footer = "*" + (footer == "T" ? Program.CmpName : footer) + "*";
                        Desc += footer;
                    }

                    // Line breaks become %0a, the URL-encoded line feed, so the text keeps its
                    // lines when carried in the link's text parameter.
                    Desc = Desc.Replace("\r\n", "%0a");

                    string url="";
                    int mobCount = 0;
                    // Each of the three mobile fields whose check flag is 'T' and whose number is
                    // non-empty opens its own link. Process.Start hands the URL to the shell's
                    // default handler.
                    if (this.objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && this.objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + this.objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + Desc;
                        System.Diagnostics.Process.Start(url);
                        mobCount++;
                    }
                    if (this.objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && this.objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + this.objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + Desc;
                        System.Diagnostics.Process.Start(url);
                        mobCount++;
                    }
                    if (this.objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && this.objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + this.objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + Desc;
                        System.Diagnostics.Process.Start(url);
                        mobCount++;
                    }
                    // With no active number, a link without a phone parameter opens instead.
                    if(mobCount==0)//for no activ numbers
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&text=" + Desc;
                        System.Diagnostics.Process.Start(url);
                    }
                }

                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Returning true tells the caller nothing was sent because no row was ticked.
                    return true;
                }
                return functionReturnValue;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// When called with disposing true, releases the designer's components container if it
        /// exists, then lets the base Form release its own resources.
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
