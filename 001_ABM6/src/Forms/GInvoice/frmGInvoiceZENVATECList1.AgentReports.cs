/*
 * Partial form code that sends invoice SMS or WhatsApp messages, prints invoice and agent reports
 * for the invoice grid, and reloads the grid when filters change. Rows are selected by ticking the
 * check box in grid column 0. The print routines either collect the IM_Id of each ticked, visible
 * row into a comma-separated id list for the report viewer, or fill a report table through
 * Program.ObjInvoiceDL before the viewer opens. When chkWhatsapp is ticked, the report is exported
 * to a PDF the user names and sent to WhatsAppNo instead of being shown. The methods share form
 * fields such as intRow, dt, FilterFlag, WhatsAppNo, objAcc and LogMessage, and every handler
 * reports errors the same way: message box plus exception log.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Collections.Generic;
using System.Reflection;
using CrystalDecisions.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the message text, sends it through the SMS gateway with the stored user id and
        /// password, and writes a record to disk only when the gateway replies exactly "OK". Any
        /// other reply leaves no file and shows nothing to the user.
        /// </summary>
        public void Send_Message(string Desc, string Number,string InvNo, Weldano.SmsVariable clsVariable)
        {

            // The message is composed from the caller's description, the company name and the
            // variable set, and the same text is reused for the outbox record below.
            string txtMessage = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string strOut = "";
            strOut = Weldano.sms.SendSMS_GateWay_New(Number, txtMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            // The comparison is exact and case-sensitive, so a reply such as "ok" counts as not
            // sent.
            if (strOut == "OK")
            {
                // The SMS and SMS\Outbox folders under the application base directory are created
                // on demand, so the FileStream below does not fail on a first run.
                string p = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(p + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(p + "\\SMS");
                }
                if (!System.IO.Directory.Exists(p + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(p + "\\SMS\\Outbox");
                }

                string fileName = "";
                string plsfilename = "";
                // The timestamp follows a yyyyMMdd_HHmmss pattern, with month, day, hour, minute
                // and second each padded to two digits by ToString("00").
                fileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The record name is company code, timestamp and invoice number joined by
                // underscores, with a .csv extension.
                plsfilename = p + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + fileName + "_" + InvNo + ".csv";

                // FileMode.Create replaces an existing file with the same name, so two sends for
                // the same invoice in the same second leave only the later record.
                System.IO.FileStream F = new System.IO.FileStream(plsfilename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter SWrvar = new System.IO.StreamWriter(F);

                // The file holds one line, laid out as phone number, a comma, then the message
                // text.
                txtMessage = Number + "," + txtMessage;
                SWrvar.WriteLine(txtMessage);
                // Closing the StreamWriter also closes the FileStream it wraps.
                SWrvar.Close();
            }
        }

        /// <summary>
        /// Opens the SMS dialog for the customer of the first ticked row. Depending on the type the
        /// dialog returns, it then sends plain SMS for the customer, agent and self lists, or a
        /// single WhatsApp send for the customer list.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                #region Send SMS

                // The current row's index is stored in the form-level intRow field. If there is no
                // current row, the Index access throws and the catch block below reports it.
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;

                intRow = dgvRow.Index;



                // Stops quietly when the current row has no invoice id, so the dialog never opens
                // for an empty row.
                if (dataGridView1["IM_Id", intRow].Value == null) { return; }
                var frmSms = new ABM_6.Forms.Invoice.frmsmsNew();
                bool flag = false;
                long Amt = 0;
                // The last grid row is not scanned, which matches dataGridView1_CellEnter keeping
                // the last row's check box uneditable.
                for (var i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Amt holds a customer id, not an amount. The break keeps only the first
                        // ticked row's IM_CustId. With no ticked row, CustId stays 0.
                        if (Amt == 0)
                        {
                            Amt = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }

                frmSms.CustId = Amt;
                frmSms.ShowDialog();
                // objAcc is read back from the dialog after it closes, whichever branch follows.
                objAcc = frmSms.ObjAcc;
                // A ReturnSMSType of 1 selects plain SMS; every other value takes the WhatsApp
                // branch.
                if (1 == frmSms.ReturnSMSType)
                {
                    var InvItem = frmSms.Item;
                    var InvItemS = frmSms.ItemS;
                    var InvItemA = frmSms.ItemA;
                    var CustomerSMSDescription = frmSms.SMSDescription;
                    var CustomerSMSDescriptionSelf = frmSms.SMSDescriptionSelf;
                    var CustomerSMSDescriptionAgent = frmSms.SMSAgentDescriptionAgent;

                    // The loop length comes from Item, but the text comes from SMSDescription at
                    // the same index, so that array must be at least as long as Item.
                    if (InvItem != null && InvItem.Length > 0)
                    {
                        for (int i = 0; i < InvItem.Length; i++)
                        {
                            // A true result from sendSMS ends the whole handler at once: the
                            // remaining lists are skipped and "OK" is not shown.
                            flag = sendSMS(CustomerSMSDescription[i], "C");
                            if (flag)
                                return;
                        }
                    }

                    // Agent messages ("A") go out after customer messages ("C") and before self
                    // messages ("S"). The agent loop is sized by ItemA and indexed into
                    // SMSAgentDescriptionAgent.
                    if (InvItemA != null && InvItemA.Length > 0)
                    {
                        for (int i = 0; i < InvItemA.Length; i++)
                        {
                            flag = sendSMS(CustomerSMSDescriptionAgent[i], "A");
                            if (flag)
                                return;
                        }
                    }

                    // Self messages use ItemS for the count and SMSDescriptionSelf for the text.
                    if (InvItemS != null && InvItemS.Length > 0)
                    {
                        for (int i = 0; i < InvItemS.Length; i++)
                        {
                            flag = sendSMS(CustomerSMSDescriptionSelf[i], "S");
                            if (flag)
                                return;
                        }
                    }

                    // Reached only when no sendSMS call returned true, including the case where
                    // all three lists are empty.
                    MessageBox.Show("OK");

                }
                else
                {

                    var InvItem = frmSms.Item;
                    var CustomerSMSDescription = frmSms.SMSDescription;

                    // The WhatsApp branch checks the description array, not Item, and passes both
                    // whole arrays to one sendSMS_WhatsApp call instead of looping.
                    if (CustomerSMSDescription != null && CustomerSMSDescription.Length > 0)
                    {
                      flag = sendSMS_WhatsApp(CustomerSMSDescription, InvItem, "C");
                        if (flag)
                            return;
                    }

                }


                #endregion
            }
            catch (Exception ex)
            {
                // The log line holds the form name, the current method name from reflection, the
                // exception message and its source. The same text is shown and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 (character codes 48 to 57) and backspace (8); setting
        /// Handled to true discards every other key.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid reloads only while FilterFlag is "T"; with any other value, changing the
        /// cash/credit choice does nothing.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digits and backspace are always accepted. A hyphen (code 45) is accepted only while the
        /// text has none, so typing "12" then "-" gives "12-", and a second "-" is rejected.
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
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
        /// Prints the invoice detail list through a report table. It first refuses if any ticked,
        /// visible row is a reference record. It then gets the selected invoices as a string and a
        /// count, runs the delete and insert data calls, and opens InvoiceListDetail.rpt.
        /// Afterwards it unticks every row.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                List<long> Item = new List<long>();
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;

                intRow = dgvRow.Index;
                string str = "";
                int count = 0;

                // Unlike the other print routines, this scan includes the last grid row.
                for (var i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 is addressed by position, and only the exact,
                            // case-sensitive text "reference" blocks the print. A single such row
                            // stops the whole print.
                            if (dataGridView1[5, i].Value != null)
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                        }
                    }
                }



                // Get_Selected_Invoices sets count through the ref argument, and the check below
                // relies on that value rather than on the string.
                str = Get_Selected_Invoices(ref count);

                if (!(count > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Both data-layer calls run before the viewer is created, and neither return value
                // is checked before the report is shown.
                var intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(str);

                ABM_6.Reports.Master.rptViewerCustomer objInv = new Reports.Master.rptViewerCustomer();
                #region Rpt
                objInv.ReportName = "InvoiceListDetail.rpt";
                objInv.ReportPath = Program.oGlobal.RptPath;
                objInv.ParameterFieldCount = 3;
                // item[0] carries the machine id as text, which links the report run to this
                // workstation's data.
                objInv.item[0] = Program.oGlobal.MacId.ToString();

                // With chkWhatsapp ticked, Load_Function exports to the chosen PDF file and
                // targets WhatsAppNo. Without it, the viewer is simply shown.
                if (chkWhatsapp.Checked)
                {
                    string FileName = "";
                    SaveFileDialog sdl = new SaveFileDialog();
                    sdl.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is sent.
                    if (sdl.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended unless the name typed already ends with it.
                        FileName = sdl.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sdl.FileName : sdl.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    objInv.FileName =FileName;
                    objInv.blnwhatapp = true;
                    objInv.ToNumber = WhatsAppNo;
                    objInv.Load_Function();

                }
                else
                {
                    objInv.Show();
                }
                #endregion

                // Every row's check box, the last row included, is set to 0 after printing.
                // Resetting chkSelectAll triggers nothing, because its CheckedChanged handler is
                // empty.
                int result = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (var i = 0; i < result; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Same reference-row check as Print_InvoiceListdetail, but the report gets its invoice ids
        /// straight from the grid as a parameter instead of a filled table. For example, ticked
        /// visible rows with ids 17 and 42 give strIds1 = "17,42" for rptInvoiceDetailsList.rpt.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strId = "";
                // iCount excludes the last row and is used only for the reference check and the
                // array size; the id collection loop below walks every row.
                int iCount = dataGridView1.Rows.Count - 1;
                for (var i = 0; i < iCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null)
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                        }

                    }
                }

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int iSiCount = 0;
                long[] itemA = new long[iCount];
                long ic = 0;

                for (var i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        ic = 0;
                        // Ticked rows hidden by the search filter are left out, so only rows the
                        // user can see are printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A ticked, visible row with an empty IM_Id makes long.Parse throw;
                            // the catch block then reports it and the print stops.
                            ic = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strId = strId + ic.ToString() + ",";
                            itemA[iSiCount] = ic;
                            iSiCount++;
                        }

                    }
                }

                if (!(iSiCount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Removes the trailing comma left by the loop, turning "17,42," into "17,42".
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }

                // HeaderVisible becomes "Y" when ChkWithAddress is ticked and "N" otherwise.
                var WithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    WithAddress = "Y";
                }
                else
                {
                    WithAddress = "N";
                }

                // The payment-days flag is always "N" here, and the OrderBy parameter below is
                // always "D".
                string strPymtDaysFlag = "N";


                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = "rptInvoiceDetailsList.rpt";

                // The header shows the amPeriod range in the current culture's short date format.
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                viewer.ReportPath = Program.oGlobal.RptPath;

                // Each AmisysItem pairs a report parameter name with its value; every entry here
                // passes 0 as the middle argument.
                List<AmisysItem> parameterlst = new List<AmisysItem>()
                                           {
                                               new AmisysItem("HeaderVisible",0,WithAddress),
                                               new AmisysItem("strIds1",0,strId),
                                               new AmisysItem("PymtDaysFlag",0,strPymtDaysFlag),
                                               new AmisysItem("OrderBy",0,"D"),
                                               new AmisysItem("CurrentYear",0,Program.CurrentYear ),
                                               new AmisysItem("Header",0,strHeader)

                };
                viewer.ParameterList = parameterlst;
                if (chkWhatsapp.Checked)
                {
                    string FileName = "";
                    SaveFileDialog sdl = new SaveFileDialog();
                    sdl.Title = "Save PDF Files";
                    if (sdl.ShowDialog() == DialogResult.OK)
                    {
                        FileName = sdl.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sdl.FileName : sdl.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    viewer.FileName = FileName;
                    viewer.blnwhatapp = true;
                    viewer.ToNumber = WhatsAppNo;
                    viewer.Load_Function();

                }
                else
                {
                   viewer.Show();
                }

                int result1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (var i = 0; i < result1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Empty handler; the print routines reset chkSelectAll.Checked and rely on nothing
        /// happening here.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to an unfiltered view of the full dt table. Row colours and totals are then
        /// recalculated.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;

                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Skipping the placeholder text means restoring it in txtSerch_Leave does not run a
            // search for that phrase.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not in the last
        /// row; any other cell makes the whole grid read-only. With 5 rows, row 3 column 0 is
        /// editable, but row 4 column 0 is not.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                DataGridViewCell dgvCell = dataGridView1.CurrentCell;
                int intRowCount = dataGridView1.Rows.Count;
                int intColNo = dgvCell.ColumnIndex;
                int intRowNo = dgvCell.RowIndex;
                if (intColNo == 0 && intRowNo != intRowCount - 1)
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

        /// <summary>
        /// Empty handler; the grid reload is done by CmbUser_SelectedIndexChanged_1.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // As with the cash/credit filter, the user filter reloads the grid only while
                // FilterFlag is "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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
        /// Prints the agent-wise due list for the ticked, visible rows, leaving out rows whose
        /// column-1 background is LightYellow. It has no reference-row check. The report gets only
        /// the address flag and the id list, then every row is unticked.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int iCount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int iSiCount = 0;
                long[] itemA = new long[iCount];

                string strId = "";
                long ic = 0;

                for (var i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        ic = 0;

                        // The colours are compared through their ToString text. A cell whose style
                        // has no background colour set is Color.Empty, which does not match
                        // LightYellow, so that row is included.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ic = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                itemA[iSiCount] = ic;

                                strId = strId + ic.ToString() + ",";
                                iSiCount++;
                            }
                        }


                    }
                }

                if (!(iSiCount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // No length check is needed here, because iSiCount greater than 0 means at least
                // one "id," was appended.
                strId = strId.Substring(0, strId.Length - 1);

                var WithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    WithAddress = "Y";
                }
                else
                {
                    WithAddress = "N";
                }


                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = "rptAgentWiseDueList.rpt";

                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                viewer.ReportPath = Program.oGlobal.RptPath;

               // Only two parameters are passed to rptAgentWiseDueList.rpt, with no date header,
               // payment-days or ordering values.
               List<AmisysItem> parameterlst = new List<AmisysItem>()
                                           {
                                               new AmisysItem("HeaderVisible",0,WithAddress),
                                               new AmisysItem("strIds1",0,strId),
                };
                viewer.ParameterList = parameterlst;
                if (chkWhatsapp.Checked)
                {
                    string FileName = "";
                    SaveFileDialog sdl = new SaveFileDialog();
                    sdl.Title = "Save PDF Files";
                    if (sdl.ShowDialog() == DialogResult.OK)
                    {
                        FileName = sdl.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sdl.FileName : sdl.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                   viewer.FileName = FileName;
                   viewer.blnwhatapp = true;
                   viewer.ToNumber = WhatsAppNo;
                   viewer.Load_Function();

                }
                else
                {
                   viewer.Show();
                }

                int result1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (var i = 0; i < result1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Builds the agent summary through a report table. It clears the table, collects ids from
        /// ticked, visible rows that are not LightYellow, and inserts agent and customer rows with
        /// a flag that depends on cmbPrintList. It then opens AgentCustSummary.rpt or
        /// AgentSummary.rpt. Unlike the other print routines, it does not untick the rows
        /// afterwards.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strPrintList = cmbPrintList.Text.ToString();
               
                string str = "";
                int i = 0;


                // Delete_rpt_invoice runs before the selection check, so it has already run even
                // when the user is then told to select a record.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                str = "";

                int RowCount = dataGridView1.Rows.Count - 1;

                str = "";
                // The last grid row is excluded, as in the other scans sized by Rows.Count - 1.
                for (var j = 0; j < RowCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long ic = 0;

                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible)
                            {
                                ic = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                str = str + ic.ToString() + ",";
                                i++;
                            }
                        }
                        


                    }
                }

                if (!(i > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);

                    // The text "AgentWise CustList" selects the "C" flag here and
                    // AgentCustSummary.rpt below. Any other text gives an empty flag and
                    // AgentSummary.rpt, so the two tests must change together.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(str, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(str, "");
                    }


                }
                else
                {
                    str = "";
                }

                #region RPT
                ABM_6.Reports.Master.rptViewerCustomer objInv = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    objInv.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    objInv.ReportName = "AgentSummary.rpt";
                }
                objInv.ReportPath = Program.oGlobal.RptPath;
                // As in Print_InvoiceListdetail, only item[0] is filled, with the machine id.
                objInv.ParameterFieldCount = 3;
                objInv.item[0] = Program.oGlobal.MacId.ToString();

                if (chkWhatsapp.Checked)
                {
                    string FileName = "";
                    SaveFileDialog sdl = new SaveFileDialog();
                    sdl.Title = "Save PDF Files";
                    if (sdl.ShowDialog() == DialogResult.OK)
                    {
                        FileName = sdl.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sdl.FileName : sdl.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    objInv.FileName=FileName;
                    objInv.blnwhatapp = true;
                    objInv.ToNumber = WhatsAppNo;
                    objInv.Load_Function();

                }
                else
                {
                    objInv.Show();
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parameter-driven version of the agent summary: the same id collection as
        /// Print_AgentWiseOutstandingNew is passed straight to the report with the address flag.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strPrintList = cmbPrintList.Text.ToString();
               
                int iCount = dataGridView1.Rows.Count - 1;

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int iSiCount = 0;
                long[] itemA = new long[iCount];

                string str = "";
                long ic = 0;

                for (var i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        ic = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ic = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                itemA[iSiCount] = ic;

                                str = str + ic.ToString() + ",";
                                iSiCount++;
                            }
                        }
                    }
                }

                if (!(iSiCount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // At least one id was appended, so cutting the last character always removes a
                // trailing comma.
                str = str.Substring(0, str.Length - 1);

                var WithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    WithAddress = "Y";
                }
                else
                {
                    WithAddress = "N";
                }


                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();

                 // The text "Agent Summary" selects AgentSummary1.rpt, and any other text,
                 // including "AgentWise CustList", selects AgentCustSummary1.rpt. This differs
                 // from the older method, which tests for "AgentWise CustList".
                 if (strPrintList == "Agent Summary")
                {
                    viewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    viewer.ReportName = "AgentCustSummary1.rpt";
                }

                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                viewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> parameterlst = new List<AmisysItem>()
                                           {
                                               new AmisysItem("HeaderVisible",0,WithAddress),
                                               new AmisysItem("strIds1",0,str),
                };
                viewer.ParameterList = parameterlst;

                if (chkWhatsapp.Checked)
                {
                    string FileName = "";
                    SaveFileDialog sdl = new SaveFileDialog();
                    sdl.Title = "Save PDF Files";
                    if (sdl.ShowDialog() == DialogResult.OK)
                    {
                        FileName = sdl.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sdl.FileName : sdl.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    viewer.FileName = FileName;
                    viewer.blnwhatapp = true;
                    viewer.ToNumber = WhatsAppNo;
                    viewer.Load_Function();

                }
                else
                {
                    viewer.Show();
                }

                // Unlike Print_AgentWiseCustSumary, this version unticks every row after printing.
                int result1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (var i = 0; i < result1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Reloads the grid every time the reference toggle changes, regardless of FilterFlag.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction form as a dialog centred on this form for the current row. It
        /// passes the invoice id, number, date, customer name, bill amount and the table name
        /// "invoice_transaction".
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction objInvTran = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;

                // This local intRow hides the form field of the same name, so a double-click
                // leaves the field unchanged.
                int intRow = dgvRow.Index;
                // An empty id, date or other required cell makes the conversion or the ToString
                // call throw, which the catch block reports.
                long lngRecId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                objInvTran.Id = lngRecId;
                objInvTran.InvoiceNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                objInvTran.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                objInvTran.AccName = dataGridView1["CustName", intRow].Value.ToString();
                objInvTran.Amt = dataGridView1["Im_BillAmt", intRow].Value.ToString();
                objInvTran.TableName = "invoice_transaction";
                objInvTran.StartPosition = FormStartPosition.CenterParent;
                objInvTran.ShowDialog();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler; clicking the header does nothing.
        /// </summary>
        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        #region Fill Combo

        /// <summary>
        /// A selection change in the agent list always reloads the grid, without checking
        /// FilterFlag.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent list popup at an offset of 430 by 96 from the gbWork group box, sized
        /// 420 by 350. It is given the company object, section name and agent group number it lists
        /// from.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
