/*
 * Works on the invoices ticked in column 0 of dataGridView1, each identified by its IM_Id cell.
 * For those invoices it can export them to a JSON file for an agent, send them over WhatsApp
 * (through a browser link or a data-layer sender), copy item images to a folder, toggle a manual
 * clear flag, or rewrite their lines with split rates and recomputed 5% GST. The GST rewrite calls
 * GetRate on each line and then runs CalculateDiscount, ReverseCalculation and GST_Fuction in that
 * order on each part. The order matters because each step reads a field the step before it writes:
 * first NetRate1, then Rate__IT_Rate. Form state shared across these methods includes LogMessage,
 * WhatsAppNo, GvId, intRow, the two channel checkboxes that exclude each other, and the image
 * folder text box. The methods that have a catch block show and log the same formatted error text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Voucher;
using ObbeNix;
using System.IO;
using IxveRix;
using ABM6_Account;
using ClassLibrary1;
using SyncModels;
using Newtonsoft.Json;
using ExpandableGridView;
using Microsoft.Office.Interop;
using LorraTor;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderReverseList : Form
    {
        #region Common Function

        /// <summary>
        /// Exports the ticked invoices as a JSON file for the selected agent and, when the email
        /// box is ticked, mails that file to AgentEmail. The file is written before the email
        /// check, so it stays on disk even when the method stops because the agent has no email.
        /// </summary>
        public void Read_DataforUpload()
        {
            try
            {
                // A SelId of 0 is treated as no agent chosen; the method warns, moves focus to the
                // picker and stops before reading the grid.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                ABM6_Invoice.Defination.Invoice Invoice = new ABM6_Invoice.Defination.Invoice();
                // The loop stops one row short of Rows.Count, so the grid's last row is never
                // read.
                int Rows = dataGridView1.Rows.Count - 1;
                int j = 0;

                string sid = "";
                long id1 = 0;
                // Builds a comma-separated list of IM_Id values and counts them in j. For example,
                // ticked ids 12 and 15 give "12,15," before the trim below.
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        sid = sid + id1.ToString() + ",";
                        j++;
                    }
                }
                // With nothing ticked, sid is still empty. Returning here keeps the Substring
                // below from being called with a length of -1.
                if (j == 0)
                {
                    MessageBox.Show("Select Record To Upload", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma, so "12,15," becomes "12,15", the form the data layer
                // receives.
                sid = sid.Substring(0, sid.Length - 1);

                // Files go under the application's base folder in Bills\<company code>\Json\. The
                // folder is created on first use.
                string ui_path = AppDomain.CurrentDomain.BaseDirectory + "Bills\\" + Program.oGlobal.CmpCode + "\\Json\\";
                if (!Directory.Exists(ui_path))
                {
                    Directory.CreateDirectory(ui_path);
                }

                DataTable dt = new DataTable();
                dt = Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_CSV(sid);

                string JSON = Program.ObjInvoiceDL.DataTableToJSONWithStringBuilder(dt);

                string datetme = "";
                // Uses a 24-hour HHmmss timestamp followed by the AM/PM designator (tt). Adding
                // the agent's display text gives each export a distinct name down to the second.
                datetme = System.DateTime.Now.ToString("yyyyMMddHHmmsstt");
                string FilePath = ui_path + alstagent.SelText + datetme + ".json";
                File.WriteAllText(FilePath, JSON);

                string MessageText = "Dear Sir/Madam," + Environment.NewLine + Environment.NewLine;
                
                MessageText += "Please find the attachment. " + Environment.NewLine + Environment.NewLine;

                // Email is only sent when chkEmail is ticked; otherwise the method ends after
                // writing the file and showing Success.
                if (chkEmail.Checked == true)
                {
                    if (AgentEmail == "")
                    {
                        MessageBox.Show("Add Agent Email ");
                        return;
                    }

                    Program.ObjInvoiceDL.Send_Email(FilePath, AgentEmail, "Invoice Bill", MessageText);
                }

                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.Exception ex)
            {
                // Builds the log line from the class name, the name of the enclosing method
                // (GetCurrentMethod inside the catch) and the exception's message and source. The
                // line is shown to the user and written to the exception log.
                LogMessage = "Err ~ "
                  + this.GetType().Name
                  + " ~  "
                  + System.Reflection.MethodBase.GetCurrentMethod().Name
                  + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns false only when email is ticked and either the sender address or the sender
        /// password in the global settings is empty. In every other case, including an exception,
        /// it returns true.
        /// </summary>
        public bool Validate_Mail()
        {

            try
            {
                if (chkEmail.Checked == true)
                {
                    string emailmsg = "";
                    emailmsg = "Please configure email" + Environment.NewLine;
                    emailmsg += " Menu : Setting -> SMS and E-Mail Setting ";

                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(emailmsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(emailmsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ "
                    + GetType().Name
                    + " ~  "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Makes email and WhatsApp exclusive. Clearing chkWhatsapp can fire its handler, which
        /// sets the button to "&amp;Print", so the "E-Mail" caption has to be set after that line.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                chkWhatsapp.Checked = false;
                // Shows the configuration warning as soon as email is ticked if the sender address
                // or password is missing.
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }

        /// <summary>
        /// Mirrors chkEmail_CheckedChanged: ticking WhatsApp clears email and relabels the print
        /// button, and unticking restores "&amp;Print".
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

        /// <summary>
        /// Builds one WhatsApp text from all ticked rows and opens it in WhatsApp Web. It returns
        /// false after opening the link or when the rows belong to different customers, and true
        /// when nothing is ticked or an error is caught.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string message = "";                
                string messageBody = "";
                bool AmiSendSMS = false;
                

                int totalRows = dataGridView1.Rows.Count;
                int num = 0;

                string CustomerCode = "";
                // Unlike Read_DataforUpload, this loop covers every row, including the last.
                for (int i = 0; i < totalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // The first ticked row fixes CustomerCode. Any later ticked row with a
                        // different IM_CustId stops the method before a link is opened.
                        if (CustomerCode == "")
                        {
                            CustomerCode = dataGridView1["IM_CustId", i].Value.ToString();
                        }

                        if (CustomerCode != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return AmiSendSMS;
                        }

                        // The optional columns are read only when the grid has them. IM_Date,
                        // IM_LRNo, IM_LRDate, IM_BillAmt and IM_Transport are read without a check
                        // and must be present and parseable.
                        Weldano.SmsVariable ObjSmsVariable = new Weldano.SmsVariable();

                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            ObjSmsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            ObjSmsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }
                        ObjSmsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        ObjSmsVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        ObjSmsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());                    
                        ObjSmsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        ObjSmsVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            ObjSmsVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            ObjSmsVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            ObjSmsVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }

                        // SMSDescription[0] is the template used for every row. For example, two
                        // ticked rows with two templates produce four rendered blocks, each
                        // followed by a blank line.
                        message = SMSDescription[0];
                        messageBody += Weldano.sms.Create_Message_Invoice_Whatsapp(message, Program.CmpName, ObjSmsVariable);
                        messageBody = messageBody + Environment.NewLine + Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            message = SMSDescription[1];
                            messageBody += Weldano.sms.Create_Message_Invoice_Whatsapp(message, Program.CmpName, ObjSmsVariable);
                            messageBody = messageBody + Environment.NewLine + Environment.NewLine;
                        }

                        num++;
                    }
                }

                if (num > 0)
                {
                    string MessageText = "";

                    // The phone number is looked up only for the single customer checked above.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(CustomerCode);

                    // The first itemType entry becomes a heading wrapped in asterisks, which
                    // WhatsApp shows in bold.
                    string ShowItemType = "*" + itemType[0] + "*";
                    MessageText = ShowItemType + Environment.NewLine + Environment.NewLine + messageBody;

                    // The footer setting defaults to "T", which means the company name. "F" means
                    // no footer, and any other value is used as the footer text, also wrapped in
                    // asterisks.
                    string FooterFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");

                    if (FooterFlag != "F")
                    {
                        FooterFlag = "*" + (FooterFlag == "T" ? Program.CmpName : FooterFlag) + "*";
                        MessageText = MessageText + FooterFlag;
                    }

                    // Each CRLF becomes %0a, the URL-encoded line feed, so line breaks survive
                    // inside the text query parameter.
                    MessageText = MessageText.Replace("\r\n", "%0a");

                    string Url = "";
                    // With no stored number the link carries only the text, and the recipient is
                    // chosen in WhatsApp Web. Otherwise the number is prefixed with 91 and passed
                    // as the phone parameter.
                    if (WhatsAppNo == "")
                    {
                        Url = @"https://web.whatsapp.com/send/?app_absent=1&text=" + MessageText;
                    }
                    else
                    {
                        Url = @"https://web.whatsapp.com/send/?app_absent=1&phone=91" + WhatsAppNo + "&text=" + MessageText;
                    }

                    // Starting a URL through Process.Start opens it in the system's default
                    // handler for web links.
                    System.Diagnostics.Process.Start(Url);
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                return AmiSendSMS;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ "
                    + Name
                    + " ~  "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Needs a target folder first, then asks which image variants to copy through
        /// frmSelectionOption. A dialog result flagged "Cancel" ends the click without copying.
        /// </summary>
        private void btnCopyImage_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty folder box returns focus to pbOpen, whose click handler is where the
                // folder gets picked.
                if (txtBackupLoc.Text.Length == 0)
                {
                    MessageBox.Show("Select Path ");
                    pbOpen.Focus();
                    return;
                }

                Forms.Selection.frmSelectionOption ObjfrmItemType = new Forms.Selection.frmSelectionOption();
                ObjfrmItemType.ShowDialog();

                List<string> lststrshow = new List<string>();
                lststrshow = ObjfrmItemType.lststr;
                string flag = ObjfrmItemType.SelectedStatusFlag;
                if (flag == "Cancel")
                {
                    return;
                }

                CopyImage(lststrshow);

                MessageBox.Show("Done");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ "
                    + GetType().Name
                    + " ~  "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Copies the image files of every item on the ticked invoices into the folder in
        /// txtBackupLoc, then optionally opens WhatsApp Web for the invoices' customer.
        /// </summary>
        public void CopyImage(List<string> lststr)
        {
            try
            {
                string source ="";
                string destination ="";
                int j = 0;
                long PartyR = 0;

                bool whatsApp = false;
                string ids = "";

                // The WhatsApp question is asked before the grid is scanned, because the answer
                // decides whether the same-customer rule applies.
                if (MessageBox.Show("Do you want to share on WhatsApp ??", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    whatsApp = true;
                }

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Collects the ticked IM_Id values as a comma list with no trailing comma,
                        // adding a separator only once ids is non-empty.
                        ids = ids + (ids == "" ? "" : ",") + dataGridView1["IM_Id", i].Value.ToString();
                        if (whatsApp)
                        {
                            if (dataGridView1["IM_CustId", i].Value != null && dataGridView1["IM_CustId", i].Value.ToString() != "")
                            {
                                // PartyR is taken only while j is 0, that is from the first ticked
                                // row. If that row has a blank customer, PartyR stays 0 and any
                                // later ticked row with a customer fails the comparison.
                                if (j == 0)
                                {
                                    PartyR = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                                }

                                if (PartyR != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                                {
                                    MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }

                        j++;
                    }
                }

                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The lookup runs whether or not WhatsApp was chosen; without WhatsApp, PartyR
                // stays 0.
                WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(PartyR.ToString());
                DataTable dtLedgerReport = new DataTable();
                
                // Read_ItemId fills the table by reference with rows that carry IT_ItemId for the
                // given invoice ids.
                Program.ObjInvoiceDL.Read_ItemId(ref dtLedgerReport, ids);

                for (int i = 0; i < dtLedgerReport.Rows.Count; i++)
                {
                    if (dtLedgerReport.Rows[i]["IT_ItemId"] != null && dtLedgerReport.Rows[i]["IT_ItemId"].ToString() != "")
                    {
                        string ItemName = dtLedgerReport.Rows[i]["IT_ItemId"].ToString();
                        string itempath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;

                        // A SaveMessgeItemFlag of "Y" drops the company code from the image
                        // folder; otherwise images are looked for in a company subfolder.
                        if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                        {
                            itempath = Program.oGlobal.ItemImagesPath;
                        }

                        itempath += @"\Item\";
                        // Each entry in lststr picks one image variant. "1" maps to the plain item
                        // id and any other value n maps to id_n. For example, item 123 with
                        // choices "1" and "2" copies 123.jpeg and 123_2.jpeg.
                        for (int k = 0; k < lststr.Count; k++)
                        {
                            string name ="";
                            string d= lststr[k].ToString();
                            if (d == "1")
                            {
                                name = ItemName;
                            }
                            else
                            {
                                name = ItemName + "_" + d;
                            }

                            source = itempath + name + ".jpeg";
                            // txtBackupLoc.Text is expected to end in a backslash, which
                            // pbOpen_Click adds, so the file name can be appended directly.
                            destination = txtBackupLoc.Text + name + ".jpeg";

                            // Missing source images are skipped without notice. An existing
                            // destination file is overwritten because the overwrite flag is true.
                            if (File.Exists(source))
                            {
                                File.Copy(source, destination,true);
                            }
                        }
                    }
                }

                if (whatsApp)
                {
                  if (WhatsAppNo.Length == 0)
                  {
                      System.Diagnostics.Process.Start(@"https://web.whatsapp.com/send/?text=''&app_absent=1");
                   }
                  else
                  {
                      System.Diagnostics.Process.Start(@"https://web.whatsapp.com/send/?phone=91" + WhatsAppNo + "&text&app_absent=1");
                  }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ "
                    + GetType().Name
                    + " ~  "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the path box is empty it opens a folder picker, and when it already has a path it
        /// opens that folder in the shell. To pick a different folder, the box must be cleared
        /// first.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            if (txtBackupLoc.Text == "")
            {
                FolderBrowserDialog openFileDialog = new FolderBrowserDialog();
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    txtBackupLoc.Text = openFileDialog.SelectedPath + "\\";
                    // Saves the chosen path to the INI file under Temp/LastTempImagePath.
                    INIAccess.INIWrite(Program.oGlobal.AmisysIni, "Temp", "LastTempImagePath", txtBackupLoc.Text);
                }
            }
            else
            {
                System.Diagnostics.Process.Start(txtBackupLoc.Text);
            }
        }

        #endregion

        /// <summary>
        /// Toggles the manual clear state of the current invoice through ManualClear_GenerateComm,
        /// passing 1 to clear and 0 to unclear, then refreshes the grid.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The grid's last row is ignored, the same as in Read_DataforUpload.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                intRow = dataGridView1.CurrentRow.Index;
                GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                // A LightYellow background in column 3 marks a row that cannot be cleared. The
                // colours are compared through their string forms.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }



                int agentcomm = 0;
                // A blank or missing AgentCommId counts as 0, which leads to the clear prompt
                // below.
                if (dataGridView1["AgentCommId", intRow].Value != null && dataGridView1["AgentCommId", intRow].Value.ToString() != "")
                {
                    agentcomm = Convert.ToInt32(dataGridView1["AgentCommId", intRow].Value.ToString());
                }

                // The AgentCommId value picks the action. Above 1 means already cleared and is
                // final, 1 means manually cleared and offers to unclear, and 0 offers to clear.
                if (agentcomm > 1)
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (agentcomm == 1)
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // Both Yes branches skip the data call when GvId is not positive, but
                            // still go on to refresh below.
                            if (this.GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(this.GvId, 0);
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;


                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog((Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record."));
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (this.GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(this.GvId, 1);
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;


                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog((Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record."));
                            break;
                    }
                }

                // The refresh and the GvId reset run after either answer, so the grid is reloaded
                // even when the user chose No.
                Update_FillGV();
                GvId = 0;
            }

            catch (System.Exception Ex)
            {
                this.LogMessage =
                      "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                      + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// The grid is refilled only while FilterFlag is "T", so selection changes made while the
        /// flag is off do not reload it.
        /// </summary>
        private void cmbFilterByInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            sendWhatsup();
        }

        /// <summary>
        /// Sends one fixed dispatch message per ticked invoice through the data layer's WhatsApp
        /// sender and records each send. It returns false when done, and true when nothing is
        /// ticked or an error is caught.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {
                bool AmiSendSMS = false;

                int totalRows = dataGridView1.Rows.Count;

                string ids = "";
                int num = 0;
                for (int i = 0; i < totalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Party = 0;
                        Party = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        ids = ids + Party.ToString() + ",";
                        ++num;
                    }
                }

                if (num > 0)
                {
                    // Removes the trailing comma, turning "7,9," into "7,9".
                    ids = ids.Substring(0, ids.Length - 1);
                }
                else
                {
                    ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (ids != "")
                {
                    // Returns one Invoice per record and fills AccountList by reference. Entries
                    // are paired by index, so AccountList[i] must be the account for Invoice[i]
                    // and must exist for every i.
                    Invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccountList, ids);

                    for (int i = 0; i < Invoice.Count; i++)
                    {
                        Weldano.SmsVariable ObjSmsVariable = new Weldano.SmsVariable();

                        ObjSmsVariable.Prefix = Invoice[i].Prefix__IM_Prefix;
                        ObjSmsVariable.InvNo = Invoice[i].InvNo__IM_InvNo;
                        ObjSmsVariable.InvoiceNo = Invoice[i].InvoiceNumber__IM_InvoiceNo;
                        ObjSmsVariable.InvDate = Invoice[i].Date__IM_Date;
                        ObjSmsVariable.LrNo = Invoice[i].LRNo__IM_LRNo;
                        ObjSmsVariable.LrDate = Invoice[i].LRDate__IM_LRDate;
                        ObjSmsVariable.Amount = Invoice[i].BillAmt__IM_BillAmt;
                        ObjSmsVariable.TransportName = Invoice[i].TransportName__IM_Transport;
                        ObjSmsVariable.CustName = Invoice[i].CustName;
                        ObjSmsVariable.AgentName = Invoice[i].AgentName;

                        // Invoices whose customer has no WhatsApp number are skipped without a
                        // message.
                        if (AccountList[i].WhatsappNo__AM_WhatsappNo != null && AccountList[i].WhatsappNo__AM_WhatsappNo.ToString() != "")
                        {
                            // The placeholders starting with @ are filled from ObjSmsVariable by
                            // Create_Message_Invoice. string.Format has no arguments here and the
                            // text has no braces, so it returns the text unchanged.
                            string Message = string.Format("Dear @CustName ," + "Your material is dispatched by @trana transport on @LRDate. The L.R.No is @L.R.No. Your bill no @Invno.");

                            string WhatsappNo = AccountList[i].WhatsappNo__AM_WhatsappNo.ToString();

                            string MessageFinal = Weldano.sms.Create_Message_Invoice(Message, Program.CmpName, ObjSmsVariable);

                            string ReturnMessage = Program.ObjAccountDL.SendWhatsApp(WhatsappNo, MessageFinal);

                            // Each send is recorded as a "Text" entry whatever ReturnMessage says.
                            // The data layer's reply is then shown once per invoice.
                            int result = Program.ObjAccountDL.SendWhatsApp_insertEntry("Text", WhatsappNo, MessageFinal);

                            MessageBox.Show(ReturnMessage);
                        }
                    }
                }

                return AmiSendSMS;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ "
                    + Name
                    + " ~  "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Splits the lines of each ticked invoice into rate parts, recomputes discount, rate and
        /// 5% GST for every part, then saves them and rebuilds the invoice's GST totals. There is
        /// no catch block, so an exception leaves the invoices handled before it saved.
        /// </summary>
        private void btnGSTCalculation_Click(object sender, EventArgs e)
        {

            long Row = 0;
            long Row1 = 0;



            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Row counts ticked invoices and Row1 counts those that had lines to rewrite;
                    // the closing message reports Row1.
                    Row = Row + 1;

                    List<InvoiceTransaction> ObjTransactionList = new List<InvoiceTransaction>();
                    List<InvoiceTransaction> ObjTransactionList1 = new List<InvoiceTransaction>();
                    ObjTransactionList = Program.ObjInvoiceDL.Read_TransactionNew_gst(IMId, 0);

                    if (ObjTransactionList.Count > 0)
                    {
                        Row1 = Row1 + 1;
                        for (int j = 0; j < ObjTransactionList.Count; j++)
                        {
                            // ObjInvoiceTran refers to the list's own object, so every change
                            // below also changes ObjTransactionList[j].
                            InvoiceTransaction ObjInvoiceTran = ObjTransactionList[j];

                            int SrNo = ObjInvoiceTran.SrNo__IT_SrNo;
                            double OrigRate = ObjInvoiceTran.Rate__IT_Rate;
                            ObjTransactionList1 = new List<InvoiceTransaction>();



                            // VatAmt__IT_VatAmt is the amount being split. For example, 2000 gives
                            // parts of 700, 700 and 600, and each part is processed in turn below.
                            double[] Rates = GetRate(ObjInvoiceTran.VatAmt__IT_VatAmt);


                            foreach (var rate in Rates)
                            {

                                ObjInvoiceTran.VatAmt__IT_VatAmt = rate;

                                // The order is fixed: CalculateDiscount writes NetRate1,
                                // ReverseCalculation turns it into Rate__IT_Rate, and GST_Fuction
                                // prices and taxes that rate.
                                CalculateDiscount(ref ObjInvoiceTran);
                                ReverseCalculation(ref ObjInvoiceTran);
                                GST_Fuction(ref ObjInvoiceTran);

                                ObjInvoiceTran.GSTPer__IT_GSTPer = 5;

                                // Because ObjInvoiceTran is the same object, ItemId1 ends up as a
                                // copy of the line's own ItemId.
                                ObjInvoiceTran.ItemId1__IT_ItemId1 = ObjTransactionList[j].ItemId__IT_ItemId;
                                ObjInvoiceTran.RGAmt__IT_RGAmt = OrigRate;

                                ObjInvoiceTran.SerialNo__IT_SerialNo = SrNo;

                                // SrNo grows by 100 on each pass because the same object is
                                // changed every time. A line with SrNo 1 split three ways gives
                                // 101, 201 and 301, while SerialNo keeps 1.
                                ObjInvoiceTran.SrNo__IT_SrNo = ObjInvoiceTran.SrNo__IT_SrNo + 100;
                                // The JSON round trip adds an independent copy. Adding
                                // ObjInvoiceTran itself would leave every entry pointing to one
                                // object holding the last part's values.
                                ObjTransactionList1.Add(JsonConvert.DeserializeObject<InvoiceTransaction>(JsonConvert.SerializeObject(ObjInvoiceTran)));

                            }
                            // The parts are saved together with the invoice id, the item id and
                            // the line's original SrNo.
                            Program.ObjInvoiceDL.SaveInvoiceTransaction(ObjTransactionList1, IMId, ObjInvoiceTran.ItemId__IT_ItemId, SrNo);
                        }
                        ABM6_Invoice.Defination.Invoice ObjInvoiceHead = new ABM6_Invoice.Defination.Invoice();
                        ObjInvoiceHead = Program.ObjInvoiceDL.Read_Invoice_ReverseNew(IMId, "I");

                        // The header GST totals are reset and summed again from the lines read
                        // after the save, so they include the new parts.
                        ObjInvoiceHead.GSGST__IM_GSGST = 0;
                        ObjInvoiceHead.GIGST__IM_GIGST = 0;
                        ObjInvoiceHead.GCGST__IM_GCGST = 0;
                        ObjInvoiceHead.GST__IM_GST = 0;
                        List<InvoiceTransaction> ObjTransactionList2 = new List<InvoiceTransaction>();
                        ObjTransactionList2 = Program.ObjInvoiceDL.Read_TransactionNew(IMId, 0);
                        for (int k = 0; k < ObjTransactionList2.Count; k++)
                        {
                            ObjInvoiceHead.GSGST__IM_GSGST = ObjInvoiceHead.GSGST__IM_GSGST + ObjTransactionList2[k].SGSTAmt__IT_SGSTAmt;
                            ObjInvoiceHead.GIGST__IM_GIGST = ObjInvoiceHead.GIGST__IM_GIGST + ObjTransactionList2[k].IGSTAmt__IT_IGSTAmt;
                            ObjInvoiceHead.GCGST__IM_GCGST = ObjInvoiceHead.GCGST__IM_GCGST + ObjTransactionList2[k].CGSTAmt__IT_CGSTAmt;
                            ObjInvoiceHead.GST__IM_GST = ObjInvoiceHead.GST__IM_GST + ObjTransactionList2[k].TotalGST__IT_TotalGST;
                        }

                        ObjInvoiceHead.SaveFlag = "Edit";
                        ObjInvoiceHead.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                        // SaveFlag "Edit" together with a WhereCondition on IM_Id makes Save
                        // update this invoice, with the re-read lines attached as its detail.
                        ObjInvoiceHead.WhereCondition = "IM_Id=" + ObjInvoiceHead.Id__IM_Id;
                        ObjInvoiceHead.InvoiceItemDetail = ObjTransactionList2;
                        Program.ObjInvoiceDL.Save(ObjInvoiceHead);
                    }

                }
            }

            if (Row == 0)
            {
                MessageBox.Show("Select Record To Split Items", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show(Row1 + " Invoice updated.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Sets DisAmt__IT_DisAmt from Remark4 and leaves the discounted amount in NetRate1. An
        /// empty Remark4 means no discount, even when DiscPer is set. Remark4 must not be null,
        /// because it passes the != "" test and Contains is then called on it.
        /// </summary>
        public void CalculateDiscount(ref InvoiceTransaction ObjInvoiceTran)
        {
            double Dis = 0.0;
            double total1 = 0.0;
            double amount = 0.0;
            string str;
            string updatedStr;

            total1 = ObjInvoiceTran.VatAmt__IT_VatAmt;
            if (ObjInvoiceTran.Remark4__IT_Remark4 != "")
            {
                // A % marks a percentage. For example, "=10%" on 700 strips to "10" and gives a
                // discount of 70, which is not rounded in this branch.
                if (ObjInvoiceTran.Remark4__IT_Remark4.Contains("%"))
                {
                    str = ObjInvoiceTran.Remark4__IT_Remark4.ToString();
                    updatedStr = str.Replace("=", string.Empty).Replace("%", string.Empty);

                    if (updatedStr.Trim().Length > 0)
                    {
                        // double.Parse throws on text that is not a number. Nothing here catches
                        // it, so it reaches the caller.
                        Dis = double.Parse(updatedStr.ToString());
                        amount = (total1 * Dis) / 100;
                    }
                }
                else if (ObjInvoiceTran.Remark4__IT_Remark4.Contains("="))
                {
                    str = ObjInvoiceTran.Remark4__IT_Remark4.ToString();
                    updatedStr = str.Replace("=", string.Empty);
                    if (updatedStr.Trim().Length > 0)
                    {
                        amount = double.Parse(updatedStr.ToString());
                    }
                }
                else
                {
                    Dis = ObjInvoiceTran.DiscPer__IT_DisPer;
                    amount = (total1 * Dis) / 100;
                    amount = Math.Round(amount, 2, MidpointRounding.AwayFromZero);
                }
            }

            ObjInvoiceTran.DisAmt__IT_DisAmt = amount;
            // For example, 700 with a discount of 70 leaves 630 in NetRate1.
            total1 = total1 - amount;
            ObjInvoiceTran.NetRate1 = total1;

        }

        /// <summary>
        /// For "Retail" lines, NetRate1 is treated as including 5% tax and divided by 1.05, so 630
        /// becomes 600. Other lines copy NetRate1 to Rate unchanged.
        /// </summary>
        public void ReverseCalculation(ref InvoiceTransaction ObjInvoiceTran)
        {

            double amount = 0.0;
            if (ObjInvoiceTran.Desc3__IT_Desc3 == "Retail")
            {
                double tricountagestge = 1.05;
                // Math.Round without a mode rounds midpoints to even, unlike the away-from-zero
                // rounding used in the other steps.
                amount = Math.Round((ObjInvoiceTran.NetRate1 / tricountagestge), 2);
            }
            else
            {
                amount = ObjInvoiceTran.NetRate1;
            }

            ObjInvoiceTran.Rate__IT_Rate = amount;
        }

        /// <summary>
        /// Prices the line from Rate__IT_Rate and writes the total, the taxable amount, the GST
        /// amounts and SubTotal. Errors are shown and logged rather than thrown.
        /// </summary>
        public void GST_Fuction(ref InvoiceTransaction ObjInvoiceTran)
        {
            try
            {
                double Pcs = 0.0;
                double Mtr = 0.0;
                double Rate = 0.0;
                double Amount = 0.0;
                double Dis = 0.0;
                double Total = 0.0;
                double TAmt = 0.0;
                double Gst = 0.0;
                double CGSTPer = 0.0;
                double SGSTPer = 0.0;
                double TCgst = 0.0;
                double TSGST = 0.0;
                double TIGST = 0.0;

                double IGst = 0.0;
                double Total1 = 0.0;

                Pcs = ObjInvoiceTran.Pcs__IT_Pcs;
                Mtr = ObjInvoiceTran.Mtrs__IT_Mtrs;
                Rate = ObjInvoiceTran.Rate__IT_Rate;

                // RateType "P" prices per piece; any other value prices per metre. For example, a
                // rate of 600 on 1 piece gives 600.
                if (ObjInvoiceTran.RateType__IT_RateType == "P")
                {
                    Amount = (Rate * Pcs);
                }
                else
                {
                    Amount = (Rate * Mtr);
                }

                Amount = Math.Round(Amount, 2, MidpointRounding.AwayFromZero);

                ObjInvoiceTran.Total1__IT_Total1 = Amount;


                // Dis stays 0, so the taxable amount always equals the rounded line amount.
                Total = Amount - Dis;
                TAmt = Total;
                ObjInvoiceTran.TaxablAmt__IT_TaxablAmt = TAmt;


                // The incoming CGST percentage picks the split. A positive value becomes 2.5% CGST
                // plus 2.5% SGST, and anything else becomes 5% IGST. Only the chosen pair of
                // percentage fields is overwritten.
                if (ObjInvoiceTran.CGSTPer__IT_CGSTPer > 0)
                {
                    CGSTPer = 2.5;
                    SGSTPer = 2.5;
                    ObjInvoiceTran.CGSTPer__IT_CGSTPer = 2.5;
                    ObjInvoiceTran.SGSTPer__IT_SGSTPer = 2.5;

                }
                else
                {
                    IGst = 5;
                    ObjInvoiceTran.IGSTPer__IT_IGSTPer = 5.0;
                }


                // The amounts use the local percentages, so the split not chosen works out to 0.
                // On 600 this gives CGST 15 and SGST 15, or IGST 30.
                TCgst = (TAmt * CGSTPer) / 100;
                TCgst = Math.Round(TCgst, 2, MidpointRounding.AwayFromZero);
                ObjInvoiceTran.CGSTAmt__IT_CGSTAmt = TCgst;


                TSGST = (TAmt * SGSTPer) / 100;
                TSGST = Math.Round(TSGST, 2, MidpointRounding.AwayFromZero);
                ObjInvoiceTran.SGSTAmt__IT_SGSTAmt = TSGST;

                TIGST = (TAmt * IGst) / 100;
                TIGST = Math.Round(TIGST, 2, MidpointRounding.AwayFromZero);
                ObjInvoiceTran.IGSTAmt__IT_IGSTAmt = TIGST;

                Gst = TCgst + TSGST + TIGST;
                ObjInvoiceTran.TotalGST__IT_TotalGST = Gst;

                // SubTotal is the taxable amount plus all GST, so 600 plus 30 gives 630.
                Gst = TAmt + Gst;
                ObjInvoiceTran.SubTotal__IT_SubTotal = Gst;
            }

            catch (Exception Ex)
            {
                this.LogMessage =
                     "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns the parts in an array whose length is the part count, and the parts always add
        /// up to the input. A one-element result holds the rate unchanged.
        /// </summary>
        public double[] GetRate(double rate)
        {
            // Each band adds one more part. Below 1000 the rate stays whole, 1000 to 1899 gives 2
            // parts, and so on up to 6 parts below 5000. Zero and negative rates fail the first
            // test and fall into the 2-part branch. At 5000 or above the rate stays whole.
            double[] Rates = new double[1];

            // The bands are 900 wide from 1000 upward. For example, 2000 falls in the 1900 to 2799
            // band and is split into 3 parts.
            if (0 < rate && rate < 1000)
            {
                Rates[0] = rate;
            }
            else if (rate < 1900)
            {
                Rates = CalculateItems(rate, 2);
            }
            else if (rate < 2800)
            {
                Rates = CalculateItems(rate, 3);
            }
            else if (rate < 3700)
            {
                Rates = CalculateItems(rate, 4);
            }
            else if (rate < 4600)
            {
                Rates = CalculateItems(rate, 5);
            }
            else if (rate < 5000)
            {
                Rates = CalculateItems(rate, 6);
            }
            else
            {
                Rates[0] = rate;
            }

            return Rates;
        }

        /// <summary>
        /// Rounds rate divided by divisor to the nearest hundred, gives that value to every part
        /// but the last, and puts the remainder in the last part so the parts add up to rate.
        /// </summary>
        public double[] CalculateItems(double rate, int divisor)
        {
            double baseRate = (double)rate / divisor;
            int precision = 100;
            // Math.Round with no mode rounds midpoints to even. For example, 1300 split in 2 gives
            // 650, and 6.5 rounds to 6, so the parts are 600 and 700.
            int BaseRateMultple = (int)Math.Round((baseRate / precision), 0);
            int BaseRateMultpled = BaseRateMultple * precision;

            double[] Rates = new double[divisor];

            for (int add = 0; add < divisor - 1; add++)
            {
                Rates[add] = BaseRateMultpled;
            }
            // The last part can be smaller or larger than the others. For example, 4999 split in 6
            // gives a base of 800 and a last part of 999.
            Rates[divisor - 1] = rate - (BaseRateMultpled * (divisor - 1));

            return Rates;
        }
    }
}
