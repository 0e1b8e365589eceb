/*
 * Drives a sales-return invoice list grid. It sends SMS notices for the current invoice, prints
 * detail and agent reports from the checked rows, filters keystrokes in text boxes and opens one
 * invoice for viewing. Most actions pick invoices by the checkbox in grid column 0 and the "IM_Id"
 * column. They then either pass a comma list of ids to Program.ObjInvoiceDL before a report viewer
 * runs, or pass one id to another form. Shared fields intRow, GvId, FilterFlag, dt and LogMessage
 * carry state between handlers, and each catch block shows and logs the same formatted message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Account;
using Weldano;
using ObbeNix;
using ABM_6.Reports;
using ABM_6.Reports.Master;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTList : Form
    {
        /// <summary>
        /// Picks one of three Weldano.sms routes from Program.oGlobal.smsFlag: "D" uses the port,
        /// baud and time settings, "G" a gateway with user id and password, and "W" the
        /// userName/passWord pair. Any other flag sends nothing and leaves x empty, so no outbox
        /// file is written. Only a reply equal to "OK" is logged, as one "Number,Desc" line in a
        /// CSV under SMS\Outbox in the application base directory.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            // sreturn1 keeps only the first two characters of a gateway reply, so a reply that
            // starts with "OK" and goes on still shows just "OK".
            string sreturn1 = "";
            string x = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                x = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else
                if (Program.oGlobal.smsFlag == "G")
                {

                    x = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                    // The length check keeps Substring(0, 2) from throwing on an empty or
                    // one-character reply; such replies are shown whole.
                    if (x.Length > 1)
                    {
                        sreturn1 = x.Substring(0, 2);
                    }
                    // Only the gateway branch shows its result in a message box; the "D" and "W"
                    // results are silent here.
                    if (sreturn1 == "OK")
                    {
                        MessageBox.Show(sreturn1);
                    }
                    else
                    {
                        MessageBox.Show(x);
                    }
                }
                else if (Program.oGlobal.smsFlag == "W")
                {
                    x = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
                }
            // This test needs the whole reply to equal "OK", so a gateway reply that only starts
            // with "OK" is shown as "OK" above but is not written to the outbox.
            if (x == "OK")
            {
                string p = AppDomain.CurrentDomain.BaseDirectory;
                // Both folders are checked and made before the file is opened, since FileStream
                // does not create missing directories.
                if (!System.IO.Directory.Exists(p + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(p + "\\SMS");
                }
                if (!System.IO.Directory.Exists(p + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(p + "\\SMS\\Outbox");
                }
                string sCreatednow;
                string FFfileName;
                System.IO.FileStream fs;
                System.IO.StreamWriter objReader;
                DateTime dtNow = DateTime.Now;
                // Each part after the year is padded to two digits, so month 3, day 5, hour 14,
                // minute 7 and second 9 give "0305_140709" after the year.
                sCreatednow = Convert.ToString(dtNow.Date.Year) + (dtNow.Date.Month.ToString("00")) + (dtNow.Date.Day.ToString("00")) + "_" +
              (dtNow.Hour.ToString("00")) + (dtNow.Minute.ToString("00")) + (dtNow.Second.ToString("00"));
                // The name joins the company code, the timestamp and InvNo, so files for different
                // invoices or different seconds never share a name.
                FFfileName = p + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + sCreatednow + "_" + InvNo + ".csv";
                // FileMode.Append adds to an existing file. Two sends for the same invoice in the
                // same second keep both lines.
                fs = new System.IO.FileStream(FFfileName, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                objReader = new System.IO.StreamWriter(fs);
                // Desc is reused to hold the CSV line with the number first; the original text is
                // not needed after this.
                Desc = Number + "," + Desc;
                objReader.WriteLine(Desc);
                // Closing the writer flushes the line and closes the underlying FileStream as
                // well.
                objReader.Close();
            }
        }

        /// <summary>
        /// Needs a current row with a non-null IM_Id, whose index goes into the shared intRow.
        /// frmsms is shown modally, and its result is read as two pairs of parallel arrays:
        /// Item/SMSDescription for the customer and ItemA/SMSAgentDescriptionAgent for the agent.
        /// Each "L.R." or "Due" entry calls the matching send method with the text at the same
        /// index. The first call that returns true ends the handler, which skips the remaining
        /// items and the whole agent pass. Other entry names are ignored.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // A null invoice id stops the handler before the dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                ABM_6.Forms.Invoice.frmsms obj = new ABM_6.Forms.Invoice.frmsms();
                bool istrue = false;
                obj.ShowDialog();
                var Item = obj.Item;
                var SMSDescription = obj.SMSDescription;

                var ItemA = obj.ItemA;
                var SMSAgentDescriptionAgent = obj.SMSAgentDescriptionAgent;
                // Either array may be null or empty, so each is checked before it is indexed.
                if (Item != null)
                {
                    if (Item.Length > 0)
                    {
                        // The description array is read with the same index, so it must hold at
                        // least as many entries as Item.
                        for (int x = 0; x < Item.Length; x++)
                        {
                            if (Item[x] == "L.R.")
                            {
                                istrue = sendSMS_LRNo(SMSDescription[x]);
                                if (istrue)
                                {
                                    return;
                                }
                            }
                            else
                                if (Item[x] == "Due")
                                {
                                    istrue = sendSMS_Due(SMSDescription[x]);
                                    if (istrue)
                                    {
                                        return;
                                    }
                                }
                        }
                    }
                }

                // The agent pass is reached only when no customer send returned true.
                if (ItemA != null)
                {
                    if (ItemA.Length > 0)
                    {
                        for (int x = 0; x < ItemA.Length; x++)
                        {
                            if (ItemA[x] == "L.R.")
                            {
                                istrue = sendSMS_LRNo_Agent(SMSAgentDescriptionAgent[x]);
                                if (istrue)
                                {
                                    return;
                                }
                            }
                            else
                                if (ItemA[x] == "Due")
                                {
                                    istrue = sendSMS_Due_Agent(SMSAgentDescriptionAgent[x]);
                                    if (istrue)
                                    {
                                        return;
                                    }
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void cmbsendSMS_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T"; with any other value a change of this
        /// combo leaves the grid as it is.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, System.EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits and backspace (char 8), plus one '-' that is accepted only while the text
        /// holds none. For example, after "12-" a second '-' is rejected but "5" is accepted.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts digits, backspace (char 8) and '.'; every other key press is marked handled and
        /// never reaches the box.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void rdall_Click(object sender, EventArgs e)
        {

        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {

        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the invoice detail report for the checked rows. A first pass cancels the whole
        /// print if any checked, visible row has "reference" in column 5. The selection comes from
        /// the Get_Selected_Invoices overload that takes only the count and returns the id text.
        /// The report rows are deleted and then inserted for that text. The report goes straight to
        /// the printer, or to a preview when chkPrintPreview is ticked. All checkboxes are then
        /// cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int TotalRows = dataGridView1.Rows.Count;
                string s = "";
                List<Int64> lt = new List<Int64>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string sInvoice = "";
                int intSelRecs = 0;

                // This check covers every grid row, including the last one, and hidden rows are
                // passed over even when checked.
                for (int i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if ((dataGridView1.Rows[i].Visible))
                        {
                            if ((dataGridView1[5, i].Value != null))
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

                sInvoice = Get_Selected_Invoices(ref intSelRecs);
                // Zero selected invoices stops here, before the report data calls below run.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The delete for key 0 runs before the insert, and both run before either output
                // path reads the report.
                int intRetRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                intRetRows = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(sInvoice);


                ABM_6.Reports.Master.rptViewerCustomer rptForm = new ABM_6.Reports.Master.rptViewerCustomer();
                rptForm.ReportName = "InvoiceListDetail.rpt";
                s = "InvoiceListDetail.rpt";
                rptForm.ReportPath = Program.oGlobal.RptPath;
                rptForm.ParameterFieldCount = 3;
                // Only the first slot gets a value, the machine id, which is also the value the
                // preview path puts in rptForm.item[0].
                string[] ss = new string[10];
                ss[0] = Program.oGlobal.MacId.ToString();

                // The else-if repeats the negation, so exactly one of direct print or preview
                // runs.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(s, Program.oGlobal.RptPath, 3, ss);
                }
                else if (chkPrintPreview.Checked)
                {
                    rptForm.item[0] = Program.oGlobal.MacId.ToString();
                    rptForm.Show();
                }

                // The checkboxes are cleared right after direct print or after the preview is
                // shown. Show does not wait, so the grid is already cleared while the preview is
                // open.
                int TotalRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// When the box is left empty, the placeholder text comes back and the grid is bound to a
        /// new, unfiltered DataView over dt.
        /// </summary>
        private void txtSerch_Leave(object sender, System.EventArgs e)
        {
            try
            {
                if ((txtSerch.Text.Length.Equals(0)))
                {
                    // Setting this text raises TextChanged, and the placeholder test there keeps
                    // that event from running a search.
                    this.txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, System.EventArgs e)
        {
            // The search is skipped only for this exact placeholder string, which must match the
            // text set in txtSerch_Leave.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not on the last
        /// row. For example, with 10 rows, entering column 0 of row 9 keeps it read-only, while row
        /// 8 allows it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                DataGridViewCell dc = dataGridView1.CurrentCell;
                int TotalRow = dataGridView1.Rows.Count;
                int c = dc.ColumnIndex;
                int r = dc.RowIndex;
                if (c == 0 && r != TotalRow - 1)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Like the yes/no combo, this reloads the grid only while FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ids of checked, visible rows whose column 1 background is not LightYellow
        /// into a comma list. For example, ids 12 and 40 give "12,40," and then "12,40" once the
        /// trailing comma is cut. The list goes to the agent outstanding insert with an empty
        /// second argument, and the report is always shown as a preview.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {

                string s = "";

                int intSelRecs = 0;

                int TotalRows = dataGridView1.Rows.Count;
                // The delete runs before rows are counted, so it has already run when the
                // no-selection message returns early.
                int intRetRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                s = "";
                s = "";

                for (int i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        // Colours are compared by their ToString text. LightYellow rows are also
                        // the ones btnView_Click refuses to edit.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if ((dataGridView1.Rows[i].Visible))
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                s = s + id.ToString() + ",";
                                intSelRecs++;

                            }
                        }
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (s.Length > 0)
                {
                    // Cutting the last character removes the trailing comma added after every id.
                    s = s.Substring(0, s.Length - 1);

                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(s, "");

                }
                else
                {
                    s = "";
                }


                ABM_6.Reports.Master.rptViewerCustomer rptForm = new ABM_6.Reports.Master.rptViewerCustomer();
                rptForm.ReportName = "AgentWiseOutstanding.rpt";
                rptForm.ReportPath = Program.oGlobal.RptPath;
                rptForm.ParameterFieldCount = 3;
                rptForm.item[0] = Program.oGlobal.MacId.ToString();
                rptForm.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same selection rules as the outstanding report, but the loop stops before
        /// the last grid row. When cmbPrintList reads "AgentWise CustList", the insert gets "C" and
        /// AgentCustSummary.rpt is shown. Any other text passes "" and shows AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string printCondition = cmbPrintList.Text.ToString();

                string s = "";

                int intSelRecs = 0;

                int intRetRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                s = "";

                int count = dataGridView1.Rows.Count;
                // Subtracting one leaves the last grid row out of the scan.
                count = count - 1;
                s = "";

                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if ((dataGridView1.Rows[i].Visible))
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                s = s + id.ToString() + ",";
                                intSelRecs++;

                            }
                        }
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (s.Length > 0)
                {
                    s = s.Substring(0, s.Length - 1);
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(s, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(s, "");
                    }
                }
                else
                {
                    s = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer rptForm = new ABM_6.Reports.Master.rptViewerCustomer();
                // The combo text is read again here, so the report chosen always matches the flag
                // passed to the insert above.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rptForm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rptForm.ReportName = "AgentSummary.rpt";
                }
                rptForm.ReportPath = Program.oGlobal.RptPath;
                rptForm.ParameterFieldCount = 3;
                rptForm.item[0] = Program.oGlobal.MacId.ToString();
                rptForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike the combo handlers, this reloads the grid whatever FilterFlag holds.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction modally for the current row, passing its id, invoice number, date,
        /// customer name and bill amount, along with a fixed table and section name. The local
        /// intRow hides the field of the same name, so the shared row index is left unchanged. A
        /// null cell makes ToString throw, and the catch below reports it.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction objForm = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow gr = new DataGridViewRow();
                gr = dataGridView1.CurrentRow;
                int intRow = gr.Index;

                Int64 Id = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                objForm.Id = Id;
                objForm.InvoiceNum = dataGridView1["InvoiceNo", intRow].Value.ToString();
                // Convert.ToDateTime parses the cell's text with the current culture.
                objForm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                objForm.AccName = dataGridView1["CustName", intRow].Value.ToString();
                objForm.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                objForm.TableName = "invoice_transaction";
                objForm.SectionName = "SalesReturnTransactionList";
                objForm.StartPosition = FormStartPosition.CenterParent;
                objForm.ShowDialog();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resets the four shared selection ids to 0 and puts a fresh instance in
        /// Program.frmZGSalesReturnList. A WinForms form shown with Show is disposed on close and
        /// cannot be shown again.
        /// </summary>
        private void frmGSRKTTList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnList = new ABM_6.Forms.GInvoiceR.frmGSRKTTList();

        }
        /// <summary>
        /// Counts checked rows, leaving out the last grid row, and stores each one's IM_Id and
        /// index in intID and intRow. It stops at the second checked row, so intSelRecs ends as 0,
        /// 1 or 2. With 2, intID and intRow belong to the second checked row. With 0, both keep the
        /// caller's values.
        /// </summary>
        public void Get_Selected_Invoices( ref int intSelRecs, ref long intID)
        {
            try
            {
                int TotalRows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < TotalRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Places the agent list at an offset of (585, 112) from gbWork, sizes it 420 by 350 and
        /// sets its company, section name and agent group. alstHaste_ShowList differs only in its
        /// 140 vertical offset and its group.
        /// </summary>
        void alstAgent_ShowList()
        {
            alstAgent.X_Axis = gbWork.Location.X + 585;
            alstAgent.Y_Axis = gbWork.Location.Y + 112;

            alstAgent.objCmp = Program.MyCmp2;
            alstAgent.W_Width = (420);
            alstAgent.H_Height = (350);
            alstAgent.strSectionName = "UserAccountList12";
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
        }

        /// <summary>
        /// Picking an agent reloads the grid straight away, with no FilterFlag check.
        /// </summary>
        void alstAgent_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Uses the same settings as the agent list but sits 28 pixels lower and takes its group
        /// from GrpHaste.
        /// </summary>
        void alstHaste_ShowList()
        {
            alstHaste.X_Axis = gbWork.Location.X + 585;
            alstHaste.Y_Axis = gbWork.Location.Y + 140;

            alstHaste.objCmp = Program.MyCmp2;
            alstHaste.W_Width = (420);
            alstHaste.H_Height = (350);
            alstHaste.strSectionName = "UserAccountList12";
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
        }

        void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }


        /// <summary>
        /// Chooses the row in one of two ways. When CurrentRowFlag is "T", exactly one row must be
        /// checked; otherwise the current row is used unless it is the last one. The handler then
        /// refuses LightYellow rows and any invoice that Validate_InvoiceDelete_IsGST flags.
        /// Otherwise it opens frmGSRKTTNew in view mode as an MDI child.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
           
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs,ref GvId);
                    // Zero or two checked rows clear every checkbox and move focus to column 0 of
                    // the current row before returning.
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
                    {
                        return;
                    }
                    // The last grid row is never opened from the current-row path.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }
               

              
                // intRow here was set either by Get_Selected_Invoices or from the current row
                // above, so it always matches GvId.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
              
                bool isTrue = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (isTrue)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string inv_no = dataGridView1["InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + inv_no);
                Forms.GInvoiceR.frmGSRKTTNew Obj_Invoice = new frmGSRKTTNew();
                Obj_Invoice.SaveFlag = "View";
                Obj_Invoice.Flag = "N";
                // ItemId and GvId both get the same invoice id.
                Obj_Invoice.ItemId = Convert.ToInt64(GvId.ToString());
                Obj_Invoice.GvId = Convert.ToInt64(GvId.ToString());
                Obj_Invoice.MdiParent = this.MdiParent;
                Obj_Invoice.Show();
                // Data is loaded after Show, so the form's Load event has already run when its
                // controls are filled.
                Obj_Invoice.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
