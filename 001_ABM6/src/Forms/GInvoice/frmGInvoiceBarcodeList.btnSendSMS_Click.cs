/*
 * Handles the buttons, filters and grid events of an invoice list shown in dataGridView1, where a
 * checkbox in column 0 marks the selected rows and column "IM_Id" holds each invoice id. The print
 * button picks a report routine from the print-list combo text, and the SMS button fills a
 * template for each selected invoice and writes each message to its own CSV file. Other handlers
 * set the challan received flag, agent commission, text filters and key filters. Selected ids are
 * joined into a comma-separated string for Program.ObjInvoiceDL, and several report paths first
 * clear a report table with Delete_rpt_invoice(0), then insert rows, then open a viewer keyed by
 * the machine id. Most handlers catch any exception, show it and write it to the exception log.
 */
using ABM_6.Reports.Master;
using ABM6_Account;
using ABM6_Invoice.Defination;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeList : Form
    {

        /// <summary>
        /// Picks the print routine by exact, case-sensitive match on cmbPrintList.Text. Some
        /// entries share a target: "Cust Due List" and "CustWise Outstanding" both go to
        /// btnInvoiceList1_Click, and "AgentWise CustList" and "Agent Summary" both go to
        /// Print_AgentWiseCustSumary.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the current row first and stores its index in the shared intRow field;
                // with no current row this throws and the catch below reports it before any report
                // runs.
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                string text = this.cmbPrintList.Text.ToString();
                if (text == "Invoice")
                {
                    this.btnPrint_Click1(sender, e);
                }
                else if (this.cmbPrintList.Text == "Haste Invoice")
                {
                    this.Print_HasteInvoice();
                }
                else if (this.cmbPrintList.Text == "InvoiceNew")
                {
                    this.Print_Invoice();
                }
                else if ((text != "InvoiceList" && text != "CustomerWiseSummary") && text != "AgentWiseSummary")
                {
                    if (text == "InvoiceDetail")
                    {
                        this.Print_InvoiceListdetail();
                    }
                    else if (text == "Cust Due List")
                    {
                        this.btnInvoiceList1_Click(sender, e);
                    }
                    else if (text == "CustWise Outstanding")
                    {
                        this.btnInvoiceList1_Click(sender, e);
                    }
                    else if (text == "Delivery Challan")
                    {
                        this.btnChalln_Click(sender, e);
                    }
                    else if (text == "Transport")
                    {
                        this.btnTransport_Click(sender, e);
                    }
                    else if (text == "Packing Slip")
                    {
                        this.btnPackingSlip_Click(sender, e);
                    }
                    else if (text == "Agent Due List")
                    {
                        this.btnAgenDuelist_Click(sender, e);
                    }
                    else if (text == "AgentWise OutStanding")
                    {
                        this.Print_AgentWiseOutstanding();
                    }
                    else if (text == "AgentWise CustList")
                    {
                        this.Print_AgentWiseCustSumary();
                    }
                    else if (text == "Agent Summary")
                    {
                        this.Print_AgentWiseCustSumary();
                    }
                    else if (text == "Delivery Challan New" || text == "Packing Slip New")
                    {
                        this.Print_DelivaryChallan();
                    }
                    else
                    {
                        this.Print_InvoiceListNew();
                    }
                }
            }
            catch (Exception ex)
            {
                // The logged text reads "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>", and the other handlers use the same layout.
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one SMS text file per selected invoice. It joins the ids of the checked rows,
        /// loads the matching invoices and accounts, fills the "SMS1" template with each invoice's
        /// values, and writes "&lt;mobile&gt;,&lt;message&gt;" into a timestamped CSV in the SMS
        /// folder under the application base directory.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            string[] strArray;
            try
            {
                int count = this.dataGridView1.Rows.Count;
                string str = "";
                int num = 0;
                for (int i = 0; i < count; i++)
                {
                    // Convert.ToBoolean turns a null checkbox value into false, so rows that were
                    // never ticked are skipped.
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num1 = (long)0;
                        // long.Parse throws on a null or non-numeric IM_Id cell. The outer catch
                        // then ends the whole send before any file is written.
                        num1 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        str = string.Concat(str, num1.ToString(), ",");
                        num++;
                    }
                }
                // Drops the trailing comma, so ids 12 and 40 give "12,40," and then "12,40". With
                // nothing ticked the string stays empty, and the handler ends without a message.
                if (num <= 0)
                {
                    str = "";
                }
                else
                {
                    str = str.Substring(0, str.Length - 1);
                }
                List<ABM6_Account.Account> accounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invoices = new List<ABM6_Invoice.Defination.Invoice>();
                if (str != "")
                {
                    // The accounts list is filled through the ref argument, and the loop below
                    // reads accounts[i] with the same index as invoices[i]. Both lists must
                    // therefore have the same length and matching order.
                    invoices = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref accounts, str);
                    for (int i = 0; i < invoices.Count; i++)
                    {
                        // This is the built-in template, passed to INIRead as its last argument
                        // alongside section "SMS" and key "SMS1" of the company INI.
                        string str1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", str1);
                        // The output line starts with the account's first mobile number and a
                        // comma, which makes the file a two-field CSV row.
                        string item = string.Concat((accounts[i]).AccDetails.Mobile1__AD_Mobile1.ToString(), ",");
                        // A template with no "@" skips the loop, and the whole template is
                        // appended after it unchanged.
                        bool flag = str2.Contains("@");
                        // Fills the SMS template by walking it token by token. Each pass copies
                        // the literal text before the next "@", then swaps in one placeholder. The
                        // loop runs only while the remaining template holds an "@", and the text
                        // after the last placeholder is added once it ends.
                        for (int j = 0; flag; j++)
                        {
                            string str3 = "";
                            // flag guarantees an "@" exists, so num2 is never negative. Everything
                            // before it is copied as literal text, and str2 is cut to start at the
                            // placeholder.
                            int num2 = str2.IndexOf("@");
                            str3 = str2.Substring(0, num2);
                            item = string.Concat(item, str3);
                            str2 = str2.Substring(num2);
                            // str2 now begins with "@", so this index is either -1 (no space left,
                            // the last token) or the length of the token. For example, in "Bill
                            // @Invno is due @Cmpname" the first pass copies "Bill ", and the token
                            // is "@Invno".
                            int num3 = str2.IndexOf(" ");
                            // Only "@Cmpname" is recognised as the final token. Any other last
                            // token with no space after it is copied as literal text.
                            if (num3 <= 0)
                            {
                                if (str2 == "@Cmpname")
                                {
                                    str2 = "";
                                    item = string.Concat(item, Program.CmpName.ToString());
                                }
                                else
                                {
                                    item = string.Concat(item, str2);
                                    str2 = "";
                                }
                            }
                            else
                            {
                                str3 = str2.Substring(0, num3);
                                if (str3 == "@Invno")
                                {
                                    // Each substituted value gets its own trailing space, and str2
                                    // keeps the space that ended the token. In the traced example
                                    // this gives "Bill 123  is due " before the next pass, which
                                    // then reaches "@Cmpname" with no space and appends the
                                    // company name.
                                    item = string.Concat(item, (invoices[i]).InvoiceNumber__IM_InvoiceNo.ToString(), " ");
                                    str2 = str2.Substring(num3);
                                }
                                else if (str3 == "@Invdate")
                                {
                                    string str4 = item;
                                    // ToShortDateString formats with the current culture, so the
                                    // date text follows the machine's regional settings.
                                    DateTime date = (invoices[i]).Date__IM_Date;
                                    item = string.Concat(str4, date.ToShortDateString(), " ");
                                    str2 = str2.Substring(num3);
                                }
                                else if (str3 == "@invamt")
                                {
                                    item = string.Concat(item, (invoices[i]).BillAmt__IM_BillAmt.ToString(), " ");
                                    str2 = str2.Substring(num3);
                                }
                                else
                                {
                                    item = string.Concat(item, str3);
                                    str2 = str2.Substring(num3);
                                }
                                if (str2 == "@Cmpname")
                                {
                                    str2 = "";
                                    item = string.Concat(item, Program.CmpName.ToString());
                                }
                            }
                            // Placeholder names are matched case-sensitively: "@Invno",
                            // "@Invdate", "@invamt", "@Cmpname". A token spelled differently is
                            // copied as literal text.
                            flag = str2.Contains("@");
                        }
                        item = string.Concat(item, str2);
                        string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only in the same run that creates the SMS
                        // folder. The file below is written directly into the SMS folder.
                        if (!Directory.Exists(string.Concat(baseDirectory, "\\SMS")))
                        {
                            Directory.CreateDirectory(string.Concat(baseDirectory, "\\SMS"));
                            if (!Directory.Exists(string.Concat(baseDirectory, "\\SMS\\Outbox")))
                            {
                                Directory.CreateDirectory(string.Concat(baseDirectory, "\\SMS\\Outbox"));
                            }
                        }
                        // The timestamp is the year as is, then two-digit month and day, "_", and
                        // two-digit hour, minute and second, all read from the clock at that
                        // moment.
                        string str5 = string.Concat(new object[] { DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") });
                        // The path is <base directory>SMS\<company code>_<timestamp>_<InvNo>.csv.
                        // It uses InvNo__IM_InvNo, while the message uses
                        // InvoiceNumber__IM_InvoiceNo. FileMode.Create overwrites an existing
                        // file, so two invoices with the same InvNo in the same second end up as
                        // one file.
                        string[] companyCode = new string[] { baseDirectory, "SMS\\", Program.CmpCode.ToString(), "_", str5, "_", (invoices[i]).InvNo__IM_InvNo.ToString(), ".csv" };
                        string str6 = string.Concat(companyCode);
                        FileStream fileStream = new FileStream(str6, FileMode.Create, FileAccess.Write);
                        StreamWriter streamWriter = new StreamWriter(fileStream);
                        streamWriter.WriteLine(item);
                        // Closing the writer also closes the FileStream beneath it.
                        streamWriter.Close();
                    }
                    // The success message appears once after all files are written, and only when
                    // at least one row was ticked.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception exception)
            {
                Exception ex = exception;
                string name = Name;
                string methodName = MethodBase.GetCurrentMethod().Name;
                strArray = new string[] { "Err ~ ", name, " ~  ", methodName, "()  :   ", ex.Message, " Source : ", ex.Source };
                LogMessage = string.Concat(strArray);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Allows only digits and backspace. KeyPress does not see pasted text, so a paste is not
        /// filtered here.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b')
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid reloads only while FilterFlag is "T"; a selection change at any other time
        /// leaves the grid as it is.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same FilterFlag "T" rule as the cash/credit filter before it reloads the grid.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the IM_RcvdChallan cell value of one invoice through Update_challan_RcvdFlag. When
        /// CurrentRowFlag is "T", the invoice comes from the ticked rows and exactly one must be
        /// ticked. Otherwise it comes from the current row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int num = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices returns the ticked count in num and sets GvId through
                    // the ref argument. With zero or several ticked, every checkbox is cleared and
                    // focus returns to column 0 of the current row.
                    this.Get_Selected_Invoices(ref num, ref this.GvId);
                    if (num > 1 || num == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is treated as a non-record, so a current row there ends
                    // the handler without saving.
                    if (this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                // The value is read from intRow, which this handler sets only in the current-row
                // path. A null cell value makes ToString throw, and the catch reports it.
                string item = this.dataGridView1["IM_RcvdChallan", this.intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(this.GvId, item);
                MessageBox.Show("Record Update Successfully");
                this.Update_FillGV();
                // GvId is reset to 0 after the save and grid refresh so a later handler does not
                // reuse this id.
                this.GvId = (long)0;
            }
            catch (Exception exception)
            {
                Exception ex = exception;
                this.LogMessage = string.Concat(new string[] { "Err ~ ", base.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex.Message, " Source : ", ex.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and a single hyphen. A hyphen is accepted only while the text
        /// has none, so after "12-" another "-" is rejected. The hyphen can still be typed at any
        /// position.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!this.txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '-')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b')
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one agent commission percentage to every ticked invoice through Update_AgentComm,
        /// after an empty check, a selection count and a Yes/No confirmation. It then copies the
        /// value into the IM_AgentCommPer cell of each ticked, visible row.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                if (this.txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    this.txtAgnetCommPer.Focus();
                }
                else
                {
                    string selectedInvoices = "";
                    int num = 0;
                    selectedInvoices = this.Get_Selected_Invoices(ref num);
                    if (num <= 0)
                    {
                        MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        double num1 = Convert.ToDouble(this.txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(selectedInvoices, num1);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The loop stops before the last row, matching the rule that the last grid
                        // row is not a record.
                        for (int i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible)
                            {
                                this.dataGridView1["IM_AgentCommPer", i].Value = this.txtAgnetCommPer.Text.ToString();
                            }
                        }
                        // Resetting the box to "0" means a later click passes the empty check and
                        // would apply 0.
                        this.txtAgnetCommPer.Text = "0";
                    }
                }
            }
            catch (Exception exception)
            {
                Exception ex = exception;
                this.LogMessage = string.Concat(new string[] { "Err ~ ", base.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex.Message, " Source : ", ex.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and any number of dots, so the text is not guaranteed to be a
        /// valid number.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '.')
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the agent commission form for the ticked paid invoices of the filtered agent. An
        /// agent filter is required (SelId not 0), and at least one row must be ticked.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                if (this.alstagent.SelId == (long)0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstagent.Focus();
                }
                else
                {
                    string selectedPaidInvoices = "";
                    int num = 0;
                    bool flag = false;
                    // flag comes back true in the case the code answers with "Please select only
                    // Paid records", and the form then stays closed.
                    selectedPaidInvoices = this.Get_Selected_PaidInvoices(ref num, ref flag);
                    if (num <= 0)
                    {
                        MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (!flag)
                    {
                        if (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // UpdateAFlag is set to "F" before the commission form opens. The form
                            // receives the joined ids as strChallanId and DirectFlag "T", and it
                            // opens as a child of the same MDI parent.
                            this.UpdateAFlag = "F";
                            ABM_6.Forms.Invoice.frmAgentcommNew frmGAgentcommNew = new ABM_6.Forms.Invoice.frmAgentcommNew()
                            {
                                DirectFlag = "T",
                                strChallanId = selectedPaidInvoices,
                                AgentId = this.alstagent.SelId,
                                MdiParent = this.MdiParent
                            };
                            frmGAgentcommNew.Show();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception exception)
            {
                Exception ex = exception;
                this.LogMessage = string.Concat(new string[] { "Err ~ ", base.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex.Message, " Source : ", ex.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice detail report for the ticked rows. It refuses if any ticked, visible
        /// row has "reference" in column 5. Otherwise it clears the report table, inserts the
        /// details of the selected invoices, and prints directly or shows a preview. It ends by
        /// clearing every checkbox.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            string[] strArray;
            try
            {
                int count = this.dataGridView1.Rows.Count;
                string str = "";
                List<long> nums = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                string selectedInvoices = "";
                int num = 0;
                int num1 = 0;
                // The loop advances num1 in both branches and leaves the whole method on the first
                // "reference" row found. A null column 5 value counts as not "reference".
                while (num1 < count)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, num1].Value) && this.dataGridView1.Rows[num1].Visible && this.dataGridView1[5, num1].Value != null)
                    {
                        if (this.dataGridView1[5, num1].Value.ToString() != "reference")
                        {
                            num1++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    else
                    {
                        num1++;
                    }
                }
                selectedInvoices = this.Get_Selected_Invoices(ref num);
                if (num <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // The table is cleared with id 0 before the insert, so the report shows only
                    // this selection.
                    int num2 = Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                    num2 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(selectedInvoices);
                    rptViewerCustomer _rptViewerCustomer = new rptViewerCustomer()
                    {
                        ReportName = "InvoiceListDetail.rpt"
                    };
                    str = "InvoiceListDetail.rpt";
                    _rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    _rptViewerCustomer.ParameterFieldCount = 3;
                    // Only the first of the ten slots is set, with the machine id, and the report
                    // takes three parameter fields.
                    strArray = new string[10];
                    strArray[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the static MyDirect_PrintToPrinter sends the report
                    // straight to the printer. With preview on, the viewer gets the machine id in
                    // item[0] and opens on screen.
                    if (!this.chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(str, Program.oGlobal.RptPath, 3, strArray);
                    }
                    else if (this.chkPrintPreview.Checked)
                    {
                        _rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        _rptViewerCustomer.Show();
                    }
                    int rowCount = this.dataGridView1.Rows.Count;
                    this.chkSelectAll.Checked = false;
                    for (int i = 0; i < rowCount; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                Exception ex = exception;
                this.LogMessage = string.Concat(new string[] { "Err ~ ", base.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex.Message, " Source : ", ex.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the invoice detail list report from parameters instead of the report table. It
        /// passes the ticked visible ids as "strIds1", the address and payment-day flags, order
        /// "D", the current year and a From/To header from amPeriod. The report is then shown or
        /// emailed.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string str = "";
                // count leaves out the last grid row, so the "reference" check skips it. The id
                // loop below walks every row.
                int count = this.dataGridView1.Rows.Count - 1;
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible && this.dataGridView1[5, i].Value != null)
                    {
                        if (this.dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            continue;
                        }
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                DateTime fromDate = this.amPeriod.FromDate;
                DateTime toDate = this.amPeriod.ToDate;
                int num = 0;
                long[] item = new long[count];
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num1 = (long)0;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            num1 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            str = string.Concat(str, num1.ToString(), ",");
                            item[num] = num1;
                            num++;
                        }
                    }
                }
                if (num <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Removes the trailing comma, so "5,9," becomes "5,9".
                    if (str.Length > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                    }
                    string str1 = "Y";
                    // Each flag is "Y" when its checkbox is ticked and "N" otherwise.
                    str1 = (!this.ChkWithAddress.Checked ? "N" : "Y");
                    string str2 = "N";
                    str2 = (!this.chkWithPymtDays.Checked ? "N" : "Y");
                    rptViewer _rptViewer = new rptViewer()
                    {
                        ReportName = "rptInvoiceDetailsList.rpt"
                    };
                    // The header reads "From :  <from date>   To :  <to date>", with short dates
                    // in the current culture.
                    string shortDateString = string.Concat("From :  ", fromDate.ToShortDateString(), "   To :  ", toDate.ToShortDateString());
                    _rptViewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> amisysItems = new List<AmisysItem>()
                    {
                        new AmisysItem("HeaderVisible", (long)0, str1, 0),
                        new AmisysItem("strIds1", (long)0, str, 0),
                        new AmisysItem("PymtDaysFlag", (long)0, str2, 0),
                        new AmisysItem("OrderBy", (long)0, "D", 0),
                        new AmisysItem("CurrentYear", (long)0, Program.CurrentYear, 0),
                        new AmisysItem("Header", (long)0, shortDateString, 0)
                    };
                    _rptViewer.ParameterList = amisysItems;
                    // With email ticked, the viewer is set to mail the report to MailId through
                    // Load_Function instead of opening on screen.
                    if (!this.chkEmail.Checked)
                    {
                        _rptViewer.Show();
                    }
                    else
                    {
                        _rptViewer.blnmail = true;
                        _rptViewer.ToEmail = this.MailId;
                        _rptViewer.Load_Function();
                    }
                    this.chkSelectAll.Checked = false;
                    for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                Exception ex = exception;
                this.LogMessage = string.Concat(new string[] { "Err ~ ", base.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex.Message, " Source : ", ex.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box is left empty, it puts back the placeholder text and rebinds the
        /// grid to a fresh DataView over the full dt. It then reapplies colours and totals.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = "type what you looking";
                    DataView dataView = new DataView(this.dt);
                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = dataView;
                    this.Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is ignored here, so restoring it in txtSerch_Leave does not
            // start a search for that text.
            if (this.txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref this.dataGridView1, ref this.txtSerch, ref this.dt);
            }
        }

        /// <summary>
        /// Keeps the grid editable only in column 0 outside the last row. Entering, say, column 3
        /// or any cell of the last row makes the whole grid read-only, so the checkbox is the only
        /// cell that can be changed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell;
            try
            {
                currentCell = this.dataGridView1.CurrentCell;
                int rowCount = this.dataGridView1.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;
                if (columnIndex != 0 || rowIndex == rowCount - 1)
                {
                    this.dataGridView1.ReadOnly = true;
                }
                else
                {
                    this.dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", base.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex.Message, " Source : ", ex.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report table for the agent-wise outstanding report, then shows it with the
        /// machine id. Ticked visible rows whose column 1 back colour is LightYellow go through
        /// Insert_DataFromReference_In_RptInvoice, and only when chkShowreference is ticked. The
        /// other ticked visible rows go through Insert_AgentOutsatnding_In_RptInvoiceNew.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string str = "";
                int num = 0;
                int rowCount = this.dataGridView1.Rows.Count;
                // The table is cleared first, even when the method later finds no selection.
                int num1 = Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                str = "";
                if (this.chkShowreference.Checked)
                {
                    for (int i = 0; i < rowCount; i++)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                        {
                            long num2 = (long)0;
                            // The colours are compared by ToString, which matches only when the
                            // cell colour is the named LightYellow. An equal ARGB colour gives a
                            // different string, "Color [A=..., R=...]".
                            if (this.dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString() && this.dataGridView1.Rows[i].Visible)
                            {
                                num2 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                str = string.Concat(str, num2.ToString(), ",");
                                num++;
                            }
                        }
                    }
                    if (num <= 0)
                    {
                        str = "";
                    }
                    else
                    {
                        str = str.Substring(0, str.Length - 1);
                        num1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(str);
                    }
                }
                str = "";
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num3 = (long)0;
                        if (this.dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString() && this.dataGridView1.Rows[i].Visible)
                        {
                            num3 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            str = string.Concat(str, num3.ToString(), ",");
                            num++;
                        }
                    }
                }
                // num counts both loops, so ticking only LightYellow rows passes this check with
                // str empty. The report then opens with only the reference rows inserted.
                if (num <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (str.Length <= 0)
                    {
                        str = "";
                    }
                    else
                    {
                        str = str.Substring(0, str.Length - 1);
                        Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(str, "");
                    }
                    rptViewerCustomer _rptViewerCustomer = new rptViewerCustomer()
                    {
                        ReportName = "AgentWiseOutstanding.rpt"
                    };
                    _rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    _rptViewerCustomer.ParameterFieldCount = 3;
                    _rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    _rptViewerCustomer.Show();
                }
            }
            catch (Exception exception)
            {
                Exception ex = exception;
                this.LogMessage = string.Concat(new string[] { "Err ~ ", base.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex.Message, " Source : ", ex.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
