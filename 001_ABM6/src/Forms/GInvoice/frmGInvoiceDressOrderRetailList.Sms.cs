/*
 * Works on the rows ticked in the first column of dataGridView1 to export the chosen invoices as a
 * JSON file, share them over WhatsApp, copy item images to a folder, or mark or unmark a bill as
 * cleared. The email and WhatsApp checkboxes are kept mutually exclusive and relabel btnPrintNew.
 * Form-level fields carry state between steps: WhatsAppNo is looked up just before it is used,
 * GvId and intRow hold the current row, and LogMessage holds the latest log text. Methods wrapped
 * in try blocks catch any exception, show it and write it to the exception log in a shared "Err ~
 * form ~ method() : message Source : source" format.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ObbeNix;
using System.Data;
using System.Drawing;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System.IO;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderRetailList : Form
    {
        #region Current Record Row from GridView and set combobox according to selectedindexchange.
        /// <summary>
        /// Needs a selected agent and at least one ticked row. It joins the ticked IM_Id values
        /// into a comma list, reads the GST data for those ids, turns the table into JSON and
        /// writes it to a per-company Json folder. If chkEmail is ticked, it then emails that file
        /// to the agent.
        /// </summary>
        public void Read_DataforUpload()
        {
            try
            {
                #region Agent Not Selected
                // A SelId of 0 means no agent is picked, so the method stops before it reads the
                // grid or touches the disk.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }
                #endregion

                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();

                // The loop bound is Rows.Count - 1, so the last grid row is never examined here,
                // while sendSMS_WhatsApp and CopyImage scan every row.
                int TotalRow = dataGridView1.Rows.Count - 1;
                int iCounter = 0;
                string SelectedId = "";

                long Id = 0;

                for (int i = 0; i < TotalRow; i++)
                {
                    // Column 0 holds the tick state, and only rows whose value converts to true
                    // are exported.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // long.Parse throws on a blank or non-numeric IM_Id, which lands in the
                        // catch below, and no file is written.
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Every id gets a trailing comma, so ticked ids 12 and 15 build "12,15,",
                        // which is trimmed after the loop.
                        SelectedId = SelectedId + Id.ToString() + ",";
                        iCounter++;
                    }
                }

                if (iCounter == 0)
                {
                    MessageBox.Show("Select Record To Upload", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // iCounter is non-zero at this point, so the string holds at least "n," and
                // cutting one character leaves a valid list such as "12,15".
                SelectedId = SelectedId.Substring(0, SelectedId.Length - 1);
                #region Directorys for json files
                // The folder sits under the application base directory in Bills\<CmpCode>\Json\
                // and is created on first use, so WriteAllText below has a folder to write into.
                String jsonrJnPath = AppDomain.CurrentDomain.BaseDirectory + "Bills\\" + Program.oGlobal.CmpCode + "\\Json\\";

                if (!Directory.Exists(jsonrJnPath))
                {
                    Directory.CreateDirectory(jsonrJnPath);
                }
                #endregion
                
                DataTable dtbl = new DataTable();

                // The comma-joined id list goes straight to the data layer, which returns one
                // table for all selected invoices.
                dtbl = Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_CSV(SelectedId);
                String finalLocJson = Program.ObjInvoiceDL.DataTableToJSONWithStringBuilder(dtbl);

                #region Datetime

                String dt = "";
                // HH is the 24-hour clock and tt then appends the culture's AM/PM designator, so
                // 14:05:09 gives a time part of 140509 followed by that designator.
                dt = DateTime.Now.ToString("yyyyMMddHHmmsstt");

                #endregion

                // The file name is the agent's display text plus the timestamp. WriteAllText
                // replaces an existing file, so two exports for the same agent within one second
                // end up in a single file.
                String newjsonloc = jsonrJnPath + alstagent.SelText + dt + ".json";
                System.IO.File.WriteAllText(newjsonloc, finalLocJson);

                string strEmailBody = "Dear Sir/Madam," + Environment.NewLine + Environment.NewLine;
                strEmailBody += "Please find the attachment. " + Environment.NewLine + Environment.NewLine;
                // The JSON file is already on disk at this point, so returning for a missing agent
                // email still leaves the export in place.
                if (chkEmail.Checked == true)
                {
                    if (AgentEmail == "")
                    {
                        MessageBox.Show("Add Agent Email ");
                        return;
                    }


                    // The new file is sent as the attachment, with a fixed subject and a greeting
                    // body.
                    Program.ObjInvoiceDL.Send_Email(newjsonloc, AgentEmail, "Invoice Bill", strEmailBody);
                }
                // The success message is shown whether or not an email was sent.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Returns false only when chkEmail is ticked and the sender id or password in the global
        /// settings is empty. It returns true in every other case, including when an exception is
        /// caught.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    // One message, pointing to the settings menu, serves both missing-value
                    // checks.
                    string strerrEmail = "";
                    strerrEmail = "Please configure email" + Environment.NewLine;
                    strerrEmail += " Menu : Setting -> SMS and E-Mail Setting ";

                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(strerrEmail, " Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(strerrEmail, " Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Setting chkWhatsapp.Checked to false first fires its own handler, which resets the
        /// button text to "&amp;Print". The "E-Mail" text has to be assigned afterwards, or it
        /// would be overwritten. The result of Validate_Mail is not used here, so the box stays
        /// ticked even when settings are missing.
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
        /// Mirrors the email handler: unticking chkEmail runs that handler's else branch first, and
        /// then the WhatsApp label is set.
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
        /// Builds one WhatsApp text from every ticked row and opens it as a web WhatsApp link. All
        /// ticked rows must share one IM_CustId. It returns false on success or on a customer
        /// mismatch, and true when nothing is ticked or an exception occurs.
        /// </summary>
        public bool sendSMS_WhatsApp(String[] SMSDescription, String[] itemType, String strFlag)
        {
            try
            {
                String msgDisplay = "";
                String Messge = "";
                Boolean boolerr = false;

                int TotalRow = dataGridView1.Rows.Count;
                int iCounter = 0;
                string CustId = "";

                for (int i = 0; i < TotalRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // The first ticked row fixes CustId, and every later ticked row is
                        // compared against it.
                        if (CustId == "")
                        {
                            CustId = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        // A mismatch returns before any link is opened, so the messages built so
                        // far are dropped.
                        if (CustId != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return boolerr;
                        }

                        Weldano.SmsVariable _SmsVariable = new Weldano.SmsVariable();

                        // InvoiceNo, CustRefNo and the name fields are filled only when their
                        // columns exist. The date, LR, amount and transport columns are read
                        // directly, so a missing column or an empty date throws and ends in the
                        // catch.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            _SmsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            _SmsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }




                        _SmsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        _SmsVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        _SmsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        _SmsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        _SmsVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            _SmsVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            _SmsVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            _SmsVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }


                        // The first template is always used, so SMSDescription needs at least one
                        // element. Each block is followed by a blank line.
                        msgDisplay = SMSDescription[0];

                        Messge = Messge + Weldano.sms.Create_Message_Invoice_Whatsapp(msgDisplay, Program.CmpName, _SmsVariable);
                        Messge = Messge + Environment.NewLine + Environment.NewLine;

                        // A second template, when given, adds another block for the same row. With
                        // two templates, three ticked rows give six blocks.
                        if (SMSDescription.Length > 1)
                        {
                            msgDisplay = SMSDescription[1];


                            Messge = Messge + Weldano.sms.Create_Message_Invoice_Whatsapp(msgDisplay, Program.CmpName, _SmsVariable);
                            Messge = Messge + Environment.NewLine + Environment.NewLine;
                        }
                        iCounter++;
                    }


                }


                if (iCounter > 0)
                {
                    String MobileString = "";
                    // The number is looked up once, for the shared customer, and kept in the
                    // WhatsAppNo field.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(CustId);
                    // The header and footer are wrapped in asterisks, which WhatsApp shows as bold
                    // text.
                    String Header = "*" + itemType[0] + "*";

                    MobileString = Header + Environment.NewLine + Environment.NewLine + Messge;
                    // A footer value of "F" leaves the footer out, "T" uses the company name, and
                    // any other value is used as the footer text itself.
                    string Footer = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if (Footer != "F")
                    {
                        MobileString += Footer == "T" ? "*" + Program.CmpName + "*" : "*" + Footer + "*";
                    }
                    // The whole text is escaped so line breaks and characters such as & or #
                    // survive in the URL.
                    MobileString = Uri.EscapeDataString(MobileString.Replace("\r\n", "\n"));
                    string url = "";

                    // With no stored number, the link carries only the text and the recipient is
                    // picked in WhatsApp. Otherwise the stored number is prefixed with 91 and
                    // placed in the phone parameter.
                    if (WhatsAppNo == "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&text=" + MobileString;
                    }
                    else
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + WhatsAppNo + "&text=" + MobileString;

                    }

                    // Process.Start hands the link over to be opened and does not wait, so the
                    // method returns false right away.
                    System.Diagnostics.Process.Start(url);

                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return boolerr;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Needs a target folder in txtBackupLoc, then lets the user choose image options in
        /// frmSelectionOption. The chosen strings are passed to CopyImage. "Done" is shown after
        /// CopyImage even if it stopped early on its own checks.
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
                #region options to copy
                Forms.Selection.frmSelectionOption ObjfrmSelectionOption = new Forms.Selection.frmSelectionOption();
                ObjfrmSelectionOption.ShowDialog();
                List<string> lststr = new List<string>();
                // The list and flag are read after ShowDialog returns. A SelectedStatusFlag of
                // "Cancel" stops before any copying.
                lststr = ObjfrmSelectionOption.lststr;
                String Flag = ObjfrmSelectionOption.SelectedStatusFlag;
                if (Flag == "Cancel")
                {
                    return;
                }
                #endregion

                CopyImage(lststr);
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Copies the image files of every item on the ticked invoices into txtBackupLoc, one file
        /// per selected option. If the user agrees, it then opens web WhatsApp for the customer of
        /// those invoices.
        /// </summary>
        public void CopyImage(List<string> lststr)
        {
            try
            {
                string Fineloc = "";
                string Newloc = "";

                int cnt = 0;
                long custId = 0;
                bool waFlag = false;

                string SelItemId = "";
                // The question comes before the grid is read, so the same-customer check below
                // applies only when the user answers Yes.
                if (MessageBox.Show("Do you want to share on WhatsApp ??", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    waFlag = true;
                }
                #region validation
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Ids are joined with commas, so ticked ids 12 and 15 give 12,15.
                        // Read_ItemId gets this joined string.
                        SelItemId += (SelItemId == "" ? "" : ",") + dataGridView1["IM_Id", i].Value.ToString();

                        if (waFlag)
                        {
                            // Only rows with a non-empty IM_CustId take part in the customer
                            // check. A non-numeric value makes Convert.ToInt64 throw into the
                            // catch.
                            if (dataGridView1["IM_CustId", i].Value != null && dataGridView1["IM_CustId", i].Value.ToString() != "")
                            {
                                // The first ticked row that has a customer fixes custId; rows with
                                // a blank customer are skipped.
                                if (custId == 0)
                                {
                                    custId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                                }
                                if (custId != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                                {
                                    MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                    return;
                                }

                            }
                        }
                        cnt++;
                    }

                }

                // Without a ticked row, the method returns before any lookup or copy.
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion

                // custId stays 0 when WhatsApp was declined or no ticked row had a customer, and
                // the lookup is still made with "0".
                WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(custId.ToString());

                DataTable dt = new DataTable();
                // dt is filled by reference with the item rows for the comma-joined invoice ids.
                // Rows with an empty IT_ItemId are skipped below.
                Program.ObjInvoiceDL.Read_ItemId(ref dt, SelItemId);


                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (dt.Rows[j]["IT_ItemId"] != null && dt.Rows[j]["IT_ItemId"].ToString() != "")
                    {
                        string ItemId = dt.Rows[j]["IT_ItemId"].ToString();
                        #region Default Fine Loc
                        // By default the base folder is ItemImagesPath followed by CmpCode. A
                        // SaveMessgeItemFlag of "Y" drops the company code from the path.
                        string ItemLoc = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                        #endregion

                        #region Load From Message Config file

                        if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                        {
                            ItemLoc = Program.oGlobal.ItemImagesPath;
                        }
                        #endregion

                        // With ItemImagesPath P and CmpCode C, images are read from PC\Item\, or
                        // from P\Item\ when the flag is "Y".
                        ItemLoc += "\\Item\\";
                        for (int i = 0; i < lststr.Count; i++)
                        {
                            string newItemId = "";
                            string barCodeNo = lststr[i].ToString();
                            // Option "1" maps to the plain item file. Any other option adds a
                            // suffix, so item 250 with option "2" copies 250_2.jpeg.
                            if (barCodeNo == "1")
                            {
                                newItemId = ItemId;
                            }
                            else
                            {
                                newItemId = ItemId + "_" + barCodeNo;
                            }

                            Fineloc = ItemLoc + newItemId + ".jpeg";
                            // The target is the folder text followed directly by the file name.
                            // pbOpen_Click stores the path with a trailing backslash, and a path
                            // typed without one joins onto the name as-is.
                            Newloc = txtBackupLoc.Text + newItemId + ".jpeg";
                            // Missing source images are skipped without notice. Copy with
                            // overwrite set to true replaces a file of the same name in the
                            // target.
                            if (System.IO.File.Exists(Fineloc))
                            {
                                System.IO.File.Copy(Fineloc, Newloc, true);
                            }
                        }
                    }
                }
                if (waFlag)
                {
                    // No text is prefilled, so the images copied to the folder still have to be
                    // attached by hand in the chat that opens.
                    if (WhatsAppNo.Length == 0)
                    {
                        System.Diagnostics.Process.Start("https://web.whatsapp.com/send/?text=''&app_absent=1");
                    }
                    else
                    {
                        System.Diagnostics.Process.Start("https://web.whatsapp.com/send/?phone=91" + WhatsAppNo + "&text&app_absent=1");
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// With an empty path it opens a folder picker, stores the choice with a trailing backslash
        /// and saves it to the Weldano INI under Temp/LastTempImagePath. With a path already set,
        /// it opens that folder instead, so the text must be cleared before another folder can be
        /// picked.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            if (txtBackupLoc.Text == "")
            {
                FolderBrowserDialog FolderBrowserDlg = new FolderBrowserDialog();
                if (FolderBrowserDlg.ShowDialog() == DialogResult.OK)
                {
                    txtBackupLoc.Text = FolderBrowserDlg.SelectedPath + "\\";
                    INIAccess.INIWrite(Program.oGlobal.WeldanoIni, "Temp", "LastTempImagePath", txtBackupLoc.Text);
                }
            }
            else
            {
                System.Diagnostics.Process.Start(txtBackupLoc.Text);
            }
            
        }
        #endregion

        #region Button Click Event To Clear Record For Retailer
        /// <summary>
        /// Switches the manual-clear state of the current row's bill. Rows whose cell in column 3
        /// is LightYellow cannot be changed, and an AgentCommId above 1 blocks any change. A value
        /// of exactly 1 offers to unclear the bill, and 0 or blank offers to clear it. The grid is
        /// refilled afterwards.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                #region Get Row Number record

                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The last grid row is ignored. Any other row sets intRow and parses its IM_Id
                // into GvId.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                #endregion
                #region Bill Aleady Clear By Account
                // Colors are compared by their string form, so the cell must carry the named
                // LightYellow color for the block to apply.
                if (dataGridView1[3,intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                #endregion
                int AgentCommId = 0;

                // A null or blank AgentCommId stays 0 and is treated as not cleared.
                if (dataGridView1["AgentCommId", intRow].Value != null && dataGridView1["AgentCommId", intRow].Value.ToString() != "")
                {
                    AgentCommId = Convert.ToInt32(dataGridView1["AgentCommId", intRow].Value.ToString());
                }
                if (AgentCommId > 1)
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (AgentCommId == 1)
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            // A GvId of 0 skips the data call, so no bill with id 0 is ever
                            // changed.
                            if (GvId > 0)
                            {
                                // A second argument of 0 reverses the manual clear, and 1 on the
                                // other branch sets it.
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 0);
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
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 1);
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
                // The refill runs after both Yes and No. GvId is then reset so the next click
                // starts without an old id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        #region Event Fire
        /// <summary>
        /// The grid reloads only while FilterFlag is "T"; any other value lets the selection change
        /// without a refill.
        /// </summary>
        private void cmbFilterByInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }

        }
        #endregion

        #region Send Whatsup Button Click event
        /// <summary>
        /// The result of sendWhatsup is not used by this handler.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            sendWhatsup();
        }
        #endregion

        #region for Whatsup
        /// <summary>
        /// Reads every ticked invoice and its customer account from the data layer. It sends a
        /// fixed dispatch message to each account that has a WhatsApp number and records an entry
        /// for each send. It returns true when nothing is ticked or an exception occurs, and false
        /// otherwise.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {
                bool boolerr = false;
                int TotalRow = dataGridView1.Rows.Count;
                String SelectedRecord = "";
                int sendSmsRecord = 0;

                for (int i = 0; i < TotalRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        SelectedRecord = SelectedRecord + Id.ToString() + ",";
                        sendSmsRecord++;
                    }
                }
                if (sendSmsRecord > 0)
                {
                    // At least one id was added, so removing the last character only drops the
                    // trailing comma, giving for example "12,15".
                    SelectedRecord = SelectedRecord.Substring(0, SelectedRecord.Length - 1);
                }
                else
                {
                    SelectedRecord = "";

                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (SelectedRecord != "")
                {

                    // lstAccount is filled by reference alongside the returned invoices. The loop
                    // pairs them by position, so account i is taken to belong to invoice i.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, SelectedRecord);

                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        Weldano.SmsVariable _SmsVariable = new Weldano.SmsVariable();
                        _SmsVariable.Prefix = lstInvoice[i].Prefix__IM_Prefix;
                        _SmsVariable.InvNo = lstInvoice[i].InvNo__IM_InvNo;
                        _SmsVariable.InvoiceNo = lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        _SmsVariable.InvDate = lstInvoice[i].Date__IM_Date;
                        _SmsVariable.LrNo = lstInvoice[i].LRNo__IM_LRNo;
                        _SmsVariable.LrDate = lstInvoice[i].LRDate__IM_LRDate;
                        _SmsVariable.Amount = lstInvoice[i].BillAmt__IM_BillAmt;
                        _SmsVariable.TransportName = lstInvoice[i].TransportName__IM_Transport;
                        _SmsVariable.CustName = lstInvoice[i].CustName;
                        _SmsVariable.AgentName = lstInvoice[i].AgentName;

                        // Invoices whose account has no WhatsApp number are skipped without any
                        // message.
                        if (lstAccount[i].WhatsappNo__AM_WhatsappNo != null && lstAccount[i].WhatsappNo__AM_WhatsappNo.ToString() != "")
                        {

                            // The @ tokens in this fixed template are handed, with _SmsVariable,
                            // to Create_Message_Invoice, which builds the final text.
                            string SMSDescription = "Dear @CustName ,Your material is dispatched by @trana transport on @LRDate. The L.R.No is @L.R.No. Your bill no @Invno.";

                            string MobileNumber = lstAccount[i].WhatsappNo__AM_WhatsappNo.ToString();
                            string Message = Weldano.sms.Create_Message_Invoice(SMSDescription, Program.CmpName, _SmsVariable);
                            // Sends through the account data layer rather than a browser link. The
                            // returned text is then shown to the user.
                            String AddressMsg = Program.ObjAccountDL.SendWhatsApp(MobileNumber, Message);
                            int Whatsappsave = Program.ObjAccountDL.SendWhatsApp_insertEntry("Text", MobileNumber, Message);
                            // One message box appears for each invoice that was sent, so ten
                            // sendable invoices mean ten boxes to close.
                            MessageBox.Show(AddressMsg);
                        }
                    }
                }
                // False is returned after the loop whatever the individual sends reported.
                return boolerr;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        #endregion
    }
}
