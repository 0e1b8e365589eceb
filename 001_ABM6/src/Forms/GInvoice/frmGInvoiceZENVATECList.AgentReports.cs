/*
 * Backs the invoice list form's actions on checked grid rows: sending SMS or WhatsApp messages
 * through a dialog, printing invoice, agent and customer reports, restricting keys in two text
 * boxes, and refreshing or searching the grid. Most print methods follow the same path: scan
 * column 0 of dataGridView1 for ticked rows, collect their IM_Id values into a comma-separated
 * string, pass that string to a report viewer as a parameter, then untick every row. They share
 * the form's grid, the fields intRow, dt, FilterFlag and LogMessage, and the period and check-box
 * controls. Every handler except Print_Invoice catches its own exceptions, shows the built message
 * and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList : Form
    {
        /// <summary>
        /// Builds the text with the company name, sends it through the gateway, and records it
        /// locally only when the gateway returns exactly "OK". Any other reply, including an error
        /// text, returns quietly with nothing written and no message shown.
        /// </summary>
        public void Send_Message(string Desc, string Number,  string InvNo, Weldano.SmsVariable clsVariable)
        {
            // The description and the variable set are merged into the final message text here;
            // this text is both sent and written to the outbox file.
            string newMsg = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string LogXML = "";
            LogXML = Weldano.sms.SendSMS_GateWay_New(Number, newMsg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (LogXML == "OK")
            {
                // The outbox sits under the application's base directory, not under the company
                // data path, so every company that runs from the same install shares one
                // SMS\Outbox folder.
                string ExePath = AppDomain.CurrentDomain.BaseDirectory;
                // Each folder level is created separately when missing, so the first successful
                // send on a new install builds the whole path before the file is opened.
                if (!Directory.Exists(ExePath + "\\SMS"))
                {
                    Directory.CreateDirectory(ExePath + "\\SMS");
                }
                if (!Directory.Exists(ExePath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(ExePath + "\\SMS\\Outbox");
                }
                string filename, FullFileName;

                // Timestamp taken from the clock in parts: four-digit year, then two-digit month
                // and day, an underscore, then two-digit hour, minute and second, with the "00"
                // formats padding single digits.
                filename = System.DateTime.Now.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");

                // File name layout is company code, timestamp, then invoice number. Two sends for
                // the same invoice within the same second produce the same name, and
                // FileMode.Append adds the later line to the earlier file.
                FullFileName = ExePath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + filename + "_" + InvNo + ".csv";

                // Append mode opens an existing file or creates a new one, so a repeated name adds
                // a line instead of replacing the earlier one.
                FileStream FS = new FileStream(FullFileName, FileMode.Append, FileAccess.Write);

                StreamWriter SW = new StreamWriter(FS);

                // Each line holds the number and the message separated by one comma, giving a
                // two-column CSV row per send.
                string msg = Number + "," + newMsg;

                SW.WriteLine(msg);

                // Closing the writer flushes the line and closes the underlying FileStream as
                // well.
                SW.Close();
            }
        }

        /// <summary>
        /// Sends messages for the ticked invoices. The first ticked row gives the customer id, the
        /// frmsmsNew dialog chooses recipients and texts, and the dialog's ReturnSMSType picks SMS
        /// (value 1) or WhatsApp (any other value).
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow datagridviewRow = new DataGridViewRow();
                datagridviewRow = dataGridView1.CurrentRow;
                // Stores the current row index in the form field intRow, so later code sees the
                // row that had focus when the button was pressed.
                intRow = datagridviewRow.Index;
                
                // With no IM_Id on the current row, for example on the empty last row, nothing is
                // sent and no dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                string[] item = null;
                string[] itemS = null;
                string[] itemA = null;
                string[] SMSDesc = null;
                string[] SMSDescS = null;
                string[] SMSDescA = null;
                bool blnstop = false;
                long id = 0;
                int i = 0;


                // The last grid row is left out, the same row that dataGridView1_CellEnter keeps
                // read-only.
                for(i=0;i<dataGridView1.Rows.Count-1;i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // id is still 0 on the first ticked row, so the loop takes that row's
                        // IM_CustId and stops. If no row is ticked, id stays 0 and the dialog is
                        // opened with customer id 0.
                        if (id == 0)
                        {
                            id = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }

                Forms.Invoice.frmsmsNew ofrmSMSA = new Forms.Invoice.frmsmsNew();
                ofrmSMSA.CustId = id;
                ofrmSMSA.ShowDialog();
                
                // The account object chosen in the dialog is kept in the form field objAcc
                // whichever send path follows.
                objAcc = ofrmSMSA.ObjAcc;

                

                // SMS path: customer, agent and self groups are sent in that order, each through
                // sendSMS with the type code "C", "A" or "S".
                if (1 == ofrmSMSA.ReturnSMSType)
                {
                    item = ofrmSMSA.Item;
                    itemA = ofrmSMSA.ItemA;
                    itemS = ofrmSMSA.ItemS;
                    // Each description array is read by the index of its matching item array, so
                    // SMSDesc must hold at least item.Length entries, and likewise SMSDescA for
                    // itemA and SMSDescS for itemS.
                    SMSDesc = ofrmSMSA.SMSDescription;
                    SMSDescS = ofrmSMSA.SMSDescriptionSelf;
                    SMSDescA = ofrmSMSA.SMSAgentDescriptionAgent;
                    

                    if (item != null && item.Length > 0)
                    {
                        for (i = 0; i < item.Length; i++)
                        {
                            // A true result from sendSMS ends the whole handler at once: the
                            // remaining messages in every group are skipped and "OK" is not shown.
                            blnstop = sendSMS(SMSDesc[i], "C");
                            if (blnstop)
                            {
                                return;
                            }
                        }
                    }

                    if (itemA != null && itemA.Length > 0)
                    {
                        for (i = 0; i < itemA.Length; i++)
                        {
                            blnstop = sendSMS(SMSDescA[i], "A");
                            if (blnstop)
                            {
                                return;
                            }
                        }
                    }

                    if (itemS != null && itemS.Length > 0)
                    {
                        for (i = 0; i < itemS.Length; i++)
                        {
                            blnstop = sendSMS(SMSDescS[i], "S");
                            if (blnstop)
                            {
                                return;
                            }
                        }
                    }
                    // Shown only after all three groups have finished without a true result,
                    // including when all three groups were empty.
                    MessageBox.Show("OK");
                }
                else
                {
                    // WhatsApp path: the whole description and item arrays go to sendSMS_WhatsApp
                    // in one call with type "C". No "OK" box is shown on this path.
                    item = ofrmSMSA.Item;
                    SMSDesc = ofrmSMSA.SMSDescription;
                    if (SMSDesc != null && SMSDesc.Length > 0)
                    {
                        blnstop = sendSMS_WhatsApp(SMSDesc, item, "C");
                        if (blnstop)
                        {
                            return;
                        }
                    }
                }


                


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Lets only digits and Backspace through. Keys 48 to 57 are the ASCII codes for '0' to '9'
        /// and 8 is Backspace; setting Handled to true drops any other key.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Refills the invoice grid on a change of the cash/credit filter only while FilterFlag is
        /// "T"; with any other value the selection changes with no reload.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Allows digits, Backspace and at most one hyphen. Once the current text contains "-", the
        /// second branch is no longer used and a further hyphen is dropped like any other
        /// non-digit.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    // The hyphen is accepted at any position, including as the first character.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the detail invoice list for the ticked rows. A ticked, visible row whose column 5
        /// reads "reference" stops the print before any data is changed; otherwise the rows are
        /// staged through the invoice data layer and shown in InvoiceListDetail.rpt.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                List<long> itemidcheck = new List<long>();
                DataGridViewRow datagridviewRow = new DataGridViewRow();
                // Reading CurrentRow.Index throws when the grid has no current row; the catch
                // below then shows and logs the error.
                datagridviewRow = dataGridView1.CurrentRow;
                intRow = datagridviewRow.Index;
                string strid = "";
                int intRowCnt = 0;
                // This check runs over every row, including the last, before any report data is
                // touched, so a blocked print leaves the report table as it was.
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                // Get_Selected_Invoices fills intRowCnt through the ref argument; the count, not
                // the returned string, decides whether anything is printed.
                strid = Get_Selected_Invoices(ref intRowCnt);
                if (intRowCnt > 0)
                {
                    // The staging table is cleared with argument 0 before the selected invoices
                    // are inserted, so the report sees only this selection.
                    int blnSave1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    blnSave1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strid);

                    Reports.Master.rptViewerCustomer RptForm = new Reports.Master.rptViewerCustomer();
                    RptForm.ReportName = "InvoiceListDetail.rpt";
                    RptForm.ReportPath = Program.oGlobal.RptPath;
                    RptForm.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // The viewer receives the machine id as its first parameter value; the
                    // three-field count is set just above.
                    RptForm.item[0] = Program.oGlobal.MacId.ToString();
                    
                    RptForm.Show();

                    int introwcounter = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    // Setting each tick cell to 0 clears the selection, because
                    // Convert.ToBoolean(0) is false on the next scan.
                    for (int i = 0; i < introwcounter; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the invoice detail list straight from report parameters, with no staging table.
        /// It shares the "reference" block of Print_InvoiceListdetail and then sends the report by
        /// email, saves it for WhatsApp, or shows it, depending on which check box is ticked.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strid = "";
                // RowCount leaves out the last grid row for the "reference" check, while the id
                // loop below walks every row.
                int RowCount = dataGridView1.Rows.Count-1;
                
                for (int i = 0; i <RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;
                
                int intRowCnt = 0;

                // Only the first intRowCnt entries of id are filled; the rest stay 0. The report
                // itself is driven by strid, not by this array.
                long[] id = new long[RowCount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id1 = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // Ids are joined with a trailing comma and the last comma is cut
                            // below; for ticked ids 12 and 15 the string grows to "12,15," and
                            // becomes "12,15".
                            strid = strid + id1.ToString() + ",";
                            id[intRowCnt] = id1;
                            intRowCnt = intRowCnt + 1;
                        }
                    }
                }

                if (intRowCnt > 0)
                {
                    if (strid.Length > 0)
                        strid = strid.Substring(0, strid.Length - 1);

                    // "Y" shows the header with the address and "N" hides it, following
                    // ChkWithAddress.
                    string headerVisible = "Y";
                    if (ChkWithAddress.Checked)
                    {
                        headerVisible = "Y";
                    }
                    else
                    {
                        headerVisible = "N";
                    }

                    // The payment-days flag is always "N" and the order is always "D" in this
                    // report call.
                    string pymtDaysFlag = "N";
                    
                    Reports.Master.rptViewer RptForm = new Reports.Master.rptViewer();
                    RptForm.ReportName = "rptInvoiceDetailsList.rpt";
                    // The header text carries the period from amPeriod, formatted with the short
                    // date pattern of the current culture.
                    String header = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();
                    RptForm.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> objItems = new List<AmisysItem>();
                    
                    objItems.Add(new AmisysItem("HeaderVisible", 0, headerVisible, 0));
                    objItems.Add(new AmisysItem("strIds1", 0, strid, 0));
                    objItems.Add(new AmisysItem("PymtDaysFlag", 0, pymtDaysFlag, 0));
                    objItems.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    objItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    objItems.Add(new AmisysItem("Header", 0, header, 0));
                    RptForm.ParameterList = objItems;

                    // Email takes precedence over WhatsApp when both are ticked; only when neither
                    // is ticked is the viewer shown on screen.
                    if (chkEmail.Checked)
                    {
                        RptForm.blnmail = true;
                        // MailId and WhatsAppNo are form fields and must already hold the target
                        // address or number before this method runs.
                        RptForm.ToEmail = MailId;
                        RptForm.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string fileName = "";
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.Title = "Save PDF Files";
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended unless the chosen name already ends with it. If
                            // the dialog is cancelled, nothing is sent.
                            fileName = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            // A cancelled save dialog ends the method here, so the ticked rows
                            // stay ticked and the viewer is never loaded.
                            return;
                        }
                        RptForm.FileName = fileName;
                        RptForm.blnwhatapp = true;
                        RptForm.ToNumber = WhatsAppNo;
                        RptForm.Load_Function();
                    }
                    else
                    {
                        RptForm.Show();
                    }

                    
                    // The selection is cleared after every completed path, whether the report was
                    // emailed, sent or shown.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// When the search box loses focus while empty, the placeholder text is put back and the
        /// grid is rebound to a fresh view over the full table dt, so no filter stays applied.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {

                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting Text here raises TextChanged, and the placeholder check in
                    // txtSerch_TextChanged keeps that event from starting a search.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    // Colours and totals are rebuilt because the data source has just been
                    // replaced.
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters the grid through AmiGridView.Serch_New on every text change except when the text
        /// equals the placeholder string set in txtSerch_Leave.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")

                {AmiGridView.Serch_New(ref  dataGridView1, ref txtSerch, ref dt);}
           
        }


        /// <summary>
        /// Makes the grid editable only while the current cell is in the tick column and not on the
        /// last row; any other cell switches the whole grid to read-only. This keeps edits limited
        /// to ticking rows.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
           
            try
            {
                DataGridViewCell thisCell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                
                int colIndex = thisCell.ColumnIndex;

                
                int rowIndex = thisCell.RowIndex;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Same filter rule as the cash/credit combo: the grid is reloaded only while FilterFlag is
        /// "T".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the agent-wise due list for ticked rows. Rows whose column 1 is painted
        /// LightYellow are left out along with hidden rows, and only the header flag and the id
        /// list are passed to rptAgentWiseDueList.rpt.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count-1;
                string headerVisible = "Y";
                headerVisible = ChkWithAddress.Checked ? "Y" : "N";

                int intRowCnt = 0;

                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;

                long[] id = new long[RowCount];

                string strid = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id1 = 0;
                        // Colours are compared through their ToString text, so a cell matches only
                        // when its back colour formats exactly like Color.LightYellow.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                id[intRowCnt] = id1;
                                strid = strid + id1.ToString() + ",";
                                intRowCnt = intRowCnt + 1;
                            }
                        }
                    }
                }

                // The trailing-comma cut runs only after at least one id was added, so the string
                // is never empty here.
                if (intRowCnt > 0)
                {
                    strid = strid.Substring(0, strid.Length - 1);
                    headerVisible = ChkWithAddress.Checked ? "Y" : "N";
                    Reports.Master.rptViewer RptForm = new Reports.Master.rptViewer();
                    RptForm.ReportName = "rptAgentWiseDueList.rpt";
                    string header = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();
                    RptForm.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> objItems = new List<AmisysItem>();

                    objItems.Add(new AmisysItem("HeaderVisible", 0, headerVisible, 0));
                    objItems.Add(new AmisysItem("strIds1", 0, strid, 0));
                    RptForm.ParameterList = objItems;

                    RptForm.Show();

                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Prints the agent or agent-customer summary through the staging table. Ticked, visible
        /// rows that are not LightYellow are collected, inserted with a flag that depends on
        /// cmbPrintList, and shown in a report whose name depends on the same choice.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string filterType = cmbPrintList.Text.ToString();
                string invlist = "";
                int intCnt = 0;

                // The staging table is cleared before the selection is checked, so pressing print
                // with nothing ticked still empties it.
                int blnSave1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                invlist = "";
                int introwCount = dataGridView1.Rows.Count - 1;

                invlist = "";

                // The last grid row is excluded from this scan.
                for (int i = 0; i < introwCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                invlist = invlist + id.ToString() + ",";
                                intCnt = intCnt + 1;
                            }
                        }
                    }
                }

                if (intCnt > 0)
                {
                    invlist = invlist.Substring(0, invlist.Length - 1);

                    // "AgentWise CustList" sends the flag "C"; any other list text sends an empty
                    // flag. The report chosen below follows the same test, so the data and the
                    // layout stay paired.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        blnSave1 = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(invlist, "C");
                    }
                    else
                    {
                        blnSave1 = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(invlist, "");
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Reports.Master.rptViewerCustomer RptForm = new Reports.Master.rptViewerCustomer();

                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    RptForm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    RptForm.ReportName = "AgentSummary.rpt";
                }


                RptForm.ReportPath = Program.oGlobal.RptPath;
                RptForm.ParameterFieldCount = 3;
                // The machine id is the only parameter value set; the viewer is told to expect
                // three fields.
                RptForm.item[0] = Program.oGlobal.MacId.ToString();
                // Unlike the other print methods, this one leaves the ticked rows ticked after
                // showing the report.
                RptForm.Show();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Prints the agent summaries from report parameters instead of the staging table, with the
        /// same row filter as Print_AgentWiseOutstandingNew.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string filterType = cmbPrintList.Text.ToString();
                int RowCount = dataGridView1.Rows.Count - 1;

                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;


                int intRowCnt = 0;

                long[] id = new long[RowCount];

                string strid = "";

                // This scan walks every row, including the last, unlike Print_AgentWiseCustSumary.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                id[intRowCnt] = id1;
                                strid = strid + id1.ToString() + ",";
                                intRowCnt = intRowCnt + 1;
                            }
                        }
                    }
                }

                if (intRowCnt > 0)
                {
                    strid = strid.Substring(0, strid.Length - 1);
                    string headerVisible = "Y";
                    if (ChkWithAddress.Checked)
                    {
                        headerVisible = "Y";
                    }
                    else
                    {
                        headerVisible = "N";
                    }

                    Reports.Master.rptViewer RptForm = new Reports.Master.rptViewer();
                    // Only the exact text "Agent Summary" picks AgentSummary1.rpt; every other
                    // list text, "AgentWise CustList" included, picks AgentCustSummary1.rpt.
                    if (filterType == "Agent Summary")
                    {
                        RptForm.ReportName = "AgentSummary1.rpt";
                    }
                    else
                    {
                        RptForm.ReportName = "AgentCustSummary1.rpt";
                    }

                    // This header string is built but not added to the parameter list; only the
                    // header flag and the id list reach the report.
                    String header = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();
                    RptForm.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> objItems = new List<AmisysItem>();
                    objItems.Add(new AmisysItem("HeaderVisible", 0, headerVisible, 0));
                    objItems.Add(new AmisysItem("strIds1", 0, strid, 0));

                    RptForm.ParameterList = objItems;

                    
                    RptForm.Show();
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on every change of this check box, with no FilterFlag test, unlike the
        /// combo handlers.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the current row, passing its id, invoice number, date,
        /// customer name and bill amount, and tells it to use the invoice_transaction table.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Forms.Invoice.frmTranaction frmTr = new Forms.Invoice.frmTranaction();
                DataGridViewRow datagridviewRow = new DataGridViewRow();
                datagridviewRow = dataGridView1.CurrentRow;
                // This local intRow hides the form field of the same name, so double-clicking does
                // not change the stored row index.
                int intRow = datagridviewRow.Index;
                // A null in any of these cells makes the conversion throw; the catch then shows
                // the error and the dialog is not opened.
                long strId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                frmTr.Id = strId;
                frmTr.InvoiceNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                frmTr.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                frmTr.AccName = dataGridView1["CustName", intRow].Value.ToString();
                frmTr.Amt = dataGridView1["Im_BillAmt",intRow].Value.ToString();
                frmTr.TableName = "invoice_transaction";
                frmTr.StartPosition = FormStartPosition.CenterParent;
                frmTr.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        private void alstagent_SelIndexChanged()
        {
            
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the agent pick list: its position is an offset from the gbWork group box, its
        /// size is fixed, and it reads the "UserAccountList12" section with the agent group number
        /// from the global settings.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked invoices in one or two report layouts chosen in
        /// frmInvoiceMultiTypeNew. There is no try/catch here, so any exception goes back to the
        /// caller. Visibility and the "reference" marker are not checked.
        /// </summary>
        public void Print_Invoice()
        {
            int rowCount = dataGridView1.Rows.Count - 1;
            int introwscount = 0;
            // id is sized to the scanned row count; the first introwscount entries hold the ticked
            // ids and the remaining entries stay 0.
            long[] id = new long[rowCount];
            List<long> itemidcheck = new List<long>();
            for (int i = 0; i < rowCount; i++)
            {
                long ID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    id[introwscount] = ID;
                    introwscount++;
                }
            }
            if (introwscount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            string InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
            
            Forms.Invoice.frmInvoiceMultiTypeNew ofrmInvoiceMultiType = new Forms.Invoice.frmInvoiceMultiTypeNew();
            ofrmInvoiceMultiType.ShowDialog();
            itemType = ofrmInvoiceMultiType.item;
            ReportNameInvoice = ofrmInvoiceMultiType.ReportNameInvoice;

            // The dialog's item array counts the chosen print types; an empty array, for example
            // after the dialog is closed without a choice, prints nothing.
            if (itemType.Length == 0)
                return;

            int intrecordCt = itemType.Length;

            long[] idRpt = new long[intrecordCt];
            idRpt = ofrmInvoiceMultiType.itemid;

            string headerVisible = "N";
            headerVisible = ChkWithAddress.Checked ? "Y" : "N";

            Reports.Master.rptViewer RptForm = new Reports.Master.rptViewer();
            RptForm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            // With a single report name, or two identical names, one viewer prints all chosen
            // types; only two different names split the work over two viewers.
            string ReportNameCopy = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
                ReportNameCopy = ReportNameInvoice[1].ToString() + ".rpt";

            if (ReportNameCopy == RptForm.ReportName)
            {
                RptForm.ReportPath = Program.oGlobal.RptPath;
                // MaxCounter1 is read from the company INI with "20" as the default and passed to
                // the report as DMFactor.
                string strMaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> objItems = new List<AmisysItem>();
                objItems.Add(new AmisysItem("HeaderVisible", 0, headerVisible, 0));
                objItems.Add(new AmisysItem("DMFactor", 0, strMaxCounter1, 0));
                objItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                RptForm.ParameterList = objItems;

                // Both the invoice ids and the chosen type ids are handed over as arrays instead
                // of a comma list.
                RptForm.intid = id;
                RptForm.Rptid = idRpt;

                RptForm.Show();
            }
            else
            {
                RptForm.ReportPath = Program.oGlobal.RptPath;
                string strMaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> objItems = new List<AmisysItem>();
                objItems.Add(new AmisysItem("HeaderVisible", 0, headerVisible, 0));
                objItems.Add(new AmisysItem("DMFactor", 0, strMaxCounter1, 0));
                objItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                RptForm.ParameterList = objItems;
                RptForm.intid = id;
                // The first viewer gets only the first chosen type id. With type ids {3, 7, 9} and
                // two different names, the first report prints type 3 and the second prints 7 and
                // 9.
                long[] single = new long[1];
                single[0] = idRpt[0];
                RptForm.Rptid = single;
                RptForm.Show();

                // A new viewer is created so that the first window keeps its own report and
                // parameters while the second one opens.
                RptForm = new Reports.Master.rptViewer();
                RptForm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                RptForm.ReportPath = Program.oGlobal.RptPath;
                strMaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                objItems = new List<AmisysItem>();
                objItems.Add(new AmisysItem("HeaderVisible", 0, headerVisible, 0));
                objItems.Add(new AmisysItem("DMFactor", 0, strMaxCounter1, 0));
                objItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                RptForm.ParameterList = objItems;
                RptForm.intid = id;
                // Holds every chosen type id after the first, copied in order; with only one
                // chosen type this array is empty.
                single = new long[intrecordCt - 1];
                for (int i = 0; i < intrecordCt - 1; i++)
                {
                    single[i] = idRpt[i + 1];
                }
                RptForm.Rptid = single;
                RptForm.Show();



            }
        }



    }
}
