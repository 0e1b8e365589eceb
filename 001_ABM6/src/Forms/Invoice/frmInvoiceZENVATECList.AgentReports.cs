/*
 * Partial form code behind an invoice list grid. It sends SMS messages for the current invoice,
 * limits what can be typed into the payment-days and invoice-number boxes, reloads the grid when
 * filters change, and prints several reports from the rows ticked in column 0. Most print methods
 * scan dataGridView1 for ticked, visible rows and collect their IM_Id values. These ids reach the
 * report either as a comma-separated report parameter or through a database staging table that the
 * report reads by machine id. Most handlers catch exceptions, build an "Err ~ form ~ method()"
 * text in the shared LogMessage field, show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECList : Form
    {
        /// <summary>
        /// Builds the invoice SMS text from Desc, the company name and clsVariable, then sends it
        /// through the gateway with the global SMS user id and password. A copy is written to a CSV
        /// file under the application folder's SMS\Outbox only when the gateway returns exactly
        /// "OK". Any other return writes nothing and is not reported to the caller. Number is used
        /// both as the destination and as the first CSV field, and InvNo only names the file.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo,Weldano.SmsVariable clsVariable)
        {
            string MsgDesc = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName,clsVariable);
            string retVal = "";
            retVal = Weldano.sms.SendSMS_GateWay_New(Number, MsgDesc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (retVal == "OK")
            {
                string sFolderName = System.AppDomain.CurrentDomain.BaseDirectory;
                // The SMS folder has to exist before SMS\Outbox can be checked and created beneath
                // it, so the two levels are handled in this order.
                if (!System.IO.Directory.Exists(sFolderName + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(sFolderName + "\\SMS");
                }
                if (!System.IO.Directory.Exists(sFolderName + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(sFolderName + "\\SMS\\Outbox");
                }
                // The timestamp has the form yyyyMMdd_HHmmss, with month, day, hour, minute and
                // second padded to two digits. A send at 9:05:07 ends in "_090507".
                string FileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") +
                "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name is company code, timestamp and invoice number, for example
                // "<code>_<yyyyMMdd>_090507_<InvNo>.csv". FileMode.Create replaces an existing
                // file, so two sends for the same invoice within one second leave only the later
                // one.
                string sFName = sFolderName  +"SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + FileName + "_" + InvNo + ".csv";
                System.IO.FileStream wFile = new System.IO.FileStream(sFName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter sWriter = new System.IO.StreamWriter(wFile);
                // The single CSV line holds the phone number, a comma, then the message text.
                MsgDesc = Number + "," + MsgDesc;
                sWriter.WriteLine(MsgDesc);
                // Closing the StreamWriter flushes the text and also closes the FileStream it
                // wraps.
                sWriter.Close();
            }
        }

        /// <summary>
        /// Sends SMS messages for the invoice in the current grid row, using choices made in the
        /// frmsms dialog. The groups are sent in the order customer ("C"), agent ("A") and self
        /// ("S"). A true result from any sendSMS call ends the whole handler at once, so later
        /// groups are not sent and "OK" is not shown.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r1 = new DataGridViewRow();
                r1 = dataGridView1.CurrentRow;
                // Stores the current row index in the form-level intRow field, which other members
                // of the form can read.
                intRow = r1.Index;

                // A row with no IM_Id value ends the handler before the dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                    return;

                frmsms fsms = new frmsms();
                bool ErrFlag = false;
                // ShowDialog blocks until frmsms closes, so the arrays read below already hold the
                // user's selections. A null array means nothing was chosen for that group.
                fsms.ShowDialog();
                string[] Item = fsms.Item;
                string[] ItemS = fsms.ItemS;
                string[] ItemA = fsms.ItemA;
                string[] SMSDesc = fsms.SMSDescription;
                string[] SMSDescSelf = fsms.SMSDescriptionSelf;
                string[] SMSDescAgent = fsms.SMSAgentDescriptionAgent;
                if (Item != null)
                {
                    if (Item.Length > 0)
                    {
                        // Each loop runs over the length of its Item array but reads the matching
                        // description array by the same index, so each description array needs at
                        // least as many entries as its Item array.
                        for (int i = 0; i < Item.Length; i++)
                        {
                            // sendSMS returns true to stop. The value is checked after every
                            // single message.
                            ErrFlag = sendSMS(SMSDesc[i], "C");
                            if (ErrFlag)
                                return;
                        }
                    }
                }
                if (ItemA != null)
                {
                    if (ItemA.Length > 0)
                    {
                        for (int i = 0; i < ItemA.Length; i++)
                        {
                            ErrFlag = sendSMS(SMSDescAgent[i], "A");
                            if (ErrFlag)
                                return;
                        }
                    }
                }
                if (ItemS != null)
                {
                    if (ItemS.Length > 0)
                    {
                        for (int i = 0; i < ItemS.Length; i++)
                        {
                            ErrFlag = sendSMS(SMSDescSelf[i], "S");
                            if (ErrFlag)
                                return;
                        }
                    }
                }
                // Reached only when every sendSMS call returned false, or when all three arrays
                // were null or empty.
                MessageBox.Show("OK");
            }
            catch (Exception Ex)
            {
                   LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                   MessageBox.Show(LogMessage);
                   Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits '0' to '9' (codes 48 to 57) and backspace (code 8). Setting
        /// Handled to true makes the text box discard any other key.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on a cash/credit change only while FilterFlag is "T". While it holds
        /// any other value, selection changes leave the grid as it is.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the invoice-number box take digits and backspace, plus a single '-'. A dash is
        /// accepted only while the text has none yet. For example, "12" accepts '-' and becomes
        /// "12-", but a second '-' is then rejected.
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar!='-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }    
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
        /// Prints InvoiceListDetail.rpt for the ticked invoices. The invoices are staged in the
        /// report table first, then the report is sent straight to the printer or shown in preview,
        /// depending on chkPrintPreview. It refuses to print if any ticked, visible row is marked
        /// "reference" in column 5. Afterwards every tick in the grid is cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int i = dataGridView1.Rows.Count;
                List<long> ids = new List<long>();
                DataGridViewRow r1 = new DataGridViewRow();
                r1 = dataGridView1.CurrentRow;
                intRow = r1.Index;

                // dont allowed when reference row selected
                string SelectedInvs = "";
                int iCount = 0;
                // Any ticked, visible row whose column 5 value is "reference" stops the whole
                // print before anything is deleted or inserted.
                for (int k = 0; k < i; k++)
                {
                    // Convert.ToBoolean turns a null cell into false, so rows never ticked are
                    // skipped.
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        if (dataGridView1.Rows[k].Visible)
                        {
                            if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                // iCount is passed by ref and is tested only after this call has filled it,
                // together with the selected-invoice string.
                SelectedInvs = Get_Selected_Invoices(ref iCount);

                if (iCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                // The staging table is emptied before the selected invoices are inserted. This
                // order keeps rows from an earlier print out of the report.
                int k1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                k1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(SelectedInvs);
                Reports.Master.rptViewerCustomer rc = new Reports.Master.rptViewerCustomer();
                rc.ReportName = "InvoiceListDetail.rpt";

                string reportname = "InvoiceListDetail.rpt";
                rc.ReportPath = Program.oGlobal.RptPath;
                rc.ParameterFieldCount = 3;

                // Only slot 0, the machine id, is filled, although three parameter fields are
                // declared. Both the direct-print and the preview path use that one value.
                string[] iItemValue = new string[10];
                iItemValue[0] = Program.oGlobal.MacId.ToString();

                // An unchecked preview box sends the report straight to the printer through the
                // static method. A checked box opens the viewer instead.
                if (!(chkPrintPreview.Checked))
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, iItemValue);
                }
                else if (chkPrintPreview.Checked)
                {
                    rc.item[0] = Program.oGlobal.MacId.ToString();
                    rc.Show();
                }   

                // assign 0 to grid after print 

                int iRows = dataGridView1.Rows.Count;
                // chkSelectAll_CheckedChanged has no body, so unticking the select-all box does
                // not change the grid. The loop below clears every row itself.
                chkSelectAll.Checked = false;
                for (int i3 = 0; i3 < iRows; i3++)
                {
                    // Writing 0 makes Convert.ToBoolean read each checkbox as false on the next
                    // scan.
                    dataGridView1[0, i3].Value = 0;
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
        /// Prints rptInvoiceDetailsList.rpt in the viewer for the ticked, visible invoices. Their
        /// ids are passed as the strIds1 parameter instead of going through the staging table. It
        /// uses the same "reference" check as Print_InvoiceListdetail, adds header, payment-days,
        /// ordering, year and period parameters, and clears all ticks afterwards. This method
        /// always previews and never checks chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds1 = "";
                int i = dataGridView1.Rows.Count - 1;
                // dont allowed when reference row selected
                for (int i1 = 0; i1 < i; i1++)
                {
                    // The reference check here stops one row short of the grid's row count, while
                    // the id collection below scans every row.
                    if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                    {
                        if (dataGridView1.Rows[i1].Visible)
                        {
                            if (dataGridView1[5, i1].Value != null && dataGridView1[5, i1].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                DateTime FromDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;
                int iCount = 0;
                long[] ids = new long[i];
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                    {
                        long id1 = 0;

                        if (dataGridView1.Rows[i1].Visible)
                        {
                            // Int64.Parse fails on a ticked, visible row whose IM_Id is empty. The
                            // failure is caught and logged below, and nothing is printed.
                            id1 = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                            strIds1 = strIds1 + id1.ToString() + ",";
                            ids[iCount] = id1;
                            iCount = iCount + 1;
                        }
                    }
                }
                if (iCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Trims the trailing comma. For example, ids 15 and 22 give "15,22," and then
                // "15,22".
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, (strIds1.Length - 1));
                }
                // HeaderVisible is "Y" when ChkWithAddress is checked and "N" otherwise. The
                // report receives it as a parameter.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                // The payment-days flag is always "N" and the sort order is always "D" here.
                string PymntDaysFlag = "N";

                Reports.Master.rptViewer rc = new Reports.Master.rptViewer();
                rc.ReportName = "rptInvoiceDetailsList.rpt";
                // The period header uses the short date format of the current culture for both
                // ends of amPeriod.
                string strHeader = "From :  " + FromDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();
                rc.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds1));
                ParameterList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PymntDaysFlag));
                ParameterList.Add(new Weldano.AmisysItem("OrderBy", 0, "D"));
                ParameterList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear));
                ParameterList.Add(new Weldano.AmisysItem("Header", 0, strHeader));
                rc.ParameterList = ParameterList;
                rc.Show();

                // assign 0 to grid after print 
                chkSelectAll.Checked = false;
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                   LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                   MessageBox.Show(LogMessage);
                   Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box is left empty, it puts back the placeholder text and rebinds the
        /// grid to a new, unfiltered DataView over dt. It then reapplies the row colours and
        /// totals.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged. That handler skips the search
                    // because the text equals the placeholder, so this literal must match the one
                    // in txtSerch_TextChanged exactly.
                    txtSerch.Text = "type what you looking";
                    DataView dv1 = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    // Binding a fresh DataView over dt drops any filter the search had set on the
                    // grid.
                    dataGridView1.DataSource = dv1;
                    Set_Color_CalculateTotal();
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
        /// Runs the grid search on every edit except when the text is the placeholder. The grid,
        /// the text box and dt are passed by ref to Serch_New.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not in the last
        /// row. This keeps every other column, and the last row, read-only. With 10 rows, cell
        /// (0,3) becomes editable but cell (0,9) does not.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell curCell = dataGridView1.CurrentCell;
                int iRows = dataGridView1.Rows.Count;
                int colidx = curCell.ColumnIndex;
                int rowidx = curCell.RowIndex;
                if (colidx == 0 && rowidx != iRows - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Uses the same FilterFlag rule as cmbCashCredit_SelectedIndexChanged. The grid is
        /// reloaded only while the flag is "T".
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

        // new agent wise outstanding
        private void Print_AgentWiseOutstandingNew()
        {
            // Prints rptAgentWiseDueList.rpt in the viewer for ticked, visible rows whose column 1
            // cell is not coloured light yellow. The ids go in as the strIds1 parameter, with only
            // the header flag besides it, and every tick is cleared afterwards.
            try
            {
                int iCount1 = dataGridView1.Rows.Count-1;
                DateTime FromDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;
                int iCount = 0;
                long[] ids = new long[iCount1];
                string strIds1 = "";
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                    {
                        long id1 = 0;
                        // The colour test compares the ToString() text of the two colours. A cell
                        // counts as light yellow only when its BackColor is the named LightYellow
                        // colour, whose text is "Color [LightYellow]".
                        if (dataGridView1[1, i1].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i1].Visible)
                            {
                                id1 = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                ids[iCount] = id1;
                                strIds1 = strIds1 + id1.ToString() + ",";
                                iCount = iCount + 1;
                            }
                        }
                    }
                }

                if (iCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // No length check is needed here, because iCount above zero guarantees at least
                // one id followed by a comma.
                strIds1 = strIds1.Substring(0, (strIds1.Length - 1));

                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                Reports.Master.rptViewer rc = new Reports.Master.rptViewer();
                rc.ReportName = "rptAgentWiseDueList.rpt";
                string strHeader = "From :  " + FromDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();
                rc.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds1));
                rc.ParameterList = ParameterList;
                rc.Show();

                // assign 0 to grid after print 
                chkSelectAll.Checked = false;
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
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
        /// Prints an agent summary through the staging table. It empties the table, gathers ticked,
        /// visible rows that are not light yellow, and inserts them with the agent customer-list
        /// routine. It then shows AgentCustSummary.rpt or AgentSummary.rpt, depending on
        /// cmbPrintList, with the machine id as the only filled parameter. This method does not
        /// clear the ticks afterwards.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string sType = cmbPrintList.Text.ToString();

                string strIds1 = "";
                int iCount = 0;
                // The staging table is emptied first so that only this run's rows reach the
                // report.
                int iCount1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds1 = "";
                int i = dataGridView1.Rows.Count - 1;

                // when referenece flag!=""
                if (iCount > 0)
                {
                    strIds1 = strIds1.Substring(0, (strIds1.Length - 1));
                    iCount1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds1);
                }
                else
                {
                    strIds1 = "";
                }
                strIds1 = "";
                iCount = 0;
                // This loop stops one short of the row count, so the grid's last row is never
                // collected.
                for (int i1 = 0; i1 < i; i1++)
                    if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                    {
                        long id1 = 0;
                        if (dataGridView1[1, i1].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i1].Visible)
                            {
                                id1 = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                strIds1 = strIds1 + id1.ToString() + ",";
                                iCount = iCount + 1;
                            }
                        }
                    }
                if (iCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, (strIds1.Length - 1));
                    // The combo text "AgentWise CustList" chooses both the insert flag "C" and the
                    // AgentCustSummary.rpt report below. Any other text uses "" and
                    // AgentSummary.rpt, which keeps the staged data and the report matched.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds1, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds1, "");
                    }
                }
                else
                {
                    strIds1 = "";
                }
                Reports.Master.rptViewerCustomer rc = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rc.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rc.ReportName = "AgentSummary.rpt";
                }
                rc.ReportPath = Program.oGlobal.RptPath;
                rc.ParameterFieldCount = 3;
                rc.item[0] = Program.oGlobal.MacId.ToString();
                rc.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parameter-based version of the agent summary. It collects ticked, visible rows that are
        /// not light yellow into strIds1, opens AgentSummary1.rpt when cmbPrintList reads "Agent
        /// Summary" and AgentCustSummary1.rpt for any other text, and clears all ticks afterwards.
        /// Only the header flag and the id list are passed to the report.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string sType = cmbPrintList.Text.ToString();
                int i = dataGridView1.Rows.Count - 1;
                DateTime FromDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;
                int iCount = 0;
                long[] ids = new long[i];
                string strIds1 = "";
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                    {
                        long id1 = 0;

                        if (dataGridView1[1, i1].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i1].Visible)
                            {
                                id1 = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                ids[iCount] = id1;
                                strIds1 = strIds1 + id1.ToString() + ",";
                                iCount = iCount + 1;
                            }
                        }
                    }
                }

                if (iCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // At this point iCount is at least one, so the string always ends in a comma that
                // can be removed.
                strIds1 = strIds1.Substring(0, (strIds1.Length - 1));

                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                Reports.Master.rptViewer rc = new Reports.Master.rptViewer();
                if (sType == "Agent Summary")
                {
                    rc.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    rc.ReportName = "AgentCustSummary1.rpt";
                }
                string strHeader = "From :  " + FromDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();
                rc.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds1));
                rc.ParameterList = ParameterList;
                rc.Show();

                // assign 0 to grid after print 
                chkSelectAll.Checked = false;
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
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
        /// Reloads the grid on every toggle of the show-reference box, whatever the value of
        /// FilterFlag.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the double-clicked invoice. The dialog
        /// receives the invoice's id, number, date, customer name and bill amount from the current
        /// row, with "invoice_transaction" as the table name. A null value in any of these cells
        /// makes ToString() fail; the error is caught and logged, and no dialog opens.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

                frmTranaction oItem = new frmTranaction();
                DataGridViewRow r1 = new DataGridViewRow();
                r1 = dataGridView1.CurrentRow;
                // This local intRow hides the form-level field, so double-clicking leaves the
                // field unchanged.
                int intRow = r1.Index;
                long Id = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                oItem.Id = Id;
                oItem.InvoiceNum = dataGridView1["InvoiceNo", intRow].Value.ToString();
                oItem.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                oItem.AccName = dataGridView1["CustName", intRow].Value.ToString();
                oItem.Amt = dataGridView1["Im_BillAmt", intRow].Value.ToString();
                oItem.TableName = "invoice_transaction";  
                oItem.StartPosition = FormStartPosition.CenterParent;
                oItem.ShowDialog();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// A change of selection in alstagent always reloads the grid, with no FilterFlag check.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        /// <summary>
        /// Sets up alstagent before it is displayed. The list is placed 430 pixels right of and 96
        /// pixels below gbWork's top-left corner at 420 by 350 pixels. It also gets the company
        /// object, the "UserAccountList12" section name and the agent group number from the global
        /// settings.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X +430 ;
                alstagent.Y_Axis = gbWork.Location.Y +96 ;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;

                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked invoices using one or two report layouts chosen in
        /// frmInvoiceMultiTypeNew. The ticked ids go into every viewer, and the chosen type ids are
        /// split between the layouts. This method has no try/catch, so any exception goes to the
        /// caller. Unlike the list reports, it does not check row visibility.
        /// </summary>
        public void Print_Invoice()
        {
            int i = dataGridView1.Rows.Count-1;
            int iCount = 0;
            // The array is sized one less than the row count and filled from index 0. Slots after
            // the last ticked id keep the value 0 and are passed to the viewer as they are.
            long[] ids = new long[i];
            List<long> intid=new List<long>();
            for(int i1=0;i1<i;i1++)
            {
                long id1=0;
                if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                {
                    id1 = Int64.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                    ids[iCount] = id1;
                    iCount = iCount + 1;
                }
            }
            if(iCount==0)
            {
                MessageBox.Show("Select Record To Print","",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                string InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew fPopoyp = new frmInvoiceMultiTypeNew();
                fPopoyp.ShowDialog();
                itemType = fPopoyp.item;
                ReportNameInvoice = fPopoyp.ReportNameInvoice;
                // An empty selection in the type dialog ends the print with no message.
                if (itemType.Length == 0)
                {
                    return;
                }
                else
                {
                    int iLength = itemType.Length;
                    long[] rid = new long[iLength];
                    rid = fPopoyp.itemid;
                    string HeaderVisible = "N";
                    if(ChkWithAddress.Checked)
                    {
                        HeaderVisible = "Y";
                    }
                    else
                    {
                        HeaderVisible = "N";
                    }

                    Reports.Master.rptViewer rc = new Reports.Master.rptViewer();
                    // The first name picks the first report. A second name, when present, is used
                    // only to decide between the single-report and split paths.
                    rc.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    string filename = ReportNameInvoice[0].ToString() + ".rpt";
                    if (ReportNameInvoice.Length > 1)
                    {
                        filename = ReportNameInvoice[1].ToString() + ".rpt";
                    }

                    string counter1 = "";

                    // With one report name, or two equal names, one viewer receives every selected
                    // type id in rid.
                    if (filename == rc.ReportName)
                    {
                        rc.ReportPath = Program.oGlobal.RptPath;
                        // DirectPrint "T" prints without a preview whenever chkPrintPreview is
                        // unchecked. The same rule is repeated for each viewer below.
                        if (!chkPrintPreview.Checked)
                        {
                            rc.DirectPrint = "T";
                        }
                        // DMFactor comes from MaxCounter1 in the company INI file and defaults to
                        // "20" when the key is absent.
                        counter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                        List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                        ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible));
                        ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, counter1));
                        ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                        rc.ParameterList = ParameterList;
                        rc.intid = ids;
                        rc.Rptid = rid;
                        rc.Show();
                    }
                    else
                    {
                        rc.ReportPath = Program.oGlobal.RptPath;
                        if (!chkPrintPreview.Checked)
                        {
                            rc.DirectPrint = "T";
                        }
                        counter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                        List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                        ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible));
                        ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, counter1));
                        ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                        rc.ParameterList = ParameterList;
                        rc.intid = ids;
                        // With two different reports, the first viewer gets only rid[0] and the
                        // second gets the remaining ids. For example, rid {4,7,9} sends {4} to the
                        // first report and {7,9} to the second.
                        long[] rid1 = new long[1];
                        rid1[0] = rid[0];
                        rc.Rptid = rid1;
                        rc.Show();

                        // A new viewer instance is created so that the first report's window and
                        // settings stay separate from the second one's.
                        rc = new Reports.Master.rptViewer();
                        rc.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                        rc.ReportPath = Program.oGlobal.RptPath;
                        if (!chkPrintPreview.Checked)
                        {
                            rc.DirectPrint = "T";
                        }
                        counter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                        ParameterList = new List<Weldano.AmisysItem>();
                        ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible));
                        ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, counter1));
                        ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                        rc.ParameterList = ParameterList;
                        rc.intid = ids;
                        rid1 = new long[iLength - 1];
                        for (int iJ = 0; iJ < iLength - 1; iJ++)
                        {
                            rid1[iJ] = rid[iJ + 1];
                        }

                        rc.Rptid = rid1;
                        rc.Show();
                    }
                }
            }
        }
    }
}
