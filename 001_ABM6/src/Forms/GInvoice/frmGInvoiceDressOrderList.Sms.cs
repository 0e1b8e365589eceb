/*
 * Exports, e-mails and shares the invoices the user has ticked in column 0 of dataGridView1, and
 * also clears and unclears commission and refreshes the grid when a filter changes.
 * Read_DataforUpload turns the checked IM_Id values into a JSON file in a per-company folder and
 * can mail it to the agent. sendSMS_WhatsApp and sendWhatsup build messages from grid or database
 * values, through the Weldano SmsVariable and sms helpers, and either open a WhatsApp Web link or
 * call callWhatsAPP_api. CopyImage copies or uploads item images for a single checked invoice. The
 * form field WhatsAppNo is shared state: sendSMS_WhatsApp and the sharing branch of CopyImage
 * store the looked-up number, and btnCopyImage_Click later reads whatever value was stored last.
 * The checkbox handlers keep e-mail and WhatsApp from both being checked, and they relabel
 * btnPrintNew to match.
 */
using ObbeNix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderList : Form
    {
        /// <summary>
        /// Needs an agent and at least one checked row. It joins the checked IM_Id values into a
        /// comma list, loads their rows through ReadAll_InvoiceList_GST_CSV, serialises them to
        /// JSON and writes the file. It then mails the file only when chkEmail is checked. Any
        /// exception is shown, logged and swallowed, so callers never see a failure.
        /// </summary>
        public void Read_DataforUpload()
        {
            try
            {
                // A SelId of 0 is treated as no agent chosen, and nothing is read or written.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    alstagent.Focus();

                    return;
                }
                #region Invoice

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                //===========================================
                // prepare JSON for selected records and export it and show message
                //===========================================
                int iRows = dataGridView1.Rows.Count - 1;
                int iLoop = 0;
                String SelID = "";
                Int64 InvId = 0;
                // iRows is Rows.Count - 1, so the last grid row is never examined here. Column 0
                // holds the tick state, which Convert.ToBoolean turns into true or false.
                for (int k = 0; k < iRows; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        // A non-numeric IM_Id throws here and goes to the catch block with nothing
                        // exported.
                        InvId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                        // Each id is followed by a comma, so two checked ids 12 and 15 give
                        // "12,15,".
                        SelID = SelID + InvId.ToString() + ",";
                        iLoop = iLoop + 1;
                    }
                }
                if (iLoop == 0)
                {
                    MessageBox.Show("Select Record To Upload", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This drops the trailing comma ("12,15," becomes "12,15"). It is reached only
                // when iLoop > 0, so the string always has at least one id and comma to trim.
                SelID = SelID.Substring(0, SelID.Length - 1);
                // The folder is the application base directory plus Bills\<CmpCode>\Json\.
                // Directory.CreateDirectory also creates any missing parent folders.
                String Path = AppDomain.CurrentDomain.BaseDirectory + "Bills\\" + Program.oGlobal.CmpCode + "\\Json\\";
                if (!Directory.Exists(Path))
                {
                    Directory.CreateDirectory(Path);
                }
                DataTable dtSplited = new DataTable();
                dtSplited = Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_CSV(SelID);


                string jsonText = Program.ObjInvoiceDL.DataTableToJSONWithStringBuilder(dtSplited);
                string ext = "";
                // The stamp runs from the four-digit year down to seconds and ends with the AM/PM
                // designator. Two exports for the same agent in the same second get the same name,
                // and WriteAllText overwrites the earlier file.
                ext = DateTime.Now.ToString("yyyyMMddHHmmsstt");
                // The agent's display text is joined straight to the stamp, with no separator, to
                // form the file name.
                string filepath = Path + alstagent.SelText + ext+ ".json";
                System.IO.File.WriteAllText(filepath, jsonText);

                String Message="Dear Sir/Madam," + Environment.NewLine + Environment.NewLine;
                Message =Message +"Please find the attachment. "+ Environment.NewLine + Environment.NewLine;
               

                // The JSON file is already on disk at this point. If AgentEmail is empty, the
                // method returns after the warning, the file stays and no success message is
                // shown.
                if (chkEmail.Checked == true)
                {
                    if (AgentEmail == "")
                    {
                        MessageBox.Show("Add Agent Email ");
                        return;
                    }
                    // The file path, AgentEmail, a fixed subject and the greeting built above are
                    // passed in that order.
                    Program.ObjInvoiceDL.Send_Email(filepath, AgentEmail,
                        "Invoice Bill", Message);
                }
                // This success message also appears when e-mail was not requested.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                #endregion
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <type> ~ <method>() : <message> Source :
                // <source>". The same text is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns false only when chkEmail is checked and either the sender address or the sender
        /// password in Program.oGlobal is empty. When e-mail is unchecked it returns true, and
        /// after an exception it also returns true once the error has been shown and logged.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    // Both missing-field checks show this same text, which points the user to the
                    // settings menu.
                    string Message = "";
                    Message = "Please configure email" + Environment.NewLine;
                    Message += " Menu : Setting -> SMS and E-Mail Setting ";
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(Message, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(Message, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Unchecking chkWhatsapp can raise its handler first, which sets the label to
        /// "&amp;Print", and the next lines then set it to "E-Mail". So the final label follows
        /// this checkbox. The result of Validate_Mail is ignored, so the box stays checked even
        /// after its warning.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                chkWhatsapp.Checked = false;
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }

        /// <summary>
        /// Mirrors the e-mail handler. Clearing chkEmail may run its else branch first
        /// ("&amp;Print"), and then this handler sets "&amp;Whatsapp".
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
        /// Every checked row must have the same IM_CustId. For each row, one or two templates are
        /// rendered from that row's values and the results are joined under a bold header from
        /// itemType[0]. The WhatsApp Web link is then opened once for that customer. It returns
        /// false after opening the link or after a customer mismatch. It returns true when nothing
        /// is checked or an exception occurs.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string SMSTemplate = "";
                string WhatsAppMessage = "";
                bool DialogFlag = false;
                int Records = dataGridView1.Rows.Count;
                int index = 0;
                String SelCustId = "";
                // Unlike Read_DataforUpload, this loop covers every row, including the last one.
                for (int k = 0; k < Records; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        // The first checked row sets the reference customer. A later row with a
                        // different customer aborts the whole send, and nothing is opened.
                        if (SelCustId == "")
                        {
                            SelCustId = dataGridView1["IM_CustId", k].Value.ToString();
                        }
                        if (SelCustId != dataGridView1["IM_CustId", k].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return DialogFlag;
                        }

                        Weldano.SmsVariable ObjSmsVariable = new Weldano.SmsVariable();
                        // The columns tested with Contains are optional. IM_Date, IM_LRNo,
                        // IM_LRDate, IM_BillAmt and IM_Transport are read directly, so a missing
                        // column or a value that fails to convert throws into the catch block.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            ObjSmsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", k].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            ObjSmsVariable.CustRefNo = dataGridView1["IM_CustRefNo", k].Value.ToString();
                        }
                        ObjSmsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", k].Value.ToString());
                        ObjSmsVariable.LrNo = dataGridView1["IM_LRNo", k].Value.ToString();
                        ObjSmsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", k].Value.ToString());
                        ObjSmsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", k].Value.ToString());
                        ObjSmsVariable.TransportName = dataGridView1["IM_Transport", k].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            ObjSmsVariable.CustName = dataGridView1["CustName", k].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            ObjSmsVariable.SuppName = dataGridView1["SuppName", k].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            ObjSmsVariable.AgentName = dataGridView1["AgentName", k].Value.ToString();
                        }
                        // SMSDescription must have at least one element. Only the first two are
                        // used, and any further templates are ignored.
                        SMSTemplate = SMSDescription[0];
                        // Each rendered template is followed by a blank line, so the messages for
                        // several rows stack into one text.
                        WhatsAppMessage = WhatsAppMessage + Weldano.sms.Create_Message_Invoice_Whatsapp(SMSTemplate, Program.CmpName, ObjSmsVariable);
                        WhatsAppMessage = WhatsAppMessage + Environment.NewLine + Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            SMSTemplate = SMSDescription[1];
                            WhatsAppMessage = WhatsAppMessage + Weldano.sms.Create_Message_Invoice_Whatsapp(SMSTemplate, Program.CmpName, ObjSmsVariable);
                            WhatsAppMessage = WhatsAppMessage + Environment.NewLine + Environment.NewLine;
                        }
                        index++;
                    }
                }
                if (index > 0)
                {
                    //===========================================
                    // Send SMS to Whatsapp
                    //===========================================
                    String LinkMessage = "";
                    // The number is stored in the form field rather than a local, so
                    // btnCopyImage_Click can later reuse it for its own link.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(SelCustId);
                    // Text between asterisks is shown in bold by WhatsApp.
                    String str = "*" + itemType[0] + "*";
                    LinkMessage = "" + str + "" + Environment.NewLine + Environment.NewLine + WhatsAppMessage;
                    string str_Footer = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    str_Footer = "*" + str_Footer + "*";
                    // The INI default is "T", so the footer is added unless the stored value is
                    // exactly "F". After wrapping, "F" becomes "*F*". "T" gives the company name;
                    // any other stored text is the footer itself.
                    if (str_Footer != "*F*")
                    {
                        LinkMessage = LinkMessage + (str_Footer == "*T*" ? "*" + Program.CmpName + "*" : str_Footer);
                    }

                    // EscapeDataString encodes each CRLF as %0D%0A, and the replacement turns that
                    // into %0a, a single newline. For example "A\r\nB" becomes "A%0aB".
                    LinkMessage = Uri.EscapeDataString(LinkMessage).Replace("%0D%0A", "%0a");
                    String Link = "";
                    // With no stored number the link carries only the text, so the recipient is
                    // picked in the browser. Otherwise the fixed prefix "91" is put in front of
                    // the number.
                    if (WhatsAppNo == "")
                    {
                        Link = "https://web.whatsapp.com/send/?app_absent=1&text=" + LinkMessage;
                    }
                    else
                    {
                         Link = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + WhatsAppNo + "&text=" + LinkMessage + "";
                    }
                    // Process.Start with a URL string hands it to the shell, which opens the
                    // default browser.
                    System.Diagnostics.Process.Start(Link);
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // When no row is ticked, the method returns true after the notice, without
                    // looking up a number or opening a link.
                    return true;
                }
                return DialogFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }            
        }

        /// <summary>
        /// Requires a target folder and shows the image-type selection dialog, then returns if the
        /// user cancelled. Otherwise it copies the chosen images to the folder and opens WhatsApp
        /// Web. The return value of CopyImage is ignored, so "Done" and the browser also appear
        /// after CopyImage has rejected the selection.
        /// </summary>
        private void btnCopyImage_Click(object sender, EventArgs e)
        {
           
            try
            {
                if (txtBackupLoc.Text.Length == 0)
                {
                    MessageBox.Show("Select Path ");
                    pbOpen.Focus();
                    return;
                }
                ABM_6.Forms.Selection.frmSelectionOption frmsl = new ABM_6.Forms.Selection.frmSelectionOption();
                frmsl.ShowDialog();

                List<string> lststr = new List<string>();
                lststr = frmsl.lststr;
                string SelectedStatusFlag = frmsl.SelectedStatusFlag;
                if (SelectedStatusFlag == "Cancel")
                {
                    return;
                }
                CopyImage(lststr, false);
                // CopyImage(false) never assigns WhatsAppNo, so the number used here is whatever
                // an earlier WhatsApp action left in the field.
                if (WhatsAppNo.Length == 0)
                {
                    System.Diagnostics.Process.Start("https://web.whatsapp.com/send/?text=''&app_absent=1");
                }
                else
                {
                    System.Diagnostics.Process.Start("https://web.whatsapp.com/send/?phone=91" + WhatsAppNo + "&text&app_absent=1");
                }
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts exactly one checked row. Without SendWhatsApp, each selected image of the
        /// invoice's items is copied into txtBackupLoc. With SendWhatsApp, the user is asked first,
        /// and a Yes sends a dispatch text to the customer before each image is uploaded and sent.
        /// It returns WhatsAppNo, or "" when the selection is rejected or an error occurs.
        /// </summary>
        public string CopyImage(List<string> lststr,bool SendWhatsApp)
        {
            try
            {
                string FromFileName = "";
                string ToFileName = "";
                int index = 0;
                Int64 custId = 0;
                bool SendFileWhatsApp = false;
                string Ids = "";
                string InvoiceNo = "";
                // Answering No skips only the customer check, the number lookup and the dispatch
                // text. The image branch below tests SendWhatsApp, not SendFileWhatsApp, so it
                // still uploads each existing image and sends it to the current WhatsAppNo.
                if (SendWhatsApp == true)
                {
                if (MessageBox.Show("Do you want to share on WhatsApp ??", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SendFileWhatsApp = true;
                    }

                }
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Ids are appended with no separator. Any selection other than exactly one
                        // row returns before Read_ItemId, so only a single id is ever passed on.
                        Ids = Ids + dataGridView1["IM_Id", i].Value.ToString();
                        if (SendFileWhatsApp == true)
                        {
                            // The same-customer rule applies only when sharing was confirmed. Rows
                            // with a null or empty IM_CustId are not compared.
                            if (dataGridView1["IM_CustId", i].Value != null && dataGridView1["IM_CustId", i].Value.ToString() != "")
                            {
                                if (index == 0)
                                {
                                    custId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                                }
                                if (custId != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                                {
                                    MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return "";
                                }
                            }
                        }
                        // InvoiceNo comes from IM_StrInvno, which is the only checked row by the
                        // time it is used in the dispatch text.
                        InvoiceNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                        index++;
                    }
                }
                // Both limits are checked after the full scan and before any message, upload or
                // copy.
                if (index <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return "";
                }
                if (index > 1)
                {
                    MessageBox.Show("Please Select Any One Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return "";
                }
                if (SendFileWhatsApp == true)
                {
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(custId.ToString());
                    String WSMessage = "Your material has been dispatched by Bill No : " + InvoiceNo + " with following Items.";
                    Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, WSMessage, "", "");
                }

                DataTable dtItemId = new DataTable();
                // Read_ItemId fills dtItemId through the ref argument. Rows with an empty
                // IT_ItemId are skipped below.
                Program.ObjInvoiceDL.Read_ItemId(ref dtItemId, Ids);
                for (int i = 0; i < dtItemId.Rows.Count; i++)
                {
                    if (dtItemId.Rows[i]["IT_ItemId"] != null && dtItemId.Rows[i]["IT_ItemId"].ToString() != "")
                    {
                        String ItemId = dtItemId.Rows[i]["IT_ItemId"].ToString();
                        // The default image folder is ItemImagesPath followed by CmpCode, and a
                        // flag of "Y" leaves the company code out. For example, ItemImagesPath
                        // "Img\" and CmpCode "C1" give "Img\C1\Item\", or "Img\Item\" when the
                        // flag is "Y".
                        String ItemImagesPath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                        if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                        {
                            ItemImagesPath = Program.oGlobal.ItemImagesPath;
                        }
                        ItemImagesPath += "\\Item\\";
                        for (int j = 0; j < lststr.Count; j++)
                        {
                            String Fname = "";
                            String strImageType = lststr[j].ToString();
                            // Image type "1" is the bare item id, and any other type adds a
                            // suffix. Item 45 with types "1" and "2" looks for "45.jpeg" and
                            // "45_2.jpeg".
                            if (strImageType == "1")
                            {
                                Fname = ItemId;
                            }
                            else
                            {
                                Fname = ItemId + "_" + strImageType;
                            }
                            FromFileName = ItemImagesPath + Fname + ".jpeg";
                            // In both branches a missing source file is skipped without any
                            // message.
                            if (SendWhatsApp == true)
                            {
                                if (File.Exists(FromFileName))
                                {
                                    // The extension is added before the upload, and both the path
                                    // and the name are passed by ref. The value returned by
                                    // UpLoad_BackUp1 becomes the file argument for
                                    // callWhatsAPP_api.
                                    Fname = Fname + ".jpeg";
                                    String CheckFile = FromFileName;
                                    CheckFile = Program.ObjAccountDL.UpLoad_BackUp1(ref CheckFile, ref Fname);
                                    Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", CheckFile, Fname);
                                }
                            }
                            else
                            {
                                if (File.Exists(FromFileName))
                                {
                                    // txtBackupLoc ends with a backslash when set through
                                    // pbOpen_Click, so the name can be appended directly. The true
                                    // argument lets File.Copy overwrite an existing copy.
                                    ToFileName = txtBackupLoc.Text + Fname + ".jpeg";
                                    File.Copy(FromFileName, ToFileName, true);
                                }
                            }
                        }
                    }
                }
                return WhatsAppNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }

        }

        /// <summary>
        /// An empty path opens a folder picker. The chosen path is stored with a trailing backslash
        /// and saved under Temp/LastTempImagePath in the Weldano INI file. A non-empty path is
        /// instead opened in the shell, so the field must be emptied before another folder can be
        /// picked.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            if (txtBackupLoc.Text == "")
            {               
                FolderBrowserDialog FBD = new FolderBrowserDialog();
                if (FBD.ShowDialog() == DialogResult.OK)
                {
                    txtBackupLoc.Text = FBD.SelectedPath + "\\";
                    ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.WeldanoIni, "Temp", "LastTempImagePath", txtBackupLoc.Text);
                }
            }
            else
            {
                System.Diagnostics.Process.Start(txtBackupLoc.Text);
            }
        }

        /// <summary>
        /// Toggles the manual commission clear for the current row. The last grid row and rows
        /// whose column 3 is light yellow are refused. An AgentCommId above 1 counts as already
        /// cleared and is refused. A value of 1 offers an unclear (0), and a value that is empty or
        /// 0 offers a clear (1). The grid is refilled and GvId reset after either answer.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                // The colours are compared by their ToString text. Only a colour that prints as
                // "Color [LightYellow]" matches; a colour with the same ARGB values made by
                // FromArgb prints differently.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                int CommClear = 0;
                // An empty or null AgentCommId stays 0 and is handled as not cleared.
                if (dataGridView1["AgentCommId", intRow].Value != null && dataGridView1["AgentCommId", intRow].Value.ToString() != "")
                {
                    CommClear = Convert.ToInt32(dataGridView1["AgentCommId", intRow].Value.ToString());
                }

                if (CommClear > 1)
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (CommClear == 1)//Mannual Clear
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 0);//UnClear

                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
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
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 1);//Clear

                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }


                // This refresh also runs when the user answers No. An exception skips it and
                // leaves GvId unchanged.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is refilled only while FilterFlag is "T", so changing the index at other times
        /// does not reload it.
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
        /// Sends one WhatsApp message for each checked invoice that has a WhatsApp number.
        /// ReadAll_SelectedCustomerNum returns the invoices and fills lstAccount through the ref
        /// argument, and lstAccount[i] is paired with ListofInvoices[i]. It returns false after the
        /// loop, and true when nothing is checked or an exception occurs.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {
                bool DialogFlag = false;
                int Records = dataGridView1.Rows.Count;
                string Ids = "";
                int index = 0;
                for (int k = 0; k < Records; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        Int64 Id = 0;
                        Id = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                        Ids = Ids + Id.ToString() + ",";
                        index = index + 1;
                    }
                }
                if (index > 0)
                {
                    // This trims the trailing comma, for example "7,9," becomes "7,9", before the
                    // ids are queried.
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ListofInvoices = new List<ABM6_Invoice.Defination.Invoice>();
                // Ids is always non-empty here, because an empty selection returned above.
                if (Ids != "")
                {
                    ListofInvoices = Program.ObjInvoiceDL. ReadAll_SelectedCustomerNum(ref lstAccount, Ids);
                    for (int i = 0; i < ListofInvoices.Count; i++)
                    {
                        Weldano.SmsVariable ObjSmsVariable = new Weldano.SmsVariable();
                        ObjSmsVariable.Prefix = ListofInvoices[i].Prefix__IM_Prefix;
                        ObjSmsVariable.InvNo = ListofInvoices[i].InvNo__IM_InvNo;
                        ObjSmsVariable.InvoiceNo = ListofInvoices[i].InvoiceNumber__IM_InvoiceNo;
                        ObjSmsVariable.InvDate = ListofInvoices[i].Date__IM_Date;
                        ObjSmsVariable.LrNo = ListofInvoices[i].LRNo__IM_LRNo;
                        ObjSmsVariable.LrDate = ListofInvoices[i].LRDate__IM_LRDate;
                        ObjSmsVariable.Amount = ListofInvoices[i].BillAmt__IM_BillAmt;
                        ObjSmsVariable.TransportName = ListofInvoices[i].TransportName__IM_Transport;
                        ObjSmsVariable.CustName = ListofInvoices[i].CustName;
                        ObjSmsVariable.AgentName = ListofInvoices[i].AgentName;
                        // The same index i is used for both lists, so lstAccount must have at
                        // least as many entries as ListofInvoices, or an out-of-range exception
                        // ends the loop through the catch. Invoices whose account has no WhatsApp
                        // number are skipped.
                        if (lstAccount[i].WhatsappNo__AM_WhatsappNo != null && lstAccount[i].WhatsappNo__AM_WhatsappNo.ToString() != "" )
                        {
                            // This fixed template is used for every invoice. Its @ tokens are
                            // passed with ObjSmsVariable to Create_Message_Invoice, which builds
                            // the text that is sent.
                            string s = "Dear @CustName ,Your material is dispatched by @trana transport on @LRDate. The L.R.No is @L.R.No. Your bill no @Invno.";
                            string whatsappno = lstAccount[i].WhatsappNo__AM_WhatsappNo.ToString();
                            string message = Weldano.sms.Create_Message_Invoice(s, Program.CmpName, ObjSmsVariable);
                            Program.ObjAccountDL.callWhatsAPP_api(whatsappno, message, "", "");
                        }
                    }
                }
                return DialogFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Does the same checks and dialog as btnCopyImage_Click but calls CopyImage in sharing
        /// mode, and it opens no browser. "Done" is shown even when CopyImage rejected the
        /// selection.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtBackupLoc.Text.Length == 0)
                {
                    MessageBox.Show("Select Path ");
                    pbOpen.Focus();
                    return;
                }
                ABM_6.Forms.Selection.frmSelectionOption frmsl = new ABM_6.Forms.Selection.frmSelectionOption();
                frmsl.ShowDialog();

                List<string> lststr = new List<string>();
                lststr = frmsl.lststr;
                string SelectedStatusFlag = frmsl.SelectedStatusFlag;
                if (SelectedStatusFlag == "Cancel")
                {
                    return;
                }

                CopyImage(lststr, true);
                
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkwhatsappnew_CheckedChanged(object sender, EventArgs e)
        {
            
            // The label is reset first and then replaced only when checked. This handler leaves
            // the other checkboxes unchanged.
            btnPrintNew.Text = "&Print";
            if (chkwhatsappnew.Checked == true)
            {
                btnPrintNew.Text = "WhatsApp";
            }
        }

        private void cmbMSME_SelectedIndexChanged(object sender, EventArgs e)
        {

            // As with the invoice filter, the grid reloads only while FilterFlag is "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
    }
}
